/* Part of the device stand-in (a stand-in for the radio modem and the controllers).
 * Linux pseudo terminals have no modem lines: TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC fail with
 * ENOTTY, and Mono's SerialPort.Open always sets DTR, so it cannot open the app side of the
 * socat pty pair. Preloaded into the program, this makes those calls succeed on a pty:
 *   gcc -shared -fPIC -o /tmp/ptyshim.so stubs/device/ptyshim.c -ldl
 *   LD_PRELOAD=/tmp/ptyshim.so mono Quaroza.exe */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    if (r == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET)
            *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        return 0;
    }
    return r;
}
