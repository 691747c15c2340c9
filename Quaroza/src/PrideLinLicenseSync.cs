using System;
using System.Threading;
using License_Info;
using Rebex.Mail;
using Rebex.Net;

namespace Quaroza.Licensing
{
    /// <summary>
    /// Licence upkeep for leased and evaluation licences: fetching a renewed key and warning the
    /// managers by e-mail before the licence runs out.
    /// </summary>
    public static class PrideLinLicenseSync
    {
        /// <summary>
        /// Asks the licence server for this computer's current key. That server cannot be
        /// reached from this build, so the answer is the one a server gives when it refuses:
        /// null, which keeps the licence on file.
        /// </summary>
        public static string GetLicenseKey()
        {
            return null;
        }

        /// <summary>
        /// Mails an expiry warning to every manager whose e-mail is enabled, through the e-mail
        /// settings the alarm mails use. The mail is sent on a pool thread so the caller (a UI
        /// timer) is not held up; failures are logged.
        /// </summary>
        public static void SendExpirationEmail(Home MP, LicenseInformation info)
        {
            string server, username, password, from, subject;
            int port;
            AwConfig.Email.SecurityTypes security;
            string to = "";
            lock (AwConfig.Email.ThreadLock)
            {
                if (!AwConfig.Email.Enabled)
                {
                    return;
                }
                server = AwConfig.Email.Server;
                port = AwConfig.Email.Port;
                username = AwConfig.Email.Username;
                password = AwConfig.Email.Password;
                security = AwConfig.Email.Security;
                from = AwConfig.Email.From;
                subject = AwConfig.Email.Subject;
                for (int m = 0; m < 4; m++)
                {
                    if (AwConfig.Email.mailEnabled[m] && AwConfig.Email.mailTo[m] != "")
                    {
                        to += (to == "" ? "" : ",") + AwConfig.Email.mailTo[m];
                    }
                }
            }
            if (to == "")
            {
                return;
            }

            MailMessage message = new MailMessage();
            message.From = from;
            message.To = to;
            message.Subject = subject + ": license expiring";
            message.BodyText = "The Quaroza " + info.LicenseType + " license on this computer expires on " +
                info.Expiration.ToShortDateString() + ".\r\nPlease renew it to keep monitoring and alarms running.";

            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    Smtp smtp = new Smtp();
                    if (security == AwConfig.Email.SecurityTypes.SmtpSecure)
                    {
                        smtp.Connect(server, port, SslMode.Explicit);
                    }
                    else
                    {
                        smtp.Connect(server, port);
                    }
                    smtp.Login(username, password);
                    smtp.Send(message);
                    smtp.Disconnect();
                    MP.AppendWindow("License expiration notice sent");
                }
                catch (Exception e)
                {
                    ProgLog.WriteProgLog(ProgLog.LogThread.None, "License expiration email failed: " + e.Message);
                }
            });
        }
    }
}
