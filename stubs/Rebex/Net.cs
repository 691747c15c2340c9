// Stand-in for Rebex.Net (Smtp, Pop3, security modes, SmtpException) from the Rebex mail components.
// SMTP and POP3 sessions are run with MailKit.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using MailKit;
using MailKit.Net.Pop3;
using MailKit.Net.Smtp;
using MailKit.Security;
using Rebex.Mail;

namespace Rebex.Net
{
    /// <summary>None: plain connection. Implicit: TLS from the start. Explicit: STARTTLS / STLS after connecting.</summary>
    public enum SslMode { None, Implicit, Explicit }

    public enum SmtpAuthentication { Auto }

    public enum Pop3Authentication { Auto }

    [Flags]
    public enum TlsCipherSuite : long { All = -1 }

    public class SmtpSettings
    {
        /// <summary>Cipher suites the TLS layer may use; All leaves the choice to the system.</summary>
        public TlsCipherSuite SslAllowedSuites { get; set; } = TlsCipherSuite.All;
    }

    public enum SmtpExceptionStatus { UnclassifiableError, ConnectFailure, ConnectionClosed, ProtocolError, Timeout, KeyCertificateMismatch }

    public class SmtpException : Exception
    {
        public SmtpExceptionStatus Status { get; }

        public SmtpException(string message, SmtpExceptionStatus status, Exception inner) : base(message, inner)
        {
            Status = status;
        }

        internal static SmtpException From(Exception e)
        {
            if (e is SmtpException same) return same;
            SmtpExceptionStatus status = SmtpExceptionStatus.UnclassifiableError;
            if (e is TimeoutException || e is OperationCanceledException) status = SmtpExceptionStatus.Timeout;
            else if (e is SocketException || e is SslHandshakeException) status = SmtpExceptionStatus.ConnectFailure;
            else if (e is IOException || e is ServiceNotConnectedException) status = SmtpExceptionStatus.ConnectionClosed;
            else if (e is MailKit.Net.Smtp.SmtpCommandException || e is SmtpProtocolException || e is AuthenticationException || e is NotSupportedException) status = SmtpExceptionStatus.ProtocolError;
            return new SmtpException(e.Message, status, e);
        }
    }

    public class SmtpTransferProgressEventArgs : EventArgs
    {
        public long BytesTransferred { get; }

        public SmtpTransferProgressEventArgs(long bytesTransferred) { BytesTransferred = bytesTransferred; }
    }

    internal static class Secure
    {
        internal static SecureSocketOptions Options(SslMode mode)
        {
            switch (mode)
            {
                case SslMode.Implicit: return SecureSocketOptions.SslOnConnect;
                case SslMode.Explicit: return SecureSocketOptions.StartTls;
                default: return SecureSocketOptions.None;
            }
        }
    }

    public class Smtp : ITransferProgress
    {
        private readonly SmtpClient _client = new SmtpClient();

        /// <summary>Time-out for each network operation, in milliseconds.</summary>
        public int Timeout { get; set; } = 60000;
        /// <summary>
        /// Nothing passes SslAllowedSuites on to the MailKit client, so restricting suites has no
        /// effect in this stub, whereas in Rebex the setting limits the suites used in the TLS
        /// handshake.
        /// </summary>
        public SmtpSettings Settings { get; } = new SmtpSettings();

        /// <summary>Raised while a message is being sent, with the bytes sent so far.</summary>
        public event EventHandler<SmtpTransferProgressEventArgs> TransferProgress;

        public void Connect(string serverName, int serverPort)
        {
            Connect(serverName, serverPort, SslMode.None);
        }

        public void Connect(string serverName, int serverPort, SslMode security)
        {
            try
            {
                _client.Timeout = Timeout;
                _client.Connect(serverName, serverPort, Secure.Options(security));
            }
            catch (Exception e) { throw SmtpException.From(e); }
        }

        public void Login(string userName, string password)
        {
            Login(userName, password, SmtpAuthentication.Auto);
        }

        public void Login(string userName, string password, SmtpAuthentication method)
        {
            try { _client.Authenticate(userName, password); }
            catch (Exception e) { throw SmtpException.From(e); }
        }

        public void Send(MailMessage mail)
        {
            try { _client.Send(mail.ToMime(), CancellationToken.None, this); }
            catch (Exception e) { throw SmtpException.From(e); }
        }

        public IAsyncResult BeginSend(MailMessage mail, AsyncCallback callback, object state)
        {
            Task task = Task.Factory.StartNew(_ => Send(mail), state);
            if (callback != null) task.ContinueWith(t => callback(t));
            return task;
        }

        public void EndSend(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).GetAwaiter().GetResult();
        }

        /// <summary>Says goodbye to the server if connected; does nothing otherwise.</summary>
        public void Disconnect()
        {
            if (!_client.IsConnected) return;
            try { _client.Disconnect(true); }
            catch (Exception e) { throw SmtpException.From(e); }
        }

        void ITransferProgress.Report(long bytesTransferred, long totalSize)
        {
            TransferProgress?.Invoke(this, new SmtpTransferProgressEventArgs(bytesTransferred));
        }

        void ITransferProgress.Report(long bytesTransferred)
        {
            TransferProgress?.Invoke(this, new SmtpTransferProgressEventArgs(bytesTransferred));
        }
    }

    public class Pop3MessageInfo
    {
        /// <summary>1-based position of the message in the mailbox.</summary>
        public int SequenceNumber { get; }

        internal Pop3MessageInfo(int sequenceNumber) { SequenceNumber = sequenceNumber; }
    }

    public class Pop3MessageCollection : System.Collections.Generic.List<Pop3MessageInfo>
    {
    }

    public class Pop3
    {
        private readonly Pop3Client _client = new Pop3Client();

        public int Timeout { get; set; } = 60000;

        public void Connect(string serverName, int serverPort)
        {
            Connect(serverName, serverPort, SslMode.None);
        }

        public void Connect(string serverName, int serverPort, SslMode security)
        {
            _client.Timeout = Timeout;
            // Unlike the Smtp class above, and unlike Rebex, which reports POP3 failures as
            // Pop3Exception, this stub lets MailKit's own exceptions out of every Pop3 call.
            _client.Connect(serverName, serverPort, Secure.Options(security));
        }

        public void Login(string userName, string password)
        {
            Login(userName, password, Pop3Authentication.Auto);
        }

        public void Login(string userName, string password, Pop3Authentication method)
        {
            _client.Authenticate(userName, password);
        }

        /// <summary>Lists the mailbox (POP3 LIST).</summary>
        public Pop3MessageCollection GetMessageList()
        {
            var list = new Pop3MessageCollection();
            // Only the number of entries in the LIST reply is used, and each info holds just its
            // sequence number, whereas Rebex's Pop3MessageInfo also has members for the message's
            // length and unique ID.
            int count = _client.GetMessageSizes().Count;
            for (int i = 1; i <= count; i++) list.Add(new Pop3MessageInfo(i));
            return list;
        }

        /// <summary>Downloads a message (POP3 RETR).</summary>
        public MailMessage GetMailMessage(int sequenceNumber)
        {
            return MailMessage.FromMime(_client.GetMessage(sequenceNumber - 1));
        }

        /// <summary>Marks a message for deletion (POP3 DELE); the server removes it at Disconnect.</summary>
        public void Delete(int sequenceNumber)
        {
            _client.DeleteMessage(sequenceNumber - 1);
        }

        /// <summary>Ends the session with QUIT if connected, which commits deletions; does nothing otherwise.</summary>
        public void Disconnect()
        {
            if (_client.IsConnected) _client.Disconnect(true);
        }
    }
}
