/*
 * Implements recursive filters built as cascades of second-order stages over raw pointers and
 * fixed byte offsets, along with the string, vector, allocation and module start-up helpers they
 * depend on. A design fills an array of 64-byte pole/zero pairs. SetPoleZeroPair or SetPoleState
 * turns each pair into a 48-byte stage of coefficients. ProcessSample then sends every sample
 * through the stages in order, and each stage keeps two history values in its own 16-byte state
 * slot. Parameters travel as eight doubles and are mapped to and from a 0-to-1 control range by
 * the ParamInfo converters. The remaining members count app-domain loads, hold an error message in
 * a GC handle, guard a shared lock with a reference count and grow an encoded list of exit
 * callbacks.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;
using System.Diagnostics;
using System.Threading;
using System;

internal partial class Module1
{
    /* fields */
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress InitializedVtables;
    /// <summary>
    /// DomainUnload swaps this to 1 with Interlocked.Exchange and does its teardown only when the
    /// old value was 0, so a second unload notification for the same domain does nothing;
    /// ResetUninitialized sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static Int32 Uninitialized;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress InitializedNative;
    /// <summary>
    /// DomainUnload skips all teardown while this is 0, so a domain whose start-up never reached
    /// this point is not counted down.
    /// </summary>
    [FixedAddressValueType]
    internal static Int32 Initialized;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress InitializedPerProcess;
    [FixedAddressValueType]
    internal static Boolean InitializedNativeFromCctor;
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress InitializedPerAppDomain;

    /// <summary>
    /// End of the per-domain exit-callback list, stored only in EncodePointer form;
    /// _initatexit_app_domain sets it equal to the begin pointer so the list starts with no
    /// entries.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Raw value of the GCHandle for the lock object; GetLockObjectHandle rebuilds the handle from
    /// it and returns null while it is null, and SetLockObject clears it before handing the new
    /// object to aqd.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* LockHandle;
    /// <summary>
    /// Number of InitializeLock calls not yet matched by ReleaseLock; AddLockReference resets it to
    /// 0 when it has to create a new lock object, and ReleaseLockReference calls aqf when the count
    /// drops to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static Int32 LockRefCount;
    /// <summary>
    /// Capacity of the per-domain exit list in four-byte slots: 32 at start, matching the 128-byte
    /// block, and raised by _atexit_helper each time the block is reallocated.
    /// </summary>
    [FixedAddressValueType]
    internal static UInt32 __exit_list_size_app_domain;
    /// <summary>
    /// Start of the per-domain exit-callback list, encoded like its end pointer; _atexit_helper
    /// decodes both, appends, and re-encodes both before storing them back.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /* global functions */
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// The exit lists are kept only in encoded form: every read in _atexit_helper goes through
    /// DecodePointer, and every store there and in the two _initatexit methods goes through
    /// EncodePointer.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, Int32 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Int32 __CxxQueryExceptionSize();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int32 __CxxDetectRethrow(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int32 __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int32 __CxxExceptionFilter(void* p0, void* p1, Int32 p2, void* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int16 _Dtest(Double* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ThrowLengthError(SByte* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo_noreturn();

    /// <summary>
    /// Raw byte allocator used by Allocate, AllocateBytes, AllocateChars, AllocatePairs,
    /// AllocateWideChars and AllocateAligned; the size thresholds around it are applied by those
    /// callers, not here.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(UInt32 p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrCopy(void* p0, void* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __ExceptionPtrDestroy(void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteArray(void* p0, UInt32 p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, UInt32 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    /// <summary>
    /// Standard C ldexp, reached through Ldexp, returning the first argument times two to the power
    /// of the second.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Double ldexp(Double p0, Int32 p1);

    /// <summary>
    /// Standard C hypot, used by Hypot and ComplexAbs to get the length of a real and imaginary
    /// pair.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Double hypot(Double p0, Double p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Double sinh(Double p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern Double cosh(Double p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _Cvtvec* GetCvtVec(std._Locinfo* p0, _Cvtvec* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe UInt16* GetWideDays(std._Locinfo* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe UInt16* GetWideMonths(std._Locinfo* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe Boolean IsGood(std.ios_base* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int32 GetFlags(std.ios_base* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int32 SetFlags(std.ios_base* p0, Int32 p1, Int32 p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int64 Precision(std.ios_base* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int64 Precision(std.ios_base* p0, Int64 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.eb* Insert(std.eb* p0, Double p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.eb* Insert(std.eb* p0, Int32 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyOStream(std.eb* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyIos(std.ed* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyStreamBuffer(std.el* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.eb* ConstructOStream(std.eb* p0, std.el* p1, [MarshalAs(UnmanagedType.U1)] Boolean p2, Int32 p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ed* ConstructIos(std.ed* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SByte GetFill(std.ed* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.el* GetStreamBuffer(std.ed* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ClearState(std.ed* p0, Int32 p1, [MarshalAs(UnmanagedType.U1)] Boolean p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SByte* PutBase(std.el* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetPutArea(std.el* p0, SByte* p1, SByte* p2, SByte* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SByte* PutPointer(std.el* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetGetArea(std.el* p0, SByte* p1, SByte* p2, SByte* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void BumpGetPointer(std.el* p0, Int32 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SByte* EndGetPointer(std.el* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SByte* EndPutPointer(std.el* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SByte* GetPointer(std.el* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SByte* BackPointer(std.el* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.eb* Flush(std.eb* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void OStreamSuffix(std.eb* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.eb* GetTie(std.ed* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetPutArea(std.el* p0, SByte* p1, SByte* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe SByte* NextPointer(std.el* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.el* ConstructStreamBuffer(std.el* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int32 PutChar(std.el* p0, SByte p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int64 PutChars(std.el* p0, SByte* p1, Int64 p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern Boolean UncaughtException();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ka* ConstructStreamPosition(std.ka* p0, Int64 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void ThrowBadAlloc();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* calloc(UInt32 p0, UInt32 p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int32 _Mbrtowc(Char* p0, SByte* p1, UInt32 p2, _Mbstatet* p3, _Cvtvec* p4);

    /// <summary>
    /// Standard C memmove, reached through MoveChars, so the source and destination ranges may
    /// overlap.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, UInt32 p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* NewArray(UInt32 p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Int32 __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception_context();

    /// <summary>
    /// Called by TerminateOnCppException once the failing exception record and context have been
    /// stored.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void terminate();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void** __current_exception();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Called by UninitializeDefaultDomain only on the branch guarded by uw, before the native
    /// start-up state is put back to not started.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(UInt32 p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Placement form: ignores the size and returns the caller's buffer, so an object is built in
    /// memory the caller already owns; the later overloads with a tag argument behave the same way.
    /// </summary>
    internal static unsafe void* @new(UInt32 _Size, void* _Where)
    {
        return _Where;
    }

    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* c)
    {
        __ExceptionPtrDestroy(c);
    }

    /// <summary>
    /// Copies through __ExceptionPtrCopy and returns the destination so that assignments can be
    /// chained.
    /// </summary>
    [SpecialName]
    internal static unsafe std.exception_ptr* AssignExceptionPtr(std.exception_ptr* c, std.exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy(c, _Rhs);
        return c;
    }

    internal static Int32 IntMax()
    {
        return Int32.MaxValue;
    }

    internal static Double DoubleInfinity()
    {
        return Double.PositiveInfinity;
    }

    /// <summary>
    /// Builds its result from a fixed 64-bit pattern through BitConverter rather than from
    /// arithmetic; QuietNaN below uses the same pattern.
    /// </summary>
    internal static Double DoubleQuietNaN()
    {
        return BitConverter.Int64BitsToDouble(9221120237041090560);
    }

    internal static unsafe void* Allocate(UInt32 _Bytes)
    {
        return @new(_Bytes);
    }

    /// <summary>
    /// Does nothing, and the container argument is not read; SwapProxy, AllocProxy and
    /// DestroyFakeProxy below are empty in the same way.
    /// </summary>
    internal static unsafe void OrphanAll(std._Container_base0* c)
    {
    }

    internal static unsafe void SwapProxy(std._Container_base0* c, std._Container_base0* other)
    {
    }

    internal static unsafe void AllocProxy(std._Container_base0* c, std._Fake_allocator* allocator)
    {
    }

    /// <summary>
    /// Copies the first four bytes of the parent into the iterator, or writes 0 when the parent is
    /// null, so a detached iterator holds a zero link.
    /// </summary>
    internal static unsafe void AdoptIterator(std._Iterator_base12* c, std._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(Int32*)c = *(Int32*)_Parent;
        }
        else
        {
            *(Int32*)c = 0;
        }
    }

    /// <summary>
    /// Returns the proxy address unchanged and writes nothing into it; both the allocator and the
    /// container arguments are ignored.
    /// </summary>
    internal static unsafe std._Fake_proxy_ptr_impl* ConstructFakeProxy(std._Fake_proxy_ptr_impl* c, std._Fake_allocator* allocator, std._Container_base0* container)
    {
        return c;
    }

    internal static unsafe void DestroyFakeProxy(std._Fake_proxy_ptr_impl* c)
    {
    }

    internal static Double Infinity()
    {
        return Double.PositiveInfinity;
    }

    internal static Double QuietNaN()
    {
        return BitConverter.Int64BitsToDouble(9221120237041090560);
    }

    internal static Double Cos(Double _Left)
    {
        return Math.Cos(_Left);
    }

    /// <summary>
    /// Wraps the C ldexp, so Ldexp(3, 4) returns 3 × 2^4 = 48 and a negative exponent divides, as
    /// in Ldexp(3, -1) = 1.5.
    /// </summary>
    internal static Double Ldexp(Double _Left, Int32 _Exponent)
    {
        return ldexp(_Left, _Exponent);
    }

    internal static Double Sin(Double _Left)
    {
        return Math.Sin(_Left);
    }

    internal static Double Sqrt(Double _Left)
    {
        return Math.Sqrt(_Left);
    }

    /// <summary>
    /// The complex layout used throughout is 16 bytes: the real part as a double at offset 0 and
    /// the imaginary part at offset 8.
    /// </summary>
    internal static unsafe std.bq* ConstructComplex(std.bq* c, Double* _Realval, Double* _Imagval)
    {
        *(Double*)c = *_Realval;
        *(Double*)((Int64)c + 8) = *_Imagval;
        return c;
    }

    /// <summary>
    /// Sets the imaginary part to zero, so a real value of 2.5 becomes 2.5 + 0i.
    /// </summary>
    internal static unsafe std.bq* ConstructComplexFromReal(std.bq* c, Double* _Right)
    {
        *(Double*)c = *_Right;
        *(Double*)((Int64)c + 8) = 0;
        return c;
    }

    /// <summary>
    /// Adds componentwise in place and returns c, so (1 + 2i) += (3 − 1i) leaves 4 + 1i.
    /// </summary>
    internal static unsafe std.bq* AddAssign(std.bq* c, std.bq* _Right)
    {
        *(Double*)c = *(Double*)_Right + *(Double*)c;
        *(Double*)((Int64)c + 8) = *(Double*)((Int64)_Right + 8) + *(Double*)((Int64)c + 8);
        return c;
    }

    /// <summary>
    /// Treats c as the std.dt layout that MultiplyComplex reads (doubles at offsets 0 and 8) and
    /// returns c so the call can be chained.
    /// </summary>
    internal static unsafe std.bq* MultiplyAssign(std.bq* c, std.bq* _Right)
    {
        MultiplyComplex((std.dt*)c, _Right);
        return c;
    }

    /// <summary>
    /// Leaves the arithmetic to aah, passing c as the destination, and returns c.
    /// </summary>
    internal static unsafe std.bq* DivideAssign(std.bq* c, std.bq* _Right)
    {
        aah((std.dt*)c, _Right);
        return c;
    }

    /// <summary>
    /// Zeroes four doubles, that is two complex values at offsets 0 and 16.
    /// </summary>
    internal static unsafe Dsp.ComplexPair* ConstructComplexPair(Dsp.ComplexPair* c)
    {
        *(Double*)c = 0;
        *(Double*)((Int64)c + 8) = 0;
        *(Double*)((Int64)c + 16) = 0;
        *(Double*)((Int64)c + 16 + 8) = 0;
        return c;
    }

    /// <summary>
    /// A pole/zero pair is 64 bytes: complex values at offsets 0 and 16 form the first half and
    /// those at 32 and 48 the second, as IsSinglePole and SetPoleZeroPair read them; all eight
    /// doubles start at zero.
    /// </summary>
    internal static unsafe Dsp.PoleZeroPair* ConstructPoleZeroPair(Dsp.PoleZeroPair* c)
    {
        *(Double*)c = 0;
        *(Double*)((Int64)c + 8) = 0;
        *(Double*)((Int64)c + 16) = 0;
        *(Double*)((Int64)c + 16 + 8) = 0;
        *(Double*)((Int64)c + 32) = 0;
        *(Double*)((Int64)c + 32 + 8) = 0;
        *(Double*)((Int64)c + 32 + 16) = 0;
        *(Double*)((Int64)c + 32 + 16 + 8) = 0;
        return c;
    }

    /// <summary>
    /// True only when the complex values at offsets 16 and 48 are both exactly 0 + 0i. A pair
    /// holding 0.5 at offset 0, −1 at offset 32 and zeros elsewhere counts as single, while any
    /// nonzero part at 16 or 48 sends it down the full second-order path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe Boolean IsSinglePole(Dsp.PoleZeroPair* c)
    {
        // Both parts are compared exactly with 0, so a tiny leftover such as 1e-17 counts as a
        // second value.
        Boolean secondPoleZero = *(Double*)((Int64)c + 16) == 0 && *(Double*)((Int64)c + 16 + 8) == 0;
        if (secondPoleZero)
        {
            Boolean secondZeroZero = *(Double*)((Int64)c + 48) == 0 && *(Double*)((Int64)c + 48 + 8) == 0;
            if (secondZeroZero)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A stage keeps a0 unscaled at offset 0, and stores every other coefficient already divided by
    /// a0, so each getter below multiplies by a0 to give back the value passed to SetCoefficients.
    /// </summary>
    internal static unsafe Double GetA0(Dsp.BiquadBase* c)
    {
        return *(Double*)c;
    }

    /// <summary>
    /// Example: SetCoefficients with a0 = 2 and a1 = 1 stores 0.5 at offset 8, and this returns 0.5
    /// × 2 = 1.
    /// </summary>
    internal static unsafe Double GetA1(Dsp.BiquadBase* c)
    {
        return *(Double*)((Int64)c + 8) * *(Double*)c;
    }

    internal static unsafe Double GetA2(Dsp.BiquadBase* c)
    {
        return *(Double*)((Int64)c + 16) * *(Double*)c;
    }

    /// <summary>
    /// b0 sits at offset 40, after b1 at 24 and b2 at 32; ProcessDirectFormII reads the same
    /// offsets, so the three must move together if the layout changes.
    /// </summary>
    internal static unsafe Double GetB0(Dsp.BiquadBase* c)
    {
        return *(Double*)((Int64)c + 40) * *(Double*)c;
    }

    internal static unsafe Double GetB1(Dsp.BiquadBase* c)
    {
        return *(Double*)((Int64)c + 24) * *(Double*)c;
    }

    internal static unsafe Double GetB2(Dsp.BiquadBase* c)
    {
        return *(Double*)((Int64)c + 32) * *(Double*)c;
    }

    /// <summary>
    /// A single pair passes only the complex values at offsets 0 and 32 to yn, and a full pair
    /// passes those at 0, 32, 16 and 48 to yp, in that order.
    /// </summary>
    internal static unsafe void SetPoleZeroPair(Dsp.BiquadBase* c, Dsp.PoleZeroPair* pair)
    {
        if (IsSinglePole(pair))
        {
            yn(c, *(std.bq*)pair, *(std.bq*)((Int64)pair + 32));
        }
        else
        {
            yp(c, *(std.bq*)pair, *(std.bq*)((Int64)pair + 32), *(std.bq*)((Int64)pair + 16), *(std.bq*)((Int64)pair + 48));
        }
    }

    /// <summary>
    /// a0 must be nonzero, because every other field is divided by it. Example: a0 = 2, a1 = −1, a2
    /// = 0.5, b0 = 1, b1 = 2, b2 = 1 stores 2, −0.5, 0.25 at offsets 0, 8 and 16, 0.5 at 40, 1 at
    /// 24 and 0.5 at 32.
    /// </summary>
    internal static unsafe void SetCoefficients(Dsp.BiquadBase* c, Double a0, Double a1, Double a2, Double b0, Double b1, Double b2)
    {
        *(Double*)c = a0;
        *(Double*)((Int64)c + 8) = a1 / a0;
        *(Double*)((Int64)c + 16) = a2 / a0;
        *(Double*)((Int64)c + 40) = b0 / a0;
        *(Double*)((Int64)c + 24) = b1 / a0;
        *(Double*)((Int64)c + 32) = b2 / a0;
    }

    internal static unsafe Double GetReal(std.dt* c)
    {
        return *(Double*)c;
    }

    /// <summary>
    /// The first 64 bytes of the pole state are read as a pole/zero pair, and the double at offset
    /// 64 is a gain that scales only the numerator terms at 40, 24 and 32. Example: gain 0.5 halves
    /// b0, b1 and b2 and leaves the feedback terms at 8 and 16 unchanged.
    /// </summary>
    internal static unsafe void SetPoleState(Dsp.BiquadBase* c, Dsp.BiquadPoleState* bps)
    {
        SetPoleZeroPair(c, (Dsp.PoleZeroPair*)bps);
        Double gain = *(Double*)((Int64)bps + 64);
        *(Double*)((Int64)c + 40) = *(Double*)((Int64)c + 40) * gain;
        *(Double*)((Int64)c + 24) = *(Double*)((Int64)c + 24) * gain;
        *(Double*)((Int64)c + 32) = *(Double*)((Int64)c + 32) * gain;
    }

    /// <summary>
    /// With a1 = a2 = b1 = b2 = 0 and b0 = a0 = 1, ProcessDirectFormII gives w equal to the input
    /// plus any offset and returns w, so the stage passes samples through whatever its history
    /// holds.
    /// </summary>
    internal static unsafe void SetIdentity(Dsp.BiquadBase* c)
    {
        *(Double*)c = 1;
        *(Double*)((Int64)c + 8) = 0;
        *(Double*)((Int64)c + 16) = 0;
        *(Double*)((Int64)c + 40) = 1;
        *(Double*)((Int64)c + 24) = 0;
        *(Double*)((Int64)c + 32) = 0;
    }

    /// <summary>
    /// Multiplies only the numerator coefficients, so the stage's output is scaled while the
    /// feedback terms at offsets 8 and 16, and so the poles, stay as they were.
    /// </summary>
    internal static unsafe void ApplyScale(Dsp.BiquadBase* c, Double scale)
    {
        *(Double*)((Int64)c + 40) = scale * *(Double*)((Int64)c + 40);
        *(Double*)((Int64)c + 24) = scale * *(Double*)((Int64)c + 24);
        *(Double*)((Int64)c + 32) = scale * *(Double*)((Int64)c + 32);
    }

    /// <summary>
    /// Writes nothing, so the coefficients hold whatever the memory held until SetCoefficients,
    /// SetIdentity or SetPoleState fills them; ConstructStageArray relies on this overload.
    /// </summary>
    internal static unsafe Dsp.Biquad* ConstructBiquad(Dsp.Biquad* c)
    {
        return c;
    }

    /// <summary>
    /// Builds the stage directly from a pole state, including its gain, through SetPoleState.
    /// </summary>
    internal static unsafe Dsp.Biquad* ConstructBiquad(Dsp.Biquad* c, Dsp.BiquadPoleState* bps)
    {
        SetPoleState((Dsp.BiquadBase*)c, bps);
        return c;
    }

    /// <summary>
    /// Appends through yv and leaves the growth policy to that call.
    /// </summary>
    internal static unsafe void PushBack(std.ds* c, Dsp.PoleZeroPair* _Val)
    {
        yv(c, _Val);
    }

    internal static unsafe void DestroyPairVector(std.ds* c)
    {
        zh(c);
    }

    /// <summary>
    /// A vector is three four-byte words; CalculateGrowth reads offset 0 as the start and offset 8
    /// as the end of capacity. Moving copies all three and then zeroes the source, so the buffer
    /// has one owner and the source is left empty.
    /// </summary>
    internal static unsafe std.ds* ConstructVector(std.ds* c, std.ds* _Right)
    {
        *(Int32*)c = *(Int32*)_Right;
        *(Int32*)((Int64)c + 4) = *(Int32*)((Int64)_Right + 4);
        *(Int32*)((Int64)c + 8) = *(Int32*)((Int64)_Right + 8);
        *(Int32*)_Right = 0;
        *(Int32*)((Int64)_Right + 4) = 0;
        *(Int32*)((Int64)_Right + 8) = 0;
        return c;
    }

    /// <summary>
    /// All three words at zero is the empty state: VectorCapacity then gives (0 − 0) &gt;&gt; 6 =
    /// 0.
    /// </summary>
    internal static unsafe std.ds* ConstructVector(std.ds* c)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        *(Int32*)((Int64)c + 8) = 0;
        return c;
    }

    internal static unsafe Double GetImag(std.dt* c)
    {
        return *(Double*)((Int64)c + 8);
    }

    internal static unsafe std.dt* ConstructComplexBase(std.dt* c, Double* _Realval, Double* _Imagval)
    {
        *(Double*)c = *_Realval;
        *(Double*)((Int64)c + 8) = *_Imagval;
        return c;
    }

    internal static unsafe void DestroyStringHolder(std.ev* c)
    {
    }

    internal static unsafe void DestroyStringValue(std.ez* c)
    {
    }

    /// <summary>
    /// Returns the vector's own address under the allocator type; no field is read, and
    /// GetVectorAllocatorReadOnly does the same.
    /// </summary>
    internal static unsafe std.fb* GetVectorAllocator(std.ds* c)
    {
        return (std.fb*)c;
    }

    internal static unsafe void DestroyRange(std.ds* c, Dsp.PoleZeroPair* _First, Dsp.PoleZeroPair* _Last)
    {
    }

    /// <summary>
    /// Same word-by-word move as the moving ConstructVector; the tag argument is not read.
    /// </summary>
    internal static unsafe void MoveVector(std.ds* c, std.ds* _Right, std.br tag)
    {
        *(Int32*)c = *(Int32*)_Right;
        *(Int32*)((Int64)c + 4) = *(Int32*)((Int64)_Right + 4);
        *(Int32*)((Int64)c + 8) = *(Int32*)((Int64)_Right + 8);
        *(Int32*)_Right = 0;
        *(Int32*)((Int64)_Right + 4) = 0;
        *(Int32*)((Int64)_Right + 8) = 0;
    }

    internal static unsafe std.ff* GetStringAllocator(std.dd* c)
    {
        return (std.ff*)c;
    }

    internal static unsafe std.ff* GetStringAllocatorReadOnly(std.dd* c)
    {
        return (std.ff*)c;
    }

    /// <summary>
    /// Sets the length at offset 16 to 0, the capacity at offset 20 to 15 and the first byte to the
    /// terminator. A capacity of 15 is below the threshold of 16 in GetStringPointer, so the
    /// characters are read inline from the object itself.
    /// </summary>
    internal static unsafe void TidyString(std.dd* c)
    {
        *(Int32*)((Int64)c + 16) = 0;
        *(Int32*)((Int64)c + 20) = 15;
        *(SByte*)c = 0;
    }

    internal static unsafe void DestroyStringBuffer(std.ez._Bxty* c)
    {
    }

    /// <summary>
    /// The capacity at offset 20 decides where the characters live. Below 16 they are stored inline
    /// starting at c, and from 16 up the first word holds a pointer to a separate buffer. Example:
    /// capacity 15 returns c itself, while capacity 31 returns the stored pointer.
    /// </summary>
    internal static unsafe SByte* GetStringPointer(std.ez* c)
    {
        SByte* result = (SByte*)c;
        Boolean large;
        if (16 > *(UInt32*)((Int64)c + 20))
        {
            large = false;
        }
        else
        {
            large = true;
        }
        if (large)
        {
            result = *(SByte**)c;
        }
        return result;
    }

    internal static unsafe std.ff* CopyCharAllocator(std.ff* c, std.ff* _Al)
    {
        return c;
    }

    internal static unsafe std.fb* GetPairAllocator(std.fj* c)
    {
        return (std.fb*)c;
    }

    internal static unsafe void MoveVectorData(std.fk* c, std.fk* _Right)
    {
        *(Int32*)c = *(Int32*)_Right;
        *(Int32*)((Int64)c + 4) = *(Int32*)((Int64)_Right + 4);
        *(Int32*)((Int64)c + 8) = *(Int32*)((Int64)_Right + 8);
        *(Int32*)_Right = 0;
        *(Int32*)((Int64)_Right + 4) = 0;
        *(Int32*)((Int64)_Right + 8) = 0;
    }

    internal static unsafe void OrphanRange(std.ds* c, Dsp.PoleZeroPair* _First, Dsp.PoleZeroPair* _Last)
    {
    }

    /// <summary>
    /// Returns a pointer to the larger value, and on a tie returns the left pointer.
    /// </summary>
    internal static unsafe UInt32* MaxUInt(UInt32* _Left, UInt32* _Right)
    {
        UInt32* result;
        if (*_Left >= *_Right)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    internal static unsafe std.ff* GetStringHolderAllocator(std.ev* c)
    {
        return (std.ff*)c;
    }

    internal static unsafe std.ff* GetStringHolderAllocatorReadOnly(std.ev* c)
    {
        return (std.ff*)c;
    }

    /// <summary>
    /// Fixed limit on string length; the object's contents are not read.
    /// </summary>
    internal static unsafe UInt32 StringMaxSize(std.dd* c)
    {
        return 2147483647;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe Boolean IsLargeString(std.ez* c)
    {
        Boolean large;
        if (16 > *(UInt32*)((Int64)c + 20))
        {
            large = false;
        }
        else
        {
            large = true;
        }
        return large;
    }

    internal static unsafe SByte* AllocateChars(std.ff* c, UInt32 _Count)
    {
        void* result;
        if (_Count >= 4096)
        {
            result = AllocateAligned(_Count);
        }
        else if (_Count != 0)
        {
            result = @new(_Count);
        }
        else
        {
            result = null;
        }
        return (SByte*)result;
    }

    internal static unsafe void AssignChar(SByte* _Left, SByte* _Right)
    {
        *_Left = *_Right;
    }

    internal static unsafe UInt32 CharAllocatorMaxSize(std.ff* allocator)
    {
        return UInt32.MaxValue;
    }

    /// <summary>
    /// Same componentwise addition as AddAssign, on the std.dt view, with no return value.
    /// </summary>
    internal static unsafe void AddComplex(std.dt* c, std.bq* _Right)
    {
        *(Double*)c = *(Double*)_Right + *(Double*)c;
        *(Double*)((Int64)c + 8) = *(Double*)((Int64)_Right + 8) + *(Double*)((Int64)c + 8);
    }

    /// <summary>
    /// Reads all four parts into locals before writing, so c and _Right may be the same object, as
    /// when squaring. Example: (1 + 2i)(3 + 4i) gives real 3 − 8 = −5 and imaginary 4 + 6 = 10.
    /// </summary>
    internal static unsafe void MultiplyComplex(std.dt* c, std.bq* _Right)
    {
        Double rightReal = *(Double*)_Right;
        Double rightImag = *(Double*)((Int64)_Right + 8);
        Double leftReal = *(Double*)c;
        Double leftImag = *(Double*)((Int64)c + 8);
        // The real part is held in a local until the imaginary part has been written, because the
        // imaginary formula still needs the old leftReal.
        Double real = leftReal * rightReal - leftImag * rightImag;
        *(Double*)((Int64)c + 8) = leftImag * rightReal + leftReal * rightImag;
        *(Double*)c = real;
    }

    internal static unsafe std.fr* ConstructComplexPairValue(std.fr* c)
    {
        *(Double*)c = 0;
        *(Double*)((Int64)c + 8) = 0;
        *(Double*)((Int64)c + 16) = 0;
        *(Double*)((Int64)c + 16 + 8) = 0;
        return c;
    }

    /// <summary>
    /// A complex value equals a real number only when the real parts match and the imaginary part
    /// is exactly 0, so 2 + 0i equals 2 but 2 + 1e-20i does not.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe Boolean ComplexEquals(std.bq* _Left, Double* _Right)
    {
        return *(Double*)_Left == *_Right && *(Double*)((Int64)_Left + 8) == 0;
    }

    /// <summary>
    /// Adds the real number to the real part only; the imaginary part is copied, so 1 + (2 + 3i)
    /// gives 3 + 3i.
    /// </summary>
    internal static unsafe std.bq* AddRealComplex(std.bq* c, Double* _Left, std.bq* _Right)
    {
        *(Double*)c = *_Left + *(Double*)_Right;
        *(Double*)((Int64)c + 8) = *(Double*)((Int64)_Right + 8) + 0;
        return c;
    }

    /// <summary>
    /// Negates both parts, writing into c, which may differ from the operand.
    /// </summary>
    internal static unsafe std.bq* Negate(std.bq* c, std.bq* _Left)
    {
        *(Double*)c = -*(Double*)_Left;
        *(Double*)((Int64)c + 8) = -*(Double*)((Int64)_Left + 8);
        return c;
    }

    /// <summary>
    /// Converts polar form to rectangular with cos and sin. Example: rho 2 and theta π/2 give about
    /// 1.2e-16 + 2i, because cos of the double nearest π/2 is not exactly zero.
    /// </summary>
    internal static unsafe std.bq* Polar(std.bq* c, Double* _Rho, Double* _Theta)
    {
        Double theta = *_Theta;
        Double rho = *_Rho;
        *(Double*)c = Math.Cos(theta) * rho;
        *(Double*)((Int64)c + 8) = Math.Sin(theta) * rho;
        return c;
    }

    /// <summary>
    /// Computes left + factor × right part by part. Example: left 1 + 1i, factor 2, right 3 − 1i
    /// gives 7 − 1i.
    /// </summary>
    internal static unsafe std.bq* MultiplyAdd(std.bq* result, std.bq* left, Double factor, std.bq* right)
    {
        *(Double*)result = *(Double*)right * factor + *(Double*)left;
        *(Double*)((Int64)result + 8) = *(Double*)((Int64)right + 8) * factor + *(Double*)((Int64)left + 8);
        return result;
    }

    /// <summary>
    /// Returns the squared magnitude with no square root, so 3 + 4i gives 25, while ComplexAbs
    /// gives 5.
    /// </summary>
    internal static unsafe Double Norm(std.bq* _Left)
    {
        Double imag = *(Double*)((Int64)_Left + 8);
        Double real = *(Double*)_Left;
        return real * real + imag * imag;
    }

    internal static unsafe Dsp.PoleZeroPair* ForwardPair(Dsp.PoleZeroPair* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Dsp.PoleZeroPair* UnfancyPair(Dsp.PoleZeroPair* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.fb* ForwardPairAllocator(std.fb* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Zeroes the three words of the vector data; the allocator argument is not stored, and the
    /// overload without one below behaves the same way.
    /// </summary>
    internal static unsafe std.fj* ConstructPairCompressed(std.fj* c, std._One_then_variadic_args_t tag, std.fb* _Val1)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        *(Int32*)((Int64)c + 8) = 0;
        return c;
    }

    internal static unsafe std.fj* ConstructPairCompressed(std.fj* c, std._Zero_then_variadic_args_t tag)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        *(Int32*)((Int64)c + 8) = 0;
        return c;
    }

    /// <summary>
    /// Returns a pointer to the smaller value, and on a tie returns the left pointer, mirroring
    /// MaxUInt.
    /// </summary>
    internal static unsafe UInt32* MinUInt(UInt32* _Left, UInt32* _Right)
    {
        UInt32* result;
        if (*_Right >= *_Left)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    internal static unsafe std.ff* ForwardCharAllocator(std.ff* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DestroyCharPointer(SByte** _Obj)
    {
    }

    /// <summary>
    /// Copies only the first four bytes, matching the four-byte pointer fields used by the layouts
    /// in this class.
    /// </summary>
    internal static unsafe void ConstructCharPointer(SByte** _Obj, SByte** _Val)
    {
        *(Int32*)_Obj = *(Int32*)_Val;
    }

    internal static unsafe SByte* UnfancyChars(SByte* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void DestroyPairRange(Dsp.PoleZeroPair* _First, Dsp.PoleZeroPair* _Last, std.fb* _Al)
    {
    }

    internal static unsafe std.ez* AddressOfStringValue(std.ez* _Val)
    {
        return _Val;
    }

    internal static unsafe std.ez* ForwardStringValue(std.ez* _Val)
    {
        return _Val;
    }

    internal static UInt32 ConvertSize(UInt32 _Count)
    {
        return _Count;
    }

    internal static unsafe void* AllocateBytes(UInt32 _Bytes)
    {
        if (_Bytes >= 4096)
        {
            return AllocateAligned(_Bytes);
        }
        if (_Bytes != 0)
        {
            return @new(_Bytes);
        }
        return null;
    }

    internal static unsafe std.fk* ConstructVectorData(std.fk* c)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        *(Int32*)((Int64)c + 8) = 0;
        return c;
    }

    /// <summary>
    /// The current capacity in 64-byte pairs comes from (end − start) &gt;&gt; 6, and the proposal
    /// grows it by half. Example: capacity 10 gives 15, so a request for 12 returns 15 and a
    /// request for 20 returns 20.
    /// </summary>
    internal static unsafe UInt32 CalculateGrowth(std.ds* c, UInt32 _Newsize)
    {
        UInt32 oldCapacity = (UInt32)((*(Int32*)((Int64)c + 8) - *(Int32*)c) >> 6);
        UInt32 half = oldCapacity >> 1;
        // If adding half the capacity would pass the 67108863-pair limit, the requested size is
        // returned as it is, with no geometric growth.
        if (oldCapacity > 67108863 - half)
        {
            return _Newsize;
        }
        UInt32 geometric = half + oldCapacity;
        UInt32 result;
        if (geometric >= _Newsize)
        {
            result = geometric;
        }
        else
        {
            result = _Newsize;
        }
        return result;
    }

    /// <summary>
    /// Leaves the per-element move to ach, handing it the vector reinterpreted as its allocator;
    /// the overload returning a pointer and the one with a tag below do the same.
    /// </summary>
    internal static unsafe void UninitializedMove(std.ds* c, Dsp.PoleZeroPair* _First, Dsp.PoleZeroPair* _Last, Dsp.PoleZeroPair* _Dest)
    {
        ach(_First, _Last, _Dest, (std.fb*)c);
    }

    internal static unsafe Dsp.PoleZeroPair* UninitializedCopy(std.ds* c, Dsp.PoleZeroPair* _First, Dsp.PoleZeroPair* _Last, Dsp.PoleZeroPair* _Dest)
    {
        return ach(_First, _Last, _Dest, (std.fb*)c);
    }

    /// <summary>
    /// 67108863 pairs of 64 bytes is 4294967232 bytes, the largest pair count whose byte size still
    /// fits in a UInt32.
    /// </summary>
    internal static unsafe UInt32 VectorMaxSize(std.ds* c)
    {
        return 67108863;
    }

    internal static unsafe Dsp.PoleZeroPair* AllocatePairs(std.fb* c, UInt32 _Count)
    {
        if (_Count > 67108863)
        {
            wb();
        }
        UInt32 bytes = _Count * 64;
        void* result;
        if (bytes >= 4096)
        {
            result = AllocateAligned(bytes);
        }
        else if (bytes != 0)
        {
            result = @new(bytes);
        }
        else
        {
            result = null;
        }
        return (Dsp.PoleZeroPair*)result;
    }

    internal static unsafe std.fb* CopyPairAllocator(std.fb* c)
    {
        return c;
    }

    /// <summary>
    /// Stores the imaginary part and returns the stored value; SetReal below does the same for
    /// offset 0.
    /// </summary>
    internal static unsafe Double SetImag(std.dt* c, Double* _Right)
    {
        Double value = *_Right;
        *(Double*)((Int64)c + 8) = value;
        return value;
    }

    internal static unsafe Double SetReal(std.dt* c, Double* _Right)
    {
        Double value = *_Right;
        *(Double*)c = value;
        return value;
    }

    internal static unsafe std.fb* GetVectorAllocatorReadOnly(std.ds* c)
    {
        return (std.fb*)c;
    }

    internal static unsafe void UninitializedMove(std.ds* c, Dsp.PoleZeroPair* _First, Dsp.PoleZeroPair* _Last, Dsp.PoleZeroPair* _Dest, std.br tag)
    {
        ach(_First, _Last, _Dest, (std.fb*)c);
    }

    /// <summary>
    /// Capacity in pairs: byte distance between offsets 8 and 0, shifted right by 6 because each
    /// pair is 64 bytes.
    /// </summary>
    internal static unsafe UInt32 VectorCapacity(std.ds* c)
    {
        return (UInt32)((*(Int32*)((Int64)c + 8) - *(Int32*)c) >> 6);
    }

    internal static unsafe UInt32 PairAllocatorMaxSize(std.fb* allocator)
    {
        return 67108863;
    }

    internal static unsafe std.ez._Bxty* ConstructStringBuffer(std.ez._Bxty* c)
    {
        return c;
    }

    internal static unsafe std.fb* GetPairAllocatorReadOnly(std.fj* c)
    {
        return (std.fb*)c;
    }

    internal static unsafe Double RealPart(std.bq* _Left)
    {
        return *(Double*)_Left;
    }

    internal static unsafe Double ImagPart(std.bq* _Left)
    {
        return *(Double*)((Int64)_Left + 8);
    }

    internal static unsafe std.fb* AddressOfPairAllocator(std.fb* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ff* AddressOfCharAllocator(std.ff* _Arg)
    {
        return _Arg;
    }

    internal static unsafe SByte** ForwardCharPointer(SByte** _Val)
    {
        return _Val;
    }

    internal static unsafe SByte** AddressOfCharPointer(SByte** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Over-allocates by 35 bytes: 31 of them allow rounding up to a 32-byte boundary, and 4 hold
    /// the raw block address just below the aligned pointer. Example: bytes 4096 and a block at
    /// 0x5008 give (0x5008 + 35) &amp; ~31 = 0x5020, with 0x5008 stored at 0x501C.
    /// </summary>
    internal static unsafe void* AllocateAligned(UInt32 _Bytes)
    {
        UInt32 padded = _Bytes + 35;
        // A padded size that is not larger than the request means the 32-bit addition wrapped, as
        // for a request of 0xFFFFFFF0, so that size goes to wb instead of reaching @new.
        if (padded <= _Bytes)
        {
            wb();
        }
        void* block = @new(padded);
        if (block != null)
        {
            // Rounding down subtracts at most 31, so the aligned address is at least block + 4,
            // leaving room for the stored word; it is also at most block + 35, so the requested
            // bytes still end inside the padded block.
            void* aligned = (void*)(((UInt32)block + 35) & 4294967264);
            *(Int32*)((Int64)aligned - 4) = (Int32)block;
            return aligned;
        }
        _invalid_parameter_noinfo_noreturn();
        return null;
    }

    internal static unsafe Dsp.PoleZeroPair* UnwrapIterator(Dsp.PoleZeroPair** _It)
    {
        return *_It;
    }

    /// <summary>
    /// Same limit check as AllocatePairs, returning the byte size alone; 3 pairs give 192 bytes.
    /// </summary>
    internal static UInt32 GetPairBytes(UInt32 _Count)
    {
        if (_Count > 67108863)
        {
            wb();
        }
        return _Count * 64;
    }

    /// <summary>
    /// Copies the current position at offset 4 into the start at offset 0 and returns it, so
    /// afterwards the two are equal and the tracked range is empty.
    /// </summary>
    internal static unsafe Dsp.PoleZeroPair* ReleaseBackout(std.gf* c)
    {
        Dsp.PoleZeroPair* last = *(Dsp.PoleZeroPair**)((Int64)c + 4);
        *(Dsp.PoleZeroPair**)c = last;
        return last;
    }

    internal static unsafe void DestroyBackout(std.gf* c)
    {
    }

    /// <summary>
    /// Both the start and the current position begin at _Dest, and the allocator pointer is stored
    /// at offset 8.
    /// </summary>
    internal static unsafe std.gf* ConstructBackout(std.gf* c, Dsp.PoleZeroPair* _Dest, std.fb* _Al_)
    {
        *(Dsp.PoleZeroPair**)c = _Dest;
        *(Dsp.PoleZeroPair**)((Int64)c + 4) = _Dest;
        *(std.fb**)((Int64)c + 8) = _Al_;
        return c;
    }

    internal static unsafe Dsp.PoleZeroPair* ForwardPairReference(Dsp.PoleZeroPair* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Dsp.PoleZeroPair* AddressOfPair(Dsp.PoleZeroPair* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* @new(UInt32 size, void* _Where, q.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Positive infinity on the real axis with a zero imaginary part.
    /// </summary>
    internal static unsafe std.bq* ConstructInfinity(std.bq* c)
    {
        *(Double*)c = Double.PositiveInfinity;
        *(Double*)((Int64)c + 8) = 0;
        return c;
    }

    /// <summary>
    /// Zeroes the pole count at offset 0 and the capacity at offset 4; the pair pointer at 8 and
    /// the normal values at 16 and 24 are not written.
    /// </summary>
    internal static unsafe Dsp.LayoutBase* ConstructLayout(Dsp.LayoutBase* c)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        return c;
    }

    /// <summary>
    /// Clears only the pole count, so the capacity, the pair array and the normal frequency and
    /// gain stay for the next design.
    /// </summary>
    internal static unsafe void ResetLayout(Dsp.LayoutBase* c)
    {
        *(Int32*)c = 0;
    }

    /// <summary>
    /// Stores the normal frequency at offset 16 and the gain at 24; GetNormalW and GetNormalGain
    /// read them back from the same offsets.
    /// </summary>
    internal static unsafe void SetNormal(Dsp.LayoutBase* c, Double w, Double g)
    {
        *(Double*)((Int64)c + 16) = w;
        *(Double*)((Int64)c + 24) = g;
    }

    /// <summary>
    /// Besides the zero counts, this sets the int at offset 32 to −1 and the normal values to 0 and
    /// 1. The low-shelf form below uses π at offset 16 instead of 0.
    /// </summary>
    internal static unsafe Dsp.Butterworth.AnalogLowPass* ConstructButterworthLowPass(Dsp.Butterworth.AnalogLowPass* c)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        *(Int32*)((Int64)c + 32) = -1;
        *(Double*)((Int64)c + 16) = 0;
        *(Double*)((Int64)c + 24) = 1;
        return c;
    }

    internal static unsafe Dsp.Butterworth.AnalogLowShelf* ConstructButterworthLowShelf(Dsp.Butterworth.AnalogLowShelf* c)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        *(Int32*)((Int64)c + 32) = -1;
        *(Double*)((Int64)c + 16) = 3.141592653589793;
        *(Double*)((Int64)c + 24) = 1;
        return c;
    }

    internal static unsafe std.bq* Conjugate(std.bq* c, std.bq* _Left)
    {
        *(Double*)c = *(Double*)_Left;
        *(Double*)((Int64)c + 8) = -*(Double*)((Int64)_Left + 8);
        return c;
    }

    internal static unsafe std.bq* ForwardComplex(std.bq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.bq* AddressOfComplex(std.bq* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Double* ForwardDouble(Double* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* @new(UInt32 size, void* _Where, r.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static Double Hypot(Double _Left, Double _Right)
    {
        return hypot(_Left, _Right);
    }

    internal static unsafe void SetBiquadPoleZeroPair(Dsp.Biquad* c, Dsp.PoleZeroPair* pair)
    {
        SetPoleZeroPair((Dsp.BiquadBase*)c, pair);
    }

    internal static unsafe void ApplyBiquadScale(Dsp.Biquad* c, Double scale)
    {
        ApplyScale((Dsp.BiquadBase*)c, scale);
    }

    /// <summary>
    /// The pole count is the first int of the layout, the same field that ResetLayout clears.
    /// </summary>
    internal static unsafe Int32 GetNumPoles(Dsp.LayoutBase* c)
    {
        return *(Int32*)c;
    }

    /// <summary>
    /// The pair array pointer sits at offset 8 and pairs are 64 bytes apart, so index 3 is base +
    /// 192. The index is not checked against the capacity at offset 4.
    /// </summary>
    internal static unsafe Dsp.PoleZeroPair* GetPair(Dsp.LayoutBase* c, Int32 pairIndex)
    {
        return (Dsp.PoleZeroPair*)((Int64)(*(Dsp.PoleZeroPair**)((Int64)c + 8)) + pairIndex * 64);
    }

    internal static unsafe Dsp.PoleZeroPair* GetPairReadOnly(Dsp.LayoutBase* c, Int32 pairIndex)
    {
        return (Dsp.PoleZeroPair*)((Int64)(*(Dsp.PoleZeroPair**)((Int64)c + 8)) + pairIndex * 64);
    }

    internal static unsafe Double GetNormalW(Dsp.LayoutBase* c)
    {
        return *(Double*)((Int64)c + 16);
    }

    internal static unsafe Double GetNormalGain(Dsp.LayoutBase* c)
    {
        return *(Double*)((Int64)c + 24);
    }

    /// <summary>
    /// A cascade starts with zero used stages at offset 0, zero maximum at offset 4 and a null
    /// stage pointer at offset 8.
    /// </summary>
    internal static unsafe Dsp.Cascade* ConstructCascade(Dsp.Cascade* c)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        *(Int32*)((Int64)c + 8) = 0;
        return c;
    }

    /// <summary>
    /// Takes the maximum stage count and stage array from the storage, which keeps them at offsets
    /// 0 and 4, and resets the used count to 0.
    /// </summary>
    internal static unsafe void SetCascadeStorage(Dsp.Cascade* c, Dsp.Cascade.Storage* storage)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = *(Int32*)storage;
        *(Dsp.Cascade.Stage**)((Int64)c + 8) = *(Dsp.Cascade.Stage**)((Int64)storage + 4);
    }

    /// <summary>
    /// Scales only the first stage, because offset 8 points at the start of the stage array. The
    /// overall gain is therefore multiplied once: scale 2 over three stages doubles the output
    /// rather than multiplying it by 8.
    /// </summary>
    internal static unsafe void ApplyCascadeScale(Dsp.Cascade* c, Double scale)
    {
        ApplyScale(*(Dsp.BiquadBase**)((Int64)c + 8), scale);
    }

    /// <summary>
    /// Does nothing unless the request exceeds the current capacity. Requests above 67108863 pairs
    /// go to abl, and the others go to aeg to reallocate.
    /// </summary>
    internal static unsafe void Reserve(std.ds* c, UInt32 _Newcapacity)
    {
        if (_Newcapacity > (UInt32)((*(Int32*)((Int64)c + 8) - *(Int32*)c) >> 6))
        {
            if (_Newcapacity > 67108863)
            {
                abl();
            }
            aeg(c, _Newcapacity);
        }
    }

    internal static unsafe Double ComplexAbs(std.bq* _Left)
    {
        Double imag = *(Double*)((Int64)_Left + 8);
        Double real = *(Double*)_Left;
        return hypot(real, imag);
    }

    internal static unsafe void* @new(UInt32 size, void* _Where, f.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static Double abs(Double _Xx)
    {
        return Math.Abs(_Xx);
    }

    /// <summary>
    /// Unlike the Butterworth and Chebyshev II low-pass versions, this leaves the normal values at
    /// offsets 16 and 24 as they were.
    /// </summary>
    internal static unsafe Dsp.ChebyshevI.AnalogLowPass* ConstructChebyshevILowPass(Dsp.ChebyshevI.AnalogLowPass* c)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        *(Int32*)((Int64)c + 32) = -1;
        return c;
    }

    /// <summary>
    /// Sets the normal frequency to π and the gain to 1, but unlike the other low-shelf versions
    /// leaves the int at offset 32 as it was.
    /// </summary>
    internal static unsafe Dsp.ChebyshevI.AnalogLowShelf* ConstructChebyshevILowShelf(Dsp.ChebyshevI.AnalogLowShelf* c)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        *(Double*)((Int64)c + 16) = 3.141592653589793;
        *(Double*)((Int64)c + 24) = 1;
        return c;
    }

    /// <summary>
    /// Computes ln(x + √(x² + 1)), so Asinh(0) = 0 and Asinh(0.75) = ln(2) ≈ 0.693.
    /// </summary>
    internal static Double Asinh(Double x)
    {
        return Math.Log(Math.Sqrt(x * x + 1) + x);
    }

    internal static Double Pow(Int32 _Left, Double _Right)
    {
        return Math.Pow(_Left, _Right);
    }

    internal static unsafe void* @new(UInt32 size, void* _Where, j.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe Dsp.ChebyshevII.AnalogLowPass* ConstructChebyshevIILowPass(Dsp.ChebyshevII.AnalogLowPass* c)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        *(Int32*)((Int64)c + 32) = -1;
        *(Double*)((Int64)c + 16) = 0;
        *(Double*)((Int64)c + 24) = 1;
        return c;
    }

    internal static unsafe Dsp.ChebyshevII.AnalogLowShelf* ConstructChebyshevIILowShelf(Dsp.ChebyshevII.AnalogLowShelf* c)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = 0;
        *(Int32*)((Int64)c + 32) = -1;
        *(Double*)((Int64)c + 16) = 3.141592653589793;
        *(Double*)((Int64)c + 24) = 1;
        return c;
    }

    internal static unsafe void* @new(UInt32 size, void* _Where, aa.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// The parameter block is eight doubles, 64 bytes, all set to zero here.
    /// </summary>
    internal static unsafe void ClearParams(Dsp.Params* c)
    {
        *(Double*)c = 0;
        *(Double*)((Int64)c + 8) = 0;
        *(Double*)((Int64)c + 16) = 0;
        *(Double*)((Int64)c + 24) = 0;
        *(Double*)((Int64)c + 32) = 0;
        *(Double*)((Int64)c + 40) = 0;
        *(Double*)((Int64)c + 48) = 0;
        *(Double*)((Int64)c + 56) = 0;
    }

    /// <summary>
    /// Returns the address of parameter index, eight bytes apart, with no bounds check; indices 0
    /// to 7 stay inside the block ClearParams zeroes.
    /// </summary>
    internal static unsafe Double* GetParam(Dsp.Params* c, Int32 index)
    {
        return (Double*)(index * 8 + (Int64)c);
    }

    internal static unsafe Double* GetParamReadOnly(Dsp.Params* c, Int32 index)
    {
        return (Double*)(index * 8 + (Int64)c);
    }

    /// <summary>
    /// ParamInfo as read in this class: an int id at offset 0, a minimum at 16, a maximum at 24 and
    /// a default at 32.
    /// </summary>
    internal static unsafe Dsp.ParamID GetParamId(Dsp.ParamInfo* c)
    {
        return (Dsp.ParamID)(*(Int32*)c);
    }

    internal static unsafe Double GetDefaultValue(Dsp.ParamInfo* c)
    {
        return *(Double*)((Int64)c + 32);
    }

    /// <summary>
    /// Filter parameters begin eight bytes into the filter object, the same block GetFilterParams
    /// returns, so index 2 is read from offset 24.
    /// </summary>
    internal static unsafe Double GetFilterParam(Dsp.Filter* c, Int32 paramIndex)
    {
        return *(Double*)(paramIndex * 8 + (Int64)c + 8);
    }

    internal static unsafe void* @new(UInt32 size, void* _Where, o.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// The mask 12288 is the two bits 8192 and 4096; the value 8192 sets the first of those bits
    /// and clears the second in one SetFlags call.
    /// </summary>
    internal static unsafe std.ios_base* Fixed(std.ios_base* _Iosbase)
    {
        SetFlags(_Iosbase, 8192, 12288);
        return _Iosbase;
    }

    /// <summary>
    /// Linear mapping of [min, max] onto [0, 1]. Example: min 1, max 11, native 6 gives 0.5; min
    /// equal to max divides by zero.
    /// </summary>
    internal static unsafe Double IntToControlValue(Dsp.ParamInfo* c, Double nativeValue)
    {
        Double min = *(Double*)((Int64)c + 16);
        return (nativeValue - min) / (*(Double*)((Int64)c + 24) - min);
    }

    /// <summary>
    /// Inverse of the linear mapping, rounded to the nearest integer by flooring after adding 0.5.
    /// Example: min 1, max 11, control 0.47 gives 5.7, then 6.2, then 6.
    /// </summary>
    internal static unsafe Double IntToNativeValue(Dsp.ParamInfo* c, Double controlValue)
    {
        Double min = *(Double*)((Int64)c + 16);
        return Math.Floor((*(Double*)((Int64)c + 24) - min) * controlValue + min + 0.5);
    }

    /// <summary>
    /// Same linear mapping as IntToControlValue; RealToNativeValue below is its inverse without the
    /// rounding step.
    /// </summary>
    internal static unsafe Double RealToControlValue(Dsp.ParamInfo* c, Double nativeValue)
    {
        Double min = *(Double*)((Int64)c + 16);
        return (nativeValue - min) / (*(Double*)((Int64)c + 24) - min);
    }

    internal static unsafe Double RealToNativeValue(Dsp.ParamInfo* c, Double controlValue)
    {
        Double min = *(Double*)((Int64)c + 16);
        return (*(Double*)((Int64)c + 24) - min) * controlValue + min;
    }

    /// <summary>
    /// The base-1.5 logarithms cancel in the ratio, so this is the position of native between min
    /// and max on a log scale. Example: min 10, max 1000, native 100 gives 0.5. The minimum and
    /// native value must be positive for the logarithms.
    /// </summary>
    internal static unsafe Double LogToControlValue(Dsp.ParamInfo* c, Double nativeValue)
    {
        Double logBase = Math.Log(1.5);
        Double logMin = Math.Log(*(Double*)((Int64)c + 16)) / logBase;
        return (Math.Log(nativeValue) / logBase - logMin) / (Math.Log(*(Double*)((Int64)c + 24)) / logBase - logMin);
    }

    /// <summary>
    /// Inverse of LogToControlValue: with min 10, max 1000 and control 0.5, the exponent works out
    /// so that the result is 100.
    /// </summary>
    internal static unsafe Double LogToNativeValue(Dsp.ParamInfo* c, Double controlValue)
    {
        Double logBase = Math.Log(1.5);
        Double logMin = Math.Log(*(Double*)((Int64)c + 16)) / logBase;
        return Math.Pow(1.5, (Math.Log(*(Double*)((Int64)c + 24)) / logBase - logMin) * controlValue + logMin);
    }

    /// <summary>
    /// The stored min and max are exponents of two, while the native value is a plain number.
    /// Example: min 5, max 10, native 128 gives log2 128 = 7, then (7 − 5) / 5 = 0.4.
    /// </summary>
    internal static unsafe Double Pow2ToControlValue(Dsp.ParamInfo* c, Double nativeValue)
    {
        Double min = *(Double*)((Int64)c + 16);
        return (Math.Log(nativeValue) / Math.Log(2) - min) / (*(Double*)((Int64)c + 24) - min);
    }

    /// <summary>
    /// Inverse of Pow2ToControlValue: min 5, max 10, control 0.4 gives 2^(5 × 0.4 + 5) = 2^7 = 128.
    /// </summary>
    internal static unsafe Double Pow2ToNativeValue(Dsp.ParamInfo* c, Double controlValue)
    {
        Double min = *(Double*)((Int64)c + 16);
        return Math.Pow(2, (*(Double*)((Int64)c + 24) - min) * controlValue + min);
    }

    /// <summary>
    /// The stream part begins 80 bytes in; ahn runs on it first, and DestroyIos then runs on the
    /// same address.
    /// </summary>
    internal static unsafe void DestroyOStringStream(std.jf* c)
    {
        std.jf* ios = (std.jf*)((Int64)c + 80);
        ahn(ios);
        DestroyIos((std.ed*)ios);
    }

    /// <summary>
    /// Backs the get pointer up one character when there is room. The step is taken if _Meta is −1,
    /// if it matches the previous character, or if bit 2 of the mode word at offset 60 is clear.
    /// Example: putting back 'x' over a previous 'y' with that bit set returns −1 and moves
    /// nothing.
    /// </summary>
    internal static unsafe Int32 PutBackFail(std.jg* c, Int32 _Meta)
    {
        SByte* next = GetPointer((std.el*)c);
        // A null get pointer, or one already at the start of the buffer, leaves nothing to back
        // over, so the method falls through to −1.
        if (next != null && next > BackPointer((std.el*)c))
        {
            if (-1 == _Meta || (SByte)_Meta == *(next - 1) || (*(Int32*)((Int64)c + 60) & 2) == 0)
            {
                BumpGetPointer((std.el*)c, -1);
                // For −1 the character already in the buffer is kept, and only the position moves
                // back.
                if (-1 != _Meta)
                {
                    *GetPointer((std.el*)c) = (SByte)_Meta;
                }
                Int32 result;
                // A successful put-back of −1 reports 0, the same mapping NotEndOfFile uses, so
                // the caller never sees −1 for success.
                if (_Meta == -1)
                {
                    result = 0;
                }
                else
                {
                    result = _Meta;
                }
                return result;
            }
        }
        return -1;
    }

    internal static unsafe void DestroyWideHolder(std.eu* c)
    {
    }

    internal static unsafe void DestroyWideStringValue(std.ey* c)
    {
    }

    /// <summary>
    /// The sentry's result is the byte at offset 4, so any nonzero byte counts as ok.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe Boolean SentryOk(std.eb.sentry* c)
    {
        return *(Byte*)((Int64)c + 4) != 0;
    }

    internal static unsafe SByte* ForwardChars(SByte* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// The stream offset is the sum of two 64-bit fields, at offsets 8 and 0.
    /// </summary>
    internal static unsafe Int64 GetStreamOffset(std.fa* c)
    {
        return *(Int64*)((Int64)c + 8) + *(Int64*)c;
    }

    internal static unsafe std.fe* GetWideStringAllocator(std.dl* c)
    {
        return (std.fe*)c;
    }

    /// <summary>
    /// Wide strings store two-byte characters, so the inline capacity is 7 and the threshold in
    /// GetWideStringPointer is 8 rather than 16; the terminator written here is two bytes.
    /// </summary>
    internal static unsafe void TidyWideString(std.dl* c)
    {
        *(Int32*)((Int64)c + 16) = 0;
        *(Int32*)((Int64)c + 20) = 7;
        *(Int16*)c = 0;
    }

    internal static unsafe void DestroyWideStringBuffer(std.ey._Bxty* c)
    {
    }

    /// <summary>
    /// Same inline-or-pointer rule as GetStringPointer, with a threshold of 8: capacity 7 reads the
    /// characters from c itself, while capacity 15 follows the stored pointer.
    /// </summary>
    internal static unsafe Char* GetWideStringPointer(std.ey* c)
    {
        Char* result = (Char*)c;
        Boolean large;
        if (8 > *(UInt32*)((Int64)c + 20))
        {
            large = false;
        }
        else
        {
            large = true;
        }
        if (large)
        {
            result = *(Char**)c;
        }
        return result;
    }

    internal static unsafe SByte* GetStringPointerReadOnly(std.ez* c)
    {
        SByte* result = (SByte*)c;
        Boolean large;
        if (16 > *(UInt32*)((Int64)c + 20))
        {
            large = false;
        }
        else
        {
            large = true;
        }
        if (large)
        {
            result = *(SByte**)c;
        }
        return result;
    }

    internal static Int32 EndOfFile()
    {
        return -1;
    }

    /// <summary>
    /// Maps the end-of-file value −1 to 0 and passes any other value through, so 65 stays 65.
    /// </summary>
    internal static unsafe Int32 NotEndOfFile(Int32* _Meta)
    {
        Int32 meta = *_Meta;
        Int32 result;
        if (meta == -1)
        {
            result = 0;
        }
        else
        {
            result = meta;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe Boolean IntTypeEquals(Int32* _Left, Int32* _Right)
    {
        return *_Left == *_Right;
    }

    /// <summary>
    /// Goes through Byte so that characters from 0x80 to 0xFF become 128 to 255 rather than
    /// negative. An SByte of −1 therefore becomes 255 and cannot be mistaken for the −1 returned by
    /// EndOfFile.
    /// </summary>
    internal static unsafe Int32 ToIntType(SByte* _Ch)
    {
        return (Byte)(*_Ch);
    }

    internal static unsafe SByte ToCharType(Int32* _Meta)
    {
        return (SByte)(*_Meta);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe Boolean CharEquals(SByte* _Left, SByte* _Right)
    {
        return *_Left == *_Right;
    }

    /// <summary>
    /// Counts the bytes before the first zero; an empty string returns 0 without entering the loop.
    /// </summary>
    internal static unsafe UInt32 StringLength(SByte* _First)
    {
        SByte* end = _First;
        if (*_First != 0)
        {
            do {
                end = end + 1;
            } while (*end != 0);
        }
        return (UInt32)(end - _First);
    }

    /// <summary>
    /// Rebuilds a flag set from the mode bits. Bit 1 clear starts from 4, bit 2 clear adds 2, bit 8
    /// adds 8 and bit 4 adds 16. Example: mode 1 gives 2, mode 3 gives 0, and mode 0 gives 6.
    /// </summary>
    internal static Int32 TranslateMode(Int32 _Mode)
    {
        Int32 result = 0;
        Int32 flags;
        if ((_Mode & 1) != 0)
        {
            flags = result;
        }
        else
        {
            flags = 4;
        }
        result = flags;
        if ((_Mode & 2) == 0)
        {
            result = result | 2;
        }
        if ((_Mode & 8) != 0)
        {
            result = result | 8;
        }
        if ((_Mode & 4) != 0)
        {
            result = result | 16;
        }
        return result;
    }

    internal static unsafe std.fe* GetWideHolderAllocator(std.eu* c)
    {
        return (std.fe*)c;
    }

    internal static unsafe std.fe* GetWideStringAllocatorReadOnly(std.dl* c)
    {
        return (std.fe*)c;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe Boolean IsLargeWideString(std.ey* c)
    {
        Boolean large;
        if (8 > *(UInt32*)((Int64)c + 20))
        {
            large = false;
        }
        else
        {
            large = true;
        }
        return large;
    }

    internal static unsafe std.fe* CopyWideAllocator(std.fe* c, std.fe* _Al)
    {
        return c;
    }

    internal static unsafe std.ff* ConstructCharAllocator(std.ff* c)
    {
        return c;
    }

    internal static unsafe SByte* MoveChars(SByte* _First1, SByte* _First2, UInt32 _Count)
    {
        return (SByte*)memmove(_First1, _First2, _Count);
    }

    internal static unsafe void AssignWideChar(Char* _Left, Char* _Right)
    {
        *(UInt16*)_Left = *(UInt16*)_Right;
    }

    internal static unsafe std.fe* GetWideHolderAllocatorReadOnly(std.eu* c)
    {
        return (std.fe*)c;
    }

    /// <summary>
    /// Fixed limit of 2147483646 wide characters; the string itself is not read.
    /// </summary>
    internal static unsafe UInt32 WideStringMaxSize(std.dl* c)
    {
        return 2147483646;
    }

    /// <summary>
    /// Counts above 2147483647 go to wb before doubling, since count × 2 would not fit in 32 bits.
    /// After that the usual bands apply: 2048 characters (4096 bytes) go to AllocateAligned.
    /// </summary>
    internal static unsafe Char* AllocateWideChars(std.fe* c, UInt32 _Count)
    {
        if (_Count > 2147483647)
        {
            wb();
        }
        UInt32 bytes = _Count * 2;
        void* result;
        if (bytes >= 4096)
        {
            result = AllocateAligned(bytes);
        }
        else if (bytes != 0)
        {
            result = @new(bytes);
        }
        else
        {
            result = null;
        }
        return (Char*)result;
    }

    internal static unsafe UInt32 WideAllocatorMaxSize(std.fe* allocator)
    {
        return 2147483647;
    }

    /// <summary>
    /// Compares the pointed-to addresses and returns the slot holding the larger one, choosing the
    /// left slot on a tie.
    /// </summary>
    internal static unsafe SByte** MaxCharPointer(SByte** _Left, SByte** _Right)
    {
        SByte** result;
        if (*_Left >= *_Right)
        {
            result = _Left;
        }
        else
        {
            result = _Right;
        }
        return result;
    }

    internal static unsafe std.jg* AddressOfStringBuffer(std.jg* _Val)
    {
        return _Val;
    }

    internal static unsafe std.fe* ForwardWideAllocator(std.fe* _Arg)
    {
        return _Arg;
    }

    internal static unsafe SByte* AddressOfChars(SByte* _Val)
    {
        return _Val;
    }

    internal static unsafe void DestroyWideCharPointer(Char** _Obj)
    {
    }

    internal static unsafe Char* UnfancyWideChars(Char* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe std.ey* AddressOfWideStringValue(std.ey* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies four bytes, as ConstructCharPointer does for narrow characters.
    /// </summary>
    internal static unsafe void ConstructWideCharPointer(Char** _Obj, Char** _Val)
    {
        *(Int32*)_Obj = *(Int32*)_Val;
    }

    internal static unsafe std.ey* ForwardWideStringValue(std.ey* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Same limit as AllocateWideChars, then shifts left by one to get the byte count: 10
    /// characters give 20 bytes.
    /// </summary>
    internal static UInt32 GetWideCharBytes(UInt32 _Count)
    {
        if (_Count > 2147483647)
        {
            wb();
        }
        return _Count << 1;
    }

    internal static unsafe std.ey._Bxty* ConstructWideStringBuffer(std.ey._Bxty* c)
    {
        return c;
    }

    internal static unsafe std.fe* AddressOfWideAllocator(std.fe* _Arg)
    {
        return _Arg;
    }

    internal static unsafe Char** ForwardWideCharPointer(Char** _Val)
    {
        return _Val;
    }

    internal static unsafe Char** AddressOfWideCharPointer(Char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.ff* PassCharAllocator(std.ff* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* @new(UInt32 size, void* _Where, n.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Adding a real number changes only the real part, so (1 + 2i) += 3 gives 4 + 2i.
    /// </summary>
    internal static unsafe std.bq* AddAssign(std.bq* c, Double* _Right)
    {
        *(Double*)c = *_Right + *(Double*)c;
        return c;
    }

    /// <summary>
    /// Scales both parts by the real factor, so (1 + 2i) × 3 gives 3 + 6i.
    /// </summary>
    internal static unsafe std.bq* MultiplyAssign(std.bq* c, Double* _Right)
    {
        *(Double*)c = *_Right * *(Double*)c;
        *(Double*)((Int64)c + 8) = *(Double*)((Int64)c + 8) * *_Right;
        return c;
    }

    internal static unsafe std.bq* SubtractAssign(std.bq* c, std.bq* _Right)
    {
        *(Double*)c = *(Double*)c - *(Double*)_Right;
        *(Double*)((Int64)c + 8) = *(Double*)((Int64)c + 8) - *(Double*)((Int64)_Right + 8);
        return c;
    }

    internal static unsafe void SubtractComplex(std.dt* c, std.bq* _Right)
    {
        *(Double*)c = *(Double*)c - *(Double*)_Right;
        *(Double*)((Int64)c + 8) = *(Double*)((Int64)c + 8) - *(Double*)((Int64)_Right + 8);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe Boolean ComplexEquals(std.bq* _Left, std.bq* _Right)
    {
        return *(Double*)_Left == *(Double*)_Right && *(Double*)((Int64)_Left + 8) == *(Double*)((Int64)_Right + 8);
    }

    /// <summary>
    /// Builds left + 0i in c and then multiplies in place, so 2 × (1 + 2i) gives 2 + 4i.
    /// </summary>
    internal static unsafe std.bq* MultiplyRealComplex(std.bq* c, Double* _Left, std.bq* _Right)
    {
        *(Double*)c = *_Left;
        *(Double*)((Int64)c + 8) = 0;
        MultiplyComplex((std.dt*)c, _Right);
        return c;
    }

    /// <summary>
    /// Computes left − right with the imaginary part negated, so 5 − (2 + 3i) gives 3 − 3i.
    /// </summary>
    internal static unsafe std.bq* SubtractRealComplex(std.bq* c, Double* _Left, std.bq* _Right)
    {
        *(Double*)c = *_Left - *(Double*)_Right;
        *(Double*)((Int64)c + 8) = 0 - *(Double*)((Int64)_Right + 8);
        return c;
    }

    internal static unsafe void* @new(UInt32 size, void* _Where, l.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static UInt32 ConvertLength(UInt32 _Len)
    {
        return _Len;
    }

    /// <summary>
    /// The offset starts at 1e-08; AlternateDenormal flips its sign on each call, giving −1e-08,
    /// then 1e-08, and so on.
    /// </summary>
    internal static unsafe Dsp.DenormalPrevention* ConstructDenormalPrevention(Dsp.DenormalPrevention* c)
    {
        *(Double*)c = 1e-08;
        return c;
    }

    internal static unsafe Double AlternateDenormal(Dsp.DenormalPrevention* c)
    {
        Double value = -*(Double*)c;
        *(Double*)c = value;
        return value;
    }

    /// <summary>
    /// A DirectFormII state is two doubles, the last two intermediate values of one stage, both
    /// zero at start.
    /// </summary>
    internal static unsafe Dsp.DirectFormII* ConstructDirectFormII(Dsp.DirectFormII* c)
    {
        *(Double*)c = 0;
        *(Double*)((Int64)c + 8) = 0;
        return c;
    }

    internal static unsafe void ResetDirectFormII(Dsp.DirectFormII* c)
    {
        *(Double*)c = 0;
        *(Double*)((Int64)c + 8) = 0;
    }

    internal static unsafe Dsp.Params* GetFilterParams(Dsp.Filter* c)
    {
        return (Dsp.Params*)((Int64)c + 8);
    }

    /// <summary>
    /// Sets the count to zero, with the capacity and pair array supplied by the caller. GetLayout
    /// below fills in the same three fields for the fixed arrays.
    /// </summary>
    internal static unsafe Dsp.LayoutBase* ConstructLayout(Dsp.LayoutBase* c, Int32 maxPoles, Dsp.PoleZeroPair* pairs)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = maxPoles;
        *(Dsp.PoleZeroPair**)((Int64)c + 8) = pairs;
        return c;
    }

    /// <summary>
    /// Resets the count, then copies the capacity and four bytes of the pair pointer from other;
    /// the normal values at offsets 16 and 24 are not copied.
    /// </summary>
    internal static unsafe void CopyLayout(Dsp.LayoutBase* c, Dsp.LayoutBase* other)
    {
        *(Int32*)c = 0;
        *(Int32*)((Int64)c + 4) = *(Int32*)((Int64)other + 4);
        *(Int32*)((Int64)c + 8) = *(Int32*)((Int64)other + 8);
    }

    /// <summary>
    /// Storage holds the maximum stage count at offset 0 and the stage array at offset 4, which is
    /// where SetCascadeStorage reads them.
    /// </summary>
    internal static unsafe Dsp.Cascade.Storage* ConstructStorage(Dsp.Cascade.Storage* c, Int32 maxStages_, Dsp.Cascade.Stage* stageArray_)
    {
        *(Int32*)c = maxStages_;
        *(Dsp.Cascade.Stage**)((Int64)c + 4) = stageArray_;
        return c;
    }

    internal static unsafe Dsp.ParamInfo* ConstructSampleRateParam(Dsp.ParamInfo* c)
    {
        agp(c);
        return c;
    }

    /// <summary>
    /// The four idle slots, and every index from 4 upward in GetParamInfo, are filled by the same
    /// call to afz.
    /// </summary>
    internal static unsafe Dsp.ParamInfo* ConstructIdleParam1(Dsp.ParamInfo* c)
    {
        afz(c);
        return c;
    }

    internal static unsafe Dsp.ParamInfo* ConstructIdleParam2(Dsp.ParamInfo* c)
    {
        afz(c);
        return c;
    }

    internal static unsafe Dsp.ParamInfo* ConstructIdleParam3(Dsp.ParamInfo* c)
    {
        afz(c);
        return c;
    }

    internal static unsafe Dsp.ParamInfo* ConstructIdleParam4(Dsp.ParamInfo* c)
    {
        afz(c);
        return c;
    }

    internal static unsafe Dsp.ParamInfo* ConstructCenterFrequencyParam(Dsp.ParamInfo* c)
    {
        agr(c);
        return c;
    }

    internal static unsafe Dsp.ParamInfo* ConstructBandwidthParam(Dsp.ParamInfo* c)
    {
        agu(c);
        return c;
    }

    internal static Dsp.Kind GetKind()
    {
        return Dsp.Kind.LowPass;
    }

    /// <summary>
    /// The filter is set up through alu, and its state block 848 bytes in is then built by
    /// ConstructState, the same offset ProcessSamples uses.
    /// </summary>
    internal static unsafe Dsp.kw* ConstructChannelFilter(Dsp.kw* c)
    {
        alu((Dsp.kz*)c);
        ConstructState((Dsp.le.lf*)((Int64)c + 848));
        return c;
    }

    internal static unsafe Dsp.ChebyshevII.kx* ConstructChebyshevIIFilter(Dsp.ChebyshevII.kx* c)
    {
        alu((Dsp.kz*)c);
        return c;
    }

    internal static unsafe Dsp.ky* ConstructChannelState(Dsp.ky* c)
    {
        ConstructState((Dsp.le.lf*)c);
        return c;
    }

    internal static unsafe void ProcessChannels(Dsp.la* c, Int32 numSamples, Double** arrayOfChannels)
    {
        aob(c, numSamples, arrayOfChannels);
    }

    internal static unsafe void ProcessChannels(Dsp.la* c, Int32 numSamples, Single** arrayOfChannels)
    {
        aoc(c, numSamples, arrayOfChannels);
    }

    /// <summary>
    /// Only the first channel pointer is read, which matches GetNumChannels returning 1. Samples
    /// are replaced in place through the cascade at offset 72 with the state at offset 3040, and a
    /// count of zero or less leaves the buffer untouched.
    /// </summary>
    internal static unsafe void ProcessSingleChannel(Dsp.lb* c, Int32 numSamples, Double** arrayOfChannels)
    {
        Double* dest = *arrayOfChannels;
        Int32 remaining = numSamples - 1;
        if (remaining >= 0)
        {
            Dsp.lb* cascade = (Dsp.lb*)((Int64)c + 72);
            Dsp.lb* state = (Dsp.lb*)((Int64)c + 3040);
            do {
                *dest = ProcessSample((Dsp.Cascade.kv*)state, *dest, (Dsp.Cascade*)cascade);
                dest = (Double*)((Int64)dest + 8);
                remaining = remaining - 1;
            } while (remaining >= 0);
        }
    }

    /// <summary>
    /// Same in-place walk as the double version, stepping four bytes per float sample.
    /// </summary>
    internal static unsafe void ProcessSingleChannel(Dsp.lb* c, Int32 numSamples, Single** arrayOfChannels)
    {
        Single* dest = *arrayOfChannels;
        Int32 remaining = numSamples - 1;
        if (remaining >= 0)
        {
            Dsp.lb* cascade = (Dsp.lb*)((Int64)c + 72);
            Dsp.lb* state = (Dsp.lb*)((Int64)c + 3040);
            do {
                *dest = ProcessSample((Dsp.Cascade.kv*)state, *dest, (Dsp.Cascade*)cascade);
                dest = (Single*)((Int64)dest + 4);
                remaining = remaining - 1;
            } while (remaining >= 0);
        }
    }

    /// <summary>
    /// Clears the state block at offset 3040 that ProcessSingleChannel uses, leaving the cascade's
    /// coefficients intact.
    /// </summary>
    internal static unsafe void ResetFilter(Dsp.lb* c)
    {
        ResetStates((Dsp.lm*)((Int64)c + 3040));
    }

    internal static unsafe Int32 GetNumChannels(Dsp.lb* c)
    {
        return 1;
    }

    internal static unsafe void DoSetParams(Dsp.lc* c, Dsp.Params* parameters)
    {
        // The design lives 72 bytes into the filter, the same offset the processing and Response
        // methods use for the cascade.
        SetupDesign((Dsp.Butterworth.Design.lk*)((Int64)c + 72), parameters);
    }

    internal static unsafe std.bq* Response(Dsp.lc* c, std.bq* result, Double normalizedFrequency)
    {
        aeb((Dsp.Cascade*)((Int64)c + 72), result, normalizedFrequency);
        return result;
    }

    /// <summary>
    /// Index 0 comes from agp, index 1 from the design at offset 72 through ane, indices 2 and 3
    /// from agr and agu, and every other index, including negative ones, from afz. GetNumParams
    /// reports 4, so only slots 0 to 3 hold distinct entries.
    /// </summary>
    internal static unsafe Dsp.ParamInfo* GetParamInfo(Dsp.lc* c, Dsp.ParamInfo* result, Int32 index)
    {
        switch (index)
        {
            case 0:
            {
                agp(result);
                return result;
            }
            case 1:
            {
                ane((Dsp.Butterworth.Design.lj*)((Int64)c + 72), result);
                return result;
            }
            case 2:
            {
                agr(result);
                return result;
            }
            case 3:
            {
                agu(result);
                return result;
            }
            case 4:
            {
                afz(result);
                return result;
            }
            case 5:
            {
                afz(result);
                return result;
            }
            case 6:
            {
                afz(result);
                return result;
            }
            case 7:
            {
                afz(result);
                return result;
            }
            default:
            {
                afz(result);
                return result;
            }
        }
    }

    internal static unsafe Int32 GetNumParams(Dsp.lc* c)
    {
        return 4;
    }

    internal static unsafe Dsp.Kind GetFilterKind(Dsp.lc* c)
    {
        return Dsp.Kind.LowPass;
    }

    /// <summary>
    /// A cascade header sits at offset 0, two ints at offset 16 are zeroed, and the analog low-pass
    /// prototype starts at offset 48. The other design constructors below follow the same pattern.
    /// </summary>
    internal static unsafe Dsp.ChebyshevII.BandStopBase* ConstructChebyshevIIBandStop(Dsp.ChebyshevII.BandStopBase* c)
    {
        ConstructCascade((Dsp.Cascade*)c);
        *(Int32*)((Int64)c + 16) = 0;
        *(Int32*)((Int64)c + 16 + 4) = 0;
        ConstructChebyshevIILowPass((Dsp.ChebyshevII.AnalogLowPass*)((Int64)c + 48));
        return c;
    }

    internal static unsafe Dsp.ld* ConstructChebyshevIIDesign(Dsp.ld* c)
    {
        ConstructCascade((Dsp.Cascade*)c);
        *(Int32*)((Int64)c + 16) = 0;
        *(Int32*)((Int64)c + 16 + 4) = 0;
        ConstructChebyshevIILowPass((Dsp.ChebyshevII.AnalogLowPass*)((Int64)c + 48));
        return c;
    }

    internal static unsafe Dsp.PoleFilterBase2* ConstructPoleFilterBase(Dsp.PoleFilterBase2* c)
    {
        ConstructCascade((Dsp.Cascade*)c);
        *(Int32*)((Int64)c + 16) = 0;
        *(Int32*)((Int64)c + 16 + 4) = 0;
        return c;
    }

    /// <summary>
    /// The counter is decremented before each construction and tested after, so the loop runs
    /// exactly 5 times, over 5 × 48 = 240 bytes of stages.
    /// </summary>
    internal static unsafe Dsp.le* ConstructStageArray(Dsp.le* c)
    {
        void* stage = c;
        UInt32 remaining = 5;
        do {
            remaining = remaining - 1;
            ConstructBiquad((Dsp.Biquad*)stage);
            stage = (void*)((Int64)stage + 48);
        } while (remaining > 0);
        return c;
    }

    /// <summary>
    /// Three pairs of 64 bytes, 192 bytes in all; the five-pair overload below follows the same
    /// pattern.
    /// </summary>
    internal static unsafe Dsp.lg* ConstructPairArray(Dsp.lg* c)
    {
        void* pair = c;
        UInt32 remaining = 3;
        do {
            remaining = remaining - 1;
            ConstructPoleZeroPair((Dsp.PoleZeroPair*)pair);
            pair = (void*)((Int64)pair + 64);
        } while (remaining > 0);
        return c;
    }

    internal static unsafe Dsp.lh* ConstructPairArray(Dsp.lh* c)
    {
        void* pair = c;
        UInt32 remaining = 5;
        do {
            remaining = remaining - 1;
            ConstructPoleZeroPair((Dsp.PoleZeroPair*)pair);
            pair = (void*)((Int64)pair + 64);
        } while (remaining > 0);
        return c;
    }

    internal static unsafe void DestroyFilter(Dsp.la* c)
    {
        afn((Dsp.Filter*)c);
    }

    internal static unsafe void DestroyFilter(Dsp.lb* c)
    {
        afn((Dsp.Filter*)c);
    }

    /// <summary>
    /// The four ConstructDesign overloads differ only in the pointer type; each hands the same
    /// address to ang.
    /// </summary>
    internal static unsafe Dsp.Butterworth.Design.li* ConstructDesign(Dsp.Butterworth.Design.li* c)
    {
        ang((Dsp.ln*)c);
        return c;
    }

    internal static unsafe Dsp.Butterworth.Design.lj* ConstructDesign(Dsp.Butterworth.Design.lj* c)
    {
        ang((Dsp.ln*)c);
        return c;
    }

    internal static unsafe Dsp.Butterworth.Design.lk* ConstructDesign(Dsp.Butterworth.Design.lk* c)
    {
        ang((Dsp.ln*)c);
        return c;
    }

    internal static unsafe Dsp.Butterworth.ll* ConstructDesign(Dsp.Butterworth.ll* c)
    {
        ang((Dsp.ln*)c);
        return c;
    }

    internal static unsafe Dsp.Cascade.Stage* ConstructStage(Dsp.Cascade.Stage* c)
    {
        ConstructBiquad((Dsp.Biquad*)c);
        return c;
    }

    internal static unsafe void DestroyFilter(Dsp.lc* c)
    {
        afn((Dsp.Filter*)c);
    }

    /// <summary>
    /// The offset starts at 1e-08 at offset 0, and offset 8 points at the state array beginning at
    /// offset 16. The array is ten doubles, five two-double slots, one for each of the five stages
    /// ConstructStageArray builds.
    /// </summary>
    internal static unsafe Dsp.le.lf* ConstructState(Dsp.le.lf* c)
    {
        *(Double*)c = 1e-08;
        Dsp.le.lf* states = (Dsp.le.lf*)((Int64)c + 16);
        Double* values = (Double*)states;
        for (Int32 i = 0; i < 10; i++)
        {
            values[i] = 0;
        }
        *(Dsp.le.lf**)((Int64)c + 8) = states;
        Double* resetValues = (Double*)(Dsp.DirectFormII*)states;
        for (Int32 i = 0; i < 10; i++)
        {
            resetValues[i] = 0;
        }
        return c;
    }

    /// <summary>
    /// A capacity of 10 poles over the five pairs of this array is two poles per pair; the
    /// three-pair overload below allows 5, which needs ⌈5 / 2⌉ = 3 pairs.
    /// </summary>
    internal static unsafe Dsp.LayoutBase* GetLayout(Dsp.lh* c, Dsp.LayoutBase* result)
    {
        *(Int32*)result = 0;
        *(Int32*)((Int64)result + 4) = 10;
        *(Dsp.lh**)((Int64)result + 8) = c;
        return result;
    }

    internal static unsafe Dsp.LayoutBase* GetLayout(Dsp.lg* c, Dsp.LayoutBase* result)
    {
        *(Int32*)result = 0;
        *(Int32*)((Int64)result + 4) = 5;
        *(Dsp.lg**)((Int64)result + 8) = c;
        return result;
    }

    /// <summary>
    /// Reports the five-stage array as storage, with its count at offset 0 and its address at
    /// offset 4.
    /// </summary>
    internal static unsafe Dsp.Cascade.Storage* GetStorage(Dsp.le* c, Dsp.Cascade.Storage* result)
    {
        *(Int32*)result = 5;
        *(Dsp.le**)((Int64)result + 4) = c;
        return result;
    }

    /// <summary>
    /// The counter runs from 19 down to 0 inclusive, so 20 two-double slots, 320 bytes from offset
    /// 16, are cleared.
    /// </summary>
    internal static unsafe void ResetStates(Dsp.lm* c)
    {
        Dsp.DirectFormII* state = (Dsp.DirectFormII*)((Int64)c + 16);
        Int32 remaining = 19;
        do {
            *(Double*)state = 0;
            *(Double*)((Int64)state + 8) = 0;
            state = (Dsp.DirectFormII*)((Int64)state + 16);
            remaining = remaining - 1;
        } while (remaining >= 0);
    }

    /// <summary>
    /// The parameter at offset 8 is truncated toward zero to an int before the call, so 4.9 becomes
    /// 4. The parameters at offsets 0, 16 and 24 pass through as doubles.
    /// </summary>
    internal static unsafe void SetupDesign(Dsp.Butterworth.Design.lk* c, Dsp.Params* @params)
    {
        adh((Dsp.Butterworth.BandStopBase*)c, (Int32)(*(Double*)((Int64)@params + 8)), *(Double*)@params, *(Double*)((Int64)@params + 16), *(Double*)((Int64)@params + 24));
    }

    /// <summary>
    /// Measures the terminated string the same way StringLength does, and then hands pointer and
    /// length to aik.
    /// </summary>
    internal static unsafe std.dd* AssignString(std.dd* c, SByte* _Ptr)
    {
        SByte* end = _Ptr;
        if (*_Ptr != 0)
        {
            do {
                end = end + 1;
            } while (*end != 0);
        }
        Int32 length = (Int32)(end - _Ptr);
        return aik(c, _Ptr, (UInt32)length);
    }

    internal static unsafe Dsp.Butterworth.BandStopBase* ConstructButterworthBandStop(Dsp.Butterworth.BandStopBase* c)
    {
        ConstructCascade((Dsp.Cascade*)c);
        *(Int32*)((Int64)c + 16) = 0;
        *(Int32*)((Int64)c + 16 + 4) = 0;
        ConstructButterworthLowPass((Dsp.Butterworth.AnalogLowPass*)((Int64)c + 48));
        return c;
    }

    internal static unsafe Dsp.lo* ConstructButterworthDesign(Dsp.lo* c)
    {
        ConstructCascade((Dsp.Cascade*)c);
        *(Int32*)((Int64)c + 16) = 0;
        *(Int32*)((Int64)c + 16 + 4) = 0;
        ConstructButterworthLowPass((Dsp.Butterworth.AnalogLowPass*)((Int64)c + 48));
        return c;
    }

    /// <summary>
    /// Twenty stages of 48 bytes, 960 bytes in all; the pair arrays below hold 10 and 20 pairs of
    /// 64 bytes.
    /// </summary>
    internal static unsafe Dsp.lp* ConstructStageArray(Dsp.lp* c)
    {
        void* stage = c;
        UInt32 remaining = 20;
        do {
            remaining = remaining - 1;
            ConstructBiquad((Dsp.Biquad*)stage);
            stage = (void*)((Int64)stage + 48);
        } while (remaining > 0);
        return c;
    }

    internal static unsafe Dsp.lr* ConstructPairArray(Dsp.lr* c)
    {
        void* pair = c;
        UInt32 remaining = 10;
        do {
            remaining = remaining - 1;
            ConstructPoleZeroPair((Dsp.PoleZeroPair*)pair);
            pair = (void*)((Int64)pair + 64);
        } while (remaining > 0);
        return c;
    }

    internal static unsafe Dsp.ls* ConstructPairArray(Dsp.ls* c)
    {
        void* pair = c;
        UInt32 remaining = 20;
        do {
            remaining = remaining - 1;
            ConstructPoleZeroPair((Dsp.PoleZeroPair*)pair);
            pair = (void*)((Int64)pair + 64);
        } while (remaining > 0);
        return c;
    }

    /// <summary>
    /// Clears the five two-double slots starting at offset 16, leaving the offset at 0 and the
    /// pointer at 8 as they are.
    /// </summary>
    internal static unsafe void ResetStates(Dsp.le.lf* c)
    {
        *(Double*)((Int64)c + 16) = 0;
        *(Double*)((Int64)c + 16 + 8) = 0;
        *(Double*)((Int64)c + 16 + 16) = 0;
        *(Double*)((Int64)c + 16 + 24) = 0;
        *(Double*)((Int64)c + 16 + 32) = 0;
        *(Double*)((Int64)c + 16 + 40) = 0;
        *(Double*)((Int64)c + 16 + 48) = 0;
        *(Double*)((Int64)c + 16 + 56) = 0;
        *(Double*)((Int64)c + 16 + 64) = 0;
        *(Double*)((Int64)c + 16 + 72) = 0;
    }

    internal static unsafe void ResetStates(Dsp.lp.lq* c)
    {
        Dsp.DirectFormII* state = (Dsp.DirectFormII*)((Int64)c + 16);
        Int32 remaining = 19;
        do {
            *(Double*)state = 0;
            *(Double*)((Int64)state + 8) = 0;
            state = (Dsp.DirectFormII*)((Int64)state + 16);
            remaining = remaining - 1;
        } while (remaining >= 0);
    }

    /// <summary>
    /// The offset starts at 1e-08, and the state array is supplied by the caller rather than
    /// embedded after the header.
    /// </summary>
    internal static unsafe Dsp.Cascade.kv* ConstructCascadeState(Dsp.Cascade.kv* c, Dsp.DirectFormII* stateArray)
    {
        *(Double*)c = 1e-08;
        *(Dsp.DirectFormII**)((Int64)c + 8) = stateArray;
        return c;
    }

    internal static unsafe Dsp.lm* ConstructChannelStates(Dsp.lm* c)
    {
        ConstructStateArray((Dsp.lp.lq*)c);
        return c;
    }

    /// <summary>
    /// Forty poles over the 20-pair array and 20 poles over the 10-pair array keep the
    /// two-poles-per-pair ratio.
    /// </summary>
    internal static unsafe Dsp.LayoutBase* GetLayout(Dsp.ls* c, Dsp.LayoutBase* result)
    {
        *(Int32*)result = 0;
        *(Int32*)((Int64)result + 4) = 40;
        *(Dsp.ls**)((Int64)result + 8) = c;
        return result;
    }

    internal static unsafe Dsp.LayoutBase* GetLayout(Dsp.lr* c, Dsp.LayoutBase* result)
    {
        *(Int32*)result = 0;
        *(Int32*)((Int64)result + 4) = 20;
        *(Dsp.lr**)((Int64)result + 8) = c;
        return result;
    }

    /// <summary>
    /// Reports the 20-stage array as storage, in the same layout as the five-stage GetStorage.
    /// </summary>
    internal static unsafe Dsp.Cascade.Storage* GetStorage(Dsp.lp* c, Dsp.Cascade.Storage* result)
    {
        *(Int32*)result = 20;
        *(Dsp.lp**)((Int64)result + 4) = c;
        return result;
    }

    /// <summary>
    /// A 16-byte header (offset, then a pointer to the slots) is followed by 20 slots of 16 bytes,
    /// 336 bytes in all, the stride GetChannelState uses. Both loops clear the same 20 slots.
    /// </summary>
    internal static unsafe Dsp.lp.lq* ConstructStateArray(Dsp.lp.lq* c)
    {
        *(Double*)c = 1e-08;
        Dsp.lp.lq* states = (Dsp.lp.lq*)((Int64)c + 16);
        *(Dsp.lp.lq**)((Int64)c + 8) = states;
        void* state = states;
        UInt32 remaining = 20;
        do {
            remaining = remaining - 1;
            *(Double*)state = 0;
            *(Double*)((Int64)state + 8) = 0;
            state = (void*)((Int64)state + 16);
        } while (remaining > 0);
        *(Dsp.lp.lq**)((Int64)c + 8) = states;
        Dsp.DirectFormII* resetState = (Dsp.DirectFormII*)states;
        Int32 resetRemaining = 19;
        do {
            *(Double*)resetState = 0;
            *(Double*)((Int64)resetState + 8) = 0;
            resetState = (Dsp.DirectFormII*)((Int64)resetState + 16);
            resetRemaining = resetRemaining - 1;
        } while (resetRemaining >= 0);
        return c;
    }

    /// <summary>
    /// The state block sits 848 bytes into the filter, and the filter address itself is the
    /// cascade; samples are replaced in place, one float at a time.
    /// </summary>
    internal static unsafe void ProcessSamples(Dsp.kw* c, Int32 numSamples, Single** arrayOfChannels)
    {
        Single* dest = *arrayOfChannels;
        Int32 remaining = numSamples - 1;
        if (remaining >= 0)
        {
            Dsp.kw* state = (Dsp.kw*)((Int64)c + 848);
            do {
                *dest = ProcessSample((Dsp.Cascade.kv*)state, *dest, (Dsp.Cascade*)c);
                dest = (Single*)((Int64)dest + 4);
                remaining = remaining - 1;
            } while (remaining >= 0);
        }
    }

    /// <summary>
    /// Here the state comes in as c and the cascade as the filter argument, the reverse of the
    /// ProcessCascade overloads.
    /// </summary>
    internal static unsafe void ProcessSamples(Dsp.lm* c, Int32 numSamples, Double** arrayOfChannels, Dsp.Butterworth.Design.li* filter)
    {
        Double* dest = *arrayOfChannels;
        Int32 remaining = numSamples - 1;
        if (remaining >= 0)
        {
            do {
                *dest = ProcessSample((Dsp.Cascade.kv*)c, *dest, (Dsp.Cascade*)filter);
                dest = (Double*)((Int64)dest + 8);
                remaining = remaining - 1;
            } while (remaining >= 0);
        }
    }

    internal static unsafe void ProcessSamples(Dsp.lm* c, Int32 numSamples, Single** arrayOfChannels, Dsp.Butterworth.Design.li* filter)
    {
        Single* dest = *arrayOfChannels;
        Int32 remaining = numSamples - 1;
        if (remaining >= 0)
        {
            do {
                *dest = ProcessSample((Dsp.Cascade.kv*)c, *dest, (Dsp.Cascade*)filter);
                dest = (Single*)((Int64)dest + 4);
                remaining = remaining - 1;
            } while (remaining >= 0);
        }
    }

    /// <summary>
    /// Channel states are 336 bytes apart, a 16-byte header plus 20 slots of 16 bytes, so index 2
    /// is at offset 672.
    /// </summary>
    internal static unsafe Dsp.lp.lq* GetChannelState(Dsp.lm* c, Int32 index)
    {
        return (Dsp.lp.lq*)(index * 336 + (Int64)c);
    }

    internal static unsafe void ProcessSamples(Dsp.ky* c, Int32 numSamples, Single** arrayOfChannels, Dsp.ChebyshevII.kx* filter)
    {
        Single* dest = *arrayOfChannels;
        Int32 remaining = numSamples - 1;
        if (remaining >= 0)
        {
            do {
                *dest = ProcessSample((Dsp.Cascade.kv*)c, *dest, (Dsp.Cascade*)filter);
                dest = (Single*)((Int64)dest + 4);
                remaining = remaining - 1;
            } while (remaining >= 0);
        }
    }

    /// <summary>
    /// The stage count at offset 0 of the cascade decides how many stages run, and stage
    /// coefficients (48 bytes apart) and states (16 bytes apart) are walked in step. Example: count
    /// 3 runs the first stage, leaves remaining at 1, and runs two more.
    /// </summary>
    internal static unsafe Double ProcessSample(Dsp.Cascade.kv* state, Double input, Dsp.Cascade* c)
    {
        Dsp.DirectFormII* stageState = *(Dsp.DirectFormII**)((Int64)state + 8);
        Dsp.Biquad* stage = *(Dsp.Biquad**)((Int64)c + 8);
        // The offset's sign is flipped on every sample and added only into the first stage, so
        // consecutive samples receive +1e-08 and −1e-08 in turn.
        Double denormal = -*(Double*)state;
        *(Double*)state = denormal;
        Int32 remaining = *(Int32*)c - 1;
        // The first stage runs before the count is consulted, so the cascade needs at least one
        // stage with coefficients set before processing.
        Double output = ProcessDirectFormII(stageState, input, (Dsp.BiquadBase*)stage, denormal);
        stage = (Dsp.Biquad*)((Int64)stage + 48);
        stageState = (Dsp.DirectFormII*)((Int64)stageState + 16);
        remaining = remaining - 1;
        while (remaining >= 0)
        {
            // Later stages take the previous stage's output with an offset of 0.
            output = ProcessDirectFormII(stageState, output, (Dsp.BiquadBase*)stage, 0);
            stage = (Dsp.Biquad*)((Int64)stage + 48);
            stageState = (Dsp.DirectFormII*)((Int64)stageState + 16);
            remaining = remaining - 1;
        }
        return output;
    }

    /// <summary>
    /// Processes in place and leaves the buffer untouched when numSamples is zero or negative; the
    /// float overloads below follow the same pattern.
    /// </summary>
    internal static unsafe void ProcessCascade(Dsp.Cascade* c, Int32 numSamples, Double* dest, Dsp.lp.lq* state)
    {
        numSamples = numSamples - 1;
        if (numSamples >= 0)
        {
            do {
                *dest = ProcessSample((Dsp.Cascade.kv*)state, *dest, c);
                dest = (Double*)((Int64)dest + 8);
                numSamples = numSamples - 1;
            } while (numSamples >= 0);
        }
    }

    /// <summary>
    /// The float input is widened and every stage works in double; the result is rounded to float
    /// only on return.
    /// </summary>
    internal static unsafe Single ProcessSample(Dsp.Cascade.kv* state, Single input, Dsp.Cascade* c)
    {
        Dsp.DirectFormII* stageState = *(Dsp.DirectFormII**)((Int64)state + 8);
        Dsp.Biquad* stage = *(Dsp.Biquad**)((Int64)c + 8);
        Double denormal = -*(Double*)state;
        *(Double*)state = denormal;
        Int32 remaining = *(Int32*)c - 1;
        Double output = ProcessDirectFormII(stageState, input, (Dsp.BiquadBase*)stage, denormal);
        stage = (Dsp.Biquad*)((Int64)stage + 48);
        stageState = (Dsp.DirectFormII*)((Int64)stageState + 16);
        remaining = remaining - 1;
        while (remaining >= 0)
        {
            output = ProcessDirectFormII(stageState, output, (Dsp.BiquadBase*)stage, 0);
            stage = (Dsp.Biquad*)((Int64)stage + 48);
            stageState = (Dsp.DirectFormII*)((Int64)stageState + 16);
            remaining = remaining - 1;
        }
        return (Single)output;
    }

    internal static unsafe void ProcessCascade(Dsp.Cascade* c, Int32 numSamples, Single* dest, Dsp.lp.lq* state)
    {
        numSamples = numSamples - 1;
        if (numSamples >= 0)
        {
            do {
                *dest = ProcessSample((Dsp.Cascade.kv*)state, *dest, c);
                dest = (Single*)((Int64)dest + 4);
                numSamples = numSamples - 1;
            } while (numSamples >= 0);
        }
    }

    internal static unsafe void ProcessCascade(Dsp.Cascade* c, Int32 numSamples, Single* dest, Dsp.le.lf* state)
    {
        numSamples = numSamples - 1;
        if (numSamples >= 0)
        {
            do {
                *dest = ProcessSample((Dsp.Cascade.kv*)state, *dest, c);
                dest = (Single*)((Int64)dest + 4);
                numSamples = numSamples - 1;
            } while (numSamples >= 0);
        }
    }

    /// <summary>
    /// One direct form II step, with a0 taken as already divided out: w = x − a1·v1 − a2·v2 +
    /// offset, y = b0·w + b1·v1 + b2·v2. Example: a1 = −0.5, other feedback and numerator terms 0
    /// except b0 = 1, v1 = 2, x = 1 gives w = 2 and y = 2.
    /// </summary>
    internal static unsafe Double ProcessDirectFormII(Dsp.DirectFormII* c, Double input, Dsp.BiquadBase* stage, Double denormal)
    {
        Double v1 = *(Double*)c;
        Double v2 = *(Double*)((Int64)c + 8);
        Double w = input - *(Double*)((Int64)stage + 8) * v1 - *(Double*)((Int64)stage + 16) * v2 + denormal;
        // Coefficients are read from offsets 40, 24 and 32 for b0, b1 and b2, the same places
        // SetCoefficients writes them.
        Double output = *(Double*)((Int64)stage + 24) * v1 + *(Double*)((Int64)stage + 40) * w + *(Double*)((Int64)stage + 32) * v2;
        *(Double*)((Int64)c + 8) = v1;
        *(Double*)c = w;
        return output;
    }

    internal static unsafe void* @new(UInt32 size, void* _Where, u.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Acts as an exception filter: any record whose first field is not the constant returns 0 and
    /// is left to other handlers. A match is stored as the current exception, together with the
    /// context word four bytes into the pointers, and terminate is called.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [SecurityPermission(SecurityAction.Assert, UnmanagedCode = true)]
    internal static unsafe Int32 TerminateOnCppException(_EXCEPTION_POINTERS* pExPtrs)
    {
        EHExceptionRecord* record = *(EHExceptionRecord**)pExPtrs;
        if (*(Int32*)record != -529697949)
        {
            return 0;
        }
        *__current_exception() = record;
        void* context = *(void**)((Int64)pExPtrs + 4);
        *__current_exception_context() = context;
        terminate();
        return 0;
    }

    /// <summary>
    /// Widens the count to UInt32 and forwards to the overload taking an unsigned count.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void __ehvec_dtor(void* ptr, UInt32 size, Int32 count, delegate*<void*, void> destructor)
    {
        __ehvec_dtor(ptr, size, (UInt32)count, destructor);
    }

    /// <summary>
    /// Reports a failure during cleanup together with the failure that caused it; Cleanup calls
    /// this with the original exception as innerException.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(String errorMessage)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(String errorMessage, Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// DomainUnload is registered through this from InitializeUninitializer.
    /// </summary>
    internal static void RegisterModuleUninitializer(EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Reads 16 bytes as a four-byte field, two two-byte fields and eight single bytes, in the
    /// machine's byte order.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Guid ToGuid(_GUID* guid)
    {
        Guid result = new Guid((UInt32)(*(Int32*)guid), *(UInt16*)((Int64)guid + 4), *(UInt16*)((Int64)guid + 6), *(Byte*)((Int64)guid + 8), *(Byte*)((Int64)guid + 9), *(Byte*)((Int64)guid + 10), *(Byte*)((Int64)guid + 11), *(Byte*)((Int64)guid + 12), *(Byte*)((Int64)guid + 13), *(Byte*)((Int64)guid + 14), *(Byte*)((Int64)guid + 15));
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean __scrt_is_safe_for_managed_code()
    {
        return __scrt_native_dllmain_reason > 1;
    }

    /// <summary>
    /// Returns 0 without touching any state; the KeepAlive call on a boxed constant has no effect
    /// on the result.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Int32 NoOpCallback(void* cookie)
    {
        GC.KeepAlive(Int32.MaxValue);
        return 0;
    }

    /// <summary>
    /// Returns true in two cases: aow() holds and us is clear, or aox() holds while uz is clear and
    /// native start-up has not begun.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean NeedsInitialization()
    {
        return (aow() && !us) || (aox() && !uz && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_not_started);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean IsNativeInitialized()
    {
        return uq;
    }

    /// <summary>
    /// Each Reset method below puts one start-up marker back to its idle value, 0, false or
    /// NotStarted.
    /// </summary>
    internal static void ResetInitialized()
    {
        Initialized = 0;
    }

    internal static void ResetUninitialized()
    {
        Uninitialized = 0;
    }

    internal static void ResetInitializedNativeFromCctor()
    {
        InitializedNativeFromCctor = false;
    }

    internal static void ResetInitializedPerAppDomain()
    {
        InitializedPerAppDomain = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void ResetInitializedPerProcess()
    {
        InitializedPerProcess = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void ResetInitializedVtables()
    {
        InitializedVtables = CrtImplementationDetails.Progress.NotStarted;
    }

    internal static void ResetInitializedNative()
    {
        InitializedNative = CrtImplementationDetails.Progress.NotStarted;
    }

    /// <summary>
    /// The error message is set before apa runs, so a failure inside it is reported by Initialize
    /// with this text.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* c)
    {
        SetErrorMessage((mf*)c, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        apa();
    }

    /// <summary>
    /// The message is replaced before registering, so a failure during registration is reported
    /// with this text instead of the previous step's.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* c)
    {
        SetErrorMessage((mf*)c, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(DomainUnload));
    }

    [SecurityCritical]
    internal static void UninitializeAppDomain()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callbacks and clears us. When uw is set it also calls _cexit, marks native
    /// start-up as not started and clears uw; uz is cleared in every case. It returns 0.
    /// </summary>
    [SecurityCritical]
    internal static unsafe Int32 UninitializeDefaultDomain(void* cookie)
    {
        _exit_callback();
        us = false;
        if (uw)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_not_started;
            uw = false;
        }
        uz = false;
        return 0;
    }

    /// <summary>
    /// Only the first call after a completed start-up does work. It decrements ut, runs the
    /// per-domain exit callbacks, and calls apr when the count reaches zero.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    [SecurityCritical]
    internal static void DomainUnload(Object sender, EventArgs e)
    {
        if (Initialized != 0 && Interlocked.Exchange(ref Uninitialized, 1) == 0)
        {
            Boolean lastDomain = Interlocked.Decrement(ref ut) == 0;
            UninitializeAppDomain();
            if (lastDomain)
            {
                apr();
            }
        }
    }

    /// <summary>
    /// Same countdown as DomainUnload but without the once-only check. Any exception it raises is
    /// wrapped together with the failure that triggered cleanup.
    /// </summary>
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* c, Exception innerException)
    {
        try
        {
            Boolean lastDomain = Interlocked.Decrement(ref ut) == 0;
            UninitializeAppDomain();
            if (lastDomain)
            {
                apr();
            }
        }
        catch (Exception ex)
        {
            ThrowNestedModuleLoadException(innerException, ex);
        }
    }

    /// <summary>
    /// Allocates the GC handle that SetErrorMessage retargets; DestroyLanguageSupport frees the
    /// same handle.
    /// </summary>
    [SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* ConstructLanguageSupport(CrtImplementationDetails.LanguageSupport* c)
    {
        AllocateHandle((mf*)c);
        return c;
    }

    [SecurityCritical]
    internal static unsafe void DestroyLanguageSupport(CrtImplementationDetails.LanguageSupport* c)
    {
        FreeHandle((mf*)c);
    }

    /// <summary>
    /// The message is set first so that a failure anywhere later has a description. GetErrorMessage
    /// returns whichever message was set most recently, for example one set during apo.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void Initialize(CrtImplementationDetails.LanguageSupport* c)
    {
        Boolean counted = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetErrorMessage((mf*)c, "The C++ module failed to load.\n");
            // The increment sits in the finally of an empty try inside a constrained region, so
            // the increment and the setting of counted cannot be separated by an asynchronous
            // abort.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref ut);
                counted = true;
            }
            apo(c);
        }
        catch (Exception ex)
        {
            // Cleanup decrements the count, so it runs only when this call's increment happened;
            // otherwise the count would drop below the number of loads.
            if (counted)
            {
                Cleanup(c, ex);
            }
            ThrowModuleLoadException(GetErrorMessage((mf*)c), ex);
        }
    }

    /// <summary>
    /// The handle is stored as a four-byte int at offset 0, and its target is cast back to the
    /// string last set.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe String GetErrorMessage(mf* c)
    {
        IntPtr pointer = new IntPtr(*(Int32*)c);
        GCHandle handle = (GCHandle)pointer;
        return (String)handle.Target;
    }

    /// <summary>
    /// Retargets the one existing handle instead of allocating a new one for each message.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe mf* SetErrorMessage(mf* c, String errorMessage)
    {
        IntPtr pointer = new IntPtr(*(Int32*)c);
        GCHandle handle = (GCHandle)pointer;
        handle.Target = errorMessage;
        return c;
    }

    /// <summary>
    /// Frees the handle and then zeroes the stored value, so the freed handle value is not left in
    /// the field.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeHandle(mf* c)
    {
        IntPtr pointer = new IntPtr(*(Int32*)c);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(Int32*)c = 0;
    }

    /// <summary>
    /// Allocates a handle with a null target and keeps its value as a four-byte int, the form the
    /// three handle methods above read back.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe mf* AllocateHandle(mf* c)
    {
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(Int32*)c = (Int32)handle.ToPointer();
        return c;
    }

    /// <summary>
    /// Returns the handle boxed as a ValueType, or null when no lock handle is stored.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ValueType GetLockObjectHandle()
    {
        if (LockHandle != null)
        {
            IntPtr pointer = new IntPtr(LockHandle);
            return (ValueType)GCHandle.FromIntPtr(pointer);
        }
        return null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void SetLockObject(Object value)
    {
        LockHandle = null;
        aqd(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean IsLockInitialized()
    {
        return aqe() != null;
    }

    /// <summary>
    /// The first reference creates a fresh lock object and restarts the count from 0 before it is
    /// incremented, so after one call the count is 1.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void AddLockReference()
    {
        if (!IsLockInitialized())
        {
            SetLockObject(new Object());
            LockRefCount = 0;
        }
        LockRefCount = LockRefCount + 1;
    }

    /// <summary>
    /// Dropping the count to exactly 0 calls aqf; a count that goes below 0 does not.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLockReference()
    {
        LockRefCount = LockRefCount - 1;
        if (LockRefCount == 0)
        {
            aqf();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock()
    {
        Monitor.Enter(aqe());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitLock()
    {
        Monitor.Exit(aqe());
    }

    /// <summary>
    /// Returns false and takes no lock when no lock object exists, so callers such as
    /// _atexit_helper can refuse the work.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean TryEnterLock()
    {
        Boolean result = false;
        if (IsLockInitialized())
        {
            EnterLock();
            result = true;
        }
        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean TryExitLock()
    {
        Boolean result = false;
        if (IsLockInitialized())
        {
            ExitLock();
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Adds a reference, creating the lock object on first use, and reports whether a lock object
    /// exists afterwards.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static Boolean InitializeLock()
    {
        AddLockReference();
        return IsLockInitialized();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLock()
    {
        ReleaseLockReference();
    }

    /// <summary>
    /// Appends one callback to an exit list held as encoded begin and end pointers plus a capacity
    /// in four-byte slots. It returns 0 on success and −1 for a null callback, a missing lock
    /// object or a failed allocation.
    /// </summary>
    [SecurityCritical]
    internal static unsafe Int32 _atexit_helper(delegate*<void> func, UInt32* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
    {
        delegate*<void> registered = null;
        if (func == null)
        {
            return -1;
        }
        if (TryEnterLock())
        {
            try
            {
                try
                {
                    // The list pointers are kept encoded, so both are decoded before any
                    // arithmetic and re-encoded after the append.
                    delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
                    delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
                    Int32 used = (Int32)((Int64)end - (Int64)begin);
                    // The list is full when the slots in use, used bytes divided by 4, exceed
                    // capacity − 1. Example: capacity 32 with 31 slots used still appends, while
                    // 32 used triggers growth.
                    if (*__pexit_list_size - 1 < (UInt32)used >> 2)
                    {
                        try
                        {
                            UInt32 bytes = *__pexit_list_size * 4;
                            UInt32 increment;
                            // The growth is the current byte size, capped at 2048 bytes. Capacity
                            // 32 (128 bytes) doubles to 256 bytes, while capacity 1024 (4096
                            // bytes) grows by 2048 bytes to 6144.
                            if (bytes < 2048)
                            {
                                increment = bytes;
                            }
                            else
                            {
                                increment = 2048;
                            }
                            IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((Int32)(bytes + increment)));
                            end = (delegate*<void>*)((Int64)grown.ToPointer() + used);
                            begin = (delegate*<void>*)grown.ToPointer();
                            UInt32 size = *__pexit_list_size;
                            UInt32 extra;
                            // The slot count grows by the same amount: the capacity, capped at
                            // 512. Capacity 32 becomes 64 and capacity 1024 becomes 1536, matching
                            // the new byte sizes.
                            if (512 < size)
                            {
                                extra = 512;
                            }
                            else
                            {
                                extra = size;
                            }
                            *__pexit_list_size = size + extra;
                        }
                        catch (OutOfMemoryException)
                        {
                            // If the larger reallocation runs out of memory, a second attempt adds
                            // room for only four more slots (16 bytes); failure there is caught by
                            // the outer handler, and the callback is not registered.
                            IntPtr grown = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((Int32)(*__pexit_list_size * 4 + 16)));
                            // The end pointer is rebased by its distance from the old begin,
                            // because the reallocation may move the block.
                            end = (delegate*<void>*)((Int64)grown.ToPointer() - (Int64)begin + (Int64)end);
                            begin = (delegate*<void>*)grown.ToPointer();
                            *__pexit_list_size = *__pexit_list_size + 4;
                        }
                    }
                    *end = func;
                    // Each slot is four bytes, so the end advances by 4 after the new callback is
                    // stored.
                    end = (delegate*<void>*)((Int64)end + 4);
                    registered = func;
                    *__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
                    *__ponexitend_e = (delegate*<void>*)EncodePointer(end);
                }
                catch (OutOfMemoryException)
                {
                }
            }
            finally
            {
                // The lock is released in a finally block, so an exception raised after the lock
                // was taken still lets it go.
                TryExitLock();
            }
            if (registered != null)
            {
                return 0;
            }
        }
        return -1;
    }

    /// <summary>
    /// Starts a 128-byte list, 32 slots of four bytes, with begin and end equal. It returns 1 on
    /// success and 0 when no lock object could be set up.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe Int32 _initatexit_m()
    {
        Int32 result = 0;
        if (InitializeLock())
        {
            IntPtr list = Marshal.AllocHGlobal(128);
            vj = (delegate*<void>*)EncodePointer(list.ToPointer());
            vn = vj;
            vk = 32;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Sets up the per-domain list in the same way, but returns 1 even when InitializeLock reports
    /// no lock object and the list was not created.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe Int32 _initatexit_app_domain()
    {
        if (InitializeLock())
        {
            IntPtr list = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(list.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The pointer's value is used as a metadata token in this module and resolved to the method's
    /// native entry point.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
    {
        ModuleHandle module = GetModuleHandle();
        RuntimeMethodHandle method = module.ResolveMethodHandle((Int32)methodToken);
        IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }
}
