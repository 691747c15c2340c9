/*
 * Moves alarm-routing, phone (IVR), e-mail and MQTT settings between the form's editors and the
 * shared AwConfig and MP state, and sends test mail through the form's Rebex SMTP client. Shared
 * sections are written under their own ThreadLock, or under MP.Datalock for each pond, and
 * MP.Saveconfiguration persists the result. Closing the form copies the e-mail and MQTT editors
 * first and then runs ClosingProcess, which commits the alarm grid, IVR fields and pond telephone
 * codes and reports alarm routes that were switched off. Sending connects and logs in through
 * ConnectAndLogin, starts an asynchronous send, and finishes on the UI thread in
 * AsyncSendCompleted, which disconnects in every case. The paging check boxes keep phone and web
 * paging mutually exclusive and swap which controls are visible or enabled.
 */
using Quaroza.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using Microsoft.VisualBasic;
using MQTTnet.Extensions.ManagedClient;
using MQTTnet.Protocol;
using Rebex;
using Rebex.Legacy;
using Rebex.Mail;
using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;


namespace Quaroza
{
    public partial class SMSconfig : DevExpress.XtraEditors.XtraForm
    {
        // Methods
        private void button1_Click(object sender, EventArgs e) {
            // Commits only the alarm grid, IVR fields and pond codes; unlike closing the form, it
            // does not copy the e-mail or MQTT editors into AwConfig first.
            this.ClosingProcess();
        }

