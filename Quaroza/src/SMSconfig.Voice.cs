/*
 * Handles the voice-paging part of the SMS configuration form. It picks and probes the serial port
 * of the voice modem, runs test calls through either the modem or the web phone path, and speaks
 * sample text through the local speech synthesizer. It also writes IVR call settings back into
 * shared configuration. Modem work goes through a command value on MP.VoiceProcess: a handler
 * writes a command, then keeps the UI pumping with Application.DoEvents until the reported value
 * changes, and turns the result code into ModemStatusLabel text. AwConfig.IVR fields are read and
 * written under AwConfig.IVR.ThreadLock and pond data under MP.Datalock entries, and most handlers
 * skip work while IsLoading is set.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Microsoft.Speech.Synthesis;
using MQTTnet;
using Rebex.Net;

namespace Quaroza
{
    /// <summary>
    /// Configure SMS messaging 
    /// </summary>
    public partial class SMSconfig : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Rebinds the voice modem to the port picked in ComBox2. If the current status is 224 or
        /// 225, the codes this form shows as "Unable to open port" and "Incompatible Modem", the
        /// switch happens without asking. Any other status needs the user to confirm, and Cancel
        /// puts the combo back to the port in use. Both branches then run the same reopen, wait,
        /// report and save sequence.
        /// </summary>
        private void ComBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // While the form fills its controls, setting the first selection must not reopen the
            // port.
            if (IsLoading)
                return;

            if (MP.VoiceProcess.IVRCommand() == 224 ||
                MP.VoiceProcess.IVRCommand() == 225)
            {
                // The configured name and the process's port name are assigned together under the
                // shared lock, so other threads never see one without the other.
                lock (AwConfig.IVR.ThreadLock)
                    AwConfig.IVR.VoiceModemName = MP.VoiceProcess.PortName = ComBox2.SelectedItem.ToString();

                // Writing 192 starts the reopen, and the loop below keeps the window responsive
                // until the voice process replaces 192 with a result code.
                MP.VoiceProcess.IVRCommand(192);

                while (MP.VoiceProcess.IVRCommand() == 192)
                {
                    Application.DoEvents();
                }

                if (MP.VoiceProcess.IVRCommand() == 224)
                {
                    ModemStatusLabel.Text = "Unable to open port";
                    ModemStatusLabel.ForeColor = Color.Red;
                }

                if (MP.VoiceProcess.IVRCommand() == 225)
                {
                    ModemStatusLabel.Text = "Incompatible Modem";
                    ModemStatusLabel.ForeColor = Color.Red;
                }

                // 160 is the code this form treats as a connected modem; TestCall_Click also
                // requires it before starting a modem test.
                if (MP.VoiceProcess.IVRCommand() == 160)
                {
                    ModemStatusLabel.Text = MP.VoiceProcess.ModemType() + " connected";
                    ModemStatusLabel.ForeColor = Color.Black;
                }

                // Saves whatever the outcome, so the chosen port is kept even when opening it
                // failed.
                MP.Saveconfiguration();
            }
            else
            {
                if (XtraMessageBox.Show("Change port?", "Change modem?", MessageBoxButtons.OKCancel) ==
                    DialogResult.Cancel)
                {
                    // Restores the combo to the port in use; the modem is not touched.
                    ComBox2.SelectedItem = MP.VoiceProcess.PortName;
                    return;
                }

                lock (AwConfig.IVR.ThreadLock)
                    AwConfig.IVR.VoiceModemName = MP.VoiceProcess.PortName = ComBox2.SelectedItem.ToString();

                MP.VoiceProcess.IVRCommand(192);

                while (MP.VoiceProcess.IVRCommand() == 192)
                {
                    Application.DoEvents();
                }

                if (MP.VoiceProcess.IVRCommand() == 224)
                {
                    ModemStatusLabel.Text = "Unable to open port";
                    ModemStatusLabel.ForeColor = Color.Red;
                }

                if (MP.VoiceProcess.IVRCommand() == 225)
                {
                    ModemStatusLabel.Text = "Incompatible Modem";
                    ModemStatusLabel.ForeColor = Color.Red;
                }

                if (MP.VoiceProcess.IVRCommand() == 160)
                {
                    ModemStatusLabel.Text = MP.VoiceProcess.ModemType() + " connected";
                    ModemStatusLabel.ForeColor = Color.Black;
                }

                MP.Saveconfiguration();
            }
        }

        /// <summary>
        /// Places a test call and appends each status change to memoEdit1. VoicePaging takes
        /// precedence over WebAxessPaging, and if neither is set the user is told no phone option
        /// is enabled. A test only starts when the chosen process reports its idle value, 160 for
        /// the modem and 0 for the web phone; otherwise a busy message is shown.
        /// </summary>
        private void TestCall_Click(object sender, EventArgs e)
        {
            ClosingProcess();
            memoEdit1.Text = string.Empty;

            var voicePaging = false;
            var webAccessPaging = false;

            // Both flags are copied under the lock so the branch below works from one snapshot of
            // the settings.
            lock (AwConfig.IVR.ThreadLock)
            {
                voicePaging = AwConfig.IVR.VoicePaging;
                webAccessPaging = AwConfig.IVR.WebAxessPaging;
            }

            if (voicePaging)
            {
                if (MP.VoiceProcess.IVRCommand() == 160)
                {
                    // The radio buttons pick the test location: TestPC2 gives 1, TestPC3 gives 2,
                    // TestPC4 gives 3, and anything else gives 0.
                    if (TestPC2.Checked)
                    {
                        MP.VoiceProcess.IVRSetTestLocation(1);
                    }
                    else if (TestPC3.Checked)
                    {
                        MP.VoiceProcess.IVRSetTestLocation(2);
                    }
                    else if (TestPC4.Checked)
                    {
                        MP.VoiceProcess.IVRSetTestLocation(3);
                    }
                    else
                    {
                        MP.VoiceProcess.IVRSetTestLocation(0);
                    }

                    // Seeds both the local copy and the process's test status with 160, so the
                    // first real status differs and produces the first line.
                    var lastStatusValue = 160;
                    MP.VoiceProcess.IVRTest(160);
                    // Command 193 starts the test call, and the loop runs until the voice process
                    // changes the command away from 193.
                    MP.VoiceProcess.IVRCommand(193);

                    while (MP.VoiceProcess.IVRCommand() == 193)
                    {
                        // Text is added only when the status differs from the last one seen. For
                        // example, polling 177, 177, 178 writes "Calling" once and then "Ringing".
                        if (lastStatusValue != MP.VoiceProcess.IVRTest())
                        {
                            lastStatusValue = MP.VoiceProcess.IVRTest();
                            // A status not listed here is still remembered as the last value but
                            // adds no text.
                            switch (lastStatusValue)
                            {
                                case 227:
                                    memoEdit1.Text += "No Answer\r\n";
                                    break;

                                case 177:
                                    memoEdit1.Text += "Calling\r\n";
                                    break;

                                case 178:
                                    memoEdit1.Text += "Ringing\r\n";
                                    break;

                                case 179:
                                    memoEdit1.Text += "Answered\r\n";
                                    break;

                                case 180:
                                    memoEdit1.Text += "Speaking\r\n";
                                    break;

                                case 181:
                                    memoEdit1.Text += "Hang up\r\n";
                                    break;

                                case 182:
                                    memoEdit1.Text += "Hang up on voice mail\r\n";
                                    break;
                            }
                        }

                        Application.DoEvents();
                    }
                }
                else
                {
                    XtraMessageBox.Show("Message sending or receiving in progress.  Please try later.");
                }
            }
            else
            {
                if (webAccessPaging)
                {
                    if (MP.WebVoiceProcess.WebPhoneCommand() == 0)
                    {
                        if (TestPC2.Checked)
                        {
                            MP.WebVoiceProcess.IVRSetTestLocation(1);
                        }
                        else if (TestPC3.Checked)
                        {
                            MP.WebVoiceProcess.IVRSetTestLocation(2);
                        }
                        else if (TestPC4.Checked)
                        {
                            MP.WebVoiceProcess.IVRSetTestLocation(3);
                        }
                        else
                        {
                            MP.WebVoiceProcess.IVRSetTestLocation(0);
                        }

                        // The web path uses 0 as its idle and starting status where the modem path
                        // uses 160. In this table 179 is shown as "Speaking" and 180 as
                        // "Answered", the reverse of the modem table above.
                        var lastStatusValue = 0;
                        MP.WebVoiceProcess.WebPhoneTest(0);
                        MP.WebVoiceProcess.WebPhoneCommand(193);

                        // Same polling scheme as the modem test, but on WebPhoneCommand, with
                        // statuses read from the web process's IVRTest.
                        while (MP.WebVoiceProcess.WebPhoneCommand() == 193)
                        {
                            if (lastStatusValue != MP.WebVoiceProcess.IVRTest())
                            {
                                lastStatusValue = MP.WebVoiceProcess.IVRTest();
                                switch (lastStatusValue)
                                {
                                    case 227:
                                        memoEdit1.Text += "No Answer\r\n";
                                        break;

                                    case 226:
                                        memoEdit1.Text += "Auth error\r\n";
                                        break;

                                    case 225:
                                        memoEdit1.Text += "Bad url\r\n";
                                        break;

                                    case 224:
                                        memoEdit1.Text += "Check url\r\n";
                                        break;

                                    case 177:
                                        memoEdit1.Text += "Calling\r\n";
                                        break;

                                    case 178:
                                        memoEdit1.Text += "Ringing\r\n";
                                        break;

                                    case 180:
                                        memoEdit1.Text += "Answered\r\n";
                                        break;

                                    case 179:
                                        memoEdit1.Text += "Speaking\r\n";
                                        break;

                                    case 228:
                                        memoEdit1.Text += "Busy\r\n";
                                        break;

                                    case 181:
                                        memoEdit1.Text += "Hung up\r\n";
                                        break;
                                }
                            }

                            Application.DoEvents();
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show("Message sending or receiving in progress.  Please try later.");
                    }
                }
                else
                {
                    XtraMessageBox.Show("No phone option is enabled.");
                }
            }
        }

        /// <summary>
        /// Speaks the focused pond's name, oxygen reading and temperature through the PC's audio.
        /// The grid's focused row handle is used directly as the index into MP.Datalock,
        /// MP.PondConfig.Pond and MP.My_info.Pond.
        /// </summary>
        private void simpleButton6_Click(object sender, EventArgs e)
        {
            var index = gridView2.FocusedRowHandle;
            var sb = new StringBuilder();
            // Only the name is read under the pond's lock; the oxygen and temperature reads below
            // happen outside it.
            lock (MP.Datalock[index])
            {
                sb.Append(MP.PondConfig.Pond[index].Name);
            }

            sb.Append(" oxygen ");
            sb.Append(VoiceCommands.IntToDecimalString(MP.My_info.Pond[index].get_DO(0), 1));
            sb.Append(", temp ");
            // Temperature follows the view setting: the raw value when Celsius is on, otherwise
            // first passed through VoiceCommands.Fahrenheit.
            if (AwConfig.View.Celsius)
                sb.Append(VoiceCommands.IntToDecimalString(MP.My_info.Pond[index].get_Temp(0), 1));
            else
                sb.Append(VoiceCommands.IntToDecimalString(VoiceCommands.Fahrenheit(MP.My_info.Pond[index].get_Temp(0)),
                    1));
            SayText(sb.ToString());
        }

        /// <summary>
        /// Speaks the inbound greeting stored in Inbound.txt under FilePath. When the file is
        /// missing, a default greeting is spoken and also written out so the file exists next time.
        /// Any other error, including one from the synthesizer, is shown as the full exception
        /// text.
        /// </summary>
        private void HearInbound_Click(object sender, EventArgs e)
        {
            var file = FilePath + "Inbound.txt";
            var text = "Error";
            try
            {
                if (System.IO.File.Exists(file))
                {
                    text = System.IO.File.ReadAllText(file);
                }
                else
                {
                    // reset default value in case of missing file
                    text = "Lorratix oxygen reporting";
                    // Kept in its own try so that failing to create the file only shows a message
                    // and the default text is still spoken.
                    try
                    {
                        System.IO.File.WriteAllText(file, text);
                    }
                    catch
                    {
                        XtraMessageBox.Show("Unable to create file");
                    }
                }

                SayText(text);
            }
            catch (Exception e1)
            {
                XtraMessageBox.Show(e1.ToString());
            }
        }

        /// <summary>
        /// Same flow as HearInbound_Click, using Outbound.txt and its own default greeting.
        /// </summary>
        private void HearOutbound_Click(object sender, EventArgs e)
        {
            var file = FilePath + "Outbound.txt";
            string text = "Error";
            try
            {
                // A file that exists but is empty is spoken as empty text; the default applies
                // only when the file is absent.
                if (System.IO.File.Exists(file))
                {
                    text = System.IO.File.ReadAllText(file);
                }
                else
                {
                    // reset to default in case of missing file
                    text = "Lorratix oxygen reporting a problem";

                    try
                    {
                        System.IO.File.WriteAllText(file, text);
                    }
                    catch
                    {
                        XtraMessageBox.Show("Unable to create file");
                    }
                }

                SayText(text);
            }
            catch (Exception e1)
            {
                XtraMessageBox.Show(e1.ToString());
            }
        }

        /// <summary>
        /// Speaks Text on the default audio device with the voice, rate and pitch stored in
        /// AwConfig.IVR. Speak is synchronous, so the calling UI thread waits until playback ends.
        /// </summary>
        private void SayText(string Text)
        {
            var speaker = new SpeechSynthesizer();

            var computerVoice = AwConfig.IVR.ComputerVoiceType.ZiraPro;
            int pitch = 0;
            // The settings are read under the lock, and the rate goes straight onto the
            // synthesizer.
            lock (AwConfig.IVR.ThreadLock)
            {
                computerVoice = AwConfig.IVR.ComputerVoice;
                pitch = AwConfig.IVR.VoicePitch;
                speaker.Rate = AwConfig.IVR.VoiceRate;
            }

            // Any voice setting other than Helen, including an unknown value, selects the ZiraPro
            // voice.
            switch (computerVoice)
            {
                case AwConfig.IVR.ComputerVoiceType.ZiraPro:
                    speaker.SelectVoice("Microsoft Server Speech Text to Speech Voice (en-US, ZiraPro)");
                    break;
                case AwConfig.IVR.ComputerVoiceType.Helen:
                    speaker.SelectVoice("Microsoft Server Speech Text to Speech Voice (en-US, Helen)");
                    break;
                default:
                    speaker.SelectVoice("Microsoft Server Speech Text to Speech Voice (en-US, ZiraPro)");
                    break;
            }

            // The pitch is added as a Hz offset. For example, a pitch of 20 gives prosody
            // pitch="20Hz". The text is escaped, so markup characters in a greeting are read as
            // plain text.
            var ssml = "<prosody pitch=\"" + pitch + "Hz\">" + System.Security.SecurityElement.Escape(Text) + "</prosody >";

            // Wrapping the SSML fragment in a PromptBuilder applies the pitch offset to the whole
            // text.
            var prompt = new PromptBuilder();
            prompt.AppendSsmlMarkup(ssml);

            speaker.SetOutputToDefaultAudioDevice();
            speaker.Speak(prompt);
            speaker.Dispose();
        }

        /// <summary>
        /// Scans the serial ports for a voice modem, but only when the current status is 224 or
        /// 225. Each port gets up to 30 seconds for the 192 reopen to finish, and the first port
        /// reporting 160 is saved as VoiceModemName, which ends the scan. In any other state the
        /// current port is shown as connected and the button is disabled.
        /// </summary>
        private void FindModem_Click(object sender, EventArgs e)
        {
            bool paging;
            lock (AwConfig.IVR.ThreadLock)
            {
                paging = AwConfig.IVR.VoicePaging;
            }

            // The scan needs voice paging on; otherwise it stops with a message before touching
            // the modem.
            if (!paging)
            {
                XtraMessageBox.Show("Voice paging must be enabled before using this feature.");
                return;
            }

            // If no ports exist the loop runs zero times and only the final status check runs.
            var ports = SerialPort.GetPortNames();
            var start = System.DateTime.Now;
            var elapsed = System.DateTime.Now - start;


            if (MP.VoiceProcess.IVRCommand() == 224 || MP.VoiceProcess.IVRCommand() == 225)
            {
                for (int i = 0; i < ports.Length; i++)
                {
                    start = DateTime.Now;
                    // During the scan only the process's port changes; the configured name is
                    // updated only when a port answers with 160.
                    MP.VoiceProcess.PortName = ports[i];
                    ModemStatusLabel.ForeColor = Color.Black;
                    ModemStatusLabel.Text = "Trying " + ports[i];
                    MP.VoiceProcess.IVRCommand(192);
                    while (MP.VoiceProcess.IVRCommand() == 192)
                    {
                        elapsed = System.DateTime.Now - start;
                        // After 30 seconds the wait gives up. The check below then sees whatever
                        // status is current, possibly still 192, and the scan moves on to the next
                        // port.
                        if (elapsed.TotalSeconds > 30.0)
                        {
                            break;
                        }
                        Application.DoEvents();
                    }

                    if (MP.VoiceProcess.IVRCommand() == 160)
                    {
                        XtraMessageBox.Show("Compatible voice modem found on " + ports[i] + "\r" +
                                            MP.VoiceProcess.ModemType() + " type modem.");
                        ModemStatusLabel.Text = "Modem Connected " + ports[i];
                        ModemStatusLabel.ForeColor = Color.Black;
                        lock (AwConfig.IVR.ThreadLock)
                        {
                            AwConfig.IVR.VoiceModemName = MP.VoiceProcess.PortName;
                        }

                        MP.Saveconfiguration();
                        break;
                    }
                }

                // The failure message appears only if the status ended at 224 or 225; a scan whose
                // last port timed out while still at 192 shows no message.
                if (MP.VoiceProcess.IVRCommand() == 224 || MP.VoiceProcess.IVRCommand() == 225)
                {
                    XtraMessageBox.Show("Unable to find compatible voice modem.");
                }
            }
            else
            {
                ComBox2.SelectedItem = MP.VoiceProcess.PortName;
                ModemStatusLabel.Text = "Modem Connected " + MP.VoiceProcess.PortName;
                ModemStatusLabel.ForeColor = Color.Black;
                FindModem.Enabled = false;
                XtraMessageBox.Show("Modem configured on " + MP.VoiceProcess.PortName + "\r" +
                                    MP.VoiceProcess.ModemType() + " type modem.");
            }
        }

        /// <summary>
        /// A double-click on the group with Control held shows the modem log.
        /// </summary>
        private void groupControl9_DoubleClick(object sender, EventArgs e)
        {
            if ((ModifierKeys & Keys.Control) == Keys.Control)
                XtraMessageBox.Show(MP.VoiceProcess.ModemLog);
        }


        /// <summary>
        /// Copies every IVR call setting from the controls into AwConfig.IVR and then saves.
        /// AnswerType's selected index is cast straight to CallType, so the list order must match
        /// the enum order. No selection (index -1) falls back to IDonly.
        /// </summary>
        private void IVRSettings_SelectedValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            lock (AwConfig.IVR.ThreadLock)
            {
                AwConfig.IVR.VoicePaging = VoicePagingCheck.Checked;
            }

            lock (AwConfig.IVR.ThreadLock)
            {
                AwConfig.IVR.RingsID = (int)IDAnswerEdit.Value;
                AwConfig.IVR.RingsNoID = (int)RingsNOIDAnswerEdit.Value;
                AwConfig.IVR.OutBoundRings = (int)OutBoundRings.Value;
                AwConfig.IVR.MaxCalls = (int)MaxCalls.Value;
                AwConfig.IVR.MaxCallPeriod = (int)MaxCallPeriod.Value;
                if (AnswerType.SelectedIndex > -1)
                {
                    AwConfig.IVR.CallStyle = (AwConfig.IVR.CallType)AnswerType.SelectedIndex;
                }
                else
                {
                    AwConfig.IVR.CallStyle = AwConfig.IVR.CallType.IDonly;
                }

                AwConfig.IVR.EavesdropCode = EavesDropTextEdit.Text;
            }

            lock (AwConfig.IVR.ThreadLock)
            {
                // Only four slots are written, one per row of Phone, CID and Nick boxes.
                AwConfig.IVR.CallList[0] = Phone1.Text;
                AwConfig.IVR.CallList[1] = Phone2.Text;
                AwConfig.IVR.CallList[2] = Phone3.Text;
                AwConfig.IVR.CallList[3] = Phone4.Text;
                AwConfig.IVR.CIDList[0] = CID1.Text;
                AwConfig.IVR.CIDList[1] = CID2.Text;
                AwConfig.IVR.CIDList[2] = CID3.Text;
                AwConfig.IVR.CIDList[3] = CID4.Text;
                AwConfig.IVR.NickName[0] = Nick1.Text;
                AwConfig.IVR.NickName[1] = Nick2.Text;
                AwConfig.IVR.NickName[2] = Nick3.Text;
                AwConfig.IVR.NickName[3] = Nick4.Text;
            }

            // Copies MySetup[i].ID into TelephoneCode for ponds 0 to 49, each under its own pond
            // lock, so both MySetup and Pond must hold at least 50 entries.
            for (int i = 0; i < 50; i++)
            {
                lock (MP.Datalock[i])
                {
                    MP.PondConfig.Pond[i].TelephoneCode = MySetup[i].ID;
                }
            }

            MP.Saveconfiguration();
        }

        /// <summary>
        /// Swaps two adjacent call-list rows chosen by the button's Tag. "nD" swaps row n with row
        /// n+1, and "nU" swaps row n with row n-1, counting from 1. For example, "2U" and "1D" both
        /// swap rows 1 and 2. Snooze records are swapped in AwConfig.IVR under the lock, while
        /// phone, CID and nickname are swapped only in the text boxes. This handler neither writes
        /// them to CallList nor saves. An unknown tag changes nothing.
        /// </summary>
        private void OrderingClick(object sender, EventArgs e)
        {
            string temp_phone, temp_CID, temp_nick;
            var snoozeTemp = new _SingleSnooze();
            var snoozeDailyTemp = new _DailySnooze();
            DevExpress.XtraEditors.SimpleButton original_sender = (DevExpress.XtraEditors.SimpleButton)sender;
            var tag = (string)original_sender.Tag;

            switch (tag)
            {
                case "1D":
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        // Three CopyIn calls through snoozeTemp swap the contents of slots 0 and 1
                        // in place. The daily snooze records get the same swap through
                        // snoozeDailyTemp.
                        snoozeTemp.CopyIn(AwConfig.IVR.SingleSnooze[0]);
                        AwConfig.IVR.SingleSnooze[0].CopyIn(AwConfig.IVR.SingleSnooze[1]);
                        AwConfig.IVR.SingleSnooze[1].CopyIn(snoozeTemp);
                        snoozeDailyTemp.CopyIn(AwConfig.IVR.DailySnooze[0]);
                        AwConfig.IVR.DailySnooze[0].CopyIn(AwConfig.IVR.DailySnooze[1]);
                        AwConfig.IVR.DailySnooze[1].CopyIn(snoozeDailyTemp);
                    }

                    // The text boxes are swapped through locals in the same way, keeping each
                    // row's phone, CID and nickname together.
                    temp_phone = Phone1.Text;
                    temp_CID = CID1.Text;
                    temp_nick = Nick1.Text;
                    Phone1.Text = Phone2.Text;
                    CID1.Text = CID2.Text;
                    Nick1.Text = Nick2.Text;
                    Phone2.Text = temp_phone;
                    CID2.Text = temp_CID;
                    Nick2.Text = temp_nick;
                    break;

                case "2D":
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        snoozeTemp.CopyIn(AwConfig.IVR.SingleSnooze[1]);
                        AwConfig.IVR.SingleSnooze[1].CopyIn(AwConfig.IVR.SingleSnooze[2]);
                        AwConfig.IVR.SingleSnooze[2].CopyIn(snoozeTemp);
                        snoozeDailyTemp.CopyIn(AwConfig.IVR.DailySnooze[1]);
                        AwConfig.IVR.DailySnooze[1].CopyIn(AwConfig.IVR.DailySnooze[2]);
                        AwConfig.IVR.DailySnooze[2].CopyIn(snoozeDailyTemp);
                    }

                    temp_phone = Phone2.Text;
                    temp_CID = CID2.Text;
                    temp_nick = Nick2.Text;
                    Phone2.Text = Phone3.Text;
                    CID2.Text = CID3.Text;
                    Nick2.Text = Nick3.Text;
                    Phone3.Text = temp_phone;
                    CID3.Text = temp_CID;
                    Nick3.Text = temp_nick;
                    break;

                case "3D":
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        snoozeTemp.CopyIn(AwConfig.IVR.SingleSnooze[2]);
                        AwConfig.IVR.SingleSnooze[2].CopyIn(AwConfig.IVR.SingleSnooze[3]);
                        AwConfig.IVR.SingleSnooze[3].CopyIn(snoozeTemp);
                        snoozeDailyTemp.CopyIn(AwConfig.IVR.DailySnooze[2]);
                        AwConfig.IVR.DailySnooze[2].CopyIn(AwConfig.IVR.DailySnooze[3]);
                        AwConfig.IVR.DailySnooze[3].CopyIn(snoozeDailyTemp);
                    }

                    temp_phone = Phone3.Text;
                    temp_CID = CID3.Text;
                    temp_nick = Nick3.Text;
                    Phone3.Text = Phone4.Text;
                    CID3.Text = CID4.Text;
                    Nick3.Text = Nick4.Text;
                    Phone4.Text = temp_phone;
                    CID4.Text = temp_CID;
                    Nick4.Text = temp_nick;
                    break;

                case "2U":
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        snoozeTemp.CopyIn(AwConfig.IVR.SingleSnooze[1]);
                        AwConfig.IVR.SingleSnooze[1].CopyIn(AwConfig.IVR.SingleSnooze[0]);
                        AwConfig.IVR.SingleSnooze[0].CopyIn(snoozeTemp);
                        snoozeDailyTemp.CopyIn(AwConfig.IVR.DailySnooze[1]);
                        AwConfig.IVR.DailySnooze[1].CopyIn(AwConfig.IVR.DailySnooze[0]);
                        AwConfig.IVR.DailySnooze[0].CopyIn(snoozeDailyTemp);
                    }

                    temp_phone = Phone2.Text;
                    temp_CID = CID2.Text;
                    temp_nick = Nick2.Text;
                    Phone2.Text = Phone1.Text;
                    CID2.Text = CID1.Text;
                    Nick2.Text = Nick1.Text;
                    Phone1.Text = temp_phone;
                    CID1.Text = temp_CID;
                    Nick1.Text = temp_nick;
                    break;

                case "3U":
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        snoozeTemp.CopyIn(AwConfig.IVR.SingleSnooze[2]);
                        AwConfig.IVR.SingleSnooze[2].CopyIn(AwConfig.IVR.SingleSnooze[1]);
                        AwConfig.IVR.SingleSnooze[1].CopyIn(snoozeTemp);
                        snoozeDailyTemp.CopyIn(AwConfig.IVR.DailySnooze[2]);
                        AwConfig.IVR.DailySnooze[2].CopyIn(AwConfig.IVR.DailySnooze[1]);
                        AwConfig.IVR.DailySnooze[1].CopyIn(snoozeDailyTemp);
                    }

                    temp_phone = Phone3.Text;
                    temp_CID = CID3.Text;
                    temp_nick = Nick3.Text;
                    Phone3.Text = Phone2.Text;
                    CID3.Text = CID2.Text;
                    Nick3.Text = Nick2.Text;
                    Phone2.Text = temp_phone;
                    CID2.Text = temp_CID;
                    Nick2.Text = temp_nick;
                    break;

                case "4U":
                    lock (AwConfig.IVR.ThreadLock)
                    {
                        snoozeTemp.CopyIn(AwConfig.IVR.SingleSnooze[3]);
                        AwConfig.IVR.SingleSnooze[3].CopyIn(AwConfig.IVR.SingleSnooze[2]);
                        AwConfig.IVR.SingleSnooze[2].CopyIn(snoozeTemp);
                        snoozeDailyTemp.CopyIn(AwConfig.IVR.DailySnooze[3]);
                        AwConfig.IVR.DailySnooze[3].CopyIn(AwConfig.IVR.DailySnooze[2]);
                        AwConfig.IVR.DailySnooze[2].CopyIn(snoozeDailyTemp);
                    }

                    temp_phone = Phone4.Text;
                    temp_CID = CID4.Text;
                    temp_nick = Nick4.Text;
                    Phone4.Text = Phone3.Text;
                    CID4.Text = CID3.Text;
                    Nick4.Text = Nick3.Text;
                    Phone3.Text = temp_phone;
                    CID3.Text = temp_CID;
                    Nick3.Text = temp_nick;
                    break;
            }
        }

        private void VoiceSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            lock (AwConfig.IVR.ThreadLock)
            {
                // Any text other than "Helen", including an empty one, sets ZiraPro.
                if (VoiceSelection.SelectedText == "Helen")
                    AwConfig.IVR.ComputerVoice = AwConfig.IVR.ComputerVoiceType.Helen;
                else if (VoiceSelection.SelectedText == "ZiraPro")
                    AwConfig.IVR.ComputerVoice = AwConfig.IVR.ComputerVoiceType.ZiraPro;
                else
                    AwConfig.IVR.ComputerVoice = AwConfig.IVR.ComputerVoiceType.ZiraPro;
            }

            MP.Saveconfiguration();
        }

        private void VoiceDetectSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            lock (AwConfig.IVR.ThreadLock)
            {
                // Any text other than "OFF" turns voice detection on.
                if (VoiceDetectChoice.SelectedText == "OFF")
                    AwConfig.IVR.VoiceDetect = false;
                else if (VoiceDetectChoice.SelectedText == "ON")
                    AwConfig.IVR.VoiceDetect = true;
                else
                    AwConfig.IVR.VoiceDetect = true;
            }

            MP.Saveconfiguration();
        }

        /// <summary>
        /// Rewrites Inbound.txt on every edit, so the file always holds the current box text. If
        /// the write fails, the box is reset to the default greeting and the exception text is
        /// shown.
        /// </summary>
        private void InBound_Properties_EditValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            try
            {
                System.IO.File.WriteAllText(FilePath + "Inbound.txt", InBoundText.Text);
            }
            catch (Exception q)
            {
                InBoundText.Text = "Lorratix oxygen reporting";
                XtraMessageBox.Show(q.ToString());
            }
        }

        /// <summary>
        /// Same as the inbound handler, writing Outbound.txt with its own default greeting on
        /// failure.
        /// </summary>
        private void OutBoundText_EditValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            try
            {
                System.IO.File.WriteAllText(FilePath + "Outbound.txt", OutBoundText.Text);
            }
            catch (Exception q)
            {
                OutBoundText.Text = "Lorratix oxygen reporting a problem";
                XtraMessageBox.Show(q.ToString());
            }
        }

        /// <summary>
        /// The stored rate takes effect on the next SayText call, which sets it on a new
        /// synthesizer.
        /// </summary>
        private void VoiceRateEdit_Properties_EditValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            lock (AwConfig.IVR.ThreadLock)
            {
                AwConfig.IVR.VoiceRate = System.Convert.ToInt32(VoiceRateEdit.Value);
            }

            MP.Saveconfiguration();
        }

        /// <summary>
        /// The stored pitch is used by SayText as a Hz offset in its prosody markup.
        /// </summary>
        private void VoicePitchEdit_Properties_EditValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            lock (AwConfig.IVR.ThreadLock)
            {
                AwConfig.IVR.VoicePitch = System.Convert.ToInt32(PitchEdit.Value);
            }

            MP.Saveconfiguration();
        }
    }
}
