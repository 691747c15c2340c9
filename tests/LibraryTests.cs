/*
 * Tests the controller data library without the window. StatusRecord builds the raw bytes of a
 * status record, and the three status structures decode them into one pond of a DispInfo. The
 * other tests check the bytes of a poll request, alarm acknowledgement, poll history, the pond
 * name and ID fields, settings checksums, packed dates, and where alarm bits sit in the descriptor
 * table.
 */
using System;
using Xunit;
using ZALNENO;

namespace Quaroza.Tests
{
    /// <summary>The controller data library as the program uses it.</summary>
    public class LibraryTests
    {
        /// <summary>
        /// A status record as a controller sends it: DO 7.50, temperature 21.5, aerator 1 running at
        /// 12.3 A, low DO alarm on buoy 1. The "StaE" record puts the aerator words at 34, the
        /// later records at 32, and those carry a checksum.
        /// </summary>
        internal static byte[] StatusRecord(int length, int aerators, ushort version)
        {
            // The record starts zero-filled, so every field the test does not set decodes as 0.
            byte[] record = new byte[length];
            var alarms = new ALARMS(0UL);
            alarms.LowDo(0, true);
            // The alarm word, with only buoy 1's low-DO bit set, is copied in at offset 8.
            BitConverter.GetBytes(alarms.Allbits).CopyTo(record, 8);
            // DO is stored in hundredths: 750 reads as 7.50. The temperature below is in tenths:
            // 215 reads as 21.5.
            BitConverter.GetBytes((ushort)750).CopyTo(record, 24);
            BitConverter.GetBytes((short)215).CopyTo(record, 28);
            // 123 | 1 << 14 is 16507: the amps value 123 sits in the low bits, with bit 14 set
            // beside it.
            BitConverter.GetBytes((ushort)(123 | 1 << 14)).CopyTo(record, aerators);
            // The version goes at offset 32 in the 96-byte record and at offset 2 in the others.
            // For example, ExtStatus carries 2010 at 32, just before its aerator words at 34.
            BitConverter.GetBytes(version).CopyTo(record, length == 96 ? 32 : 2);
            // The checksum is written last so that it covers every field set above. For an 88-byte
            // record it covers bytes 0 to 85 and is stored at 86.
            if (length != 96)
                unsafe
                {
                    fixed (byte* p = record)
                        BitConverter.GetBytes(UTLS.ComputeChecksum((sbyte*)p, length - 2)).CopyTo(record, length - 2);
                }
            return record;
        }

        [Theory]
        [InlineData("ExtStatus")]
        [InlineData("ExtStatusV1")]
        [InlineData("Gen2Status")]
        public void EachStatusRecordDecodesIntoThePondIcon(string format)
        {
            // Two ponds, and only pond 1 is filled, so the final assertion can check that pond 0
            // stays at 0.
            var info = new DispInfo(2);
            switch (format)
            {
                case "ExtStatus":
                    var ext = new ExtStatus(StatusRecord(96, 34, 2010), 0);
                    info.SetFromQuarozaStruct(1, ref ext, -60, true);
                    break;
                case "ExtStatusV1":
                    var v1 = new ExtStatusV1(StatusRecord(88, 32, 2120), 0);
                    // CrcValid recomputes the checksum that StatusRecord stored, so a change in
                    // where it sits or what it covers makes this fail.
                    Assert.True(v1.CrcValid());
                    info.SetFromQuarozaStruct(1, ref v1, -60);
                    break;
                default:
                    var gen2 = new Gen2Status(StatusRecord(92, 32, 10220), 0);
                    Assert.True(gen2.CrcValid());
                    info.SetFromGen2Struct(1, ref gen2, -60);
                    // The Gen2 record's version 10220 must come through as the pond's firmware
                    // value.
                    Assert.Equal(10220u, info.Pond[1].firmware2630);
                    break;
            }

            var pond = info.Pond[1];
            Assert.Equal(750, pond.get_DO(0));
            Assert.Equal(215, pond.get_Temp(0));
            Assert.Equal(123, pond.AeratorAmps(0));
            Assert.Equal(UTLS.IndicatorColors.green, pond.Indicators(0));
            // The bit is found through BitInfo.Loc rather than by a fixed number, so this holds
            // even if the table moves it.
            Assert.True(pond.AL_Values.get_Bit(info.BitInfo.Loc(Names.Low_do)));
            Assert.False(pond.CommunicationError);
            Assert.Equal(0, info.Pond[0].get_DO(0));
        }

        [Fact]
        public void StatusPollRequestBytes()
        {
            // The expected bytes are four ASCII letters, then the command code, then 187 and 5 as
            // given, and the final true as 1.
            var poll = new CMD(3, CMD.Top.Read, CMD.cmd.Exstatus2, 187, 5, true);
            Assert.Equal(new byte[] { (byte)'A', (byte)'E', (byte)'R', (byte)'r', (byte)CMD.cmd.Exstatus2, 187, 5, 1 }, poll.CmdStr());
        }