        /// <summary>
        /// Shared by button1 and FormClosing. flag and builder collect one warning for each alarm
        /// route that was on in AwConfig and is now off in the grid. They are shown at the end even
        /// when the save attempt threw.
        /// </summary>
        private void ClosingProcess() {
            bool flag = false;
            StringBuilder builder = new StringBuilder();
            try {
                // The Alarm lock is held across the whole grid loop, so the GetEnables reads and
                // SetEnables writes for all rows form one batch that other holders of this lock
                // cannot interleave with.
                object threadLock = AwConfig.Alarm.ThreadLock;
                bool lockTaken = false;
                try {
                    Monitor.Enter(threadLock, ref lockTaken);
                    // Ends any open cell edit and pushes it into the bound row; without this the
                    // last-clicked check box would still hold its old value in AL when it is read
                    // below.
                    this.gridView4.CloseEditor();
                    this.gridView4.UpdateCurrentRow();
                    int index = 0;
                    while (true) {
                        if (index >= this.AL.Count) {
                            break;
                        }
                        // A warning is raised only on a true-to-false change. Stored true and grid
                        // false appends "<AlarmName> 'PhoneConnect' un-checked"; stored false and
                        // grid true is saved silently by SetEnables below.
                        if (AwConfig.Alarm.GetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.Phone) != this.AL[index].PhoneConnect && !this.AL[index].PhoneConnect) {
                            builder.AppendLine(string.Format("{0} 'PhoneConnect' un-checked", this.AL[index].AlarmName));
                            flag = true;
                        }
                        // The Email lock is nested inside the Alarm lock because the messages read
                        // AwConfig.Email.NickName. Any other code that takes both locks has to
                        // take them in this same order, Alarm then Email, or the two threads can
                        // deadlock.
                        lock (AwConfig.Email.ThreadLock) {
                            if (AwConfig.Alarm.GetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.ViaMail) != this.AL[index].ViaMail && !this.AL[index].ViaMail) {
                                // NickName slots 0 to 3 label ViaMail through ViaMail4 in the
                                // messages, so NickName needs at least four entries.
                                builder.AppendLine(string.Format("{0} '{1}' un-checked", this.AL[index].AlarmName, AwConfig.Email.NickName[0]));
                                flag = true;
                            }
                            if (AwConfig.Alarm.GetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.ViaMail2) != this.AL[index].ViaMail2 && !this.AL[index].ViaMail2) {
                                builder.AppendLine(string.Format("{0} '{1}' un-checked", this.AL[index].AlarmName, AwConfig.Email.NickName[1]));
                                flag = true;
                            }
                            if (AwConfig.Alarm.GetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.ViaMail3) != this.AL[index].ViaMail3 && !this.AL[index].ViaMail3) {
                                builder.AppendLine(string.Format("{0} '{1}' un-checked", this.AL[index].AlarmName, AwConfig.Email.NickName[2]));
                                flag = true;
                            }
                            if (AwConfig.Alarm.GetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.ViaMail4) != this.AL[index].ViaMail4 && !this.AL[index].ViaMail4) {
                                builder.AppendLine(string.Format("{0} '{1}' un-checked", this.AL[index].AlarmName, AwConfig.Email.NickName[3]));
                                flag = true;
                            }
                        }
                        // A tone warning is suppressed while the other tone is still checked.
                        // Turning High off with Low still on stays silent; turning both off warns
                        // about each tone that was stored on.
                        if (AwConfig.Alarm.GetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.High) != this.AL[index].HighTone && !this.AL[index].HighTone && !this.AL[index].LowTone) {
                            builder.AppendLine(string.Format("{0} 'High Tone' un-checked", this.AL[index].AlarmName));
                            flag = true;
                        }
                        if (AwConfig.Alarm.GetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.Low) != this.AL[index].LowTone && !this.AL[index].LowTone && !this.AL[index].HighTone) {
                            builder.AppendLine(string.Format("{0} 'Low Tone' un-checked", this.AL[index].AlarmName));
                            flag = true;
                        }
                        // All seven positions are written back whether or not they changed, so
                        // after the loop AwConfig matches the grid for every row.
                        AwConfig.Alarm.SetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.Phone, this.AL[index].PhoneConnect);
                        AwConfig.Alarm.SetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.ViaMail, this.AL[index].ViaMail);
                        AwConfig.Alarm.SetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.ViaMail2, this.AL[index].ViaMail2);
                        AwConfig.Alarm.SetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.ViaMail3, this.AL[index].ViaMail3);
                        AwConfig.Alarm.SetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.ViaMail4, this.AL[index].ViaMail4);
                        AwConfig.Alarm.SetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.High, this.AL[index].HighTone);
                        AwConfig.Alarm.SetEnables(this.AL[index].AlName, AwConfig.Alarm.PositionType.Low, this.AL[index].LowTone);
                        index++;
                    }
                }
                finally {
                    if (lockTaken) {
                        Monitor.Exit(threadLock);
                    }
                }
                // The IVR lock is taken and released in three separate blocks, so another thread
                // can observe VoicePaging updated before the ring counts and phone lists are.
                threadLock = AwConfig.IVR.ThreadLock;
                lockTaken = false;
                try {
                    Monitor.Enter(threadLock, ref lockTaken);
                    AwConfig.IVR.VoicePaging = this.VoicePagingCheck.Checked;
                }
                finally {
                    if (lockTaken) {
                        Monitor.Exit(threadLock);
                    }
                }
                threadLock = AwConfig.IVR.ThreadLock;
                lockTaken = false;
                try {
                    Monitor.Enter(threadLock, ref lockTaken);
                    // Each numeric editor's Value is cast to int, dropping any fraction.
                    AwConfig.IVR.RingsID = (int)this.IDAnswerEdit.Value;
                    AwConfig.IVR.RingsNoID = (int)this.RingsNOIDAnswerEdit.Value;
                    AwConfig.IVR.OutBoundRings = (int)this.OutBoundRings.Value;
                    AwConfig.IVR.MaxCalls = (int)this.MaxCalls.Value;
                    AwConfig.IVR.MaxCallPeriod = (int)this.MaxCallPeriod.Value;
                    // The combo index is cast straight to CallType, so the combo's item order must
                    // match the enum order. With no selection the index is -1 and the style falls
                    // back to IDonly.
                    if (this.AnswerType.SelectedIndex > -1) {
                        AwConfig.IVR.CallStyle = (AwConfig.IVR.CallType)this.AnswerType.SelectedIndex;
                    }
                    else {
                        AwConfig.IVR.CallStyle = AwConfig.IVR.CallType.IDonly;
                    }
                    AwConfig.IVR.EavesdropCode = this.EavesDropTextEdit.Text;
                }
                finally {
                    if (lockTaken) {
                        Monitor.Exit(threadLock);
                    }
                }
                threadLock = AwConfig.IVR.ThreadLock;
                lockTaken = false;
                try {
                    Monitor.Enter(threadLock, ref lockTaken);
                    // Slots 0 to 3 of the call, caller-ID and nickname lists line up with
                    // Phone1..4, CID1..4 and Nick1..4, so each of these arrays needs at least four
                    // entries.
                    AwConfig.IVR.CallList[0] = this.Phone1.Text;
                    AwConfig.IVR.CallList[1] = this.Phone2.Text;
                    AwConfig.IVR.CallList[2] = this.Phone3.Text;
                    AwConfig.IVR.CallList[3] = this.Phone4.Text;
                    AwConfig.IVR.CIDList[0] = this.CID1.Text;
                    AwConfig.IVR.CIDList[1] = this.CID2.Text;
                    AwConfig.IVR.CIDList[2] = this.CID3.Text;
                    AwConfig.IVR.CIDList[3] = this.CID4.Text;
                    AwConfig.IVR.NickName[0] = this.Nick1.Text;
                    AwConfig.IVR.NickName[1] = this.Nick2.Text;
                    AwConfig.IVR.NickName[2] = this.Nick3.Text;
                    AwConfig.IVR.NickName[3] = this.Nick4.Text;
                }
                finally {
                    if (lockTaken) {
                        Monitor.Exit(threadLock);
                    }
                }
                // Exactly 50 ponds are copied, each under its own MP.Datalock entry. MySetup,
                // MP.Datalock and PondConfig.Pond therefore each need 50 elements; an out-of-range
                // index throws into the catch below and skips the save.
                for (int i = 0; i < 50; i++) {
                    threadLock = MP.Datalock[i];
                    lockTaken = false;
                    try {
                        Monitor.Enter(threadLock, ref lockTaken);
                        MP.PondConfig.Pond[i].TelephoneCode = this.MySetup[i].ID;
                    }
                    finally {
                        if (lockTaken) {
                            Monitor.Exit(threadLock);
                        }
                    }
                }
                // Reached only if every step above succeeded; any exception jumps past this call,
                // so nothing is persisted.
                MP.Saveconfiguration();
            }
            catch (Exception exception1) {
                // Shows the full exception text, then the inner exception in a second box when one
                // exists.
                XtraMessageBox.Show(exception1.ToString());
                if (exception1.InnerException != null) {
                    XtraMessageBox.Show(exception1.InnerException.ToString());
                }
            }
            // Warnings are collected before the save, so they appear even when the save failed.
            if (flag) {
                XtraMessageBox.Show(builder.ToString());
            }
        }

        /// <summary>
        /// Copies the e-mail and MQTT editors into AwConfig and then calls ClosingProcess. Its
        /// single MP.Saveconfiguration call persists these together with the alarm and IVR changes.
        /// </summary>
        private void SMSconfig_FormClosing(object sender, FormClosingEventArgs e) {
            object threadLock = AwConfig.Email.ThreadLock;
            bool lockTaken = false;
            try {
                Monitor.Enter(threadLock, ref lockTaken);
                AwConfig.Email.Server = this.textServer.Text;
                int port;
                // Port text that does not parse keeps the previously stored port. For example
                // "abc" leaves Port unchanged, whereas SaveConfigValues would reset both ports to
                // 587 and 110.
                if (int.TryParse(this.textPort.Text, out port)) {
                    AwConfig.Email.Port = port;
                }
                int inPort;
                if (int.TryParse(this.InPort.Text, out inPort)) {
                    AwConfig.Email.InPort = inPort;
                }
                AwConfig.Email.Username = this.textUsername.Text;
                AwConfig.Email.Password = this.textPassword.Text;
                // The From address is taken from the username field, as in SaveConfigValues.
                AwConfig.Email.From = this.textUsername.Text;
                AwConfig.Email.To = this.txtTo.Text;
                AwConfig.Email.Mail2 = this.txtEmail2.Text;
                AwConfig.Email.Mail3 = this.txtEmail3.Text;
                AwConfig.Email.Mail4 = this.txtEmail4.Text;
                AwConfig.Email.Subject = this.txtSubject.Text;
                AwConfig.Email.Enabled = this.EmailEnable.Checked;
                AwConfig.Email.Mail2Enabled = this.checkEditMail2.Checked;
                AwConfig.Email.Mail3Enabled = this.checkEditMail3.Checked;
                AwConfig.Email.Mail4Enabled = this.checkEditMail4.Checked;
                AwConfig.Email.NickName[0] = this.txtEmailNN1.Text;
                AwConfig.Email.NickName[1] = this.txtEmailNN2.Text;
                AwConfig.Email.NickName[2] = this.txtEmailNN3.Text;
                AwConfig.Email.NickName[3] = this.txtEmailNN4.Text;
                // The combo index is cast straight to SecurityTypes. ConnectAndLogin treats index
                // 1 as secure, and LoadConfigValues shows SmtpSecure as "SMTP Secure", so the item
                // order must match the enum.
                AwConfig.Email.Security = (AwConfig.Email.SecurityTypes)this.ViaMailSecurity.SelectedIndex;
            }
            finally {
                if (lockTaken) {
                    Monitor.Exit(threadLock);
                }
            }
            threadLock = AwConfig.Mqtt.ThreadLock;
            lockTaken = false;
            try {
                Monitor.Enter(threadLock, ref lockTaken);
                AwConfig.Mqtt.Enabled = this.MqttEnable.Checked;
                AwConfig.Mqtt.HostURL = this.textEditMqttServer.Text;
                AwConfig.Mqtt.GUID = this.textEditMqttGUID.Text;
                AwConfig.Mqtt.Token = this.textEditMqttToken.Text;
            }
            finally {
                if (lockTaken) {
                    Monitor.Exit(threadLock);
                }
            }
            this.ClosingProcess();
        }

        /// <summary>
        /// SerialPort raises this on its own event thread, not the UI thread. Each call appends
        /// whatever text is buffered, so currentline accumulates partial lines across events; a
        /// read failure discards everything collected so far.
        /// </summary>
        private void SP_DataReceived(object sender, SerialDataReceivedEventArgs e) {
            try {
                this.currentline = this.currentline + this.SP.ReadExisting();
            }
            catch {
                this.currentline = "";
            }
        }

        private void toolTip1_Popup(object sender, PopupEventArgs e) {
        }

        // Mail Checking code here
        private void button2_Click(object sender, EventArgs e) {
            // Builds a comma-separated recipient list from the checked test boxes; for example T1
            // and T3 checked gives "<To>, <Email3>". flag records whether any box was checked, so
            // nothing is sent without a recipient.
            string str = "";
            bool flag = false;
            if (this.checkEditT1.Checked) {
                str = str + this.txtTo.Text;
                flag = true;
            }
            if (this.checkEditT2.Checked) {
                str = str + ", " + this.txtEmail2.Text;
                flag = true;
            }
            if (this.checkEditT3.Checked) {
                str = str + ", " + this.txtEmail3.Text;
                flag = true;
            }
            if (this.checkEditT4.Checked) {
                str = str + ", " + this.txtEmail4.Text;
                flag = true;
            }
            if (!flag) {
                XtraMessageBox.Show("Please select an email to test");
            }
            else {
                // Uses the progress-dialog path, so AsyncSendCompleted handles completion.
                Rebex.Mail.MailMessage mailMsg = this.GetMailMessage(str);
                this.SendMessageWithProgressDialog(mailMsg);
            }
        }

        private void SendFTPSupport_Click(object sender, EventArgs e) {
            // A null message means nothing is sent, and no error is shown here.
            Rebex.Mail.MailMessage ftpMailMessage = this.GetFtpMailMessage();
            if (ftpMailMessage != null) {
                this.SendMessageWithProgressDialog(ftpMailMessage);
            }
        }

        /// <summary>
        /// Blocking send on the UI thread with a wait cursor. The finally restores the cursor and
        /// disconnects whether the send succeeded or failed.
        /// </summary>
        private void SendMessageSync(Rebex.Mail.MailMessage message) {
            Cursor cursor = this.Cursor;
            try {
                this.Cursor = Cursors.WaitCursor;
                this.ConnectAndLogin();
                this._smtp.Send(message);
                XtraMessageBox.Show("Mail message was sent successfully.");
            }
            catch (Exception exception) {
                this.DisplayError(exception);
            }
            finally {
                this.Cursor = cursor;
                this._smtp.Disconnect();
            }
        }

        /// <summary>
        /// Starts a send without opening a progress dialog. AsyncSendCompleted shows its own
        /// success box when _progress is null. A connect or start failure disconnects before it is
        /// reported.
        /// </summary>
        private void SendMessageAsync(Rebex.Mail.MailMessage message) {
            try {
                this.ConnectAndLogin();
                this._smtp.BeginSend(message, new AsyncCallback(this.AsyncSendCompletedProxy), null);
            }
            catch (Exception exception) {
                this._smtp.Disconnect();
                this.DisplayError(exception);
            }
        }

        /// <summary>
        /// Connects synchronously, then opens a Progress window bound to _smtp and starts the send.
        /// The window stays open and is finished later by AsyncSendCompleted.
        /// </summary>
        protected void SendMessageWithProgressDialog(Rebex.Mail.MailMessage message) {
            try {
                this.ConnectAndLogin();
                this._progress = new Progress(this._smtp);
                this._progress.Show();
                // The message is saved into memory only to learn its encoded size, which becomes
                // the progress window's MessageLength.
                MemoryStream stream = new MemoryStream();
                message.Save(stream);
                this._progress.MessageLength = stream.Length;
                this._smtp.BeginSend(message, new AsyncCallback(this.AsyncSendCompletedProxy), null);
            }
            catch (Exception exception) {
                // On failure the dialog is unbound from the client, closed and cleared, so a later
                // completion handler does not touch a closed window.
                this._smtp.Disconnect();
                if (this._progress != null) {
                    this._progress.Unbind(this._smtp);
                    this._progress.Close();
                    this._progress = null;
                }
                this.DisplayError(exception);
            }
        }

        public void ConnectAndLogin() {
            // Timeout and the allowed TLS suites are reapplied before every connection.
            this._smtp.Timeout = 0x1388;
            this._smtp.Settings.SslAllowedSuites = Rebex.Net.TlsCipherSuite.All;
            // Index 1 of the security combo ("SMTP Secure") connects with explicit TLS, which is
            // negotiated after the plain connection opens. Any other index connects without TLS.
            if (this.ViaMailSecurity.SelectedIndex == 1) {
                this._smtp.Connect(this.ServerHost, this.ServerPort, Rebex.Net.SslMode.Explicit);
            }
            else {
                this._smtp.Connect(this.ServerHost, this.ServerPort);
            }
            // An empty username skips login, so the mail is sent without authenticating. The Auto
            // authentication method is requested only in secure mode.
            if (this.textUsername.Text.Length > 0) {
                if (this.ViaMailSecurity.SelectedIndex == 1) {
                    this._smtp.Login(this.textUsername.Text, this.textPassword.Text, Rebex.Net.SmtpAuthentication.Auto);
                }
                else {
                    this._smtp.Login(this.textUsername.Text, this.textPassword.Text);
                }
            }
        }

        private void AsyncSendCompletedProxy(IAsyncResult asyncResult) {
            // The Rebex callback arrives off the UI thread. Invoke marshals AsyncSendCompleted
            // onto the UI thread and blocks until it returns, because that method touches the form
            // and the progress window.
            base.Invoke(new FinishedDelegate(this.AsyncSendCompleted), new object[] { asyncResult });
        }

        private void AsyncSendCompleted(IAsyncResult asyncResult) {
            try {
                if (this._progress != null) {
                    this._progress.Unbind(this._smtp);
                }
                // Unbinding happens before EndSend, which rethrows any error from the background
                // send so the catch can report it.
                this._smtp.EndSend(asyncResult);
                if (this._progress == null) {
                    XtraMessageBox.Show("Mail message was sent successfully.");
                }
                else {
                    // With a dialog the dialog shows completion; without one a message box reports
                    // success.
                    this._progress.SetFinished();
                    this._progress = null;
                }
            }
            catch (Exception exception) {
                if (this._progress != null) {
                    this._progress.Close();
                    this._progress = null;
                }
                this.DisplayError(exception);
            }
            finally {
                // Disconnects whether the send succeeded or failed, so each send opens a fresh
                // connection through ConnectAndLogin.
                this._smtp.Disconnect();
            }
        }

        private void DisplayError(Exception x) {
            Rebex.Net.SmtpException exception = x as Rebex.Net.SmtpException;
            // For a key/certificate mismatch status, the inner exception replaces the SMTP
            // exception in the report.
            if ((exception != null) && (exception.Status == Rebex.Net.SmtpExceptionStatus.KeyCertificateMismatch)) {
                x = exception.InnerException;
            }
            // Shows the short message, a separator line, and then the full ToString text.
            string text = x.Message + "\r\n------------------------------------------------------\r\n" + x.ToString();
            XtraMessageBox.Show(this, text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Writes the MQTT editors to AwConfig under its lock and persists at once;
        /// MqttEnable_CheckedChanged also calls it.
        /// </summary>
        private void SaveMqttValues(object sender, EventArgs e) {
            lock (AwConfig.Mqtt.ThreadLock) {
                AwConfig.Mqtt.Enabled = this.MqttEnable.Checked;
                AwConfig.Mqtt.HostURL = this.textEditMqttServer.Text;
                AwConfig.Mqtt.GUID = this.textEditMqttGUID.Text;
                AwConfig.Mqtt.Token = this.textEditMqttToken.Text;
            }
            MP.Saveconfiguration();
        }

        /// <summary>
        /// Immediate save of the e-mail editors; EmailEnable_CheckedChanged calls it on a confirmed
        /// disable.
        /// </summary>
        private void SaveConfigValues(object sender, EventArgs e) {
            lock (AwConfig.Email.ThreadLock) {
                AwConfig.Email.Server = this.textServer.Text;
                AwConfig.Email.Username = this.textUsername.Text;
                AwConfig.Email.Password = this.textPassword.Text;
                AwConfig.Email.From = this.textUsername.Text;
                AwConfig.Email.To = this.txtTo.Text;
                AwConfig.Email.Mail2 = this.txtEmail2.Text;
                AwConfig.Email.Mail3 = this.txtEmail3.Text;
                AwConfig.Email.Mail4 = this.txtEmail4.Text;
                AwConfig.Email.Subject = this.txtSubject.Text;
                AwConfig.Email.Enabled = this.EmailEnable.Checked;
                AwConfig.Email.Mail2Enabled = this.checkEditMail2.Checked;
                AwConfig.Email.Mail3Enabled = this.checkEditMail3.Checked;
                AwConfig.Email.Mail4Enabled = this.checkEditMail4.Checked;
                AwConfig.Email.NickName[0] = this.txtEmailNN1.Text;
                AwConfig.Email.NickName[1] = this.txtEmailNN2.Text;
                AwConfig.Email.NickName[2] = this.txtEmailNN3.Text;
                AwConfig.Email.NickName[3] = this.txtEmailNN4.Text;
                AwConfig.Email.Security = (AwConfig.Email.SecurityTypes)this.ViaMailSecurity.SelectedIndex;
                try {
                    // Both ports are parsed inside one try, so any bad value resets both. Port
                    // "abc" with InPort "995" yields 587 and 110, and a bad Port means InPort is
                    // never parsed at all.
                    AwConfig.Email.Port = Convert.ToInt32(this.textPort.Text);
                    AwConfig.Email.InPort = Convert.ToInt32(this.InPort.Text);
                }
                catch {
                    AwConfig.Email.Port = 587;
                    AwConfig.Email.InPort = 110;
                }
            }
            // Persisted after the Email lock is released.
            MP.Saveconfiguration();
        }

        /// <summary>
        /// Fills the e-mail and MQTT editors from AwConfig, reading each section under its own
        /// lock.
        /// </summary>
        private void LoadConfigValues() {
            object threadLock = AwConfig.Email.ThreadLock;
            bool lockTaken = false;
            try {
                Monitor.Enter(threadLock, ref lockTaken);
                this.textServer.Text = AwConfig.Email.Server;
                this.textUsername.Text = AwConfig.Email.Username;
                this.textPassword.Text = AwConfig.Email.Password;
                this.txtTo.Text = AwConfig.Email.To;
                this.txtEmail2.Text = AwConfig.Email.Mail2;
                this.txtEmail3.Text = AwConfig.Email.Mail3;
                this.txtEmail4.Text = AwConfig.Email.Mail4;
                this.txtSubject.Text = AwConfig.Email.Subject;
                this.EmailEnable.Checked = AwConfig.Email.Enabled;
                this.checkEditMail2.Checked = AwConfig.Email.Mail2Enabled;
                this.checkEditMail3.Checked = AwConfig.Email.Mail3Enabled;
                this.checkEditMail4.Checked = AwConfig.Email.Mail4Enabled;
                this.txtEmailNN1.Text = AwConfig.Email.NickName[0];
                this.txtEmailNN2.Text = AwConfig.Email.NickName[1];
                this.txtEmailNN3.Text = AwConfig.Email.NickName[2];
                this.txtEmailNN4.Text = AwConfig.Email.NickName[3];
                this.textPort.Text = AwConfig.Email.Port.ToString();
                this.InPort.Text = AwConfig.Email.InPort.ToString();
                // Only None and SmtpSecure have combo entries. Any other stored value is shown as
                // None, rewritten to None and saved at once, while the Email lock is still held.
                switch (AwConfig.Email.Security) {
                    case AwConfig.Email.SecurityTypes.None:
                        this.ViaMailSecurity.SelectedItem = "None";
                        break;

                    case AwConfig.Email.SecurityTypes.SmtpSecure:
                        this.ViaMailSecurity.SelectedItem = "SMTP Secure";
                        break;

                    default:
                        this.ViaMailSecurity.SelectedItem = "None";
                        AwConfig.Email.Security = AwConfig.Email.SecurityTypes.None;
                        MP.Saveconfiguration();
                        break;
                }
            }
            finally {
                if (lockTaken) {
                    Monitor.Exit(threadLock);
                }
            }
            threadLock = AwConfig.Mqtt.ThreadLock;
            lockTaken = false;
            try {
                Monitor.Enter(threadLock, ref lockTaken);
                this.MqttEnable.Checked = AwConfig.Mqtt.Enabled;
                this.textEditMqttServer.Text = AwConfig.Mqtt.HostURL;
                this.textEditMqttGUID.Text = AwConfig.Mqtt.GUID;
                this.textEditMqttToken.Text = AwConfig.Mqtt.Token;
            }
            finally {
                if (lockTaken) {
                    Monitor.Exit(threadLock);
                }
            }
        }

        private void EmailEnable_CheckedChanged(object sender, EventArgs e) {
            // IsLoading suppresses the prompt while the form sets controls during loading. Only
            // unchecking asks for confirmation; a re-enable is left for the closing save.
            if (!this.IsLoading) {
                if (!this.EmailEnable.Checked) {
                    if (XtraMessageBox.Show("Disable ViaMail?", "Confirm change", MessageBoxButtons.OKCancel) == DialogResult.OK) {
                        // Confirmed: the e-mail settings are saved immediately, and a sentinel
                        // message records the change.
                        this.SaveConfigValues(sender, e);
                        MP.AlarmsProccess.InsertSentinelMessage("ViaMail was disabled");
                    }
                    else {
                        // Cancelled: re-checking raises this handler again with Checked true,
                        // which does nothing.
                        this.EmailEnable.Checked = true;
                    }
                }
            }
        }

        private void MqttEnable_CheckedChanged(object sender, EventArgs e) {
            if (!this.IsLoading) {
                // Unlike ViaMail, MQTT saves immediately on enable as well as on a confirmed
                // disable.
                if (!this.MqttEnable.Checked) {
                    if (XtraMessageBox.Show("Disable MQTT?", "Confirm change", MessageBoxButtons.OKCancel) == DialogResult.OK) {
                        this.SaveMqttValues(sender, e);
                    }
                    else {
                        // Re-checking raises this handler again with Checked true, so the else
                        // branch runs SaveMqttValues even after a cancel.
                        this.MqttEnable.Checked = true;
                    }
                }
                else {
                    this.SaveMqttValues(sender, e);
                }
            }
        }

        private void Exit_Click(object sender, EventArgs e) {
            // Close raises FormClosing, so leaving through this button copies and saves every
            // section.
            this.Close();
        }

        private void HighNoise_Click(object sender, EventArgs e) {
            // PlaySync blocks the UI thread until the sound ends.
            this.myPlayer.SoundLocation = this.Filestringhigh;
            this.myPlayer.PlaySync();
        }

        private void LowNoise_Click(object sender, EventArgs e) {
            this.myPlayer.SoundLocation = this.Filestringlow;
            this.myPlayer.PlaySync();
        }

        private void HighNoise_MouseDown(object sender, MouseEventArgs e) {
        }

        private void HighNoise_Mouseup(object sender, MouseEventArgs e) {
        }

        /// <summary>
        /// Holding the button loops the low sound until release. The Click that follows MouseUp
        /// then plays it once more synchronously.
        /// </summary>
        private void LowNoise_MouseDown(object sender, MouseEventArgs e) {
            this.myPlayer.SoundLocation = this.Filestringlow;
            this.myPlayer.PlayLooping();
        }

        private void LowNoise_Mouseup(object sender, MouseEventArgs e) {
            this.myPlayer.Stop();
        }


        private void barLargeButtonItem1_ItemClick(object sender, ItemClickEventArgs e) {
            // Same path as Exit_Click: FormClosing saves everything.
            this.Close();
        }


        #region IVR checked changes

        /// <summary>
        /// Web paging layout: hides the modem and pond groups, shows the URL group and disables the
        /// modem-only controls. ShowPhoneConnectModem is its inverse, so a control added to one
        /// needs the opposite setting in the other.
        /// </summary>
        private void ShowPhoneConnectWeb() {
            this.PhoneConnectPond.Visible = false;
            this.PhoneConnectUrlGroup.Visible = true;
            this.PhoneConnectModem.Visible = false;
            this.AnswerType.Enabled = false;
            this.EavesDropTextEdit.Enabled = false;
            this.RingsNOIDAnswerEdit.Enabled = false;
            this.IDAnswerEdit.Enabled = false;
            this.OutBoundRings.Enabled = false;
            this.VoiceRateEdit.Enabled = false;
            this.PitchEdit.Enabled = false;
            this.VoiceSelection.Enabled = false;
            this.VoiceDetectChoice.Enabled = false;
            this.HearInbound.Enabled = false;
            this.HearOutbound.Enabled = false;
            this.InBoundText.Enabled = false;
            this.OutBoundText.Enabled = false;
            this.labelPhoneAsDialed.Text = "10 digit telephone";
            this.labelCallerId.Enabled = false;
            this.CID1.Enabled = false;
            this.CID2.Enabled = false;
            this.CID3.Enabled = false;
            this.CID4.Enabled = false;
        }

        private void ShowPhoneConnectModem() {
            this.PhoneConnectPond.Visible = true;
            this.PhoneConnectUrlGroup.Visible = false;
            this.PhoneConnectModem.Visible = true;
            this.AnswerType.Enabled = true;
            this.EavesDropTextEdit.Enabled = true;
            this.RingsNOIDAnswerEdit.Enabled = true;
            this.IDAnswerEdit.Enabled = true;
            this.OutBoundRings.Enabled = true;
            this.VoiceRateEdit.Enabled = true;
            this.PitchEdit.Enabled = true;
            this.VoiceSelection.Enabled = true;
            this.VoiceDetectChoice.Enabled = true;
            this.HearInbound.Enabled = true;
            this.HearOutbound.Enabled = true;
            this.InBoundText.Enabled = true;
            this.OutBoundText.Enabled = true;
            this.labelPhoneAsDialed.Text = "Phone # as dialed";
            this.labelCallerId.Enabled = true;
            this.CID1.Enabled = true;
            this.CID2.Enabled = true;
            this.CID3.Enabled = true;
            this.CID4.Enabled = true;
        }

        /// <summary>
        /// Phone and web paging are mutually exclusive. Checking voice unchecks web, which
        /// re-enters WebPagingCheck_CheckedChanged with voice already checked, so that handler only
        /// clears WebAxessPaging and shows no prompt.
        /// </summary>
        private void VoicePagingCheck_CheckedChanged(object sender, EventArgs e) {
            if (this.VoicePagingCheck.Checked) {
                if (this.WebPagingCheck.Checked) { this.WebPagingCheck.Checked = false; }

                lock (AwConfig.IVR.ThreadLock) {
                    AwConfig.IVR.VoicePaging = true;
                }
                this.UpdateAL_IVR(true);
                this.UpdateAL_Text(false);
                this.ShowPhoneConnectModem();
            }
            else {
                // The prompt appears only when web paging is off too, meaning PhoneConnect would
                // end up fully disabled. VoicePaging itself is not cleared here; ClosingProcess
                // writes it from this check box.
                if (!this.WebPagingCheck.Checked) {
                    if (XtraMessageBox.Show("Disable PhoneConnect?", "Confirm change", MessageBoxButtons.OKCancel) == DialogResult.OK) {
                        this.UpdateAL_IVR(false);
                    }
                    else {
                        // Re-checking re-enters this handler and reruns the enabling branch.
                        this.VoicePagingCheck.Checked = true;
                    }
                }
                else {
                    // Reached when web paging was just checked and cleared this box.
                    lock (AwConfig.IVR.ThreadLock) {
                        AwConfig.IVR.VoicePaging = false;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors VoicePagingCheck_CheckedChanged, except that UpdateAL_IVR(true) runs before
        /// voice is unchecked. Unchecking voice enters that handler with web already checked, so it
        /// only clears VoicePaging. WebAxessPaging is written only by this handler, because
        /// ClosingProcess does not persist it from the check box.
        /// </summary>
        private void WebPagingCheck_CheckedChanged(object sender, EventArgs e) {
            if (this.WebPagingCheck.Checked) {
                this.UpdateAL_IVR(true);
                if (this.VoicePagingCheck.Checked) { this.VoicePagingCheck.Checked = false; }

                lock (AwConfig.IVR.ThreadLock) {
                    AwConfig.IVR.WebAxessPaging = true;
                }
                this.ShowPhoneConnectWeb();
            }
            else {
                if (!this.VoicePagingCheck.Checked) {
                    // OK clears both the alarm-list IVR state and WebAxessPaging; Cancel re-checks
                    // the box, which reruns the enabling branch.
                    if (XtraMessageBox.Show("Disable PhoneConnect?", "Confirm change", MessageBoxButtons.OKCancel) == DialogResult.OK) {
                        this.UpdateAL_IVR(false);
                        lock (AwConfig.IVR.ThreadLock) {
                            AwConfig.IVR.WebAxessPaging = false;
                        }
                    }
                    else {
                        this.WebPagingCheck.Checked = true;
                    }
                }
                else {
                    lock (AwConfig.IVR.ThreadLock) {
                        AwConfig.IVR.WebAxessPaging = false;
                    }
                }
            }
        }

        #endregion
    }
}
