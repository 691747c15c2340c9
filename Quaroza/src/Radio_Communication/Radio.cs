/*
 * Drives one or two serial radio modems: received bytes become packets, outgoing packets are
 * written to the ports, and the modem's AT command mode is used to read and write its settings.
 * Bytes arrive through the port DataReceived event or through a 20 ms polling thread, and both
 * paths meet in Uart_DataReceived. That method passes port-1 bytes to the API or legacy decoder,
 * and port-2 bytes always to the second legacy decoder. All three decoders raise one shared packet
 * event, which keeps accepted packets in a ten-slot buffer read last-in first-out. While
 * ProgramMode is set, port-1 bytes go to a reply buffer instead of the decoders, and the settings
 * methods poll that buffer against a 100 ms tick counter. Call Init before Openport, because
 * Openport reports failures through the Home object that Init stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.IO;
using System.Threading;
using DevExpress.XtraEditors;

namespace Quaroza.Radio_Communication
{
    public class Radio
    {
        public String Comport = "COM19";
        public int baudrate = 115200;

        public String Comport2 = "COM1";
        public int baudrate2 = 115200;

        /// <summary>
        /// Decides whether Openport2 opens the second port, whether PortTwoRoutine keeps it open or
        /// closes it, and whether SendPacket also writes to it.
        /// </summary>
        public bool Comenable2;
        /// <summary>
        /// Index of the last carriage return within the most recent chunk passed to ProgramShunt.
        /// It is not an index into ProgramData.
        /// </summary>
        private int LastCarriageReturn;


        private CRC MyCrc = new CRC(0xffff);
        private CRC OutCrc = new CRC(0xFFFF);
        private SerialPort Uart = new SerialPort();
        private SerialPort Uart2 = new SerialPort();

        /// <summary>
        /// CountLock guards the Seconds tick counter. RxLock serializes the receive handler and
        /// guards rxnow, rxpcnt and ProgramMode. Portlock serializes SetPort.
        /// </summary>
        private readonly object CountLock = new object();
        private readonly object RxLock = new object();
        private readonly object Portlock = new object();
        private readonly object RxTxRoycelock = new object();
        private readonly object Typelock = new object();

        /// <summary>
        /// Runs every 100 ms once Openport has started it. Each elapsed event adds one to Seconds,
        /// so a wait of cnt() &lt; 10 lasts about one second.
        /// </summary>
        private System.Timers.Timer Clock = new System.Timers.Timer();

        /// <summary>
        /// RF packet parser
        /// New API
        /// </summary>
        private Packet.APIDecoder APIDecoder = new Packet.APIDecoder();
        /// <summary>
        /// Buffer to hold recently received packets.
        /// </summary>
        private Packet.API_RX[] APIBuffer = new Packet.API_RX[10];

        /// <summary>
        /// Legacy style packet parser
        /// </summary>
        private Packet.QuarozaDecoder QuarozaDecoder1 = new Packet.QuarozaDecoder();
        private Packet.QuarozaDecoder QuarozaDecoder2 = new Packet.QuarozaDecoder();



        /// <summary>
        /// Guards APIBuffer and APIMessages. The buffer is filled on the serial receive thread and
        /// emptied by the callers of GetQuarozaMessage.
        /// </summary>
        private readonly object PacketLock = new Object();
        private readonly object RSSIlock = new object();
        /// <summary>
        /// Starting value until the first packet is buffered. After that it holds the RSSI of the
        /// most recently buffered packet.
        /// </summary>
        private int rssi = -110;



        /// <summary>
        /// Reply buffer for command mode, filled by ProgramShunt. Only indices 0 to 254 are ever
        /// written because the write index wraps after 254. Clearrx zeroes all 256 entries.
        /// </summary>
        private byte[] ProgramData = new byte[256];
        /// <summary>
        /// Outgoing AT command buffer. The XT methods build their command in it, then pass it to
        /// senddata, which copies it onto itself.
        /// </summary>
        private byte[] ProgramTX = new byte[32];

        /// <summary>
        /// Filled by readradio with the values parsed from the modem's replies.
        /// </summary>
        public Modemsettings Digisettings = new Modemsettings();
        private Home MP;

        /// <summary>
        /// When set, each logged packet line is also shown on the diagnostics form. It is volatile
        /// because the receive thread reads it.
        /// </summary>
        public volatile bool DebugPacket;

        /// <summary>
        /// Number of occupied APIBuffer slots, from 0 to 10. The newest packet is at index
        /// APIMessages - 1.
        /// </summary>
        private int APIMessages;
        private int txcnt;
        /// <summary>
        /// Next write position in ProgramData, reset by resetrx and Clearrx.
        /// </summary>
        private int rxpcnt;
        /// <summary>
        /// Last byte of the most recent received chunk. The command-mode wait loops watch this byte
        /// for a carriage return (0x0D).
        /// </summary>
        private byte rxnow;
        /// <summary>
        /// Count of 100 ms clock ticks, reset by clearcnt and read by cnt.
        /// </summary>
        private volatile int Seconds;
        /// <summary>
        /// While true, Uart_DataReceived sends port-1 bytes to ProgramShunt instead of a packet
        /// decoder. opencommand sets it and closecommand clears it.
        /// </summary>
        private volatile bool ProgramMode;


        /// <summary>
        /// Stores the Home object and wires the clock and all decoder events. Call it once only,
        /// because a second call would subscribe every handler again.
        /// </summary>
        public void Init(Home mp)
        {
            MP = mp;
            Clock.Elapsed += Clock_Elapsed;

            lock (AwConfig.Radio.ThreadLock)
            {
                // Both legacy decoders filter on this radio's own ID, read from configuration
                // under its lock.
                QuarozaDecoder1.RXFilter = AwConfig.Radio.MY_ID;
                QuarozaDecoder2.RXFilter = AwConfig.Radio.MY_ID;
            }

            APIDecoder.PacketErrorEvent += APIDecoder_PacketErrorEvent;
            APIDecoder.NewPacketEvent += APIDecoder_NewPacketEvent;
            QuarozaDecoder1.PacketErrorEvent += QuarozaDecoder_PacketErrorEvent;
            // All three decoders report into the same handler, so packets from either port land in
            // one shared buffer.
            QuarozaDecoder1.NewPacketEvent += APIDecoder_NewPacketEvent;
            QuarozaDecoder2.PacketErrorEvent += QuarozaDecoder_PacketErrorEvent;
            QuarozaDecoder2.NewPacketEvent += APIDecoder_NewPacketEvent;
        }

        public bool Uart_IsOpen
        {
            get { return Uart.IsOpen; }
        }

        public bool Uart2_IsOpen
        {
            get { return Uart2.IsOpen; }
        }

        public int BaudRate1
        {
            get { return Uart.BaudRate; }
        }

        public int BaudRate2
        {
            get { return Uart2.BaudRate; }
        }

        public String PortName1
        {
            get { return Uart.PortName; }
        }

        public String PortName2
        {
            get { return Uart2.PortName; }
        }

        /// <summary>
        /// Sends one line of traffic text to the diagnostics form when DebugPacket is set, and to
        /// an hourly log file when radio logging is enabled in configuration.
        /// </summary>
        private void PacketLog(string PacketText)
        {
            bool LogRadio = false;

            lock (AwConfig.View.ThreadLock)
            {
                LogRadio = AwConfig.View.LogRadioTraffic;
            }
            
            

            if (DebugPacket)
            {
                MP.DiagnosticsForm.SetTraffic(PacketText);
            }

            if (LogRadio)
            {              
                try
                {
                    // The format "MMM dd yyyy hhtt" gives a 12-hour clock plus an AM/PM marker, so
                    // a new file starts every hour.
                    String filename = DateTime.Now.ToString("MMM dd yyyy hhtt");
                    String path = Home.LogPaths + "Radio logs\\" + filename + ".txt";
                    if (!Directory.Exists(Path.GetDirectoryName(path)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                    }
                    // The timestamp is joined directly to the text, so callers start their text
                    // with a space. Any I/O error is swallowed below so that logging never stops
                    // radio handling.
                    File.AppendAllText(path, DateTime.Now.ToString("HH:mm:ss:fff") + PacketText + "\r\n", System.Text.Encoding.ASCII);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Works like PacketLog, except that the diagnostics form gets ShortText and the log file
        /// gets LongText.
        /// </summary>
        private void SplitPacketLog(string ShortText, string LongText)
        {
            bool LogRadio = false;

            lock (AwConfig.View.ThreadLock)
            {
                LogRadio = AwConfig.View.LogRadioTraffic;
            }

            

            if (DebugPacket)
            {
                MP.DiagnosticsForm.SetTraffic(ShortText);
            }

            if (LogRadio)
            {
               
                try
                {
                    String filename = DateTime.Now.ToString("MMM dd yyyy hhtt");
                    String path = Home.LogPaths + "Radio logs\\" + filename + ".txt";
                    if (!Directory.Exists(Path.GetDirectoryName(path)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                    }
                    File.AppendAllText(path, DateTime.Now.ToString("HH:mm:ss:fff") + LongText + "\r\n", System.Text.Encoding.ASCII);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Runs on the serial receive thread for every packet decoded on either port. It logs the
        /// packet if needed, then buffers it only if IsQuarozaPacket accepts it.
        /// </summary>
        private void APIDecoder_NewPacketEvent(Packet.API_RX NewPacket)
        {
            

            if (DebugPacket|| AwConfig.View.LogRadioTraffic)
            {
                //Create a debug packet
                string Payload = " ";
                string B = "";
                // A hex dump of RFdata is added only when the payload is longer than 12
                // characters. A 3-byte payload logs just the header, ending in "[3] ".
                if (NewPacket.RFdataToString.Length > 12)
                {
                    Payload += NewPacket.RFdataToString.Remove(12);
                }
                else
                {
                    Payload += NewPacket.RFdataToString;
                }

                Payload = Payload.Replace((char)0x00, '0');
              
                
                if (NewPacket.RFdataToString.Length > 12)
                {
                    for (int i = 0; i < NewPacket.RFdataToString.Length; i++)
                    {
                        B += (NewPacket.RFdata[i]).ToString("X2");
                    }
                }

                // Gives a line such as " A<- <source> RSSI <value>[<length>] " followed by the hex
                // bytes, if any.
                string Report = " A<- " + NewPacket.SourceID + " RSSI " + NewPacket.RSSI.ToString() + "[" + NewPacket.RFdata.Length.ToString() + "] ";
                
                

                PacketLog(Report + B);
                
            }

            //Only add Quaroza packets to the Quaroza packet buffer
            if(IsQuarozaPacket(NewPacket))
            {
                lock (PacketLock)
                {
                    // Once all ten slots are full, further packets are dropped until a reader
                    // takes some out. RSSI is updated only for packets that are actually stored.
                    if (APIMessages < 10)
                    {
                        APIBuffer[APIMessages] = NewPacket;
                        APIMessages++;
                        RSSI = NewPacket.RSSI;
                    }
                }

            }
           
            
        }

        private void APIDecoder_PacketErrorEvent(Packet.APIDecoder.PacketError Error)
        {
            if (DebugPacket || AwConfig.View.LogRadioTraffic)
            {
                PacketLog("API packet error");
            }
        }

        private void QuarozaDecoder_PacketErrorEvent(Packet.QuarozaDecoder.PacketError Error)
        {
            if (DebugPacket || AwConfig.View.LogRadioTraffic)
            {
                PacketLog("Legacy style API packet error");
            }
        }

        public int QuarozaMessageCount
        {
            get
            {
                return (APIMessages);
            }
        }

        /// <summary>
        /// Empties the buffer from the top down and releases each stored packet reference.
        /// </summary>
        public void ClearQuarozaMessages()
        {
            lock (PacketLock)
            {
                while(APIMessages > 0)
                {
                    APIMessages--;
                    APIBuffer[APIMessages] = null;
                }
            }
        }

        public Packet.API_RX GetQuarozaMessage
        {
            get
            {
               
                //Pull the most recently received message out of the buffer.
                lock (PacketLock)
                {
                    if (APIMessages > 0)
                    {
                        APIMessages--;
                        // Stack order: if P1, P2 and P3 arrived in that order, successive reads
                        // return P3, then P2, then P1. The caller gets a new API_RX built from the
                        // stored one, and the slot is cleared.
                        Packet.API_RX Temp = new Packet.API_RX(APIBuffer[APIMessages]);
                        APIBuffer[APIMessages] = null;
                        return (Temp);
                    }

                    return (null);
                }
            }
        }

        public int RSSI
        {
            get
            {
                int Temp;
                lock (RSSIlock)
                {
                    Temp = rssi;
                }

                return (Temp);
            }
            set
            {
                lock (RSSIlock)
                    rssi = value;
            }
        }


        /// <summary>
        /// Starts the 100 ms tick clock and the polling thread, then reopens port 1 as 8N1 using
        /// the name and baud rate already set on it. It returns false and posts a status message if
        /// opening fails.
        /// </summary>
        public bool Openport()
        {
            Clock.Interval = 100;
            Clock.Enabled = true;
            // The null check ensures only one polling thread is created, however often Openport is
            // called.
            if (RxPoll == null) { RxPoll = new Thread(PollPorts) { IsBackground = true, Name = "Radio reader" }; RxPoll.Start(); }

            try
            {
                
                Uart.Close();
                Uart.DtrEnable = true;
                Uart.RtsEnable = true;
                Uart.DataBits = 8;
                Uart.Parity = Parity.None;
                Uart.StopBits = StopBits.One;
                try { Uart.ParityReplace = 0xFF; } catch (NotImplementedException) { } // not in Mono; no parity anyway
                // Code page 28591 is ISO-8859-1, which maps bytes 0–255 one-to-one to characters.
                // This lets ReadExisting strings be turned back into the exact received bytes.
                Uart.Encoding = Encoding.GetEncoding(28591);
                // Each call adds this handler again. The polling thread also calls the same
                // method, which is why RxLock serializes it.
                Uart.DataReceived += Uart_DataReceived;
                Uart.WriteTimeout = 5000;
                Uart.Open();

                return (true);
            }
            catch
            {
                MP.PrintStatus("Unable to open primary communication port");
                return (false);
            }    
        }

        /// <summary>
        /// Configures port 2 the same way as port 1. It returns true without touching the port when
        /// Comenable2 is false.
        /// </summary>
        public bool Openport2()
        {
            if (!Comenable2)
                return (true);

            try
            {
                Uart2.Close();
                Uart2.DtrEnable = true;
                Uart2.RtsEnable = true;
                Uart2.DataBits = 8;
                Uart2.Parity = Parity.None;
                Uart2.StopBits = StopBits.One;
                try { Uart2.ParityReplace = 0xFF; } catch (NotImplementedException) { } // not in Mono; no parity anyway
                Uart2.Encoding = Encoding.GetEncoding(28591);
                Uart2.DataReceived += Uart_DataReceived;
                Uart2.WriteTimeout = 5000;
                Uart2.Open();

                return (true);
            }
            catch
            {
                MP.PrintStatus("Unable to open second communication port");
                
                return (false);
            }  
        }

        /// <summary>
        /// Reopens port 1 or 2 with a new name and baud rate, and saves them to configuration only
        /// if the reopen succeeds. Any other port number does nothing and returns true.
        /// </summary>
        public bool SetPort(int port, string name, int baud)
        {
            try
            {
                lock (Portlock)
                {
                    if (port == 1)
                    {
                        Uart.Close();
                        Uart.PortName = name;
                        Uart.BaudRate = baud;                      
                        Uart.Open();
                    }

                    if (port == 2)
                    {
                        Uart2.Close();
                        Uart2.PortName = name;
                        Uart2.BaudRate = baud;
                        Uart2.Open();
                    }
                   
                }           
            }
            catch
            {
                return (false);
            }

            //Save to configuration data
            lock (AwConfig.Radio.ThreadLock)
            {
                // The stored values are read back from the port objects after a successful open.
                if (port == 1)
                {
                    AwConfig.Radio.Port1name = Uart.PortName;
                    AwConfig.Radio.Baud1 = Uart.BaudRate;
                }

                if (port == 2)
                {
                    AwConfig.Radio.Port2name = Uart2.PortName;
                    AwConfig.Radio.Baud2 = Uart2.BaudRate;
                }

            }


            return (true);        
        }

        // Mono on Linux never raises DataReceived, so this thread hands waiting bytes to the same
        // handler every 20 ms; its own thread, as pool threads may all be busy for seconds.
        private Thread RxPoll;
        private void PollPorts()
        {
            while (true)
            {
                // Checks both ports on each pass. Errors from a closed or removed port are
                // swallowed so the loop keeps running.
                foreach (SerialPort port in new[] { Uart, Uart2 })
                    try { if (port.IsOpen && port.BytesToRead > 0) Uart_DataReceived(port, null); } catch { }
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Reads the LegacyCommunication flag first, under the configuration lock, then takes
        /// RxLock. This way the event thread and the polling thread never decode chunks at the same
        /// time.
        /// </summary>
        private void Uart_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            bool LegacyCom;

            lock (AwConfig.Radio.ThreadLock)
            {
                LegacyCom = AwConfig.Radio.LegacyCommunication;
            }
            
            lock (RxLock)
            {
                try
                {
                    var buffer = ((SerialPort)sender).ReadExisting();
                    // Port 1 goes to ProgramShunt in program mode, otherwise to the API or legacy
                    // decoder as configured. Every other sender is treated as port 2 and always
                    // uses the legacy decoder.
                    if (sender == Uart)
                    {
                        if (ProgramMode)
                        {
                            ProgramShunt(buffer);
                        }
                        else 
                        {
                            if (!LegacyCom)
                                APIDecoder.StreamInput(buffer);
                            else
                                QuarozaDecoder1.StreamInput(buffer);
                        }
                    }
                    else                                               
                        QuarozaDecoder2.StreamInput(buffer);
                }
                catch { }
            }
        }

        /// <summary>
        /// Appends a received chunk to ProgramData during command mode and records its last byte in
        /// rxnow for the wait loops. On any error it clears the reply buffer.
        /// </summary>
        private void ProgramShunt(string Buffer)
        {
            if (Buffer == "") return;

            try
            {
                byte[] Data = Encoding.GetEncoding(28591).GetBytes(Buffer);

                for (int i = 0; i < Data.Length; i++)
                {
                    // The write index wraps to 0 after 254, so a reply longer than 255 bytes
                    // overwrites the start of the buffer.
                    if (rxpcnt > 254)
                    { rxpcnt = 0; }

                    ProgramData[rxpcnt] = Data[i];

                    if (Data[i] == 13)
                    { LastCarriageReturn = i; }

                    rxpcnt++;
                }

                // The caller already holds RxLock. C# locks are reentrant, so taking it again on
                // the same thread does not block.
                lock (RxLock)
                {
                    rxnow = Data[Data.Length - 1];
                }
            }
            catch
            {
                Clearrx();
            }
        }

        /// <summary>
        /// An empty packet, and length 1 as a presence byte, are ignored. Anything else counts if
        /// its length matches a log record or is 256, or if its first or second byte is one of the
        /// known start characters.
        /// </summary>
        private bool IsQuarozaPacket(Packet.API_RX PacketInfo)
        {
            //Ignore empty packets and presense bytes
            if (PacketInfo.Length <= 1) return (false);

            // A payload whose length matches either log record size, or is exactly 256, is
            // accepted without looking at its contents.
            if (PacketInfo.Length == ZALNENO.Log.SizeOf() || PacketInfo.Length == ZALNENO.AmpLog.SizeOf()) return (true);
            if (PacketInfo.Length == 256) return (true);
            //Look for packet start characters in the RFdata
            if (PacketInfo.RFdata[0] == 'B') return (true);
            if (PacketInfo.RFdata[0] == 'L') return (true);
            if (PacketInfo.RFdata[0] == 'S') return (true);
            // Only the second byte is checked here. For example, a payload "xa" is accepted, while
            // "TX" is rejected unless a length rule matched.
            if (PacketInfo.RFdata[1] == 'a') return (true);
            if (PacketInfo.RFdata[1] == 'e') return (true);
            if (PacketInfo.RFdata[0] == 'r') return (true);
            if (PacketInfo.RFdata[0] == 'T' && PacketInfo.RFdata[1] == 'I') return (true);
            
            //Ignore all other packets
            return (false);
        }

        /// <summary>
        /// Spins until at most one byte is left in the output buffer, or returns false and writes a
        /// program log entry after one second.
        /// </summary>
        private bool WaitUart1()
        {
            DateTime Time = DateTime.Now;
            while (Uart.BytesToWrite > 1)
            {
                
                if ((DateTime.Now - Time).TotalSeconds > 1)
                {
                    ProgLog.WriteProgLog(ProgLog.LogThread.Wireless, "Uart 1 BytesToWrite timeout");
                    return (false);
                }
            }

            return (true);
        }

        private bool WaitUart2()
        {
            DateTime Time = DateTime.Now;
            while (Uart2.BytesToWrite > 1)
            {

                if ((DateTime.Now - Time).TotalSeconds > 1)
                {
                    ProgLog.WriteProgLog(ProgLog.LogThread.Wireless, "Uart 2 BytesToWrite timeout");
                    return (false);
                }
            }

            return (true);
        }

        /// <summary>
        /// Logs up to 12 characters of the payload, then writes it to port 1 in API or legacy
        /// framing. After that it syncs port 2 with Comenable2 and, if enabled, writes the legacy
        /// framing there too.
        /// </summary>
        public void SendPacket(Packet.API_TX TXPacket)
        {
            if (DebugPacket || AwConfig.View.LogRadioTraffic)
            {
                // NUL bytes are shown as '0' so the log line stays readable text.
                string Data = Encoding.GetEncoding(28591).GetString(TXPacket.Data);
                Data = Data.Replace((char)0x00, '0');
                if (Data.Length > 12)
                {
                    Data = Data.Remove(12);
                }

                PacketLog(" A-> " + TXPacket.DestinationID + " " + Data);
            }

            //Set output packet type
            bool LegacyCom;

            lock (AwConfig.Radio.ThreadLock)
            {
                LegacyCom = AwConfig.Radio.LegacyCommunication;
            }

            WaitUart1();
            
            if (!LegacyCom)
            {
                Uart.Write(TXPacket.API, 0, TXPacket.APILength);
            }
            else
            {
                Uart.Write(TXPacket.QuarozaAPI, 0, TXPacket.QuarozaAPILength);
            }              

            // Opens or closes port 2 to match Comenable2 before that flag is checked again below.
            PortTwoRoutine();


            if (Comenable2)
            {
                WaitUart2();
                Uart2.Write(TXPacket.QuarozaAPI, 0, TXPacket.QuarozaAPILength);
            }
            
        }


        /// <summary>
        /// True only when the port-1 output buffer holds no bytes.
        /// </summary>
        public bool Uart1Finished()
        {
            if (Uart.BytesToWrite > 0)
                return false;
            else
                return true;
        }


        /// <summary>
        /// Open or close the second port as configured
        /// </summary>
        private void PortTwoRoutine()
        {
            if (Comenable2 && !Uart2.IsOpen)
            {
                //Need to open the port
                Openport2();
            }
            else if (!Comenable2 && Uart2.IsOpen)
            {
                //Need to close the port
                Uart2.Close();
            }
            else
                return;
        }


        /// <summary>
        /// Zeroing ProgramData stops a previous reply, such as an earlier "OK" or hex digits, from
        /// satisfying the next check.
        /// </summary>
        public void Clearrx()
        {
            clearcnt();
            lock (RxLock)
            {
                rxpcnt = 0;
                // Clears all 256 entries, including index 255, which ProgramShunt never writes.
                for (int i = 0; i < 256; i++)
                {
                    ProgramData[i] = 0;
                }
            }
        }

        private int cnt()
        {
            int Temp;
            lock (CountLock)
            {
                Temp = Seconds;
            }

            return (Temp);

        }

        private void clearcnt()
        {
            lock (CountLock)
            {
                Seconds = 0;
            }

        }

        /// <summary>
        /// Read under RxLock because ProgramShunt writes rxnow on the receive thread.
        /// </summary>
        private byte Lastbyte()
        {
            byte Temp;
            lock (RxLock)
            {
                Temp = rxnow;
            }

            return (Temp);
        }

        /// <summary>
        /// Resets the tick counter, write index and last byte, so the next wait cannot end on the
        /// previous reply's carriage return. ProgramData itself is left as is, and a new reply
        /// overwrites it starting at index 0.
        /// </summary>
        private void resetrx()
        {
            clearcnt();

            lock (RxLock)
            {
                rxpcnt = 0;
                rxnow = 0;
            }

        }

        private void Clock_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            lock (CountLock)
            {
                Seconds++;
            }
        }

        private void Clock_Tick(object sender, EventArgs e)
        {
            lock (CountLock)
            {
                Seconds++;
            }
        }

        /// <summary>
        /// Copies QT bytes of TP into ProgramTX, so QT must not exceed 32 or TP's length, then
        /// writes them to port 1. Every caller shown passes ProgramTX itself.
        /// </summary>
        private void senddata(int QT, byte[] TP)
        {
            // Added a delay so serial port can complete transmission BEFORE
            // it gets clobbered by received data. Serial port bytes to write indicates
            // the number of bytes currently in the serial output BUFFER, NOT the number
            // of bytes currently in the serial output shift register!
            do
            {

            } while (Uart.BytesToWrite > 1);

            txcnt = QT;
            for (int i = 0; i < QT; i++)
            {
                ProgramTX[i] = TP[i];
            }
            Uart.Write(ProgramTX, 0, txcnt);
        }

        private void senddata(string TP)
        {
            // Added a delay so serial port can complete transmission BEFORE
            // it gets clobbered by received data. Serial port bytes to write indicates
            // the number of bytes currently in the serial output BUFFER, NOT the number
            // of bytes currently in the serial output shift register!
            do
            {

            } while (Uart.BytesToWrite > 1);
            Uart.Write(TP);
        }

        /// <summary>
        /// Puts the modem into command mode. It returns false only when "OK" arrives within 15
        /// ticks, about 1.5 s, after "+++". It returns true when the port is closed, no "OK"
        /// arrives, or an exception is thrown.
        /// </summary>
        private bool opencommand()
        {
            try
            {
                if (!Uart.IsOpen)
                {
                    return (true);
                }

                do
                {

                } while (Uart.BytesToWrite > 1);
                // After the output buffer drains, this pause keeps the line silent before the +++
                // escape sequence.
                Thread.Sleep(1100);

                lock (RxLock)
                {
                    // Set before "+++" is written, so the modem's reply goes to ProgramData
                    // instead of the packet decoders.
                    ProgramMode = true;
                }
                
                Clearrx();
                Uart.Write("+++");

                resetrx();
                clearcnt();

                // Busy-waits, decoding the whole reply buffer on each pass until "OK" appears or
                // the tick limit is reached.
                do
                {
                } while (cnt() < 15 && !Encoding.GetEncoding(28591).GetString(ProgramData).Contains("OK"));

                lock (RxLock)
                {
                    // On failure, program mode is cleared so received bytes go back to the
                    // decoders. On success it stays set until closecommand.
                    if (!Encoding.GetEncoding(28591).GetString(ProgramData).Contains("OK"))
                    {
                        ProgramMode = false;
                        return (true);
                    }
                }
            
                
                return (false);
            }
            catch
            {
                return (true);
            }         
        }
        private void closecommand()
        {
            do
            {

            } while (Uart.BytesToWrite > 1);

            // Sends ATCN, waits up to about one second for a reply ending in a carriage return,
            // then hands port 1 back to the packet decoders.
            Uart.Write("ATCN\r");

            Clearrx();
            clearcnt();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);

            lock(RxLock)
            {
                ProgramMode = false;
            }
        }

        /// <summary>
        /// Converts text to bytes using the same one-to-one ISO-8859-1 mapping as the ports.
        /// </summary>
        public static byte[] GetBytes(string text)
        {
            return Encoding.GetEncoding(28591).GetBytes(text);
        }

        /// <summary>
        /// Enters command mode and sends ATAP01, ATCF01 and ATWR in turn, waiting up to about one
        /// second after each for a carriage return. It then leaves command mode.
        /// </summary>
        public void initradio()
        {
            if (Uart.IsOpen)
            {
                opencommand(); 
                resetrx();
                // The result of opencommand is not checked, so these commands are sent even if
                // "OK" never arrived.
                senddata("ATAP01\r");   //set to API mode
                resetrx();
                do
                {
                } while (cnt() < 10 && Lastbyte() != 0x0D);

                senddata("ATCF01\r");
                resetrx();
                do
                {
                } while (cnt() < 10 && Lastbyte() != 0x0D);

                senddata("ATWR\r");      //save to non-volatile memory
                resetrx();
                do
                {
                } while (cnt() < 10 && Lastbyte() != 0x0D);
                closecommand();
                
            }
            else
            {
                XtraMessageBox.Show("Port is not opened");
            }
        }

        /// <summary>
        /// Sends ATBD followed by one character, 48 + baud, so baud 3 becomes '3'. Only values 0–9
        /// produce a digit character. The setting is then saved with ATWR.
        /// </summary>
        public void XTbaudset(int baud)
        {
            ProgramTX[0] = (byte)('A');
            ProgramTX[1] = (byte)('T');
            ProgramTX[2] = (byte)('B');
            ProgramTX[3] = (byte)('D');
            // Single-digit parameters use the same encoding in XTAPI, XTbaudRF, XThopping and
            // XTPL.
            ProgramTX[4] = (byte)(baud + 48);
            ProgramTX[5] = 0x0D;
            opencommand();
            resetrx();
            resetrx();
            senddata(6, ProgramTX);
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            resetrx();
            senddata("ATWR\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            closecommand();

        }

        /// <summary>
        /// Same sequence as XTbaudset, but with ATAP and the api digit.
        /// </summary>
        public void XTAPI(int api)
        {
            ProgramTX[0] = (byte)('A');
            ProgramTX[1] = (byte)('T');
            ProgramTX[2] = (byte)('A');
            ProgramTX[3] = (byte)('P');
            ProgramTX[4] = (byte)(api + 48);
            ProgramTX[5] = 0x0D;
            opencommand();
            senddata(6, ProgramTX); 
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);       
            senddata("ATWR\r");
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            closecommand();          
        }

        /// <summary>
        /// Same sequence as XTbaudset, but with ATBR.
        /// </summary>
        public void XTbaudRF(int baud)
        {
            ProgramTX[0] = (byte)('A');
            ProgramTX[1] = (byte)('T');
            ProgramTX[2] = (byte)('B');
            ProgramTX[3] = (byte)('R');
            ProgramTX[4] = (byte)(baud + 48);
            ProgramTX[5] = 0x0D;
            opencommand();
            resetrx();
            senddata(6, ProgramTX);
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            senddata("ATWR\r");
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            closecommand(); 
        }

        /// <summary>
        /// Same sequence as XTbaudset, but with ATHP and the channel digit.
        /// </summary>
        public void XThopping(int ch)
        {
            ProgramTX[0] = (byte)('A');
            ProgramTX[1] = (byte)('T');
            ProgramTX[2] = (byte)('H');
            ProgramTX[3] = (byte)('P');
            ProgramTX[4] = (byte)(ch + 48);
            ProgramTX[5] = 0x0D;
            resetrx();
            opencommand();
            senddata(6, ProgramTX); 
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            senddata("ATWR\r");
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            closecommand();    
        }

        /// <summary>
        /// Sends ATID followed by four upper-case hex digits and a carriage return, 9 bytes in all,
        /// then saves with ATWR. XTrfmode, XTMK, XTMT and XTMY follow the same pattern.
        /// </summary>
        public void XTVID(int vid)
        {
            ProgramTX[0] = (byte)('A');
            ProgramTX[1] = (byte)('T');
            ProgramTX[2] = (byte)('I');
            ProgramTX[3] = (byte)('D');
            // Fills ProgramTX[4..7]. For example, vid 0x1A2F gives the command "ATID1A2F\r".
            XTtxhex(vid);
            ProgramTX[8] = 0x0D;
            resetrx();
            opencommand();
            senddata(9, ProgramTX); 
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            senddata("ATWR\r");
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);         
            closecommand();   
        }

        public void XTrfmode(int mode)
        {
            ProgramTX[0] = (byte)('A');
            ProgramTX[1] = (byte)('T');
            ProgramTX[2] = (byte)('M');
            ProgramTX[3] = (byte)('D');
            XTtxhex(mode);
            ProgramTX[8] = 0x0D;
            resetrx();
            opencommand();
            senddata(9, ProgramTX); 
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            senddata("ATWR\r");
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);          
            closecommand();    
        }

        public void XTMK(int mk)
        {
            ProgramTX[0] = (byte)('A');
            ProgramTX[1] = (byte)('T');
            ProgramTX[2] = (byte)('M');
            ProgramTX[3] = (byte)('K');
            XTtxhex(mk);
            ProgramTX[8] = 0x0D;
            resetrx();
            opencommand();
            senddata(9, ProgramTX); 
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            senddata("ATWR\r");
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            closecommand();               
        }

        public void XTMT(int mt)
        {
            ProgramTX[0] = (byte)('A');
            ProgramTX[1] = (byte)('T');
            ProgramTX[2] = (byte)('M');
            ProgramTX[3] = (byte)('T');
            XTtxhex(mt);
            ProgramTX[8] = 0x0D;
            resetrx();
            opencommand();
            senddata(9, ProgramTX); 
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            senddata("ATWR\r");
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);         
            closecommand();    
        }

        public void XTMY(int my)
        {
            ProgramTX[0] = (byte)('A');
            ProgramTX[1] = (byte)('T');
            ProgramTX[2] = (byte)('M');
            ProgramTX[3] = (byte)('Y');
            XTtxhex(my);
            ProgramTX[8] = 0x0D;
            resetrx();
            opencommand();
            senddata(9, ProgramTX); 
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            senddata("ATWR\r");
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);          
            closecommand();   
        }

        public void XTPL(int pl)
        {
            ProgramTX[0] = (byte)('A');
            ProgramTX[1] = (byte)('T');
            ProgramTX[2] = (byte)('P');
            ProgramTX[3] = (byte)('L');
            ProgramTX[4] = (byte)(pl + 48);
            ProgramTX[5] = 0x0D;
            resetrx();
            opencommand();
            senddata(6, ProgramTX); 
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            senddata("ATWR\r");
            resetrx();
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            closecommand();  
        }

        /// <summary>
        /// Writes the low 16 bits of num as four upper-case hex digits into ProgramTX[4..7], most
        /// significant nibble first. For 0x1A2F, the nibbles 1, 10, 2 and 15 become '1' (48+1), 'A'
        /// (65+0), '2' and 'F' (65+5).
        /// </summary>
        private void XTtxhex(int num)
        {
            int temp;
            temp = ((num >> 12) & 0x0f);
            if (temp < 10)
            {
                ProgramTX[4] = (byte)(48 + temp);
            }
            else
            {
                ProgramTX[4] = (byte)(65 + temp - 10);
            }

            temp = ((num >> 8) & 0x0f);
            if (temp < 10)
            {
                ProgramTX[5] = (byte)(48 + temp);
            }
            else
            {
                ProgramTX[5] = (byte)(65 + temp - 10);
            }

            temp = ((num >> 4) & 0x0f);
            if (temp < 10)
            {
                ProgramTX[6] = (byte)(48 + temp);
            }
            else
            {
                ProgramTX[6] = (byte)(65 + temp - 10);
            }

            temp = ((num) & 0x0f);
            if (temp < 10)
            {
                ProgramTX[7] = (byte)(48 + temp);
            }
            else
            {
                ProgramTX[7] = (byte)(65 + temp - 10);
            }
        }

        /// <summary>
        /// Queries each modem setting in turn and parses the replies into Digisettings, moving the
        /// progress bar from 20 to 130 on the given form. It returns true if command mode could not
        /// be entered, and false once all queries are done.
        /// </summary>
        public bool readradio(Radio_setup home)
        {
            resetrx();
            if (opencommand())
            {
                return (true);
            }
            resetrx();
            senddata("ATAP\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);     
            // Single-value settings take only the first reply byte, as one hex digit.
            Digisettings.API = conv(ProgramData[0]);
            home.SetProgressBar(20);

            resetrx();
            senddata("ATBD\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            Digisettings.Baud = conv(ProgramData[0]);
            home.SetProgressBar(30);

            resetrx();
            senddata("ATBR\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            Digisettings.Rfbaud = conv(ProgramData[0]);
            home.SetProgressBar(40);

            resetrx();
            senddata("ATHP\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            Digisettings.channel = conv(ProgramData[0]);
            home.SetProgressBar(50);

            resetrx();
            senddata("ATID\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            // Four-digit values are combined as hex from ProgramData[0..3]. For example, "1A2F"
            // gives 1*4096 + 10*256 + 2*16 + 15 = 6703.
            Digisettings.VID = (uint)(conv(ProgramData[0]) * 4096 + conv(ProgramData[1]) * 256 + conv(ProgramData[2]) * 16 + conv(ProgramData[3]));
            home.SetProgressBar(60);

            resetrx();
            senddata("ATMD\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            Digisettings.Rfmode = conv(ProgramData[0]);
            home.SetProgressBar(70);

            resetrx();
            senddata("ATMK\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            Digisettings.MK = (uint)(conv(ProgramData[0]) * 4096 + conv(ProgramData[1]) * 256 + conv(ProgramData[2]) * 16 + conv(ProgramData[3]));
            home.SetProgressBar(80);

            resetrx();
            senddata("ATMT\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            Digisettings.MT = conv(ProgramData[0]);
            home.SetProgressBar(90);

            resetrx();
            senddata("ATMY\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            // Only the MY reply is right-aligned first, so a short reply such as "3F\r" is read as
            // "003F", which is 63.
            reorder();
            Digisettings.MY = (uint)(conv(ProgramData[0]) * 4096 + conv(ProgramData[1]) * 256 + conv(ProgramData[2]) * 16 + conv(ProgramData[3]));
            home.SetProgressBar(100);

            resetrx();
            senddata("ATPL\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            Digisettings.PL = conv(ProgramData[0]);
            home.SetProgressBar(110);

            resetrx();
            senddata("ATTP\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            // Two hex digits, so a reply of "1C" gives 1*16 + 12 = 28.
            Digisettings.temp = conv(ProgramData[0]) * 16 + conv(ProgramData[1]);
            home.SetProgressBar(120);

            resetrx();
            senddata("ATVR\r");
            do
            {
            } while (cnt() < 10 && Lastbyte() != 0x0D);
            Digisettings.VR = (uint)(conv(ProgramData[0]) * 4096 + conv(ProgramData[1]) * 256 + conv(ProgramData[2]) * 16 + conv(ProgramData[3]));
            closecommand();
            home.SetProgressBar(130);
            return (false);
        }

        /// <summary>
        /// Turns an upper-case hex digit byte into its value: '0'–'9' give 0–9 and 'A'–'F' give
        /// 10–15. Any other byte falls outside 0–15; a carriage return (13), for example, gives
        /// -35.
        /// </summary>
        private int conv(byte ch)
        {
            if (ch < 65)
            {
                return ch - 48;
            }
            else
                return ch - 55;
        }

        /// <summary>
        /// Finds the first carriage return in the first five reply bytes and shifts shorter replies
        /// to the right, padding with '0', so that index 3 always holds the last digit.
        /// </summary>
        private void reorder()
        {
            int x = 0;
            // x stays 0 both when no carriage return is found and when the reply starts with one.
            // Either way, like a four-digit reply (x = 4), the data is left unchanged.
            for (int i = 0; i < 5; i++)
            {
                if (ProgramData[i] == 0x0d)
                {
                    x = i;
                    break;
                }
            }
            if (x == 1)
            {
                ProgramData[3] = ProgramData[0];
                ProgramData[2] = 48;
                ProgramData[1] = 48;
                ProgramData[0] = 48;
            }
            if (x == 2)
            {
                ProgramData[3] = ProgramData[1];
                ProgramData[2] = ProgramData[0];
                ProgramData[1] = 48;
                ProgramData[0] = 48;
            }
            if (x == 3)
            {
                ProgramData[3] = ProgramData[2];
                ProgramData[2] = ProgramData[1];
                ProgramData[1] = ProgramData[0];
                ProgramData[0] = 48;
            }
        }

        /// <summary>
        /// Enters command mode, queries ATVR with a wait of about 1.5 s, and leaves command mode
        /// again. It returns false if command mode could not be entered.
        /// </summary>
        public bool Detectradio()
        {
            resetrx();
            if (opencommand())
            {
                return false;
            }
            resetrx();
            senddata("ATVR\r");
            do
            {
            } while (cnt() < 15 && Lastbyte() != 0x0D);
            
            // The first four reply bytes are parsed as hex. For example, "2A10" gives 10768.
            uint VID = (uint)(conv(ProgramData[0]) * 4096 + conv(ProgramData[1]) * 256 + conv(ProgramData[2]) * 16 + conv(ProgramData[3]));
            closecommand(); 
            // The radio counts as detected only when the value exceeds 8192 (hex 2000). With the
            // example above, 10768 returns true.
            if (VID > 8192)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Plain holder for the values readradio parses. It has no locking, so read it only after
        /// readradio has returned.
        /// </summary>
        public class Modemsettings
        {
            public int API;
            public int Baud;
            public int Rfbaud;
            public int channel;
            public uint VID;
            public int Rfmode;
            public uint MK;
            public int MT;
            public uint MY;
            public int PL;
            public int temp;
            public uint VR;
        }
    }
}
