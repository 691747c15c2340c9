/*
 * Builds and parses three serial radio framings: a binary 0x7E frame with an 8-bit sum checksum
 * (API_TX.API, read by APIDecoder), a binary 0x7E frame with source, destination and a 16-bit CRC
 * (API_TX.QuarozaAPI, read by QuarozaDecoder), and an ASCII-hex text frame (written by Norvizo_TX,
 * read by NorvizoDecoder). API_TX holds one outgoing message and serialises it afresh on each
 * property read. Each decoder works one byte at a time: StreamInput hands every byte to Parser,
 * which keeps its place in fields between calls, so a frame may arrive split over many calls.
 * Accepted frames raise NewPacketEvent with an API_RX or Norvizo_RX, and rejected ones raise
 * PacketErrorEvent. Both events are raised synchronously inside StreamInput, and Reset then clears
 * the decoder to wait for the next start character.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace Quaroza.Radio_Communication
{
    /// <summary>
    /// Only a container for the nested types; it has no fields, so an instance carries no state.
    /// </summary>
    public class Packet
    {

        public Packet()
        {

        }

        /// <summary>
        /// Holds one outgoing message's addresses, frame ID, acknowledge option and payload, and
        /// builds either wire format anew on every read of API or QuarozaAPI, so changes made
        /// through the setters show in the next build.
        /// </summary>
        public class API_TX
        {
            /// <summary>
            /// The value is written unchanged into the option byte of the API frame, so Standard
            /// sends 0x00 and Disable_ACK sends 0x01.
            /// </summary>
            public enum Option { Standard = 0, Disable_ACK = 1 }
            private ushort _DA;
            private ushort _SA;
            private byte[] _data;
            private byte _FrameID;
            private Option _Option = Option.Disable_ACK;

            /// <summary>
            /// Leaves the payload null, so API and QuarozaAPI return null until Data is set.
            /// </summary>
            public API_TX()
            {

            }

            public API_TX(byte FrameID, ushort DestinationAddress, ushort SourceAddress, Option AckOption, byte[] data)
            {
                _FrameID = FrameID;
                _DA = DestinationAddress;
                _SA = SourceAddress;
                _Option = AckOption;
                _data = data;
            }

            /// <summary>
            /// Latin-1 (28591) turns each char into exactly one byte; a char above U+00FF has no
            /// Latin-1 byte and comes out as '?' under the encoding's default replacement fallback.
            /// </summary>
            public API_TX(byte FrameID, ushort DestinationAddress, ushort SourceAddress, Option AckOption, string data)
            {
                _FrameID = FrameID;
                _DA = DestinationAddress;
                _SA = SourceAddress;
                _Option = AckOption;
                _data = Encoding.GetEncoding(28591).GetBytes(data);
            }

            /// <summary>
            /// Same as the five-argument byte constructor with frame ID 0 and Disable_ACK.
            /// </summary>
            public API_TX(ushort DestinationAddress, ushort SourceAddress, byte[] data)
            {
                _FrameID = 0;
                _DA = DestinationAddress;
                _SA = SourceAddress;
                _Option = Packet.API_TX.Option.Disable_ACK;
                _data = data;
            }

            /// <summary>
            /// The int arguments are cast to ushort, which keeps only the low 16 bits, so 70000
            /// becomes 4464 and -1 becomes 65535.
            /// </summary>
            public API_TX(int DestinationAddress, int SourceAddress, byte[] data)
            {
                _FrameID = 0;
                _DA = (ushort)DestinationAddress;
                _SA = (ushort)SourceAddress;
                _Option = Packet.API_TX.Option.Disable_ACK;
                _data = data;
            }

            /// <summary>
            /// Combines the truncating int casts above with the Latin-1 payload encoding of the
            /// string constructor.
            /// </summary>
            public API_TX(int DestinationAddress, int SourceAddress, string data)
            {
                _FrameID = 0;
                _DA = (ushort)DestinationAddress;
                _SA = (ushort)SourceAddress;
                _Option = Packet.API_TX.Option.Disable_ACK;
                _data = Encoding.GetEncoding(28591).GetBytes(data);
            }
     
            public ushort Destination_address
            {
                get { return _DA; }
                set { _DA = value; }
            }

            /// <summary>
            /// Spells _DA as three base-40 digits, most significant first, drawn from the table's
            /// first 40 characters (0-9, A-Z, then [ \ ] ^). For 10800: 10800 / 1600 = 6 gives '6',
            /// 1200 / 40 = 30 gives 'U', and 10800 % 40 = 0 gives '0', so "6U0". A ushort's top
            /// digit is at most 65535 / 1600 = 40, which selects one of the trailing spaces.
            /// </summary>
            public string DestinationID
            {
                get
                {
                    try
                    {
                        string _base40 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^  ";
                        return _base40[_DA / 1600].ToString() + _base40[(_DA % 1600) / 40].ToString() + _base40[_DA % 40].ToString();
                    }
                    catch
                    {
                        // Reached only if an index falls outside the 42-character table.
                        return "???";
                    }
                }
            }

            public ushort Source_address
            {
                get { return _SA; }
                set { _SA = value; }
            }

            public byte Frame_ID
            {
                get { return _FrameID; }
                set { _FrameID = value; }
            }

            public Option Options
            {
                get { return _Option; }
                set { _Option = value; }
            }

            /// <summary>
            /// The array is stored by reference, so later changes to the caller's array show up in
            /// the next API or QuarozaAPI build.
            /// </summary>
            public byte[] Data
            {
                get { return _data; }
                set { _data = value; }
            }

            /// <summary>
            /// Each read builds a new array, so two reads give two separate arrays.
            /// </summary>
            public byte[] API
            {
                get { return _API(); }
            }

            public byte[] QuarozaAPI
            {
                get { return _QuarozaAPI(); }
            }

            /// <summary>
            /// Equals the size of the array _API builds: delimiter and two length bytes, the five
            /// counted header bytes, the data, and one checksum byte.
            /// </summary>
            public int APILength { get { return _data.Length + 9; } }

            /// <summary>
            /// One more than APILength because the Quaroza frame ends with a two-byte CRC instead
            /// of a one-byte checksum.
            /// </summary>
            public int QuarozaAPILength { get { return _data.Length + 10; } }

            /// <summary>
            /// Lays out 0x7E, the 16-bit length high byte first, API ID 0x01, frame ID, destination
            /// high then low, the option byte, the data, then the checksum. The length counts the
            /// five bytes from API ID through option plus the data, and leaves out the delimiter,
            /// length and checksum bytes. The source address is not written into this frame.
            /// </summary>
            byte[] _API()
            {
                byte chksum = 0;

                if (_data == null)
                {
                    return null;
                }

                byte[] API = new byte[_data.Length + 9];
                // With 3 data bytes this is 8, so API[1] is 0x00, API[2] is 0x08 and the array
                // holds 12 bytes.
                Int32 length = Data.Length + 5;
  
                API[0] = 0x7E; //delimiter
                API[1] = (byte)(length >> 8); //length MSB
                API[2] = (byte)(length & 0xFF);//length LSB
				        API[3] = 0x01; //API ID = Transmit Request
                API[4] = _FrameID; // Frame ID
                API[5] = (byte)(_DA >> 8); //Destination Address MSB;
				        API[6] = (byte)(_DA & 0xFF); //Destination Address LSB;
				        API[7] = (byte)_Option; //disable ack = 0x01
				        // The checksum is summed in a byte, so it wraps modulo 256 as the header
				        // bytes here and the data bytes below are added.
				        for(int i = 3; i < 8; i++)
				        {
				          chksum += API[i];
				        }

                for (int i = 0; i < _data.Length; i++)
                {
                    API[i + 8] = _data[i];
                    chksum += _data[i];
                }

                // Subtracting from 0xFF makes the counted bytes plus the checksum total 0xFF
                // modulo 256, the same rule APIDecoder checks. Example: frame ID 0, destination
                // 0x0001, option 0x01 and data {0x41} sum to 0x01+0x00+0x00+0x01+0x01+0x41 = 0x44,
                // so the checksum is 0xBB.
                chksum = (byte)(0xff - chksum);
                API[_data.Length + 8] = chksum;
				
                return API;
            }

            /// <summary>
            /// Lays out 0x7E, the length high then low, source high then low, destination high then
            /// low, the 0x7F marker, the data, and the CRC high then low. The length counts source,
            /// destination, marker and data, so 3 data bytes give length 8 and a 13-byte array with
            /// the CRC at indexes 11 and 12. Unlike _API there is no API ID, frame ID or option
            /// byte.
            /// </summary>
            byte[] _QuarozaAPI()
            {
                if (_data == null)
                {
                    return null;
                }

                byte[] API = new byte[_data.Length + 10];
                Int32 length = Data.Length + 5;
  
                API[0] = 0x7E; //delimiter
                API[1] = (byte)(length >> 8); //length MSB
                API[2] = (byte)(length & 0xFF);//length LSB

				        API[3] = (byte)(_SA >> 8);
                API[4] = (byte)(_SA & 0xFF);
                API[5] = (byte)(_DA >> 8); //Destination Address MSB;
				        API[6] = (byte)(_DA & 0xFF); //Destination Address LSB;

                // 127 is 0x7F, the sub-delimiter that QuarozaDecoder requires after the
                // destination address.
                API[7] = 127;

                for (int i = 0; i < _data.Length; i++)
                {
                    API[i + 8] = _data[i];
                }

                  // Built with the same 0xFFFF argument as QuarozaDecoder's MyCrc, so both ends
                  // set up their CRC alike.
                  CRC my_crc = new CRC((ulong)0xFFFF);
                  ushort CRC;

                  // The CRC runs over 'length' bytes starting at index 3, so it covers source,
                  // destination, the 0x7F marker and the data, but not the delimiter and length
                  // bytes. QuarozaDecoder feeds its CRC the same range.
                  CRC = (ushort)my_crc.crctable(API, 3, length);
				
				          // CRC is sent high byte first. QuarozaDecoder rebuilds it as (first <<
				          // 8) + second.
				          API[_data.Length + 8] = (byte)((CRC>>8) & 0xFF);
				          API[_data.Length + 9] = (byte)(CRC&0xFF);
                return API;
            }
        }

        /// <summary>
        /// One received frame in one of two shapes: Standard carries source address, RSSI, option
        /// byte and payload, while TXStatus carries only FrameID and Status and leaves the rest at
        /// their defaults (RSSI -110, payload null).
        /// </summary>
        public class API_RX
        {

            /// <summary>
            /// APIDecoder produces TXStatus for API ID 0x89 and Standard for 0x81; QuarozaDecoder
            /// only produces Standard.
            /// </summary>
            public enum PacketType { Standard, TXStatus };//0=standard; 1 = Tx status)

            private PacketType _ID;
            private int _SA;
            private byte _ACK;
            private int _RSSI = -110; // noise floor
            private int _FrameID;
            private int _Status;
            private byte[] _RFdata;

            public API_RX(PacketType _id, int _sa, int _rssi, int _ack, byte[] _rf)
            {
                _ID = _id;
                _SA = _sa;
                _RSSI = _rssi;
                // The int acknowledge value is cast to byte, keeping only its low 8 bits.
                _ACK = (byte)_ack;
                _RFdata = _rf;
            }

            public API_RX(PacketType _id, int FID, int Stat)
            {
                _ID = _id;
                _FrameID = FID;
                _Status = Stat;
            }

            /// <summary>
            /// Copies each field, but RFdata is a reference assignment, so the copy and the
            /// original share one byte array and changes to its contents show through both.
            /// </summary>
            public API_RX(API_RX Copy)
            {
                _ID = Copy._ID;
                _SA = Copy._SA;
                _RSSI = Copy._RSSI;
                _ACK = Copy._ACK;
                _RFdata = Copy._RFdata;
                _FrameID = Copy._FrameID;
                _Status = Copy._Status;
            }

            /// <summary>
            /// Returns 0 when there is no payload, as for every TXStatus packet.
            /// </summary>
            public int Length
            {
                get
                {
                    if (_RFdata == null)
                    {
                        return 0;
                    }
                    return _RFdata.Length;
                }
            }

            public PacketType ID
            {
                get { return _ID; }
                set { _ID = value; }
            }

            public int Source_address
            {
                get { return _SA; }
                set { _SA = value; }
            }

            /// <summary>
            /// Same base-40 spelling as DestinationID. Because _SA is an int, any negative value,
            /// or any value of 67200 or more, indexes outside the table and yields "???".
            /// </summary>
            public string SourceID
            {
                get
                {
                    try
                    {
                        string _base40 = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^  ";
                        return _base40[_SA / 1600].ToString() + _base40[(_SA % 1600) / 40].ToString() + _base40[_SA % 40].ToString();
                    }
                    catch
                    {
                        return "???";
                    }
                }
            }

            /// <summary>
            /// APIDecoder stores the received byte negated, so a received 0x28 reads back as -40.
            /// </summary>
            public int RSSI
            {
                get { return _RSSI; }
                set { _RSSI = value; }
            }

            public byte ACK
            {
                get { return _ACK; }
                set { _ACK = value; }
            }

            public byte[] RFdata
            {
                get { return _RFdata; }
                set { _RFdata = value; }
            }

            /// <summary>
            /// Decodes one char per byte with Latin-1, the reverse of the API_TX string
            /// constructors, so every byte value 0-255 round-trips.
            /// </summary>
            public string RFdataToString
            {
                get { return Encoding.GetEncoding(28591).GetString(_RFdata); }
            }

            public int FrameID
            {
                get { return _FrameID; }
                set { _FrameID = value; }
            }

            public int Status
            {
                get { return _Status; }
                set { _Status = value; }
            }
        }


        /// <summary>
        /// Parses binary frames with the same delimiter, length and checksum rules as _API, for two
        /// received API IDs: 0x81 carries source, RSSI, option byte and data, and 0x89 carries a
        /// frame ID and a status byte. All progress lives in instance fields, so one decoder must
        /// be fed the bytes of one stream in order.
        /// </summary>
        public class APIDecoder
        {
            public delegate void NewPacketHandler(API_RX NewPacket);
            public delegate void PacketErrorHandler(PacketError Error);
            public event NewPacketHandler NewPacketEvent;
            public event PacketErrorHandler PacketErrorEvent;

            enum ReceiveState
            {
                Delimiter,
                LengthMSB,
                LengthLSB,
                ID,
                SourceMSB,
                SourceLSB,
                RSSI,
                ACK,
                Receive,
                Checksum,
				FrameID,
				StatusACK,
				StatusChecksum
            }

            public enum PacketError
            {
                ByteLength,
                ID,
                Checksum
            }

            /// <summary>
            /// These fields hold the frame in progress; Reset restores them after every finished or
            /// rejected frame.
            /// </summary>
            ReceiveState PacketState;
            int Length;
            int Checksum;
            int API_Identifier;
            int Source_Address;
            int RSSI = -110; //noise floor
            int Options;
            int ByteCount;
            MemoryStream RF_Data;
            /// <summary>
            /// Compared against the 16-bit length field as soon as both length bytes are in.
            /// </summary>
            int MaxLength = 1024;
			
			int FrameID;
			int TXstatus;

            public Int32 MaxApiLength { get { return MaxLength; } set { MaxLength = value; } }


            /// <summary>
            /// Events are raised from inside this call, and a frame cut off at the end of the
            /// string stays pending for the next call.
            /// </summary>
            public void StreamInput(string SerialStream)
            {
                // Latin-1 (28591) maps all 256 byte values one to one, so binary bytes survive if
                // the caller built the string with the same encoding (the port's Encoding).
                byte[] SerialByte = Encoding.GetEncoding(28591).GetBytes(SerialStream);
                for (int i = 0; i < SerialByte.Length; i++)
                {
                    Parser(SerialByte[i]);
                }
            }

            /// <summary>
            /// Consumes one byte and advances the state. In the Delimiter state every byte other
            /// than 0x7E is dropped, which is how the decoder finds the next frame after an error.
            /// </summary>
            private void Parser(byte CurrentByte)
            {
                switch (PacketState)
                {
                    case ReceiveState.Delimiter:
                        if (CurrentByte == 0x7E)
                        {
                            PacketState = ReceiveState.LengthMSB;
                        }
                        break;
                    case ReceiveState.LengthMSB:
                        Length = CurrentByte;
                        PacketState = ReceiveState.LengthLSB;
                        break;
                    case ReceiveState.LengthLSB:
                        // The length is built high byte first, so 0x00 then 0x07 gives 7.
                        Length <<= 8;
                        Length += CurrentByte;
                        // A frame that is too long is given up right after its length bytes; its
                        // remaining bytes are then scanned for 0x7E like any other noise.
                        if (Length > MaxLength)
                        {
                            PacketErrorEvent(PacketError.ByteLength);
                            Reset();
                        }
                        else
                        {
                            PacketState = ReceiveState.ID;
                        }
                        break;
                    case ReceiveState.ID:
                        // The checksum starts with the API ID, so it covers the ID through the
                        // checksum byte but not the delimiter or length.
                        API_Identifier = CurrentByte;
                        Checksum = API_Identifier;
						
						// 0x89 takes the status path (frame ID, status, checksum), which does not
						// use Length; 0x81 takes the data path; any other ID raises an ID error.
						if(API_Identifier == 0x89)
						{
						  PacketState = ReceiveState.FrameID;
						} else
						{
						  if (API_Identifier == 0x81)
                          {
                            PacketState = ReceiveState.SourceMSB;
                          }
                          else
                          {
                            PacketErrorEvent(PacketError.ID);
                            Reset();
                          }
						}
                        break;
                    case ReceiveState.SourceMSB:
                        Source_Address = CurrentByte;
                        PacketState = ReceiveState.SourceLSB;
                        Checksum += CurrentByte;
                        break;
                    case ReceiveState.SourceLSB:
                        Source_Address <<= 8;
                        Source_Address += CurrentByte;
                        PacketState = ReceiveState.RSSI;
                        Checksum += CurrentByte;
                        break;
                    case ReceiveState.RSSI:
                        // The RSSI byte is stored negated: 0x50 (80) becomes -80.
                        RSSI = -CurrentByte;
                        PacketState = ReceiveState.ACK;
                        Checksum += CurrentByte;
                        break;
                    // The option byte completes the five counted header bytes (ID, two source
                    // bytes, RSSI, option), so ByteCount starts at 5. A Length of 5 has no data
                    // and goes straight to the checksum, and a Length of 7 takes two data bytes.
                    case ReceiveState.ACK:
                        Options = CurrentByte;
                        PacketState = ReceiveState.Receive;
                        Checksum += CurrentByte;
                        RF_Data = new MemoryStream();
                        ByteCount = 5;
                        if (ByteCount >= Length)
                        {
                            PacketState = ReceiveState.Checksum;
                        }
                        break;
                    case ReceiveState.Receive:
                        ByteCount++;
                        RF_Data.WriteByte(CurrentByte);
                        Checksum += CurrentByte;

                        // This uses ==, not >=. A Length of 5 or less goes straight from the ACK
                        // state to the checksum, so every frame that reaches here has Length
                        // above 5.
                        if (ByteCount == Length)
                        {
                            PacketState = ReceiveState.Checksum;
                        }
                        break;
                    case ReceiveState.Checksum:
                        // Only the low byte matters. Example: ID 0x81, source 0x0001, RSSI 0x28,
                        // option 0x00 and no data sum to 0xAA, so a checksum byte of 0x55 brings
                        // the total to 0xFF and passes.
                        Checksum += CurrentByte;
                        Checksum &= 0xFF;

                        if (Checksum == 0xFF)
                        {
                            // ToArray copies the payload out before Reset disposes the stream, and
                            // the option byte becomes the packet's ACK value.
                            API_RX NewPacket = new API_RX(API_RX.PacketType.Standard, Source_Address, RSSI, Options, RF_Data.ToArray());
                            NewPacketEvent(NewPacket);
                            Reset();
                        }
                        else
                        {
                            PacketErrorEvent(PacketError.Checksum);
                            Reset();
                        }
                        break;
					// The status frame is checked by the same rule: ID 0x89, frame ID 0x01 and
					// status 0x00 sum to 0x8A, so the checksum byte must be 0x75.
					case ReceiveState.FrameID:
						FrameID = CurrentByte;
						PacketState = ReceiveState.StatusACK;
						Checksum += CurrentByte;
						break;
					case ReceiveState.StatusACK:
						TXstatus = CurrentByte;
						PacketState = ReceiveState.StatusChecksum;
						Checksum += CurrentByte;
						break;
					case ReceiveState.StatusChecksum:
						Checksum += CurrentByte;
                        Checksum &= 0xFF;

                        if (Checksum == 0xFF)
                        {
							API_RX NewPacket = new API_RX(API_RX.PacketType.TXStatus, FrameID, TXstatus);
                            NewPacketEvent(NewPacket);
                            Reset();
                        }
                        else
                        {
                            PacketErrorEvent(PacketError.Checksum);
                            Reset();
                        }
						break;
                }
            }

            /// <summary>
            /// Returns to waiting for 0x7E and clears every per-frame value, disposing the payload
            /// stream. It runs after every complete or rejected frame, so nothing from one frame
            /// carries into the next.
            /// </summary>
            void Reset()
            {
                Length = 0;
				Checksum = 0;
                API_Identifier = 0;
                PacketState = ReceiveState.Delimiter;
                Source_Address = 0;
                RSSI = -110;
                Options = 0;
                ByteCount = 0;
                if (RF_Data != null)
                {
                    RF_Data.Dispose();
                }
                RF_Data = null;
				FrameID = 0;
				TXstatus = 0;
            }
        }


        /// <summary>
        /// Parses the frames _QuarozaAPI builds: after 0x7E and the length come source,
        /// destination, the 0x7F marker, the data and two CRC bytes. Every byte from the source
        /// onward is written to MyCrc. A frame whose CRC matches is raised only if it is addressed
        /// to 0xFF00 or to RXFilter; any other frame is dropped with no event.
        /// </summary>
        public class QuarozaDecoder
        {
            public delegate void NewPacketHandler(API_RX NewPacket);
            public delegate void PacketErrorHandler(PacketError Error);
            public event NewPacketHandler NewPacketEvent;
            public event PacketErrorHandler PacketErrorEvent;

            enum ReceiveState
            {
                Delimiter,
                LengthMSB,
                LengthLSB,
                SourceMSB,
                SourceLSB,
                DT_MSB,
				DT_LSB,
                SubDelimiter,
                Receive,
                Checksum1,
				Checksum2
            }

            public enum PacketError
            {
                ByteLength,
                EndDelimiter,
                Checksum
            }

            ReceiveState PacketState;

            ulong Checksum;

            /// <summary>
            /// One CRC instance is reused for every frame; NewStream is called as each frame's
            /// length is accepted, before any of that frame's bytes are written to it.
            /// </summary>
            CRC MyCrc = new CRC(0xFFFF);
            int Length;
            int Source_Address;
            int Destination_Address;
            int RSSI = -110;
            int Options;
            int ByteCount;
            MemoryStream RF_Data;
            int MaxLength = 1024;
            /// <summary>
            /// The default equals the address that is always accepted, so until RXFilter is set
            /// only frames to 0xFF00 come through.
            /// </summary>
            int Filter = 0xFF00;

            public Int32 RXFilter { get { return Filter; } set { Filter = value; } }

            public Int32 MaxApiLength { get { return MaxLength; } set { MaxLength = value; } }


            /// <summary>
            /// Uses the same Latin-1 byte mapping as APIDecoder.StreamInput, and a partial frame
            /// likewise carries over between calls.
            /// </summary>
            public void StreamInput(string SerialStream)
            {
                byte[] SerialByte = Encoding.GetEncoding(28591).GetBytes(SerialStream);
                for (int i = 0; i < SerialByte.Length; i++)
                {
                    Parser(SerialByte[i]);
                }
            }

            private void Parser(byte CurrentByte)
            {

                switch (PacketState)
                {
                    case ReceiveState.Delimiter:
                        if (CurrentByte == 0x7E)
                        {
                            PacketState = ReceiveState.LengthMSB;
                        }
                        break;
                    case ReceiveState.LengthMSB:
                        Length = CurrentByte;
                        PacketState = ReceiveState.LengthLSB;
                        break;
                    case ReceiveState.LengthLSB:
                        Length <<= 8;
                        Length += CurrentByte;
                        if (Length > MaxLength)
                        {
                            PacketErrorEvent(PacketError.ByteLength);
                            Reset();
                        }
                        else
                        {
                            // Starting the CRC here means it covers everything from the source MSB
                            // on and leaves out the delimiter and length, the same range
                            // _QuarozaAPI passes from index 3.
                            MyCrc.NewStream();
                            PacketState = ReceiveState.SourceMSB;
                            
                        }
                        break;
                    case ReceiveState.SourceMSB:
                        Source_Address = CurrentByte;                      
                        PacketState = ReceiveState.SourceLSB;
                        MyCrc.WriteStream(CurrentByte);
                        break;
                    case ReceiveState.SourceLSB:
                        Source_Address <<= 8;
                        Source_Address += CurrentByte;
                        PacketState = ReceiveState.DT_MSB;
                        MyCrc.WriteStream(CurrentByte);
                        break;
                    case ReceiveState.DT_MSB:
                        Destination_Address = CurrentByte;
                        PacketState = ReceiveState.DT_LSB;
                        MyCrc.WriteStream(CurrentByte);
                        break;
                    case ReceiveState.DT_LSB:
                        Destination_Address <<= 8;
                        Destination_Address += CurrentByte;
                        PacketState = ReceiveState.SubDelimiter;
                        MyCrc.WriteStream(CurrentByte);
                        break;
                    case ReceiveState.SubDelimiter:
                        // Any byte other than 0x7F after the destination gives up the frame with
                        // an EndDelimiter error.
                        if (CurrentByte != 0x7F)
                        {
                            PacketErrorEvent(PacketError.EndDelimiter);
                            Reset();
                        }
                        else
                        {
                            MyCrc.WriteStream(CurrentByte);
                            // ByteCount starts at 5 for the two source bytes, two destination
                            // bytes and the 0x7F marker, matching the Length that _QuarozaAPI
                            // writes.
                            ByteCount = 5;
                            RF_Data = new MemoryStream();
                            PacketState = ReceiveState.Receive;
                        }
                        break;
                    case ReceiveState.Receive:
                        ByteCount++;
                        RF_Data.WriteByte(CurrentByte);
                        MyCrc.WriteStream(CurrentByte);

                        // The test comes after the increment, so at least one byte is always taken
                        // as data. A Length of 8 takes three data bytes, with ByteCount reaching
                        // 6, 7 and 8.
                        if (ByteCount >= Length)
                        {
                            PacketState = ReceiveState.Checksum1;
                        }
                        break;
                    case ReceiveState.Checksum1:
                        // The received CRC is assembled high byte first, so 0x12 then 0x34 gives
                        // 0x1234.
                        Checksum = CurrentByte;
                        Checksum <<= 8;
                        PacketState = ReceiveState.Checksum2;
                        break;
                    case ReceiveState.Checksum2:
                        Checksum += CurrentByte;

                        // Compares the value MyCrc has built over the bytes written since
                        // NewStream with the two received CRC bytes.
                        if (MyCrc.CRCstream() == Checksum)
                        {
                            // A frame that fails this address test is still consumed and reset,
                            // but neither event is raised.
                            if ((Destination_Address == 0xFF00) || (Destination_Address == Filter))
                            {
                                // RSSI and Options are never read from a Quaroza frame, so every
                                // packet carries the defaults -110 and 0.
                                API_RX NewPacket = new API_RX(API_RX.PacketType.Standard, Source_Address, RSSI, Options, RF_Data.ToArray());
                                NewPacketEvent(NewPacket);
                            }
                            Reset();
                        }
                        else
                        {
                            PacketErrorEvent(PacketError.Checksum);
                            Reset();
                        }
                        break;
                }
            }

            /// <summary>
            /// Destination_Address and MyCrc are not cleared here: the destination is overwritten
            /// in DT_MSB, and NewStream runs before the next frame writes to the CRC.
            /// </summary>
            void Reset()
            {
                Length = 0;
                Checksum = 0x0;
                PacketState = ReceiveState.Delimiter;
                Source_Address = 0;
                RSSI = -110;
                Options = 0;
                ByteCount = 0;
                if (RF_Data != null)
                {
                    RF_Data.Dispose();
                }
                RF_Data = null;
            }
        }

        /// <summary>
        /// Builds an ASCII command: 'M', the destination as two hex digits, the data length as two
        /// hex digits, each data byte as two hex digits, then the int sum of destination, length
        /// and data as four hex digits. Destination 5 with data {0x10} sums to 5 + 1 + 16 = 22 and
        /// gives "M0501100016".
        /// </summary>
        public class Norvizo_TX
        {
            private int _DA;
            private byte[] _data;
            private int _Source;

            public Norvizo_TX()
            {
            }

            public Norvizo_TX(int DestinationAddress, byte[] data, int source)
            {
                _DA = DestinationAddress;
                _data = data;
                _Source = source;
            }

            /// <summary>
            /// Wraps the single byte in a one-element payload.
            /// </summary>
            public Norvizo_TX(int DestinationAddress, byte data, int source)
            {
                _DA = DestinationAddress;
                _data = new byte[] { data };
                _Source = source;
            }

            public int Destination_address
            {
                get { return _DA; }
                set { _DA = value; }
            }

            public byte[] Data
            {
                get { return _data; }
                set { _data = value; }
            }

            public string NorvizoToString
            {
                get { return _Norvizo(); }
            }

            /// <summary>
            /// ASCII is enough because _Norvizo emits only 'M' and uppercase hex digits.
            /// </summary>
            public byte[] NorvizoToArray
            {
                get
                {
                    ASCIIEncoding Aencoding = new ASCIIEncoding();
                    return (Aencoding.GetBytes(_Norvizo()));
                }
            }

            public int Source
            {
                get { return _Source; }
                set { _Source = value; }
            }

            /// <summary>
            /// The format specifiers X2 and X4 pad to at least two and four digits but widen for
            /// larger values, so a destination of 300 prints as "12C".
            /// </summary>
            string _Norvizo()
            {
                string R_Data = "M";
                int chksum = 0;

                R_Data += _DA.ToString("X2");
                chksum += _DA;

                R_Data += _data.Length.ToString("X2");
                chksum += _data.Length;

                for (int i = 0; i < _data.Length; i++)
                {
                    R_Data += _data[i].ToString("X2");
                    chksum += _data[i];
                }

                R_Data += chksum.ToString("X4");

                return R_Data;
            }
        }

        /// <summary>
        /// One decoded text frame: message type, instrument address, RSSI and payload. RSSI and
        /// InstrumentAddress have no setters and are fixed by the constructors.
        /// </summary>
        public class Norvizo_RX
        {
            /// <summary>
            /// Values are the message-type byte exactly as read from the frame;
            /// NorvizoDecoder.Validate accepts every member except Null.
            /// </summary>
            public enum PacketType
            {
                Extended_Data_Report = 0x90,
                Super_Extended_Data_Report = 0x91,
                Full_Data_Report = 0x81,
                Relay_Configuration = 0x83,
                Dissolved_Oxygen_Report = 0x87,
                Temperature_Report = 0x88,
                Trend_Report = 0x89,
                Program_Parameter_Report = 0x85,
                Acknowledge = 0xF0,
                Negative_Acknowledge = 0xFF,
                Null = 0x00
            }

            int instrumentaddress;
            byte[] data;
            PacketType pt;
            int rssi = -110;

            public Norvizo_RX()
            {

            }

            /// <summary>
            /// Copies each field, but the data array is shared by reference with the original.
            /// </summary>
            public Norvizo_RX(Norvizo_RX Copy)
            {
                pt = Copy.pt;
                rssi = Copy.rssi;
                instrumentaddress = Copy.instrumentaddress;
                data = Copy.data;
            }

            public Norvizo_RX(PacketType _PT, int _RSSI, int IA, byte[] _data)
            {
                pt = _PT;
                rssi = _RSSI;
                instrumentaddress = IA;
                data = _data;
            }

            public PacketType Message_Type
            {
                get { return pt; }
                set { pt = value; }
            }

            public int RSSI
            {
                get { return rssi; }
            }

            public int InstrumentAddress
            {
                get { return instrumentaddress; }
            }

            public byte[] Data
            {
                get { return data; }
                set { data = value; }
            }
        }

        /// <summary>
        /// Parses ASCII frames made of 'R', then two hex digits each for instrument address, length
        /// and message type, two per data byte, and four for the checksum. Each hex pair is
        /// gathered in MSnibble and LSnibble and parsed through BothNibbles. The computed checksum
        /// is the int sum of address, length, message type and data bytes.
        /// </summary>
        public class NorvizoDecoder
        {
            public delegate void NewPacketHandler(Norvizo_RX NewPacket);
            public delegate void PacketErrorHandler(PacketError Error);
            public event NewPacketHandler NewPacketEvent;
            public event PacketErrorHandler PacketErrorEvent;

            enum ReceiveState
            {
                Delimiter,
                InstrumentH,
                InstrumentL,
                DataLengthH,
                DataLengthL,
                MessageTypeH,
                MessageTypeL,
                DataH,
                DataL,
                Checksum4,
                Checksum3,
                Checksum2,
                Checksum1
            }

            public enum PacketError
            {
                ByteLength,
                ID,
                BadCharacter,
                Address,
                Checksum,
                OutOfSync
            }

            ReceiveState PacketState;
            Norvizo_RX.PacketType PacketType;
            int Length;
            int MessageType;
            int Checksum;
            /// <summary>
            /// AnalyzerChecksum holds the value read from the frame, and Checksum the one computed
            /// from the bytes.
            /// </summary>
            int AnalyzerChecksum;
            int RSSI = -110;//noise floor
            int ByteCount;
            int InstrumentAddress;
            /// <summary>
            /// These hold the two characters of the hex pair being read; every pair state reuses
            /// them.
            /// </summary>
            char LSnibble;
            char MSnibble;
            MemoryStream RF_Data;
            int MaxLength = 1024;
            string ChecksumString = "";

            /// <summary>
            /// The value is stamped on the next decoded packet, but Reset puts it back to -110
            /// after every finished or rejected frame. It must therefore be set again for each
            /// frame, after the previous frame ends and before the current frame's last checksum
            /// character.
            /// </summary>
            public int APIRSSI
            {
                set { RSSI = value; }
            }

            string BothNibbles
            {
                get { return "" + MSnibble + LSnibble; }
            }

            /// <summary>
            /// The length field is two hex digits, so at most 255; this limit only rejects frames
            /// once it is set below that.
            /// </summary>
            public Int32 MaxDataLength { get { return MaxLength; } set { MaxLength = value; } }

            public void StreamInput(string SerialStream)
            {
                char[] SerialChar = SerialStream.ToCharArray();
                for (int i = 0; i < SerialChar.Length; i++)
                {
                    Parser(SerialChar[i]);
                }
            }

            /// <summary>
            /// Each byte becomes the char with the same code 0-255, which is the Latin-1 mapping.
            /// </summary>
            public void StreamInput(byte[] ByteData)
            {
                for (int i = 0; i < ByteData.Length; i++)
                {
                    Parser((char)ByteData[i]);
                }
            }

            /// <summary>
            /// A non-hex character at a hex position makes Convert throw, and the catch below turns
            /// that into a BadCharacter error.
            /// </summary>
            private void Parser(char CurrentByte)
            {
                // 'R' is not a hex digit, so inside a frame it can only be the start of a new one.
                // The partial frame is dropped, and because the state is now Delimiter, the switch
                // below takes this same 'R' as the next frame's start.
                if ((PacketState != 0) && (CurrentByte == 'R'))
                {
                    Reset();
                    PacketErrorEvent(PacketError.OutOfSync);
                }

                try
                {
                    switch (PacketState)
                    {
                        case ReceiveState.Delimiter:
                            if (CurrentByte == 'R')
                            {
                                PacketState = ReceiveState.InstrumentH;
                            }
                            break;
                        case ReceiveState.InstrumentH:
                            MSnibble = CurrentByte;
                            PacketState = ReceiveState.InstrumentL;
                            break;
                        case ReceiveState.InstrumentL:
                            LSnibble = CurrentByte;
                            InstrumentAddress = System.Convert.ToInt32(BothNibbles, 16);
                            Checksum = InstrumentAddress;
                            // Addresses above 150 (0x96) are rejected, although two hex digits
                            // could reach 255.
                            if (InstrumentAddress > 150)
                            {
                                PacketErrorEvent(PacketError.Address);
                                Reset();
                            }
                            else
                            {
                                PacketState = ReceiveState.DataLengthH;
                            }
                            break;
                        case ReceiveState.DataLengthH:
                            MSnibble = CurrentByte;
                            PacketState = ReceiveState.DataLengthL;
                            break;
                        case ReceiveState.DataLengthL:
                            LSnibble = CurrentByte;
                            Length = System.Convert.ToInt32(BothNibbles, 16);
                            if (Length > MaxLength)
                            {
                                PacketErrorEvent(PacketError.ByteLength);
                                Reset();
                            }
                            else
                            {
                                // Length enters the checksum only after it passes the size test.
                                Checksum += Length;
                                PacketState = ReceiveState.MessageTypeH;
                            }
                            break;
                        case ReceiveState.MessageTypeH:
                            MSnibble = CurrentByte;
                            PacketState = ReceiveState.MessageTypeL;
                            break;
                        case ReceiveState.MessageTypeL:
                            LSnibble = CurrentByte;
                            // The message type counts as the first of the Length bytes, so
                            // ByteCount becomes 1 here. Length 2 means the type plus one data
                            // byte, and Length 0 or 1 means no data and goes straight to the
                            // checksum.
                            MessageType = System.Convert.ToInt32(BothNibbles, 16);
                            PacketType = (Norvizo_RX.PacketType)MessageType;
                            if (!Validate(PacketType))
                            {
                                PacketErrorEvent(PacketError.ID);
                                Reset();
                            }
                            else
                            {
                                Checksum += MessageType;
                                ByteCount++;
                                if (ByteCount >= Length)
                                {
                                    PacketState = ReceiveState.Checksum1;
                                }
                                else
                                {
                                    PacketState = ReceiveState.DataH;
                                }
                                // RF_Data is created on both branches, so a frame without data
                                // still yields an empty array.
                                RF_Data = new MemoryStream();
                            }
                            break;
                        case ReceiveState.DataH:
                            MSnibble = CurrentByte;
                            PacketState = ReceiveState.DataL;
                            break;
                        case ReceiveState.DataL:
                            LSnibble = CurrentByte;
                            byte DataByte = System.Convert.ToByte(BothNibbles, 16);
                            RF_Data.WriteByte(DataByte);
                            Checksum += DataByte;
                            ByteCount++;
                            if (ByteCount >= Length)
                            {
                                PacketState = ReceiveState.Checksum1;
                            }
                            else
                            {
                                PacketState = ReceiveState.DataH;
                            }
                            break;
                        // The four checksum characters are gathered one per state, in order, and
                        // parsed together as one hex value.
                        case ReceiveState.Checksum1:
                            ChecksumString = "" + CurrentByte;
                            PacketState = ReceiveState.Checksum2;
                            break;
                        case ReceiveState.Checksum2:
                            ChecksumString += "" + CurrentByte;
                            PacketState = ReceiveState.Checksum3;
                            break;
                        case ReceiveState.Checksum3:
                            ChecksumString += "" + CurrentByte;
                            PacketState = ReceiveState.Checksum4;
                            break;
                        case ReceiveState.Checksum4:
                            ChecksumString += "" + CurrentByte;
                            // AnalyzerChecksum is 0 after Reset, so += leaves it equal to the
                            // parsed value. Example "R050281100098": 5 + 2 + 0x81 + 0x10 = 152 =
                            // 0x98, which matches "0098".
                            AnalyzerChecksum += System.Convert.ToInt32(ChecksumString, 16);
                            if (AnalyzerChecksum == Checksum)
                            {
                                Norvizo_RX NewPacket = new Norvizo_RX(PacketType, RSSI, InstrumentAddress, RF_Data.ToArray());
                                NewPacketEvent(NewPacket);
                                Reset();
                            }
                            else
                            {
                                PacketErrorEvent(PacketError.Checksum);
                                Reset();
                            }
                            break;
                    }
                }
                catch
                {
                    // Any exception from the switch lands here as BadCharacter, whether from a
                    // non-hex character at a hex position or from a NewPacketEvent handler, and
                    // the decoder resets.
                    PacketErrorEvent(PacketError.BadCharacter);
                    Reset();
                }
            }

            /// <summary>
            /// Returns true for the ten report and acknowledge types; Null and any byte not named
            /// in the enum, such as 0x82, return false.
            /// </summary>
            bool Validate(Norvizo_RX.PacketType PacketType)
            {
                switch (PacketType)
                {
                    case Norvizo_RX.PacketType.Acknowledge:
                        return true;
                    case Norvizo_RX.PacketType.Dissolved_Oxygen_Report:
                        return true;
                    case Norvizo_RX.PacketType.Extended_Data_Report:
                        return true;
                    case Norvizo_RX.PacketType.Full_Data_Report:
                        return true;
                    case Norvizo_RX.PacketType.Negative_Acknowledge:
                        return true;
                    case Norvizo_RX.PacketType.Program_Parameter_Report:
                        return true;
                    case Norvizo_RX.PacketType.Relay_Configuration:
                        return true;
                    case Norvizo_RX.PacketType.Super_Extended_Data_Report:
                        return true;
                    case Norvizo_RX.PacketType.Temperature_Report:
                        return true;
                    case Norvizo_RX.PacketType.Trend_Report:
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// PacketType, MSnibble and LSnibble are not cleared here because each is overwritten
            /// before it is read in the next frame.
            /// </summary>
            void Reset()
            {
                ChecksumString = "";
                ByteCount = 0;
                AnalyzerChecksum = 0;
                InstrumentAddress = 0;
                MessageType = 0;
                Length = 0;
                Checksum = 0;
                PacketState = ReceiveState.Delimiter;
                RSSI = -110;
                if (RF_Data != null)
                {
                    RF_Data.Dispose();
                }
                RF_Data = null;
            }
        }

    }
}
