using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace Quaroza
{
    /// <summary>
    /// A voice modem on a serial port, driven by the ITU V.253 voice commands: AT+FCLASS=8 voice
    /// mode, AT+VSM sample format, AT+VLS line select (answer), ATD (dial), AT+VTX/AT+VRX audio
    /// out and in with DLE shielding, and DLE-shielded events (DTMF digits, busy, dial tone,
    /// ringback, ring). RING and caller ID (AT+VCID=1, NMBR = ...) also come as text lines. A
    /// reader thread takes everything the modem sends; while a call is up the modem is kept
    /// receiving (AT+VRX) so that events flow, and the received audio feeds voice detection.
    /// </summary>
    public class VoiceModem
    {
        private const byte DLE = 0x10;
        private const byte ETX = 0x03;
        private const byte CAN = 0x18;
        private const int SampleRate = 8000;
        private const int VoiceLevel = 8;          // mean |sample| (8-bit scale) of a voiced frame
        private static readonly string[] FinalResults = { "OK", "ERROR", "CONNECT", "VCON", "NO CARRIER", "NO DIALTONE", "NO DIAL TONE", "NO ANSWER", "BUSY" };

        public delegate void NewDTMFHandler(string dtmf);
        /// <summary>Raised (on the reader thread) for each DTMF digit heard.</summary>
        public event NewDTMFHandler NewDTMFEvent;

        /// <summary>Profile of the modem found by InitModem.</summary>
        public Modem CurrentModemSets = new Modem();
        public _CallInfo CallInfo = new _CallInfo();

        private readonly Modem[] profiles;
        private SerialPort port;
        private string portName = "";
        private Thread reader;
        private volatile bool readerRun;
        private volatile bool receiving;           // in AT+VRX: bytes other than DLE pairs are audio
        private volatile bool startReceive;        // AT+VRX sent, CONNECT switches to receiving
        private bool afterDle;
        private bool voiceDetect;
        private int frameCount;
        private int frameSum;
        private readonly StringBuilder lineText = new StringBuilder();
        private readonly List<string> replies = new List<string>();
        private readonly object replyLock = new object();
        private readonly StringBuilder log = new StringBuilder();

        public VoiceModem(Modem[] modems)
        {
            profiles = modems;
        }

        /// <summary>The recent command dialogue with the modem.</summary>
        public string ModemLog
        {
            get
            {
                lock (log)
                {
                    return log.ToString();
                }
            }
        }

        public bool OpenPort(string name)
        {
            ClosePort();
            try
            {
                port = new SerialPort(name, 115200, Parity.None, 8, StopBits.One);
                port.Handshake = Handshake.RequestToSend;
                port.ReadTimeout = 200;
                port.WriteTimeout = 10000;
                port.Open();
                port.DtrEnable = true;
                portName = name;
                readerRun = true;
                reader = new Thread(ReadLoop);
                reader.IsBackground = true;
                reader.Name = "Voice modem reader";
                reader.Start();
                Log("Opened " + name);
                return true;
            }
            catch (Exception e)
            {
                Log("Unable to open " + name + ": " + e.Message);
                port = null;
                return false;
            }
        }

        public void ClosePort()
        {
            readerRun = false;
            receiving = false;
            if (port != null)
            {
                try
                {
                    port.Close();
                }
                catch
                {
                }
                port = null;
            }
            if (reader != null)
            {
                reader.Join(1000);
                reader = null;
            }
        }

        /// <summary>
        /// Resets the modem, finds which known modem it is (ATI3 and AT+GMM replies against each
        /// profile's IdStrings; the profile matching the most wins) and sends its set-up. False
        /// when the port is closed, the modem does not answer or is not one of the profiles.
        /// </summary>
        public bool InitModem()
        {
            if (port == null || !port.IsOpen)
            {
                return false;
            }
            StopReceive();
            if (Command("ATZ", 5000) != "OK" || Command("ATE0V1", 2000) != "OK")
            {
                return false;
            }
            List<string> id = new List<string>();
            Command("ATI3", 2000, id);
            Command("AT+GMM", 2000, id);
            string text = string.Join(" ", id.ToArray());
            Modem found = null;
            int matched = 0;
            foreach (Modem m in profiles)
            {
                bool all = m.IdStrings.Length > matched;
                foreach (string s in m.IdStrings)
                {
                    all &= text.IndexOf(s, StringComparison.OrdinalIgnoreCase) >= 0;
                }
                if (all)
                {
                    found = m;
                    matched = m.IdStrings.Length;
                }
            }
            if (found == null)
            {
                Log("Unrecognized modem: " + text);
                return false;
            }
            foreach (string cmd in found.InitStrings)
            {
                if (Command(cmd, 2000) != "OK")
                {
                    return false;
                }
            }
            CurrentModemSets = found;
            return true;
        }

        /// <summary>Reopens the port if it was lost, then resets and sets up the modem again.</summary>
        public bool ResetModem()
        {
            if ((port == null || !port.IsOpen) && portName != "")
            {
                OpenPort(portName);
            }
            return InitModem();
        }

        /// <summary>Takes the line off hook for a ringing call and starts listening.</summary>
        public bool Answer()
        {
            StopReceive();
            string r = Command("AT+VLS=1", 5000);
            if (r != "OK" && r != "VCON")
            {
                return false;
            }
            CallInfo.Clear_DTMF();
            StartReceive();
            return true;
        }

        /// <summary>
        /// Dials the number in voice mode and starts listening for ringbacks, keys and (when
        /// detectVoice) a voice answering.
        /// </summary>
        public bool Call(string number, bool detectVoice)
        {
            StopReceive();
            CallInfo.StartOutbound();
            voiceDetect = detectVoice;
            string r = Command("ATD" + number, 60000);
            if (r != "OK" && r != "VCON")
            {
                return false;
            }
            StartReceive();
            return true;
        }

        public void HangUp()
        {
            StopReceive();
            voiceDetect = false;
            Command("ATH", 5000);
        }

        /// <summary>Plays a WAV (as VoiceCommands makes it) to the line, all of it.</summary>
        public void SpeakWav(MemoryStream wav)
        {
            Play(wav, null, false);
        }

        /// <summary>Plays a WAV, stopping when one of the keys has been pressed.</summary>
        public void SpeakWav(MemoryStream wav, string[] stopKeys)
        {
            Play(wav, stopKeys, false);
        }

        /// <summary>Plays a WAV, stopping at the first key pressed while it plays.</summary>
        public void SpeakWavStopAny(MemoryStream wav)
        {
            Play(wav, null, true);
        }

        /// <summary>Starts collecting the speech of VoiceCommands.SpeakText for SpeakBuffer.</summary>
        public void OpenWavBuffer()
        {
            lock (VoiceCommands.ModemBufferLock)
            {
                VoiceCommands.ModemBuffer = new MemoryStream();
            }
        }

        /// <summary>Plays the speech collected since OpenWavBuffer (or the last SpeakBuffer).</summary>
        public void SpeakBuffer()
        {
            byte[] audio;
            lock (VoiceCommands.ModemBufferLock)
            {
                if (VoiceCommands.ModemBuffer == null)
                {
                    return;
                }
                audio = VoiceCommands.ModemBuffer.ToArray();
                VoiceCommands.ModemBuffer.SetLength(0);
            }
            SpeakWav(VoiceCommands.WrapWav(audio, CurrentModemSets.VTX_Codec));
        }

        public void CloseWavBuffer()
        {
            lock (VoiceCommands.ModemBufferLock)
            {
                VoiceCommands.ModemBuffer = null;
            }
        }

        private void Play(MemoryStream wav, string[] stopKeys, bool stopAny)
        {
            if (port == null || !port.IsOpen)
            {
                return;
            }
            byte[] samples = WavSamples(wav);
            StopReceive();
            int digitsAtStart = CallInfo.DigitCount;
            if (Command("AT+VTX", 3000) != "CONNECT")
            {
                StartReceive();
                return;
            }
            DateTime start = DateTime.Now;
            int sent = 0;
            bool stopped = false;
            try
            {
                while (sent < samples.Length)
                {
                    if ((stopAny && CallInfo.DigitCount != digitsAtStart) || (stopKeys != null && CallInfo.HasAnyKey(stopKeys)))
                    {
                        stopped = true;
                        break;
                    }
                    // 100 ms of audio at a time, kept at most half a second ahead of playback so
                    // that a key press can stop it.
                    int n = Math.Min(SampleRate / 10, samples.Length - sent);
                    byte[] chunk = Shield(samples, sent, n);
                    port.Write(chunk, 0, chunk.Length);
                    sent += n;
                    double ahead = (double)sent / SampleRate - (DateTime.Now - start).TotalSeconds;
                    if (ahead > 0.5)
                    {
                        Thread.Sleep((int)((ahead - 0.5) * 1000));
                    }
                }
                if (stopped)
                {
                    // <DLE><CAN> drops the audio still buffered in the modem.
                    port.Write(new byte[] { DLE, CAN }, 0, 2);
                }
            }
            catch (Exception e)
            {
                Log("Audio write failed: " + e.Message);
            }
            Send(new byte[] { DLE, ETX }, "<DLE><ETX>", 10000);
            StartReceive();
        }

        /// <summary>The sample bytes of a WAV stream's data chunk (all of it if there is no header).</summary>
        private static byte[] WavSamples(MemoryStream wav)
        {
            byte[] all = wav.ToArray();
            if (all.Length < 12 || Encoding.ASCII.GetString(all, 0, 4) != "RIFF")
            {
                return all;
            }
            int pos = 12;
            while (pos + 8 <= all.Length)
            {
                int size = BitConverter.ToInt32(all, pos + 4);
                if (Encoding.ASCII.GetString(all, pos, 4) == "data")
                {
                    int count = Math.Max(0, Math.Min(size, all.Length - pos - 8));
                    byte[] data = new byte[count];
                    Array.Copy(all, pos + 8, data, 0, count);
                    return data;
                }
                pos += 8 + size;
            }
            return new byte[0];
        }

        /// <summary>Audio bytes with each DLE doubled, as V.253 requires in transmit data.</summary>
        private static byte[] Shield(byte[] samples, int offset, int count)
        {
            List<byte> result = new List<byte>(count + 8);
            for (int i = offset; i < offset + count; i++)
            {
                result.Add(samples[i]);
                if (samples[i] == DLE)
                {
                    result.Add(DLE);
                }
            }
            return result.ToArray();
        }

        private void StartReceive()
        {
            if (receiving || port == null || !port.IsOpen)
            {
                return;
            }
            startReceive = true;
            if (Command("AT+VRX", 3000) != "CONNECT")
            {
                startReceive = false;
            }
        }

        private void StopReceive()
        {
            if (!receiving)
            {
                return;
            }
            // <DLE>! ends the receive; the modem answers <DLE><ETX> and OK.
            Send(new byte[] { DLE, (byte)'!' }, "<DLE>!", 2000);
            receiving = false;
        }

        private string Command(string cmd, int timeoutMs)
        {
            return Command(cmd, timeoutMs, null);
        }

        /// <summary>
        /// Sends an AT command and waits for its final result (OK, ERROR, CONNECT, ...), which is
        /// returned; null on time-out or a closed port. Other reply lines go to info.
        /// </summary>
        private string Command(string cmd, int timeoutMs, List<string> info)
        {
            string final = Send(Encoding.ASCII.GetBytes(cmd + "\r"), cmd, timeoutMs, info);
            Log("  " + cmd + " -> " + (final ?? "no reply"));
            return final;
        }

        private string Send(byte[] data, string text, int timeoutMs)
        {
            return Send(data, text, timeoutMs, null);
        }

        private string Send(byte[] data, string text, int timeoutMs, List<string> info)
        {
            if (port == null || !port.IsOpen)
            {
                return null;
            }
            lock (replyLock)
            {
                replies.Clear();
            }
            try
            {
                port.Write(data, 0, data.Length);
            }
            catch (Exception e)
            {
                Log(text + " not sent: " + e.Message);
                return null;
            }
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            lock (replyLock)
            {
                while (true)
                {
                    while (replies.Count > 0)
                    {
                        string r = replies[0];
                        replies.RemoveAt(0);
                        if (Array.IndexOf(FinalResults, r) >= 0)
                        {
                            return r;
                        }
                        if (info != null && r != text)
                        {
                            info.Add(r);
                        }
                    }
                    int left = (int)(end - DateTime.Now).TotalMilliseconds;
                    if (left <= 0)
                    {
                        return null;
                    }
                    Monitor.Wait(replyLock, left);
                }
            }
        }

        private void ReadLoop()
        {
            byte[] buffer = new byte[1024];
            while (readerRun)
            {
                int n;
                try
                {
                    n = port.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception)
                {
                    // Port closed or lost; ClosePort ends the loop.
                    Thread.Sleep(200);
                    continue;
                }
                if (n == 0)
                {
                    // A hung-up line reads as nothing at once, not as a timeout.
                    Thread.Sleep(200);
                }
                for (int i = 0; i < n; i++)
                {
                    Take(buffer[i]);
                }
            }
        }

        private void Take(byte b)
        {
            if (afterDle)
            {
                afterDle = false;
                if (b == DLE)
                {
                    Audio(b);          // a shielded DLE data byte
                }
                else
                {
                    Event((char)b);
                }
                return;
            }
            if (b == DLE)
            {
                afterDle = true;
            }
            else if (receiving)
            {
                Audio(b);
            }
            else if (b == '\r' || b == '\n')
            {
                if (lineText.Length > 0)
                {
                    Line(lineText.ToString().Trim());
                    lineText.Length = 0;
                }
            }
            else
            {
                lineText.Append((char)b);
            }
        }

        /// <summary>A DLE-shielded event from the modem.</summary>
        private void Event(char c)
        {
            if ((c >= '0' && c <= '9') || c == '*' || c == '#' || (c >= 'A' && c <= 'D'))
            {
                CallInfo.AddDigit(c);
                Log("DTMF " + c);
                NewDTMFHandler handler = NewDTMFEvent;
                if (handler != null)
                {
                    handler(c.ToString());
                }
            }
            else if (c == 'b')
            {
                CallInfo.SetBusy();
                Log("Busy");
            }
            else if (c == 'd')
            {
                CallInfo.SetDialTone();
                Log("Dial tone");
            }
            else if (c == 'r')
            {
                CallInfo.OutRing();
            }
            else if (c == 'R')
            {
                CallInfo.InRing();
            }
            else if (c == (char)ETX)
            {
                receiving = false;
            }
        }

        /// <summary>A text line from the modem: an unsolicited report or a command reply.</summary>
        private void Line(string line)
        {
            if (line == "")
            {
                return;
            }
            Log("< " + line);
            if (line == "RING")
            {
                CallInfo.InRing();
                return;
            }
            int eq = line.IndexOf('=');
            if (eq > 0)
            {
                string key = line.Substring(0, eq).Trim();
                if (key == "NMBR")
                {
                    CallInfo.SetCallerID(line.Substring(eq + 1).Trim());
                    return;
                }
                if (key == "DATE" || key == "TIME" || key == "NAME" || key == "MESG")
                {
                    return;
                }
            }
            if (line == "BUSY")
            {
                CallInfo.SetBusy();
            }
            if (line == "CONNECT" && startReceive)
            {
                startReceive = false;
                receiving = true;
            }
            lock (replyLock)
            {
                replies.Add(line);
                Monitor.PulseAll(replyLock);
            }
        }

        /// <summary>A received audio byte: 20 ms frames of it drive voice detection.</summary>
        private void Audio(byte b)
        {
            if (!voiceDetect)
            {
                return;
            }
            int sample;
            switch (CurrentModemSets.VTX_Codec)
            {
                case VoiceCodec.PCM8Signed:
                    sample = (sbyte)b;
                    break;
                case VoiceCodec.ULaw:
                    sample = ULawToLinear(b) >> 8;
                    break;
                default:
                    sample = b - 128;
                    break;
            }
            frameSum += Math.Abs(sample);
            frameCount++;
            if (frameCount == SampleRate / 50)
            {
                CallInfo.VoiceFrame(frameSum / frameCount > VoiceLevel);
                frameSum = 0;
                frameCount = 0;
            }
        }

        private static int ULawToLinear(byte u)
        {
            int v = ~u & 0xFF;
            int t = (((v & 0x0F) << 3) + 0x84) << ((v & 0x70) >> 4);
            return (v & 0x80) != 0 ? 0x84 - t : t - 0x84;
        }

        private void Log(string text)
        {
            lock (log)
            {
                log.Append(DateTime.Now.ToString("HH:mm:ss.fff")).Append(' ').Append(text).Append("\r\n");
                if (log.Length > 20000)
                {
                    log.Remove(0, log.Length - 16000);
                }
            }
        }

        /// <summary>
        /// What the modem has reported about the current or last call. Times are in seconds.
        /// </summary>
        public class _CallInfo
        {
            private readonly object sync = new object();
            private string dtmf = "";
            private string callerID = "";
            private int incomingRings;
            private int outGoingRings;
            private DateTime lastInRing = DateTime.MinValue;
            private DateTime outStart = DateTime.Now;
            private DateTime ignoreAudioUntil = DateTime.MinValue;
            private bool dialTone;
            private bool busy;
            private bool voiceDetected;
            private int voiceFrames;
            private int quietFrames;
            private int digitCount;

            /// <summary>Keys pressed since the last Clear_DTMF.</summary>
            public string DTMF { get { lock (sync) { return dtmf; } } }
            public string CallerID { get { lock (sync) { return callerID; } } }
            public int IncomingRings { get { lock (sync) { return incomingRings; } } }
            /// <summary>Ringbacks heard since the call was dialled or ClearOutGoingRings.</summary>
            public int OutGoingRings { get { lock (sync) { return outGoingRings; } } }
            /// <summary>Seconds since the last incoming ring (very large when there was none).</summary>
            public double LastInBoundRingTime { get { lock (sync) { return (DateTime.Now - lastInRing).TotalSeconds; } } }
            /// <summary>Seconds since the call was dialled or ClearOutGoingRings.</summary>
            public double LastOutBoundRingTime { get { lock (sync) { return (DateTime.Now - outStart).TotalSeconds; } } }
            /// <summary>A dial tone was heard during the call (the other side hung up).</summary>
            public bool DialTone { get { lock (sync) { return dialTone; } } }
            public bool BusySignal { get { lock (sync) { return busy; } } }
            /// <summary>A voice answered: a burst of speech ended, or it went on for 4 s.</summary>
            public bool VoiceDetected { get { lock (sync) { return voiceDetected; } } }
            /// <summary>Length of the speech heard (long for a voice-mail greeting).</summary>
            public double VoiceTime { get { lock (sync) { return voiceFrames / 50.0; } } }
            internal int DigitCount { get { lock (sync) { return digitCount; } } }

            public void Clear_DTMF() { lock (sync) { dtmf = ""; } }
            public void ClearCallerID() { lock (sync) { callerID = ""; } }
            public void SetCallerID(string id) { lock (sync) { callerID = id ?? ""; } }
            public void ClearIncomingRings() { lock (sync) { incomingRings = 0; } }

            public void ClearOutGoingRings()
            {
                lock (sync)
                {
                    outGoingRings = 0;
                    outStart = DateTime.Now;
                }
            }

            /// <summary>Clears everything the modem reported.</summary>
            public void ResetAll()
            {
                lock (sync)
                {
                    callerID = "";
                }
                ResetSelected();
            }

            /// <summary>Clears all but the caller ID, for a call being taken up.</summary>
            public void ResetSelected()
            {
                lock (sync)
                {
                    dtmf = "";
                    incomingRings = 0;
                    lastInRing = DateTime.MinValue;
                    dialTone = false;
                    busy = false;
                    ResetVoice();
                }
                ClearOutGoingRings();
            }

            internal void StartOutbound()
            {
                ResetSelected();
            }

            internal bool HasAnyKey(string[] keys)
            {
                lock (sync)
                {
                    foreach (string k in keys)
                    {
                        if (dtmf.Contains(k))
                        {
                            return true;
                        }
                    }
                    return false;
                }
            }

            internal void AddDigit(char c) { lock (sync) { dtmf += c; digitCount++; } }
            internal void SetBusy() { lock (sync) { busy = true; } }
            internal void SetDialTone() { lock (sync) { dialTone = true; } }

            internal void InRing()
            {
                lock (sync)
                {
                    incomingRings++;
                    lastInRing = DateTime.Now;
                }
            }

            /// <summary>A ringback; its tone (about 2 s) must not count as a voice.</summary>
            internal void OutRing()
            {
                lock (sync)
                {
                    outGoingRings++;
                    ResetVoice();
                    ignoreAudioUntil = DateTime.Now.AddSeconds(2.5);
                }
            }

            /// <summary>
            /// One 20 ms frame of received audio. Speech of at least 0.2 s followed by 0.8 s of
            /// quiet, or 4 s of speech, counts as a voice; shorter sounds are forgotten.
            /// </summary>
            internal void VoiceFrame(bool loud)
            {
                lock (sync)
                {
                    if (voiceDetected || DateTime.Now < ignoreAudioUntil)
                    {
                        return;
                    }
                    if (loud)
                    {
                        voiceFrames++;
                        quietFrames = 0;
                        voiceDetected = voiceFrames >= 200;
                    }
                    else if (voiceFrames > 0 && ++quietFrames >= 40)
                    {
                        if (voiceFrames >= 10)
                        {
                            voiceDetected = true;
                        }
                        else
                        {
                            ResetVoice();
                        }
                    }
                }
            }

            private void ResetVoice()
            {
                voiceDetected = false;
                voiceFrames = 0;
                quietFrames = 0;
            }
        }
    }
}
