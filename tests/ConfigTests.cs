/*
 * Tests the settings store, which dbConfig keeps in a database file plus a backup copy. The tests
 * save and reload AwConfig values, damage the main file so Init falls back to the backup, import
 * the older ConfigSaver serialization and check the CRC helper. xUnit builds a new instance for
 * each test, so the constructor gives every test a fresh machine and its own folder, with
 * dbConfig's file names pointed there before any Init. Dispose removes the folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using Quaroza.Radio_Communication;
using Xunit;

namespace Quaroza.Tests
{
    /// <summary>The settings store and the file checks the program rests on.</summary>
    public class ConfigTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps the database files of different tests apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "qz-config-" + Guid.NewGuid().ToString("N"));

        public ConfigTests()
        {
            ProgramHost.NewMachine();
            Directory.CreateDirectory(folder);
            dbConfig.dbFileName = Path.Combine(folder, "Quaroza.db");
            dbConfig.dbFileNameBackup = Path.Combine(folder, "QuarozaBackup.db");
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SettingsSurviveSaveAndLoad()
        {
            // The folder is new, so Init must report an empty store; the values set next are the
            // ones Save writes.
            Assert.Equal(dbConfig.dbStates.empty, dbConfig.Init<AwConfig>());
            AwConfig.DbVersion.version = "1.00";
            AwConfig.Radio.Port1name = "/dev/ttyUSB3";
            AwConfig.View.Period2 = Color.FromArgb(255, 10, 20, 30);
            AwConfig.Alarm.CAL[4] = 77;
            Assert.True(dbConfig.Save());

            // The in-memory values are overwritten so that the asserts below pass only if Load
            // brings the saved ones back.
            AwConfig.Radio.Port1name = "COM1";
            AwConfig.View.Period2 = Color.Red;
            AwConfig.Alarm.CAL[4] = 0;
            Assert.Equal(dbConfig.dbStates.valid, dbConfig.Init<AwConfig>());
            Assert.True(dbConfig.Load(false));

            Assert.Equal("/dev/ttyUSB3", AwConfig.Radio.Port1name);
            // Compared through ToArgb, since Color equality also weighs how a colour was created,
            // not only its four channels.
            Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), AwConfig.View.Period2.ToArgb());
            Assert.Equal(77, AwConfig.Alarm.CAL[4]);
        }

        [Fact]
        public void ADamagedSettingsFileIsRestoredFromItsBackup()
        {
            dbConfig.Init<AwConfig>();
            AwConfig.Radio.Port1name = "/dev/ttyUSB3";
            Assert.True(dbConfig.Save());
            Assert.True(dbConfig.Backup());
            // One changed letter in a setting's name: the file still opens, but its table and index
            // no longer agree.
            byte[] file = File.ReadAllBytes(dbConfig.dbFileName);
            // ASCII decoding keeps one character per byte, so the string index of the first
            // Port1name is also its byte offset; its P becomes Q.
            file[Encoding.ASCII.GetString(file).IndexOf("Port1name")] = (byte)'Q';
            File.WriteAllBytes(dbConfig.dbFileName, file);

            AwConfig.Radio.Port1name = "COM1";
            // With the main file damaged and a backup present, Init must report validBackup, and
            // Load then restores the value saved before the damage.
            Assert.Equal(dbConfig.dbStates.validBackup, dbConfig.Init<AwConfig>());
            Assert.True(dbConfig.Load(false));
            Assert.Equal("/dev/ttyUSB3", AwConfig.Radio.Port1name);
        }

        [Fact]
        public void OldIniFileIsImported()
        {
            var old = new ConfigSaver();
            old.Radio.Port1name = "COM7";
            old.Radio.Baud1 = 19200;
            old.Email.Server = "127.0.0.1";
            byte[] file = old.Serialize();

            var read = new ConfigSaver();
            Assert.True(read.DeSerialize(file));
            dbConfig.Init<AwConfig>();
            Assert.True(dbConfig.Import(read));
            Assert.Equal("COM7", AwConfig.Radio.Port1name);
            Assert.Equal(19200, AwConfig.Radio.Baud1);
            Assert.Equal("127.0.0.1", AwConfig.Email.Server);

            // Flipping every bit of byte 100 of the serialized form must make DeSerialize refuse
            // it and return false.
            file[100] ^= 0xFF;
            Assert.False(new ConfigSaver().DeSerialize(file));
        }

        [Fact]
        public void StreamCrcEqualsTableCrc()
        {
            byte[] data = Encoding.ASCII.GetBytes("123456789");
            var crc = new CRC(0xFFFF);
            ulong whole = crc.crctable(data, 0, data.Length);
            // The expected value is fixed for this input and the 0xFFFF seed, so any change to the
            // table or the seed fails here.
            Assert.Equal(0x29B1UL, whole);

            crc.NewStream();
            foreach (byte b in data) crc.WriteStream(b);
            // After NewStream, feeding the same nine bytes one at a time must end at the value the
            // table gives for the whole buffer.
            Assert.Equal(whole, crc.CRCstream());
            // Starting at offset 1 leaves out the leading '1', so the result must differ; this
            // shows the offset and length are used.
            Assert.NotEqual(whole, crc.crctable(data, 1, data.Length - 1));
        }
    }
}
