/*
 * Persists the program's settings as one fixed-layout binary image. Seven nested section classes
 * each pack their fields into their own 1024-byte block at hard-coded offsets and read them back
 * from the same offsets. ConfigSaver.Serialize places the blocks at fixed slots of a 10248-byte
 * array and appends a CRC over the first 10240 bytes. DeSerialize rejects an array of any other
 * length, or one whose CRC does not match, before handing each 1024-byte slice to its section.
 * Each section holds its own public ThreadLock while packing or unpacking. Strings become
 * zero-padded fixed-width fields, colors become 32-bit integers and dates become tick counts.
 */
using System;
using System.Text;

namespace Quaroza
{
    /// <summary>
    /// Holds one instance of each section, built with its field defaults, so Serialize can run
    /// before anything has been loaded; any string still null is written as zero bytes by SetBytes.
    /// </summary>
    public class ConfigSaver
    {
        /// <summary>
        /// ConfigSaver.DeSerialize updates these instances in place through their own DeSerialize
        /// methods rather than creating new ones, so other code that holds a reference to a section
        /// sees the loaded values.
        /// </summary>
        public ConfigSaver._comconfig Radio = new ConfigSaver._comconfig();
        public ConfigSaver._ViewConfig View = new ConfigSaver._ViewConfig();
        public ConfigSaver._AlarmConfig Alarm = new ConfigSaver._AlarmConfig();
        public ConfigSaver._IVRConfig IVR = new ConfigSaver._IVRConfig();
        public ConfigSaver._Email Email = new ConfigSaver._Email();
        public ConfigSaver._WebPage WebPage = new ConfigSaver._WebPage();
        public ConfigSaver._Sentinel Sentinel = new ConfigSaver._Sentinel();