        [Fact]
        public void AlarmsCountAsHandledOnlyOnceAcknowledged()
        {
            // A fresh pond has no alarm bits set, so it counts as all OK.
            var info = new DispInfo(1);
            Assert.True(info.CheckAllAlarmOK(0));
            int lowDo = info.BitInfo.Loc(Names.Low_do);
            // Raising low DO fails the alarm check but not the alert check. Setting the same bit
            // in AL_OK, as an acknowledgement, makes the alarm check pass again.
            info.Pond[0].AL_Values.set_Bit(lowDo, true);
            Assert.False(info.CheckAllAlarmOK(0));
            Assert.True(info.CheckAllAlertOK(0));
            info.Pond[0].AL_OK.set_Bit(lowDo, true);
            Assert.True(info.CheckAllAlarmOK(0));
        }

        [Fact]
        public void APondThatMissedItsLast64PollsShowsNoneAnswered()
        {
            var info = new DispInfo(1);
            // 64 failed polls in a row take the answered share down to 0 percent.
            for (int i = 0; i < 64; i++)
                info.Pond[0].SetPollStatus(false);
            Assert.Equal(0, info.Pond[0].PollPercent);
        }

        [Fact]
        public void PondNameAndIdReadBack()
        {
            // CopyIn gives pond 2 a zero-filled 428-byte block before its fields are written.
            var config = new PondConfig(3);
            config.Pond[2].CopyIn = new byte[428];
            config.Pond[2].Name = "North pond äé";
            config.Pond[2].PondID = 1695;
            Assert.Equal("North pond äé", config.Pond[2].Name);
            Assert.Equal("12F", config.Pond[2].Pond_ID);

            // Only the first 15 characters are kept ("A name longer t"), and renaming leaves the
            // ID as it was.
            config.Pond[2].Name = "A name longer than the field";
            Assert.Equal("A name longer t", config.Pond[2].Name);
            Assert.Equal("12F", config.Pond[2].Pond_ID);
        }

        [Fact]
        public void SettingsChecksumsFollowTheBytes()
        {
            // The structure is laid over SizeOf zero bytes. After SetCRC, flipping bit 0 of byte 3
            // in a copy makes that copy's checksum fail.
            var points = new SetPoints(new byte[SetPoints.SizeOf()], 0);
            points.SetCRC();
            Assert.True(points.CrcValid());
            byte[] changed = points.ArrayFromStruct();
            changed[3] ^= 1;
            Assert.False(new SetPoints(changed, 0).CrcValid());

            byte[] raw = new byte[Timers.SizeOf()];
            // One non-zero byte at offset 96 means the unstamped block fails CrcValid until SetCRC
            // runs. Changing byte 100 afterwards breaks it again.
            raw[96] = 0x21;
            var timers = new Timers(raw, 0);
            Assert.False(timers.CrcValid());
            timers.SetCRC();
            Assert.True(timers.CrcValid());
            byte[] timerBytes = timers.ArrayFromStruct();
            timerBytes[100] = 7;
            Assert.False(new Timers(timerBytes, 0).CrcValid());
        }

        [Fact]
        public void PackedDatesReadBack()
        {
            var when = new DateTime(2024, 5, 6, 7, 8, 9);
            var set = new TimeSet();
            set.SetTime(when);
            Assert.Equal(when, set.TimeDate());

            var gmt = new GmtTimeSet();
            // With these arguments, TimeDate returns the time given and TimeDateBox returns it 4
            // hours earlier: 07:08:09 becomes 03:08:09.
            gmt.SetUtcTime(when, 5, true);
            Assert.Equal(when, gmt.TimeDate());
            Assert.Equal(when.AddHours(-4), gmt.TimeDateBox());

            // A log entry keeps the time it is given in its own base, on a machine whose zone is
            // not UTC: local when not flagged UTC; flagged, it takes UTC and shows local time.
            string zone = Environment.GetEnvironmentVariable("TZ");
            // Setting TZ and clearing TimeZoneInfo's cache makes the local zone Chicago, which is
            // UTC-5 in May. So a time of 07:08 taken as UTC shows as 02:08 local, as the assertion
            // below checks.
            Environment.SetEnvironmentVariable("TZ", "America/Chicago");
            TimeZoneInfo.ClearCachedData();
            try
            {
                using (var log = new ComputerLog())
                {
                    log.Log[0].TimeDate = when;
                    Assert.Equal(when, log.Log[0].TimeDate);
                    log.Log[1].UTC = true;
                    log.Log[1].TimeDate = when;
                    Assert.Equal(when.AddHours(-5), log.Log[1].TimeDate);
                }
            }
            finally
            {
                // Restored in finally, so later tests see the original zone even if an assertion
                // failed. A null value removes the variable.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void DescriptorBitsSitWhereTheTableSays()
        {
            // The positions are fixed numbers, so any reordering of the descriptor table fails
            // here.
            var bits = new DispInfo(1).BitInfo;
            Assert.Equal(0, bits.Loc(Names.AeratorLow));
            Assert.Equal(12, bits.Loc(Names.AeratorHigh));
            Assert.Equal(24, bits.Loc(Names.TestLow));
            Assert.Equal(63, bits.Loc(Names.SystemError));
            Assert.Equal(127, bits.Loc(Names.future3));
            Assert.Equal(172, bits.Loc(Names.Space20));
        }
    }
}