        /// <summary>
        /// Builds the whole image section by section. Each section is locked only while its own
        /// block is built, so the image is not one atomic snapshot across sections if other threads
        /// change fields meanwhile.
        /// </summary>
        public byte[] Serialize()
        {
            // 10248 is ten 1024-byte blocks plus 8 checksum bytes. Only seven blocks are filled,
            // so bytes 4096–5119 and 8192–10239 stay zero but still fall inside the checksummed
            // range.
            byte[] RV = new byte[10248];

            // Every section's Serialize returns exactly 1024 bytes, so copying a fixed 1024 from
            // each result stays inside its source array.
            System.Buffer.BlockCopy(Radio.Serialize(), 0, RV, 0, 1024);
            System.Buffer.BlockCopy(View.Serialize(), 0, RV, 1024, 1024);
            System.Buffer.BlockCopy(Alarm.Serialize(), 0, RV, 2048, 1024);
            System.Buffer.BlockCopy(IVR.Serialize(), 0, RV, 3072, 1024);
            // The Email block goes to 5120, leaving the slot at 4096 empty; DeSerialize skips the
            // same slot, so the two offset lists must be changed together.
            System.Buffer.BlockCopy(Email.Serialize(), 0, RV, 5120, 1024);
            System.Buffer.BlockCopy(WebPage.Serialize(), 0, RV, 6144, 1024);
            System.Buffer.BlockCopy(Sentinel.Serialize(), 0, RV, 7168, 1024);

            // The CRC runs over all ten blocks, the empty ones included, so altering even one of
            // those zero bytes makes DeSerialize reject the image.
            Radio_Communication.CRC crc = new Radio_Communication.CRC(0xFFFF);
            // The checksum is stored as the eight bytes BitConverter produces for crctable's
            // result, in the machine's byte order, which is the layout DeSerialize's ToUInt64 read
            // expects at offset 10240.
            byte[] data = BitConverter.GetBytes(crc.crctable(RV, 0, 1024*10));
            System.Buffer.BlockCopy(data, 0, RV, 1024*10, 8);

            return RV;
        }
        /// <summary>
        /// Returns false, without touching any section, when the length is wrong or the CRC does
        /// not match; otherwise overwrites all seven sections and returns true. A null Value throws
        /// at the length check instead of returning false.
        /// </summary>
        public bool DeSerialize(byte[] Value)
        {
            // One scratch buffer serves every section. Each BlockCopy below refills all 1024 bytes
            // before the matching DeSerialize reads it, and the section methods copy values out
            // rather than keeping the array, so the reuse carries nothing from one section into
            // the next.
            byte[] buf = new byte[1024];
            // Example: an image saved without the 8 checksum bytes is 10240 long and fails here,
            // before any CRC work is done.
            if (Value.Length != 1024 * 10 + 8)
                return false;

            // The CRC is recomputed over the same first 10240 bytes that Serialize covered and
            // compared with the stored 64-bit value; any mismatch returns false with all sections
            // unchanged.
            Radio_Communication.CRC crc = new Radio_Communication.CRC(0xFFFF);
            ulong result = crc.crctable(Value, 0, 1024*10);
            ulong expect = BitConverter.ToUInt64(Value, 1024*10);
            if (result != expect)
                return false;


            // The slices mirror the offsets in Serialize: 0, 1024, 2048, 3072, then 5120, 6144 and
            // 7168, skipping the empty block at 4096.
            System.Buffer.BlockCopy(Value, 0, buf, 0, 1024);
            Radio.DeSerialize(buf);
            System.Buffer.BlockCopy(Value, 1024, buf, 0, 1024);
            View.DeSerialize(buf);
            System.Buffer.BlockCopy(Value, 2048, buf, 0, 1024);
            Alarm.DeSerialize(buf);
            System.Buffer.BlockCopy(Value, 3072, buf, 0, 1024);
            IVR.DeSerialize(buf);
            System.Buffer.BlockCopy(Value, 5120, buf, 0, 1024);
            Email.DeSerialize(buf);
            System.Buffer.BlockCopy(Value, 6144, buf, 0, 1024);
            WebPage.DeSerialize(buf);
            System.Buffer.BlockCopy(Value, 7168, buf, 0, 1024);
            Sentinel.DeSerialize(buf);
            return true;
        }
        /// <summary>
        /// Writes Value into RV as a fixed-width field of Length bytes at offset. The encoded bytes
        /// go into a zeroed temporary, which is then copied whole, so short strings are padded with
        /// zero bytes and long ones are cut off. Example: "COM1" with Length 16 gives its four
        /// encoded bytes followed by twelve zeros. If anything throws, a null Value included, the
        /// field is overwritten with Length zero bytes, which the loaders read back as an empty
        /// string.
        /// </summary>
        private static void SetBytes(string Value, int offset, ref byte[] RV, int Length)
        {
            try
            {
                byte[] temp = new byte[Length];
                byte[] te = Encoding.Default.GetBytes(Value);
                // Example: a 20-character name in a 16-byte field keeps only its first 16 bytes; a
                // 10-character name copies all its bytes and leaves the remaining 6 at zero.
                if (Value.Length > Length)
                    System.Buffer.BlockCopy(te, 0, temp, 0, Length);
                else
                    System.Buffer.BlockCopy(te, 0, temp, 0, te.Length);
                // The whole temporary is copied, not just the string bytes, so the tail of the
                // slot is always cleared even if RV already held other data there.
                System.Buffer.BlockCopy(temp, 0, RV, offset, Length);
            }
            catch
            {
                // The fallback still fills the full Length, so a failed string never leaves stale
                // bytes in its slot.
                System.Buffer.BlockCopy(new byte[Length], 0, RV, offset, Length);
            }
        }
        /// <summary>
        /// Packs the four channels into one 32-bit value with alpha in the top byte, then red,
        /// green and blue. Example: Lime is A 255, R 0, G 255, B 0, which becomes 0xFF00FF00.
        /// </summary>
        private static uint ColorToUInt(System.Drawing.Color color)
        {
            return (UInt32)((color.A << 24) | (color.R << 16) | (color.G << 8) | color.B);
        }
        /// <summary>
        /// Reverses ColorToUInt: each shift moves one channel into the low byte and the byte cast
        /// drops the rest, so 0xFF00FF00 gives back A 255, R 0, G 255, B 0. FromArgb returns an
        /// unnamed color, which compares unequal to the named Color.Lime even though its channels
        /// match; compare through ToArgb when that matters.
        /// </summary>
        private static System.Drawing.Color UIntToColor(UInt32 color)
        {
            byte a = (byte)(color >> 24);
            byte r = (byte)(color >> 16);
            byte g = (byte)(color >> 8);
            byte b = (byte)(color >> 0);
            return System.Drawing.Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Serial-port settings block: a 16-byte label at 0, the two port names in 16-byte fields
        /// at 16 and 32, five integers from 0x100, two flags at 0x150 and 0x151, and the boost
        /// group from 0x200.
        /// </summary>
        public class _comconfig
        {
            /// <summary>
            /// Public so code outside the class can take the same lock while changing these fields;
            /// Serialize and DeSerialize each hold it for their whole pass.
            /// </summary>
            public object ThreadLock = new object();
            public string Port1name = "COM1";
            public string Port2name = "COM2";
            public int Baud1 = 9600;
            public int Baud2 = 9600;
            public int MY_ID = 0xFF01;
            public int MasterLevel = 1;
            public int LoopTime = 100;
            public bool LegacyCommunication = false;
            public bool ComEnable2 = false;
            public int DO_BOOST = 0;
            /// <summary>
            /// Left at DateTime's default of zero ticks until assigned or loaded.
            /// </summary>
            public DateTime BoostExpiration;
            public bool UseDoBoost = false;

            public byte[] Serialize()
            {
                byte[] RV = new byte[1024];
                lock (ThreadLock)
                {
                    // The label at offset 0 is written on every save, but DeSerialize does not
                    // read it back.
                    SetBytes("Communication ", 0, ref RV,16);
                    SetBytes(Port1name, 16, ref RV, 16);
                    SetBytes(Port2name, 32, ref RV, 16);

                    // Each integer takes four bytes, so Baud1, Baud2, MY_ID, MasterLevel and
                    // LoopTime fill 0x100–0x113 contiguously.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Baud1), 0, RV, 0x100, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Baud2), 0, RV, 0x104, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(MY_ID), 0, RV, 0x108, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(MasterLevel), 0, RV, 0x10C, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(LoopTime), 0, RV, 0x110, 4);
                    // BitConverter.GetBytes(bool) returns a single byte, 1 for true and 0 for
                    // false, so a one-byte copy captures the whole value.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(LegacyCommunication), 0, RV, 0x150, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(ComEnable2), 0, RV, 0x151, 1);

                    System.Buffer.BlockCopy(BitConverter.GetBytes(DO_BOOST), 0, RV, 0x200, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(UseDoBoost), 0, RV, 0x204, 1);
                    // Stored as the raw 64-bit tick count so DeSerialize can rebuild the same
                    // instant; the DateTime's Kind is not part of Ticks and is not saved.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(BoostExpiration.Ticks), 0, RV, 0x208, 8);

                }
                return RV;
            }
            public void DeSerialize(byte[] Value)
            {
                lock (ThreadLock)
                {
                    // ConfigSaver.DeSerialize always passes a 1024-byte buffer, so this only fires
                    // for direct callers passing another size.
                    if (Value.Length != 1024)
                        throw(new Exception("Incorrect buffer size"));
                    // Replace removes every zero byte, which strips the padding SetBytes added; a
                    // name that filled all 16 bytes comes back with all 16 decoded.
                    Port1name = Encoding.Default.GetString(Value, 16, 16).Replace("\0","");
                    Port2name = Encoding.Default.GetString(Value, 32, 16).Replace("\0","");

                    Baud1 = BitConverter.ToInt32(Value, 0x100);
                    Baud2 = BitConverter.ToInt32(Value, 0x104);
                    MY_ID = BitConverter.ToInt32(Value, 0x108);
                    MasterLevel = BitConverter.ToInt32(Value, 0x10C);
                    LoopTime = BitConverter.ToInt32(Value, 0x110);


                    // ToBoolean treats any nonzero byte as true, so only a zero byte reads back as
                    // false.
                    LegacyCommunication = BitConverter.ToBoolean(Value, 0x150);
                    ComEnable2 = BitConverter.ToBoolean(Value, 0x151);
                    DO_BOOST = BitConverter.ToInt32(Value, 0x200);
                    UseDoBoost = BitConverter.ToBoolean(Value, 0x204);
                    try
                    {
                        // The DateTime constructor throws ArgumentOutOfRangeException for tick
                        // counts outside its range, such as from a damaged block. The catch then
                        // sets a fixed fallback date and clears UseDoBoost, overriding the value
                        // just read at 0x204.
                        BoostExpiration = new DateTime(BitConverter.ToInt64(Value, 0x208));
                    }
                    catch
                    {
                        BoostExpiration = new DateTime(2004, 1, 1);
                        UseDoBoost = false;
                    }

                }
            }
        }
        /// <summary>
        /// Display settings block: skin name, chart limits, colors, check-box flags, window sizes
        /// and positions, and the version numbers the block was saved with.
        /// </summary>
        public class _ViewConfig
        {
            /// <summary>
            /// Starts from the running assembly's four version numbers. _ViewConfig.DeSerialize
            /// overwrites them with the numbers stored in the block, so after a load they describe
            /// the saved image rather than the running program.
            /// </summary>
            public class VersionInfo
            {
                public string VersionString()
                {
                    return
                        Major.ToString()+"."+
                        Minor.ToString()+"."+
                        Build.ToString()+"."+
                        Revision.ToString();
                }
                /// <summary>
                /// ASCII suffices because the string can hold only digits, dots and minus signs.
                /// </summary>
                public byte[] VersionBytes()
                {
                    return System.Text.Encoding.ASCII.GetBytes(VersionString());
                }

                /// <summary>
                /// Each initializer looks up the executing assembly's version separately; the four
                /// values are taken once, when the VersionInfo is created.
                /// </summary>
                public int Major = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
                public int Minor = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor;
                public int Build = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build;
                public int Revision = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision;
            }
            /// <summary>
            /// Size and Point are structs kept in fields of these classes, which is why DeSerialize
            /// can assign Sizes.Home.Height directly; if these were properties, such an assignment
            /// would not compile.
            /// </summary>
            public class WindowSizes
            {
                public System.Drawing.Size Home = new System.Drawing.Size(800, 600);
                public System.Drawing.Size PondHome = new System.Drawing.Size(800, 600);
                public System.Drawing.Size SetPoint = new System.Drawing.Size(800, 600);
                public System.Drawing.Size Graph = new System.Drawing.Size(800, 600);
                public System.Drawing.Size AmpsGraph = new System.Drawing.Size(800, 600);
            }
            public class WindowLocations
            {
                public System.Drawing.Point Home = new System.Drawing.Point(25, 25);
                public System.Drawing.Point PondHome = new System.Drawing.Point(25, 25);
                public System.Drawing.Point SetPoint = new System.Drawing.Point(25, 25);
                public System.Drawing.Point Graph = new System.Drawing.Point(25, 25);
                public System.Drawing.Point AmpsGraph = new System.Drawing.Point(25, 25);
            }
            public object ThreadLock = new object();
            public string SkinName = "MyBlack";
            public VersionInfo Version = new VersionInfo();
            public int PondIconSize = 225;
            public int DoTop = 25;
            public int TempTop = 95;
            public int TempBottom = 45;
            public int Co2Top = 30;
            public int SetPointMax = 100;
            /// <summary>
            /// Starts at zero, as do DoBottom and Co2Bottom, and XPstyle starts false, since none
            /// of them has an initializer.
            /// </summary>
            public int SetPointMin;
            public int ScrollPosition = 0;
            public int FirstPeriod = 1;
            public bool AutoRange = true;
            public bool XPstyle;
            public bool Celsius = false;
            public bool HomeMaximized = false;
            public bool LogProgram = false;
            public bool LogRadioTraffic = false;
            public WindowSizes Sizes = new WindowSizes();
            public WindowLocations Locations = new WindowLocations();
            public System.Drawing.Color Enabled = System.Drawing.Color.Lime;
            public System.Drawing.Color Disabled = System.Drawing.Color.White;
            public System.Drawing.Color Period1 = System.Drawing.Color.Silver;
            public System.Drawing.Color Period2 = System.Drawing.Color.SpringGreen;
            public System.Drawing.Color Period3 = System.Drawing.Color.DeepSkyBlue;
            public System.Drawing.Color Period4 = System.Drawing.Color.Violet;
            public int DoBottom;
            public int Co2Bottom;
            /// <summary>
            /// Layout: label at 0, SkinName in 32 bytes from 16, integers from 0xF8 to 0x127,
            /// colors packed by ColorToUInt from 0x110 and 0x128, flags at 0x150–0x155, window
            /// heights then widths from 0x200, window positions from 0x250, ScrollPosition at 0x278
            /// and version plus FirstPeriod from 0x300.
            /// </summary>
            public byte[] Serialize()
            {
                byte[] RV = new byte[1024];
                lock (ThreadLock)
                {
                    SetBytes("ViewConfig", 0, ref RV, 16);
                    SetBytes(SkinName, 16, ref RV, 32);
                    
                    // TempTop and TempBottom sit just below 0x100 at 0xF8 and 0xFC, well after
                    // SkinName, which ends at byte 48.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(TempTop), 0, RV, 0xF8, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(TempBottom), 0, RV, 0xFC, 4);

                    System.Buffer.BlockCopy(BitConverter.GetBytes(PondIconSize), 0, RV, 0x100, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(DoTop), 0, RV, 0x104, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(DoBottom), 0, RV, 0x108, 4);

                    // Colors go through ColorToUInt and are written as four-byte unsigned values,
                    // interleaved with the Co2 and set-point integers in the 0x110–0x137 range.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(ColorToUInt(Enabled)), 0, RV, 0x110, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(ColorToUInt(Disabled)), 0, RV, 0x114, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Co2Top), 0, RV, 0x118, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Co2Bottom), 0, RV, 0x11C, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(SetPointMin), 0, RV, 0x120, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(SetPointMax), 0, RV, 0x124, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(ColorToUInt(Period1)), 0, RV, 0x128, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(ColorToUInt(Period2)), 0, RV, 0x12C, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(ColorToUInt(Period3)), 0, RV, 0x130, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(ColorToUInt(Period4)), 0, RV, 0x134, 4);

                    // Six flags take one byte each, 0x150 to 0x155, in the same order DeSerialize
                    // reads them.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(XPstyle), 0, RV, 0x150, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Celsius), 0, RV, 0x151, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(AutoRange), 0, RV, 0x152, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(HomeMaximized), 0, RV, 0x153, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(LogProgram), 0, RV, 0x154, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(LogRadioTraffic), 0, RV, 0x155, 1);

                    // The five heights occupy 0x200–0x213 and the five widths 0x220–0x233 in the
                    // same window order, so each window's width is always 0x20 past its height.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Sizes.Home.Height), 0, RV, 0x200, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Sizes.PondHome.Height), 0, RV, 0x204, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Sizes.SetPoint.Height), 0, RV, 0x208, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Sizes.Graph.Height), 0, RV, 0x20C, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Sizes.AmpsGraph.Height), 0, RV, 0x210, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Sizes.Home.Width), 0, RV, 0x220, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Sizes.PondHome.Width), 0, RV, 0x224, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Sizes.SetPoint.Width), 0, RV, 0x228, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Sizes.Graph.Width), 0, RV, 0x22C, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Sizes.AmpsGraph.Width), 0, RV, 0x230, 4);
                    // Each window position takes eight bytes, X then Y, starting at 0x250. Graph
                    // is the fourth window, so its X is at 0x250 + 3 × 8 = 0x268.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Locations.Home.X), 0, RV, 0x250, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Locations.Home.Y), 0, RV, 0x254, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Locations.PondHome.X), 0, RV, 0x258, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Locations.PondHome.Y), 0, RV, 0x25C, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Locations.SetPoint.X), 0, RV, 0x260, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Locations.SetPoint.Y), 0, RV, 0x264, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Locations.Graph.X), 0, RV, 0x268, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Locations.Graph.Y), 0, RV, 0x26C, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Locations.AmpsGraph.X), 0, RV, 0x270, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Locations.AmpsGraph.Y), 0, RV, 0x274, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(ScrollPosition), 0, RV, 0x278, 4);

                    // Saves whatever Version currently holds, which after a load is the loaded
                    // numbers rather than the running assembly's.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Version.Major), 0, RV, 0x300, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Version.Minor), 0, RV, 0x304, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Version.Build), 0, RV, 0x308, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Version.Revision), 0, RV, 0x30C, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(FirstPeriod), 0, RV, 0x310, 4);
                }
                return RV;
            }
            /// <summary>
            /// Reads the same offsets Serialize writes; the label at offset 0 is skipped.
            /// </summary>
            public void DeSerialize(byte[] Value)
            {
                lock (ThreadLock)
                {
                    if (Value.Length != 1024)
                        throw (new Exception("Incorrect buffer size"));
                    SkinName = Encoding.Default.GetString(Value, 16, 32).Replace("\0", "");
                    TempTop = BitConverter.ToInt32(Value, 0xF8);
                    TempBottom = BitConverter.ToInt32(Value, 0xFC);

                    PondIconSize = BitConverter.ToInt32(Value, 0x100);
                    DoTop = BitConverter.ToInt32(Value, 0x104);
                    DoBottom = BitConverter.ToInt32(Value, 0x108);

                    // Colors come back through UIntToColor as unnamed colors carrying the saved
                    // channel values.
                    Enabled = UIntToColor(BitConverter.ToUInt32(Value, 0x110));
                    Disabled = UIntToColor(BitConverter.ToUInt32(Value, 0x114));
                    Co2Top = BitConverter.ToInt32(Value, 0x118);
                    Co2Bottom = BitConverter.ToInt32(Value, 0x11C);
                    SetPointMin = BitConverter.ToInt32(Value, 0x120);
                    SetPointMax = BitConverter.ToInt32(Value, 0x124);

                    Period1 = UIntToColor(BitConverter.ToUInt32(Value, 0x128));
                    Period2 = UIntToColor(BitConverter.ToUInt32(Value, 0x12C));
                    Period3 = UIntToColor(BitConverter.ToUInt32(Value, 0x130));
                    Period4 = UIntToColor(BitConverter.ToUInt32(Value, 0x134));

                    XPstyle = BitConverter.ToBoolean(Value, 0x150);
                    Celsius = BitConverter.ToBoolean(Value, 0x151);
                    AutoRange = BitConverter.ToBoolean(Value, 0x152);
                    HomeMaximized = BitConverter.ToBoolean(Value, 0x153);
                    LogProgram = BitConverter.ToBoolean(Value, 0x154);
                    LogRadioTraffic = BitConverter.ToBoolean(Value, 0x155);

                    // Writes straight into the struct fields held by Sizes and Locations, changing
                    // them in place.
                    Sizes.Home.Height = BitConverter.ToInt32(Value, 0x200);
                    Sizes.PondHome.Height = BitConverter.ToInt32(Value, 0x204);
                    Sizes.SetPoint.Height = BitConverter.ToInt32(Value, 0x208);
                    Sizes.Graph.Height = BitConverter.ToInt32(Value, 0x20C);
                    Sizes.AmpsGraph.Height = BitConverter.ToInt32(Value, 0x210);
                    Sizes.Home.Width = BitConverter.ToInt32(Value, 0x220);
                    Sizes.PondHome.Width = BitConverter.ToInt32(Value, 0x224);
                    Sizes.SetPoint.Width = BitConverter.ToInt32(Value, 0x228);
                    Sizes.Graph.Width = BitConverter.ToInt32(Value, 0x22C);
                    Sizes.AmpsGraph.Width = BitConverter.ToInt32(Value, 0x230);
                    Locations.Home.X = BitConverter.ToInt32(Value, 0x250);
                    Locations.Home.Y = BitConverter.ToInt32(Value, 0x254);
                    Locations.PondHome.X = BitConverter.ToInt32(Value, 0x258);
                    Locations.PondHome.Y = BitConverter.ToInt32(Value, 0x25C);
                    Locations.SetPoint.X = BitConverter.ToInt32(Value, 0x260);
                    Locations.SetPoint.Y = BitConverter.ToInt32(Value, 0x264);
                    Locations.Graph.X = BitConverter.ToInt32(Value, 0x268);
                    Locations.Graph.Y = BitConverter.ToInt32(Value, 0x26C);
                    Locations.AmpsGraph.X = BitConverter.ToInt32(Value, 0x270);
                    Locations.AmpsGraph.Y = BitConverter.ToInt32(Value, 0x274);
                    ScrollPosition = BitConverter.ToInt32(Value, 0x278);

                    // These overwrite the assembly-derived defaults, so VersionString afterwards
                    // reports the version recorded in the loaded block.
                    Version.Major = BitConverter.ToInt32(Value, 0x300);
                    Version.Minor = BitConverter.ToInt32(Value, 0x304);
                    Version.Build = BitConverter.ToInt32(Value, 0x308);
                    Version.Revision = BitConverter.ToInt32(Value, 0x30C);

                    FirstPeriod = BitConverter.ToInt32(Value, 0x310);
                }
            }

        }
        /// <summary>
        /// Alarm settings together with five 100-entry enable tables, one per PositionType, indexed
        /// by the integer value of a ZALNENO.Names entry. The full 1024-byte block stores the
        /// tables with the other settings; SerializeRecipientsAndSounds and
        /// DeserializeRecipientsAndSounds move only the five tables, in a smaller checksummed
        /// format.
        /// </summary>
        public class _AlarmConfig
        {
            /// <summary>
            /// 642 is five 128-byte table slots, 640 bytes, plus a two-byte CRC; each slot uses
            /// only its first 100 bytes.
            /// </summary>
            public const int RecipientsAndSoundsLength = 642;
            public object ThreadLock = new object();
            public _DailySnooze DailySnooze = new _DailySnooze();
            public _SingleSnooze SingleSnooze = new _SingleSnooze();
            public int BatteryAlarmLevel = 30;
            public int Maint_Timeout = 180;
            public int Poll_Timeout = 15;
            public int AmpDelay = 1;
            public int LowDoLimit = 20;
            public int IntLowDoLimit = 40;
            public int MinutesBeforeReset = 20;
            public int MinutesBeforeResetILDO = 20;
            public bool PopUpBeep = true;
            public bool SoundWarning = true;

            public PopLocation PopUpLocation = PopLocation.LowerRight;

            public int PopUpTime = 7;
            /// <summary>
            /// The 24 entries of OneTimeText and of DailyText are stored at 896–919 and 920–943.
            /// </summary>
            public bool[] OneTimeText = new bool[24];
            public bool[] DailyText = new bool[24];
            /// <summary>
            /// Used only by GetAlarmEnables.
            /// </summary>
            ZALNENO._Descriptor SD = new ZALNENO._Descriptor(256);
            /// <summary>
            /// Private, so reached only through the Get/Set methods and the serializers. Each table
            /// has 100 entries, so a Name or looked-up index of 100 or more throws
            /// IndexOutOfRangeException instead of returning false.
            /// </summary>
            private bool[] PhoneEnables = new bool[100];
            private bool[] TextEnables = new bool[100];
            private bool[] ViaMailEnables = new bool[100];
            private bool[] HighEnables = new bool[100];
            private bool[] LowEnables = new bool[100];
            public bool[] SeineWarningEnables = new bool[4];
            /// <summary>
            /// Selects which table the Get/Set methods use; its numeric values are never stored,
            /// since the blocks place each table at a fixed offset.
            /// </summary>
            public enum PositionType
            {
                Phone = 0,
                Text = 1,
                ViaMail = 2,
                High = 3,
                Low = 4,
            }
            /// <summary>
            /// Stored as a four-byte integer at offset 112 of the alarm block.
            /// </summary>
            public enum PopLocation
            {
                LowerRight = 0,
                LowerLeft = 1,
            }
            public enum MessageType
            {
                Manager = 0,
                Maint = 1,
                High = 2,
                Low = 3,
            }

            /// <summary>
            /// Defaults both snoozes to disabled one-hour windows: the daily one from minute 0 to
            /// minute 60, the single one from now until an hour later.
            /// </summary>
            public _AlarmConfig()
            {
                DailySnooze.Enabled = false;
                DailySnooze.StartMinute = 0;
                DailySnooze.EndMinute = 1 * 60;
                SingleSnooze.Enabled = false;
                SingleSnooze.StartSnooze = DateTime.Now;
                SingleSnooze.EndSnooze = DateTime.Now.AddMinutes(1 * 60);
            }
            /// <summary>
            /// An unrecognised Position falls through the switch and yields false. No lock is
            /// taken, unlike in the serializers.
            /// </summary>
            public bool GetEnables(ZALNENO.Names Name, PositionType Position)
            {
                switch (Position)
                {
                    case PositionType.Phone: return PhoneEnables[(int)Name];
                    case PositionType.Text: return TextEnables[(int)Name];
                    case PositionType.ViaMail: return ViaMailEnables[(int)Name];
                    case PositionType.High: return HighEnables[(int)Name];
                    case PositionType.Low: return LowEnables[(int)Name];
                }
                return false;
            }
            /// <summary>
            /// An unrecognised Position changes nothing. Like GetEnables, this does not take
            /// ThreadLock.
            /// </summary>
            public void SetEnables(ZALNENO.Names Name, PositionType Position, bool Value)
            {
                switch (Position)
                {
                    case PositionType.Phone: PhoneEnables[(int)Name] = Value; break;
                    case PositionType.Text: TextEnables[(int)Name] = Value; break;
                    case PositionType.ViaMail: ViaMailEnables[(int)Name] = Value; break;
                    case PositionType.High: HighEnables[(int)Name] = Value; break;
                    case PositionType.Low: LowEnables[(int)Name] = Value; break;
                }
            }
            /// <summary>
            /// Same table choice as GetEnables, but the index is the value SD.PositionName returns
            /// for Bit, cast to int.
            /// </summary>
            public bool GetAlarmEnables(int Bit, PositionType Position)
            {
                switch (Position)
                {
                    case PositionType.Phone: return PhoneEnables[(int)SD.PositionName(Bit)];
                    case PositionType.Text: return TextEnables[(int)SD.PositionName(Bit)];
                    case PositionType.ViaMail: return ViaMailEnables[(int)SD.PositionName(Bit)];
                    case PositionType.High: return HighEnables[(int)SD.PositionName(Bit)];
                    case PositionType.Low: return LowEnables[(int)SD.PositionName(Bit)];
                }
                return false;
            }

            /// <summary>
            /// Layout: label at 0, eight integers at 80–111, pop-up settings at 112 and 116, snooze
            /// data at 120–151, two sound flags at 251 and 252, then the enable tables and hour
            /// flags from 256 to 947.
            /// </summary>
            public byte[] Serialize()
            {
                byte[] RV = new byte[1024];
                lock (ThreadLock)
                {
                    SetBytes("Alarm Config", 0, ref RV,16);

                    System.Buffer.BlockCopy(BitConverter.GetBytes(BatteryAlarmLevel), 0, RV, 80, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Maint_Timeout), 0, RV, 84, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Poll_Timeout), 0, RV, 88, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(AmpDelay), 0, RV, 92, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(LowDoLimit), 0, RV, 96, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(IntLowDoLimit), 0, RV, 100, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(MinutesBeforeReset), 0, RV, 104, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(MinutesBeforeResetILDO), 0, RV, 108, 4);

                    System.Buffer.BlockCopy(BitConverter.GetBytes((int)PopUpLocation), 0, RV, 112, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(PopUpTime), 0, RV, 116, 4);

                    // The two snooze flags take one byte each but sit four bytes apart, at 120 and
                    // 124, so bytes 121–123 stay zero.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(SingleSnooze.Enabled), 0, RV, 120, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(DailySnooze.Enabled), 0, RV, 124, 1);
                    // Start and end of the single snooze are saved as 64-bit tick counts at 128
                    // and 136.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(SingleSnooze.StartSnooze.Ticks), 0, RV, 128, 8);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(SingleSnooze.EndSnooze.Ticks), 0, RV, 136, 8);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(DailySnooze.StartMinute), 0, RV, 144, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(DailySnooze.EndMinute), 0, RV, 148, 4);

                    // SoundWarning and PopUpBeep sit just below the first table, at 251 and 252.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(SoundWarning), 0, RV, 251, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(PopUpBeep), 0, RV, 252, 1);

                    // Each enable table gets a 128-byte slot from 256 and writes its 100 entries
                    // at the start of it: Phone 256, Text 384, ViaMail 512, High 640, Low 768. The
                    // High entry for name index 5 lands at 645.
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(PhoneEnables[i]), 0, RV,256+i, 1);
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(TextEnables[i]), 0, RV, 384+i, 1);
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(ViaMailEnables[i]), 0, RV, 512+i, 1);
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(HighEnables[i]), 0, RV,640+i, 1);
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(LowEnables[i]), 0, RV, 768+i, 1);
                    // The 24-entry hour flags follow at 896 and 920, and the four
                    // SeineWarningEnables at 944–947.
                    for (int i = 0; i < 24; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(OneTimeText[i]), 0, RV, 896+i, 1);
                    for (int i = 0; i < 24; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(DailyText[i]), 0, RV, 920+i, 1);
                    for (int i = 0; i < 4; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(SeineWarningEnables[i]), 0, RV, 944+i, 1);
                }
                return RV;
            }
            /// <summary>
            /// Reads the same offsets Serialize writes, skipping the label at 0.
            /// </summary>
            public void DeSerialize(byte[] Value)
            {
                lock (ThreadLock)
                {
                    if (Value.Length != 1024)
                        throw (new Exception("Incorrect buffer size"));
                    BatteryAlarmLevel = BitConverter.ToInt32(Value, 80);
                    Maint_Timeout = BitConverter.ToInt32(Value, 84);
                    Poll_Timeout = BitConverter.ToInt32(Value, 88);
                    AmpDelay = BitConverter.ToInt32(Value, 92);
                    LowDoLimit = BitConverter.ToInt32(Value, 96);
                    IntLowDoLimit = BitConverter.ToInt32(Value, 100);
                    MinutesBeforeReset = BitConverter.ToInt32(Value, 104);
                    MinutesBeforeResetILDO = BitConverter.ToInt32(Value, 108);

                    // The cast accepts any integer; a stored value other than 0 or 1 yields a
                    // PopLocation with no named member.
                    PopUpLocation = (PopLocation)BitConverter.ToInt32(Value, 112);
                    PopUpTime = BitConverter.ToInt32(Value, 116);

                    SingleSnooze.Enabled = BitConverter.ToBoolean(Value, 120);
                    DailySnooze.Enabled = BitConverter.ToBoolean(Value, 124);
                    // If either tick count is out of DateTime's range, both ends are replaced with
                    // a fixed one-day window and the single snooze is disabled, overriding the
                    // flag read at offset 120.
                    try
                    {
                        SingleSnooze.StartSnooze = new DateTime(BitConverter.ToInt64(Value, 128));
                        SingleSnooze.EndSnooze = new DateTime(BitConverter.ToInt64(Value, 136));
                    }
                    catch
                    {
                        SingleSnooze.StartSnooze = new DateTime(2004, 1, 1);
                        SingleSnooze.EndSnooze = new DateTime(2004, 1, 2);
                        SingleSnooze.Enabled = false;
                    }
                    DailySnooze.StartMinute = BitConverter.ToInt32(Value, 144);
                    DailySnooze.EndMinute = BitConverter.ToInt32(Value, 148);

                    SoundWarning = BitConverter.ToBoolean(Value, 251);
                    PopUpBeep = BitConverter.ToBoolean(Value, 252);
                    
                    // The five tables are read from the same 128-byte slots Serialize used, 100
                    // entries each.
                    for (int i = 0; i < 100; i++)
                        PhoneEnables[i] = BitConverter.ToBoolean(Value, 256 + i);
                    for (int i = 0; i < 100; i++)
                        TextEnables[i] = BitConverter.ToBoolean(Value, 384 + i);
                    for (int i = 0; i < 100; i++)
                        ViaMailEnables[i] = BitConverter.ToBoolean(Value, 512 + i);
                    for (int i = 0; i < 100; i++)
                        HighEnables[i] = BitConverter.ToBoolean(Value, 640 + i);
                    for (int i = 0; i < 100; i++)
                        LowEnables[i] = BitConverter.ToBoolean(Value, 768 + i);
                    for (int i = 0; i < 24; i++)
                        OneTimeText[i] = BitConverter.ToBoolean(Value, 896 + i);
                    for (int i = 0; i < 24; i++)
                        DailyText[i] = BitConverter.ToBoolean(Value, 920 + i);
                    for (int i = 0; i < 4; i++)
                        SeineWarningEnables[i] = BitConverter.ToBoolean(Value, 944 + i);
                }
            }
            /// <summary>
            /// Packs only the five enable tables, each at the start of a 128-byte slot at 0, 128,
            /// 256, 384 and 512, then appends a 16-bit CRC of bytes 0–639 at 640 and 641. The lock
            /// covers only the copying; the CRC is computed afterwards on the local array.
            /// </summary>
            public byte[] SerializeRecipientsAndSounds()
            {
                byte[] RV = new byte[RecipientsAndSoundsLength];
                lock (ThreadLock)
                {
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(PhoneEnables[i]), 0, RV,i, 1);
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(TextEnables[i]), 0, RV, 128 + i, 1);
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(ViaMailEnables[i]), 0, RV, 256+i, 1);
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(HighEnables[i]), 0, RV, 384+i, 1);
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(LowEnables[i]), 0, RV,512+i, 1);
                }
                Radio_Communication.CRC crc = new Radio_Communication.CRC(0xFFFF);
                // The cast keeps the low 16 bits of crctable's result. The two bytes are stored in
                // BitConverter's order, the same order ToUInt16 uses when
                // DeserializeRecipientsAndSounds reads them back.
                byte[] data = BitConverter.GetBytes((ushort)crc.crctable(RV, 0, 640));
                RV[640] = data[0];
                RV[641] = data[1];
                return RV;
            }
            /// <summary>
            /// Checks length and CRC, then fills the five tables with every read shifted by
            /// bitOffset; with bitOffset 0 the offsets match SerializeRecipientsAndSounds exactly.
            /// Each failure shows a message box and returns false.
            /// </summary>
            public bool DeserializeRecipientsAndSounds(byte[] Value, int bitOffset) 
            {
                if (Value.Length != RecipientsAndSoundsLength)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Failed to load configuration. The file may be corrupted.");
                    return false;
                }
                Radio_Communication.CRC crc = new Radio_Communication.CRC(0xFFFF);
                // The CRC always covers the first 640 bytes regardless of bitOffset, so it
                // validates the buffer as SerializeRecipientsAndSounds wrote it.
                ulong result = crc.crctable(Value, 0, 640);
                ulong expect = BitConverter.ToUInt16(Value, 640);
                if (result != expect)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Failed to load configuration due to the file being corrupted.");
                    return false;
                }
                // A bitOffset that pushes a read past byte 641 throws inside the loops. The catch
                // reports it and returns false, but tables filled before the failing read keep
                // their new values. Example: with bitOffset 100 the Low table fails at index 30,
                // since 100 + 512 + 30 = 642, after Phone, Text, ViaMail and High have already
                // been overwritten.
                try
                {
                    // Leaving through the exception still releases ThreadLock, because lock
                    // releases its monitor on every exit path.
                    lock (ThreadLock)
                    {
                        for (int i = 0; i < 100; i++)
                            PhoneEnables[i] = BitConverter.ToBoolean(Value, bitOffset + i);
                        for (int i = 0; i < 100; i++)
                            TextEnables[i] = BitConverter.ToBoolean(Value, bitOffset + 128 + i);
                        for (int i = 0; i < 100; i++)
                            ViaMailEnables[i] = BitConverter.ToBoolean(Value, bitOffset + 256 + i);
                        for (int i = 0; i < 100; i++)
                            HighEnables[i] = BitConverter.ToBoolean(Value, bitOffset + 384 + i);
                        for (int i = 0; i < 100; i++)
                            LowEnables[i] = BitConverter.ToBoolean(Value, bitOffset + 512 + i);
                    }
                    return true;
                }
                catch
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("Failed to load configuration.");
                    return false;
                }
            }
        }
        /// <summary>
        /// Voice-call settings. CIDList, CallList, NickName and the two snooze arrays each have
        /// four entries indexed 0 to 3, and the block ends with four 64-byte account strings.
        /// </summary>
        public class _IVRConfig
        {
            /// <summary>
            /// CallStyle is stored as an integer at 0x160; DeSerialize casts the integer back
            /// without checking it names a member.
            /// </summary>
            public enum CallType
            {
                IDonly = 0,
                AutoID = 1,
                AutoEvesID = 2,
            }
            /// <summary>
            /// VoiceStyle is stored as an integer at 0x15C.
            /// </summary>
            public enum VoiceType
            {
                TelephoneID = 0,
                CommunicationID = 1,
                Recording = 2,
                Computer = 3,
            }
            /// <summary>
            /// ComputerVoice is stored as an integer at 0x168.
            /// </summary>
            public enum ComputerVoiceType
            {
                ZiraPro = 0,
                Helen = 1,
            }
            public object ThreadLock = new object();
            public string EavesdropCode = "***";
            public string VoiceModemName = "COM4";
            /// <summary>
            /// CIDList and CallList entries start null. SetBytes turns a null into 16 zero bytes,
            /// so after a save and load they become empty strings.
            /// </summary>
            public string[] CIDList = new string[4];
            public string[] CallList = new string[4];
            public string[] NickName = new string[4];
            public string HostName = "www.farmportal.example";
            public string Username = "User Name";
            public string Password = "";
            public string FarmName = "Displayed farm name";
            public VoiceType VoiceStyle = VoiceType.CommunicationID;
            public int RingsID = 2;
            public int RingsNoID = 4;
            public int OutBoundRings = 3;
            public int MaxCalls = 3;
            public int MaxCallPeriod = 1;
            /// <summary>
            /// The constructor fills both snooze arrays; DeSerialize writes into those existing
            /// objects rather than creating new ones, so the entries must not be replaced with
            /// null.
            /// </summary>
            public _DailySnooze[] DailySnooze = new _DailySnooze[4];
            public _SingleSnooze[] SingleSnooze = new _SingleSnooze[4];
            public CallType CallStyle;
            public bool VoicePaging = false;
            public bool Enabled = false;
            public int VoiceRate;
            public int VoicePitch;
            public ComputerVoiceType ComputerVoice;
            public bool VoiceDetect = false;
            public bool WebAxessPaging;
            /// <summary>
            /// Gives each of the four entries a numbered nickname ("Nick name 1" to "Nick name 4")
            /// and disabled one-hour snoozes, like _AlarmConfig's defaults.
            /// </summary>
            public _IVRConfig()
            {
                for (int i = 0; i < 4; i++)
                {
                    NickName[i] = "Nick name " + (i + 1).ToString();
                    DailySnooze[i] = new _DailySnooze();
                    DailySnooze[i].Enabled = false;
                    DailySnooze[i].StartMinute = 0;
                    DailySnooze[i].EndMinute = 1 * 60;
                    SingleSnooze[i] = new _SingleSnooze();
                    SingleSnooze[i].Enabled = false;
                    SingleSnooze[i].StartSnooze = DateTime.Now;
                    SingleSnooze[i].EndSnooze = DateTime.Now.AddMinutes(1 * 60);
                }
            }
            /// <summary>
            /// Layout: label at 0, eavesdrop code and modem name at 16 and 32, caller IDs from 48,
            /// call numbers from 112, nicknames from 0x110, integers from 0x150, flags at
            /// 0x180–0x183, snooze data from 0x200 and account strings from 0x300.
            /// </summary>
            public byte[] Serialize()
            {
                byte[] RV = new byte[1024];
                lock (ThreadLock)
                {
                    SetBytes("IVR config", 0, ref RV, 16);
                    SetBytes(EavesdropCode, 16, ref RV, 16);
                    SetBytes(VoiceModemName, 32, ref RV, 16);
                    SetBytes(CIDList[0], 48, ref RV, 16);
                    SetBytes(CIDList[1], 64, ref RV, 16);
                    SetBytes(CIDList[2], 80, ref RV, 16);
                    SetBytes(CIDList[3], 96, ref RV, 16);
                    // The first three call numbers follow on at 112, 128 and 144, but CallList[3]
                    // jumps to 0x100, so bytes 160–255 stay zero. The trailing comments below give
                    // offsets in decimal.
                    SetBytes(CallList[0], 112, ref RV, 16);
                    SetBytes(CallList[1], 128, ref RV, 16);
                    SetBytes(CallList[2], 144, ref RV, 16);
                    SetBytes(CallList[3], 0x100, ref RV, 16);

                    SetBytes(NickName[0], 0x110, ref RV, 16);
                    SetBytes(NickName[1], 0x120, ref RV, 16);
                    SetBytes(NickName[2], 0x130, ref RV, 16);
                    SetBytes(NickName[3], 0x140, ref RV, 16);
                    // Ten four-byte integers fill 0x150–0x177, with the enum fields cast to int.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(RingsID), 0, RV, 0x150, 4); //336
                    System.Buffer.BlockCopy(BitConverter.GetBytes(RingsNoID), 0, RV, 0x154, 4);//340
                    System.Buffer.BlockCopy(BitConverter.GetBytes(OutBoundRings), 0, RV, 0x158, 4);//344
                    System.Buffer.BlockCopy(BitConverter.GetBytes((int)VoiceStyle), 0, RV, 0x15c, 4);//348
                    System.Buffer.BlockCopy(BitConverter.GetBytes((int)CallStyle), 0, RV, 0x160, 4);//352
                    System.Buffer.BlockCopy(BitConverter.GetBytes(VoiceRate), 0, RV, 0x164, 4);//356
                    System.Buffer.BlockCopy(BitConverter.GetBytes((int)ComputerVoice), 0, RV, 0x168, 4);//360
                    System.Buffer.BlockCopy(BitConverter.GetBytes(MaxCalls), 0, RV, 0x16c,4);//364
                    System.Buffer.BlockCopy(BitConverter.GetBytes(MaxCallPeriod), 0, RV, 0x170,4);//368
                    System.Buffer.BlockCopy(BitConverter.GetBytes(VoicePitch), 0, RV, 0x174,4);//372
                    // Four one-byte flags at 0x180–0x183.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(VoicePaging), 0, RV, 0x180,1);//384
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Enabled), 0, RV, 0x181,1);//385
                    System.Buffer.BlockCopy(BitConverter.GetBytes(VoiceDetect), 0, RV, 0x182,1);//386
                    System.Buffer.BlockCopy(BitConverter.GetBytes(WebAxessPaging), 0, RV, 0x183,1);//387
                    // The single-snooze flags take 0x200–0x203 and the daily-snooze flags
                    // 0x204–0x207.
                    for (int i = 0; i < 4; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(SingleSnooze[i].Enabled), 0, RV, 0x200 + i, 1);
                    for (int i = 0; i < 4; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(DailySnooze[i].Enabled), 0, RV, 0x204 + i, 1);
                    // Each single snooze takes 16 bytes from 0x210, start ticks then end ticks;
                    // for i = 2 they go to 0x230 and 0x238.
                    for (int i = 0; i < 4; i++)
                    {
                        System.Buffer.BlockCopy(BitConverter.GetBytes(SingleSnooze[i].StartSnooze.Ticks), 0, RV, 0x210 + (i * 16), 8);
                        System.Buffer.BlockCopy(BitConverter.GetBytes(SingleSnooze[i].EndSnooze.Ticks), 0, RV, 0x218 + (i * 16), 8);
                    }
                    // Each daily snooze takes 8 bytes from 0x260, start minute then end minute; i
                    // = 3 writes 0x278 and 0x27C, ending at 0x27F.
                    for (int i = 0; i < 4; i++)
                    {
                        System.Buffer.BlockCopy(BitConverter.GetBytes(DailySnooze[i].StartMinute), 0, RV, 0x260 + (i * 8), 4);
                        System.Buffer.BlockCopy(BitConverter.GetBytes(DailySnooze[i].EndMinute), 0, RV, 0x264 + (i * 8), 4);
                    }
                    // The four 64-byte strings fill 0x300–0x3FF, the last quarter of the block, so
                    // any of them longer than 64 encoded bytes is cut off.
                    SetBytes(HostName, 0x300, ref RV, 64);
                    SetBytes(Username, 0x340, ref RV, 64);
                    SetBytes(Password, 0x380, ref RV, 64);
                    SetBytes(FarmName, 0x3c0, ref RV, 64);
                }
                return RV;
            }
            /// <summary>
            /// Reads the same offsets Serialize writes, skipping the label at 0.
            /// </summary>
            public void DeSerialize(byte[] Value)
            {
                lock (ThreadLock)
                {
                    if (Value.Length != 1024)
                        throw(new Exception("Incorrect buffer size"));
                    EavesdropCode = Encoding.Default.GetString(Value, 16, 16).Replace("\0","");
                    VoiceModemName = Encoding.Default.GetString(Value, 32, 16).Replace("\0","");
                    CIDList[0] = Encoding.Default.GetString(Value, 48, 16).Replace("\0","");
                    CIDList[1] = Encoding.Default.GetString(Value, 64, 16).Replace("\0","");
                    CIDList[2] = Encoding.Default.GetString(Value, 80, 16).Replace("\0","");
                    CIDList[3] = Encoding.Default.GetString(Value, 96, 16).Replace("\0","");
                    CallList[0] = Encoding.Default.GetString(Value, 112, 16).Replace("\0","");
                    CallList[1] = Encoding.Default.GetString(Value, 128, 16).Replace("\0","");
                    CallList[2] = Encoding.Default.GetString(Value, 144, 16).Replace("\0","");
                    CallList[3] = Encoding.Default.GetString(Value, 0x100, 16).Replace("\0","");
                    NickName[0] = Encoding.Default.GetString(Value, 0x110, 16).Replace("\0","");
                    NickName[1] = Encoding.Default.GetString(Value, 0x120, 16).Replace("\0","");
                    NickName[2] = Encoding.Default.GetString(Value, 0x130, 16).Replace("\0","");
                    NickName[3] = Encoding.Default.GetString(Value, 0x140, 16).Replace("\0","");
                    RingsID = BitConverter.ToInt32(Value, 0x150);//336
                    RingsNoID = BitConverter.ToInt32(Value, 0x154);//340
                    OutBoundRings = BitConverter.ToInt32(Value, 0x158);//344
                    VoiceStyle = (VoiceType)(BitConverter.ToInt32(Value, 0x15c));//348
                    CallStyle = (CallType)(BitConverter.ToInt32(Value, 0x160));//352
                    VoiceRate = BitConverter.ToInt32(Value, 0x164);//356
                    ComputerVoice = (ComputerVoiceType)(BitConverter.ToInt32(Value, 0x168));//360
                    MaxCalls = BitConverter.ToInt32(Value, 0x16c);//364
                    MaxCallPeriod = BitConverter.ToInt32(Value, 0x170);//368
                    VoicePitch = BitConverter.ToInt32(Value, 0x174);//372
                    VoicePaging = BitConverter.ToBoolean(Value,0x180);//384
                    Enabled = BitConverter.ToBoolean(Value,0x181);//385
                    VoiceDetect = BitConverter.ToBoolean(Value,0x182);//386
                    WebAxessPaging = BitConverter.ToBoolean(Value,0x183);//387
                    // These write into the snooze objects the constructor created.
                    for (int i = 0; i < 4; i++)
                        SingleSnooze[i].Enabled = BitConverter.ToBoolean(Value,0x200+i);
                    for (int i = 0; i < 4; i++)
                        DailySnooze[i].Enabled = BitConverter.ToBoolean(Value, 0x204 + i);
                    for (int i = 0; i < 4; i++)
                    {
                        // Each entry is guarded separately, so one out-of-range tick count resets
                        // only that entry to the fixed fallback window, disabled, and leaves the
                        // others as read.
                        try
                        {
                            SingleSnooze[i].StartSnooze = new DateTime(BitConverter.ToInt64(Value, 0x210 + (i * 16)));
                            SingleSnooze[i].EndSnooze = new DateTime(BitConverter.ToInt64(Value, 0x218 + (i * 16)));
                        }
                        catch
                        {
                            SingleSnooze[i].StartSnooze = new DateTime(2004, 1, 1);
                            SingleSnooze[i].EndSnooze = new DateTime(2004, 1, 2);
                            SingleSnooze[i].Enabled = false;
                        }
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        DailySnooze[i].StartMinute = BitConverter.ToInt32(Value, 0x260 + (i * 8));
                        DailySnooze[i].EndMinute = BitConverter.ToInt32(Value, 0x264 + (i * 8));
                    }
                    HostName = Encoding.Default.GetString(Value, 0x300, 64).Replace("\0", "");
                    Username = Encoding.Default.GetString(Value, 0x340, 64).Replace("\0", "");
                    Password = Encoding.Default.GetString(Value, 0x380, 64).Replace("\0", "");
                    FarmName = Encoding.Default.GetString(Value, 0x3c0, 64).Replace("\0", "");
                }
            }
        }
        /// <summary>
        /// E-mail settings block made of fixed-width strings from 64 to 0x33F, the Enabled flag at
        /// 0x3F0 and Security at 0x3F4.
        /// </summary>
        public class _Email
        {
            public enum SecurityTypes
            {
                None = 0,
                SmtpSecure = 1,
            }
            public object ThreadLock = new object();
            public bool Enabled = false;
            public string Server = "";
            public string Username = "";
            public string Password = "";
            public SecurityTypes Security;
            public int Port = 587;


            public string From = "";
            public string To = "";
            public string CC = "";
            public string BCC = "";
            public string Subject = "";
            public string Maintenance = "";
            public int InPort = 110;

            /// <summary>
            /// Server, Username, Password, From, Subject and Maintenance get 64 bytes each; To, CC
            /// and BCC get 128 each.
            /// </summary>
            public byte[] Serialize()
            {
                byte[] RV = new byte[1024];
                lock (ThreadLock)
                {
                    SetBytes("Email ", 0, ref RV,16);
                    SetBytes(Server, 64, ref RV, 64);
                    SetBytes(Username, 0x80, ref RV, 64);
                    SetBytes(Password, 0xC0, ref RV, 64);
                    SetBytes(From, 0x100, ref RV, 64);
                    // The three address lists use 128-byte slots at 0x140, 0x1C0 and 0x240, so
                    // each is cut off past 128 encoded bytes.
                    SetBytes(To, 0x140, ref RV, 128);
                    SetBytes(CC, 0x1c0, ref RV, 128);
                    SetBytes(BCC, 0x240, ref RV, 128);
                    SetBytes(Subject, 0x2c0, ref RV, 64);
                    SetBytes(Maintenance, 0x300, ref RV, 64);
                    // Enabled is one byte at 0x3F0; Security is a four-byte integer at 0x3F4, near
                    // the end of the block.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Enabled), 0, RV, 0x3f0, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes((int)Security), 0, RV, 0x3F4, 4);
                }
                return RV;
            }
            /// <summary>
            /// Reads the same offsets Serialize writes, skipping the label at 0.
            /// </summary>
            public void DeSerialize(byte[] Value)
            {
                lock (ThreadLock)
                {
                    if (Value.Length != 1024)
                        throw(new Exception("Incorrect buffer size"));
                    Server = Encoding.Default.GetString(Value, 64, 64).Replace("\0","");
                    Username = Encoding.Default.GetString(Value, 0x80, 64).Replace("\0","");
                    Password = Encoding.Default.GetString(Value, 0xC0, 64).Replace("\0","");
                    From = Encoding.Default.GetString(Value, 0x100, 64).Replace("\0", "");
                    To = Encoding.Default.GetString(Value, 0x140, 128).Replace("\0", "");
                    CC = Encoding.Default.GetString(Value, 0x1c0, 128).Replace("\0", "");
                    BCC = Encoding.Default.GetString(Value, 0x240, 128).Replace("\0", "");
                    Subject = Encoding.Default.GetString(Value, 0x2c0, 64).Replace("\0", "");
                    Maintenance = Encoding.Default.GetString(Value, 0x300, 64).Replace("\0", "");
                    Enabled = BitConverter.ToBoolean(Value, 0x3F0);
                    // The cast accepts any integer; a value other than 0 or 1 gives a
                    // SecurityTypes with no named member.
                    Security = (SecurityTypes)BitConverter.ToInt32(Value, 0x3F4);
                }
            }
        }
        /// <summary>
        /// Web upload settings: four 64-byte strings from 0x40 to 0x13F and small numeric and flag
        /// fields from 0x200.
        /// </summary>
        public class _WebPage
        {
            public enum ChartFreq
            {
                Each = 0,
                Hourly = 1,
            }
            public object ThreadLock = new object();
            public string HostName = "www.farmportal.example";
            public string Username = "User Name";
            public string Password = "";
            public string FarmName = "Displayed farm name";
            public int UpdateFreq = 5;
            public int ChartHours = 24;
            public ChartFreq ChartUpdateFreq;
            public bool Enabled = false;
            public bool DebugToLog = false;

            /// <summary>
            /// Strings go at 0x40, 0x80, 0xC0 and 0x100, 64 bytes each; the numeric fields follow
            /// from 0x200.
            /// </summary>
            public byte[] Serialize()
            {
                byte[] RV = new byte[1024];
                lock (ThreadLock)
                {
                    SetBytes("WebPage ", 0, ref RV, 16);
                    SetBytes(HostName, 0x40, ref RV, 64);
                    SetBytes(Username, 0x80, ref RV, 64);
                    SetBytes(Password, 0xC0, ref RV, 64);
                    SetBytes(FarmName, 0x100, ref RV, 64);
                    // Only the first byte of each int is copied, into a four-byte slot that starts
                    // zeroed, while DeSerialize reads all four with ToInt32. On a little-endian
                    // machine a value therefore round-trips only when it lies between 0 and 255:
                    // ChartHours 24 stores byte 24 at 0x20C and reads back as 24.
                    System.Buffer.BlockCopy(BitConverter.GetBytes((int)ChartUpdateFreq), 0, RV, 0x200, 1); //512
                    System.Buffer.BlockCopy(BitConverter.GetBytes(UpdateFreq), 0, RV, 0x204, 1);            //516
                    // Enabled and DebugToLog are single bytes at 0x208 and 0x209, between the
                    // UpdateFreq slot at 0x204 and the ChartHours slot at 0x20C.
                    System.Buffer.BlockCopy(BitConverter.GetBytes(Enabled), 0, RV, 0x208, 1);               //520
                    System.Buffer.BlockCopy(BitConverter.GetBytes(DebugToLog), 0, RV, 0x209, 1);            //521
                    System.Buffer.BlockCopy(BitConverter.GetBytes(ChartHours), 0, RV, 0x20C, 1);            //524
                }
                return RV;
            }
            /// <summary>
            /// Reads the same offsets Serialize writes, skipping the label at 0.
            /// </summary>
            public void DeSerialize(byte[] Value)
            {
                lock (ThreadLock)
                {
                    if (Value.Length != 1024)
                        throw (new Exception("Incorrect buffer size"));
                    HostName = Encoding.Default.GetString(Value, 0x40, 64).Replace("\0","");
                    Username = Encoding.Default.GetString(Value, 0x80, 64).Replace("\0","");
                    Password = Encoding.Default.GetString(Value, 0xC0, 64).Replace("\0","");
                    FarmName = Encoding.Default.GetString(Value, 0x100, 64).Replace("\0","");
                    ChartUpdateFreq = (ChartFreq)(BitConverter.ToInt32(Value, 0x200));
                    UpdateFreq = BitConverter.ToInt32(Value, 0x204);
                    Enabled = BitConverter.ToBoolean(Value, 0x208);
                    DebugToLog = BitConverter.ToBoolean(Value, 0x209);
                    ChartHours = BitConverter.ToInt32(Value, 0x20C);
                }
            }
        }
        /// <summary>
        /// Settings for two sentinel entries, index 0 and 1 in each two-element array, plus two
        /// 100-entry enable tables selected by an integer position, and a start and end minute.
        /// </summary>
        public class _Sentinel
        {
            public object ThreadLock = new object();
            /// <summary>
            /// The string arrays start with null entries; SetBytes writes them as zero bytes, so
            /// they come back as empty strings after a save and load.
            /// </summary>
            public string[] NickName = new string[2];
            public string[] Phone = new string[2];
            public string[] CID = new string[2];
            public string[] EmailTo = new string[2];
            public bool[] EmailEnabled = new bool[2];
            public bool[] IVREnabled = new bool[2];
            /// <summary>
            /// Enables1 is position 0 and Enables2 position 1 for the methods below; each has 100
            /// entries, so an index of 100 or more throws.
            /// </summary>
            private bool[] Enables1 = new bool[100];
            private bool[] Enables2 = new bool[100];
            /// <summary>
            /// Stored as four-byte integers at 0x200 and 0x204; by default StartMinute is the
            /// larger of the two.
            /// </summary>
            public int StartMinute = 1320;
            public int EndMinute = 300;
            ZALNENO._Descriptor SD = new ZALNENO._Descriptor(256);
            /// <summary>
            /// Any Position other than 0 or 1 returns false.
            /// </summary>
            public bool GetEnables(ZALNENO.Names Name, int Position)
            {
                switch (Position)
                {
                    case 0: return Enables1[(int)Name];
                    case 1: return Enables2[(int)Name];
                }
                return false;
            }
            /// <summary>
            /// Any Position other than 0 or 1 changes nothing.
            /// </summary>
            public void SetEnables(ZALNENO.Names Name, int Position, bool Value)
            {
                switch (Position)
                {
                    case 0: Enables1[(int)Name] = Value; break;
                    case 1: Enables2[(int)Name] = Value; break;
                }
            }
            /// <summary>
            /// Indexes the chosen table with the value SD.PositionName returns for Bit, cast to
            /// int; Position outside 0 and 1 returns false.
            /// </summary>
            public bool GetAlarmEnables(int Bit, int Position)
            {
                switch (Position)
                {
                    case 0: return Enables1[(int)SD.PositionName(Bit)];
                    case 1: return Enables2[(int)SD.PositionName(Bit)];
                }
                return false;
            }

            /// <summary>
            /// Layout: label at 0, names, phones and caller IDs in 16-byte fields from 16 to 111,
            /// two 64-byte addresses at 112 and 176 ending at 0xF0, four flags at 0xF0–0xF3, enable
            /// tables in 128-byte slots at 0x100 and 0x180, and the minutes at 0x200.
            /// </summary>
            public byte[] Serialize()
            {
                byte[] RV = new byte[1024];
                lock (ThreadLock)
                {
                    SetBytes("Sentinel ", 0, ref RV,16);
                    SetBytes(NickName[0], 16, ref RV, 16);
                    SetBytes(NickName[1], 32, ref RV, 16);
                    SetBytes(Phone[0], 48, ref RV, 16);
                    SetBytes(Phone[1], 64, ref RV, 16);
                    SetBytes(CID[0], 80, ref RV, 16);
                    SetBytes(CID[1], 96, ref RV, 16);
                    SetBytes(EmailTo[0], 112, ref RV, 64);
                    SetBytes(EmailTo[1], 176, ref RV, 64);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(EmailEnabled[0]), 0, RV, 0xF0, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(EmailEnabled[1]), 0, RV, 0xF1, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(IVREnabled[0]), 0, RV, 0xF2, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(IVREnabled[1]), 0, RV, 0xF3, 1);
                    // Each table writes its 100 entries at the start of a 128-byte slot, so bytes
                    // 0x164–0x17F and 0x1E4–0x1FF stay zero.
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(Enables1[i]), 0, RV, 0x100 + i, 1);
                    for (int i = 0; i < 100; i++)
                        System.Buffer.BlockCopy(BitConverter.GetBytes(Enables2[i]), 0, RV, 0x180 + i, 1);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(StartMinute), 0, RV, 0x200, 4);
                    System.Buffer.BlockCopy(BitConverter.GetBytes(EndMinute), 0, RV, 0x204, 4);
                }
                return RV;
            }
            /// <summary>
            /// Reads the same offsets Serialize writes, skipping the label at 0.
            /// </summary>
            public void DeSerialize(byte[] Value)
            {
                lock (ThreadLock)
                {
                    if (Value.Length != 1024)
                        throw(new Exception("Incorrect buffer size"));
                    NickName[0] = Encoding.Default.GetString(Value, 16, 16).Replace("\0","");
                    NickName[1] = Encoding.Default.GetString(Value, 32, 16).Replace("\0","");
                    Phone[0] = Encoding.Default.GetString(Value, 48, 16).Replace("\0","");
                    Phone[1] = Encoding.Default.GetString(Value, 64, 16).Replace("\0","");
                    CID[0] = Encoding.Default.GetString(Value, 80, 16).Replace("\0","");
                    CID[1] = Encoding.Default.GetString(Value, 96, 16).Replace("\0","");
                    // The two addresses use 64-byte slots, four times the width of the other
                    // strings in this block.
                    EmailTo[0] = Encoding.Default.GetString(Value, 112, 64).Replace("\0","");
                    EmailTo[1] = Encoding.Default.GetString(Value, 176, 64).Replace("\0","");

                    EmailEnabled[0] = BitConverter.ToBoolean(Value, 0xF0);
                    EmailEnabled[1] = BitConverter.ToBoolean(Value, 0xF1);
                    IVREnabled[0] = BitConverter.ToBoolean(Value, 0xF2);
                    IVREnabled[1] = BitConverter.ToBoolean(Value, 0xF3);
                    for (int i = 0; i < 100; i++)
                        Enables1[i] = BitConverter.ToBoolean(Value, 0x100+i);
                    for (int i = 0; i < 100; i++)
                        Enables2[i] = BitConverter.ToBoolean(Value, 0x180+i);
                    StartMinute = BitConverter.ToInt32(Value, 0x200);
                    EndMinute = BitConverter.ToInt32(Value, 0x204);
                }
            }
        }
    }
}
