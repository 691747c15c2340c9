/*
 * Defines the numeric codes a monitor uses for attachments, buoy states, alarm and alert names,
 * problem types, radio modes, system types and alarm priorities, plus an interface that returns
 * per-unit readings using some of them. ConfigBuilder2630.Serialize checks the CRC of six
 * configuration blocks and joins the firmware number and those blocks into one byte array. Most
 * enums list aliases that share a value with a main member. Code that stores, compares or switches
 * on these values works with the numbers, and the aliases are alternate spellings of the same
 * number.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
namespace ZALNENO
{
/// <summary>
/// Holds no state, and the constructor does nothing, so Serialize can be called without creating an
/// instance.
/// </summary>
public class ConfigBuilder2630
{
public ConfigBuilder2630()
{
}

/// <summary>
/// The .2630 config file: the firmware number (4 bytes, little-endian), then the six blocks in
/// argument order. Returns null when any block fails its CRC.
/// </summary>
public static byte[] Serialize(uint firmware, SetPoints2630 setPoints, SysConf2630 system, Timers timers, AlertConf2630 alerts, SolarMixers mixers, SmartAeration smartAeration)
{
// All six CRCs are checked before any bytes are built, so a bad block produces no partial output.
// The || chain stops at the first failing block, and later blocks are not checked.
if (!setPoints.CrcValid() || !system.CrcValid() || !timers.CrcValid() || !alerts.CrcValid() || !mixers.CrcValid() || !smartAeration.CrcValid())
{
// A null result is how a CRC failure is reported, so callers must test for null before writing or
// sending the array.
return null;
}
// The output length is 4 plus the six block lengths, and each block's offset depends on the sizes
// of the blocks before it. For example, firmware 5 on a little-endian host gives bytes 05 00 00
// 00, and setPoints then starts at offset 4. Reordering the Concat calls moves every later block.
return BitConverter.GetBytes(firmware).Concat(setPoints.ArrayFromStruct()).Concat(system.ArrayFromStruct()).Concat(timers.ArrayFromStruct())
.Concat(alerts.ArrayFromStruct()).Concat(mixers.ArrayFromStruct()).Concat(smartAeration.ArrayFromStruct()).ToArray();
}

}

/// <summary>
/// Values are powers of two, so several attachments can be combined as bit flags; None (0) means no
/// attachment.
/// </summary>
public enum AttachStates
{
/// <summary>
/// Because no [Flags] attribute is applied, a combination such as Buoy1 | Buoy2 (3) matches no
/// member, and ToString returns "3" instead of a name.
/// </summary>
None = 0,
Buoy1 = 1,
Buoy2 = 2,
Buoy2Circulate = 4,
Remote = 8,
/// <summary>
/// These aliases are the same numbers as None, Buoy1 and Buoy2, so == treats Inactive and None as
/// equal.
/// </summary>
Inactive = None, buoy1 = Buoy1, buoy2 = Buoy2,
}

/// <summary>
/// Values are not contiguous: 15 to 19 and 28 to 49 are unused, so code must not treat a state as
/// an array index or loop over a range.
/// </summary>
public enum BuoyStates
{
/// <summary>
/// stop is 0, so a BuoyStates field that was never assigned reads as stop.
/// </summary>
stop = 0,
startT = 1,
RelayTest = 2,
runT = 3,
WaitT = 4,
testT = 5,
startC = 6,
RelayCal = 7,
runC = 8,
WaitC = 9,
testC = 10,
PostRunPause = 11,
PostRunC = 12,
TestTimeout = 13,
CalTimeout = 14,
/// <summary>
/// The eight rock steps are consecutive, 20 to 27, so a value in that range is always one of them.
/// </summary>
RockStep1 = 20,
RockStep2 = 21,
RockStep3 = 22,
RockStep4 = 23,
RockStep5 = 24,
RockStep6 = 25,
RockStep7 = 26,
RockStep8 = 27,
/// <summary>
/// ProbeCheck (50) is the highest state.
/// </summary>
ProbeCheck = 50,
// Spellings used by callers written against other generations (see the README, "Name judgements").
STOPPED = stop, Stopped = stop,
/// <summary>
/// A switch cannot have case labels for two names with the same value, such as startT and
/// START_TEST; the compiler rejects them as duplicates.
/// </summary>
START_TEST = startT, StartTest = startT,
TEST_RELAY = RelayTest, TestDoRelay = RelayTest,
RUN_TEST = runT, RunTest = runT,
SETTLE_TEST = WaitT, SettleTest = WaitT,
TEST_SAMPLING = testT, TestSampling = testT,
START_CAL = startC, StartCalibrate = startC,
CAL_RELAY = RelayCal, CalDoRelay = RelayCal,
RUN_CAL = runC, RunCalibrate = runC,
SETTLE_CAL = WaitC, CalSettle = WaitC,
SAMPLING_CAL = testC, CalSampling = testC,
POST_RUN_PAUSE = PostRunPause,
POST_RUN_CAL = PostRunC, PostRunCalibrate = PostRunC,
TEST_PUMP_TIMEOUT = TestTimeout, PCTestPumpTimeout = TestTimeout,
CAL_PUMP_TIMEOUT = CalTimeout, PCCalPumpTimeout = CalTimeout,
ROCK_STEP_1 = RockStep1, DORockStep1 = RockStep1, ROCK_STEP_2 = RockStep2, DORockStep2 = RockStep2,
ROCK_STEP_3 = RockStep3, DORockStep3 = RockStep3, ROCK_STEP_4 = RockStep4, DORockStep4 = RockStep4,
ROCK_STEP_5 = RockStep5, DORockStep5 = RockStep5, ROCK_STEP_6 = RockStep6, DORockStep6 = RockStep6,
ROCK_STEP_7 = RockStep7, DORockStep7 = RockStep7, ROCK_STEP_8 = RockStep8, DORockStep8 = RockStep8,
}

/// <summary>
/// Methods taking a Buoy or Aerator number return that unit's reading; the valid range of the index
/// is set by the implementation.
/// </summary>
public interface I_MonitorStatus
{
ushort DO(int Buoy);
ushort DampenedDO(int Buoy);
BuoyStates BuoyState(int Buoy);
/// <summary>
/// WT returns a signed short, so it can hold negative values, unlike the ushort DO readings.
/// </summary>
short WT(int Buoy);
/// <summary>
/// The bool return is marshalled as a single byte, so the native side must return a one-byte
/// boolean rather than a four-byte one.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
bool AeratorRunning(int Aerator);
int AeratorAmps(int Aerator);
ALARMS AlarmObj();
ALERTS AlertObj();
[return: MarshalAs(UnmanagedType.U1)]
bool MaintMode();
[return: MarshalAs(UnmanagedType.U1)]
bool DampDoActive();
int TestAmps(int Buoy);
int CalAmps(int Buoy);
int RolloverMissing(int Buoy);
RfModes RfMode();
int RfDly();
int IntVersion();
[return: MarshalAs(UnmanagedType.U1)]
bool GeneratorOn();
[return: MarshalAs(UnmanagedType.U1)]
bool SeineMode();
[return: MarshalAs(UnmanagedType.U1)]
bool Buoy1Off();
[return: MarshalAs(UnmanagedType.U1)]
bool Buoy2Off();
/// <summary>
/// The result may combine several AttachStates flags, so test a single attachment with a bitwise
/// &amp; and not with ==.
/// </summary>
AttachStates Attachments(int Aerator);
[return: MarshalAs(UnmanagedType.U1)]
bool RunningNoCommand(int Aerator);
}

/// <summary>
/// None is 0, so an unassigned ItemType reads as None.
/// </summary>
public enum ItemType
{
None = 0,
Alert = 1,
Alarm = 2,
Notification = 3,
}

/// <summary>
/// Values are fixed numbers that may be stored or sent outside the program, so existing entries
/// must keep their values and new ones take unused numbers.
/// </summary>
public enum Names
{
/// <summary>
/// AeratorLow is 0, so an unassigned Names field reads as AeratorLow, not as an empty or unknown
/// name.
/// </summary>
AeratorLow = 0,
AeratorHigh = 1,
TestLow = 2,
TestHigh = 3,
CalLow = 4,
CalHigh = 5,
AmpSensor = 6,
Low_do = 7,
ProbeRange = 8,
Power_is_off = 9,
Battery = 10,
Clock = 11,
PowerSupply = 12,
ProbeTestSanity = 13,
ProbeCalSanity = 14,
UnlinkedRemote = 15,
LastAeratorDown = 16,
AeratorMid = 17,
TestMid = 18,
CalMid = 19,
IntLowDo = 20,
BuoyService = 21,
CableTemp = 22,
CableProbe = 23,
ProbeUnstable = 24,
TempRange = 25,
WaterInBuoy = 26,
RapidDo = 27,
Prior24 = 28,
RunningNoCmd = 29,
Co2 = 30,
Barometer = 31,
Generator = 32,
Bromine = 33,
Space5 = 34,
Space6 = 35,
E1 = 36,
E2 = 37,
E3 = 38,
E4 = 39,
UOV = 40,
C1 = 41,
C2 = 42,
C3 = 43,
ERSP = 44,
ERCP = 45,
DigitalInputError = 46,
CABL = 47,
FirmWareGlitch = 48,
Space7 = 49,
NorvizoLowDo = 50,
NorvizoIntLowDo = 51,
NorvizoLowAmps = 52,
NorvizoHighAmps = 53,
Maintenance = 54,
NoPolls = 55,
ClockSync = 56,
ComError = 57,
OutTest = 58,
DoReAlarm = 59,
SeineMode = 60,
ReturnedPoll = 61,
LinePowerOn = 62,
CompLowBatt = 63,
Space20 = 64,
future2 = 65,
CriticalAeration = 66,
SystemError = 67,
NeutralHigh = 68,
CoinCell = 69,
configErr = 70,
/// <summary>
/// future3 (71) is the highest main value. Every name after it is an alias that reuses one of the
/// numbers 0 to 71.
/// </summary>
future3 = 71,
// Spellings used by callers written against other generations, joined by meaning to the
// member above that they name (see the README, "Name judgements").
LowAmp = AeratorLow, HighLow = AeratorLow, Lowamp = AeratorLow, HIGH_LOW_NO_RELAY_AMPS_PRIOR_0 = AeratorLow, AL_aeratorFail01Limit = AeratorLow, Amp_User_Low = AeratorLow,
/// <summary>
/// When a value has several names, Enum.GetName and ToString may return any of them. Enum.Parse
/// accepts every alias and yields the shared number, so text round-trips only by number.
/// </summary>
HighAmp = AeratorHigh, HighOver = AeratorHigh, Aerator_RM_Overamp = AeratorHigh, OVER_AMPS_PRIOR_1 = AeratorHigh, AL_aeratorOverAmpLimit = AeratorHigh, Amp_User_High = AeratorHigh,
TestLowAmp = TestLow, HighLow3 = TestLow, Test_Lowamp = TestLow, Buoy_Bad_Low = TestLow,
TestOverLoad = TestHigh, HighOver3 = TestHigh, Test_Overamp_Reset = TestHigh, Buoy_Bad_High = TestHigh,
CalLowAmp = CalLow, HighLow2 = CalLow, Cal_Lowamp = CalLow, DO_Uncal_Low = CalLow,
CalOverLoad = CalHigh, HighOver2 = CalHigh, Cal_Overamp_Reset = CalHigh, DO_Uncal_High = CalHigh,
SensorError = AmpSensor, HighSensor = AmpSensor, On_Hand_Ro = AmpSensor, NO_AMP_SENSOR_PRIOR_6 = AmpSensor, Amp_Hardware_Fault = AmpSensor, AL_Starter = AmpSensor,
TooLow = Low_do, LowDo1 = Low_do, Low_DO = Low_do, DO_Low = Low_do,
Probe_Out_of_Range = ProbeRange, SCalOutOfRange = ProbeRange, DO_Hardware_Fault = ProbeRange,
LinePower = Power_is_off, LinePowerOff = Power_is_off, No_Line_Power = Power_is_off, MAINS_POWER_LOST = Power_is_off, PowerOff = Power_is_off, Mains_Power_Loss = Power_is_off, AL_Power = Power_is_off,
BatteryProblem = Battery, Power_fail = Battery, Battery_Low = Battery,
ClockProblem = Clock, Time_Set_Err = Clock, Computer_Time = Clock,
/// <summary>
/// The name battery (lower case) is PowerSupply (12), while Battery is 10, so text that differs
/// only in case maps to different numbers.
/// </summary>
Power_SupplyProblem = PowerSupply, PowerAlert = PowerSupply, battery = PowerSupply, Transformer_Fault = PowerSupply, AL_Ups = PowerSupply,
Probe_Unresponsive = ProbeTestSanity, SCalNoResponse = ProbeTestSanity, Seriously_Wrong = ProbeTestSanity, Weak_Link = ProbeTestSanity,
CalChange_Excessive = ProbeCalSanity, CalDrift = ProbeCalSanity, Big_Diff_Between = ProbeCalSanity, DO_Cal_Change = ProbeCalSanity,
UnlinkedSlave = UnlinkedRemote, Can_Err_CAL = UnlinkedRemote, Remote_Lost = UnlinkedRemote,
AtLeastOneAeratorOff = LastAeratorDown, LastRemote = LastAeratorDown, Last_Aerator = LastAeratorDown,
OverLoad = AeratorMid, HighManual = AeratorMid, Ovr_Amp = AeratorMid, Amp_User_Middle = AeratorMid,
TestHighAmp = TestMid, HighManual3 = TestMid, Test_High_Amps = TestMid, Buoy_Bad_Mid = TestMid,
CalHighAmp = CalMid, HighManual2 = CalMid, Cal_High_Amps = CalMid, DO_Uncal_Middle = CalMid,
IntermediatelyLow = IntLowDo, LowIntermediate = IntLowDo, Int_Low_DO = IntLowDo, Int_DO_Low = IntLowDo, AL_OxygenWarningLimit = IntLowDo,
CalLowVoltageProblem = BuoyService, SCalVolt = BuoyService, Low_TrameVolt = BuoyService, Buoy_Service = BuoyService,
CalTemperatureSignalProblem = CableTemp, SCalT2 = CableTemp, Buoy_Temp_Q = CableTemp, Temperature_Wire = CableTemp,
CalProbeSignalProblem = CableProbe, SCalSignal = CableProbe, Buoy_Read_Q = CableProbe, DO_Wire = CableProbe,
ProbeInstabilityProblem = ProbeUnstable, SCalUnstable = ProbeUnstable, Unstable_Probe = ProbeUnstable, DO_Wild = ProbeUnstable,
Temperature_Out_of_Range = TempRange, SCalT1 = TempRange, Water_Temperature = TempRange, Temp_Range = TempRange, AL_Temperature = TempRange,
WaterDetected = WaterInBuoy, Buos_Pressure = WaterInBuoy, Humidity = WaterInBuoy, AL_Humidity = WaterInBuoy,
RapidTrendDown = RapidDo, DoTrend = RapidDo, Rapid_Trend = RapidDo, Fast_DO = RapidDo,
Prior24Comparison = Prior24, Velocity = Prior24, Prior_24 = Prior24,
OnHand = RunningNoCmd, AeratorOnHand = RunningNoCmd, Aerator_On_Hand = RunningNoCmd,
CO2Problem = Co2, CO2 = Co2, DO_Volts_Bad = Co2,
BarometerOutRange = Barometer, Low_RunMo = Barometer, Baro_Range = Barometer,
GenPower = Generator, Generator_ON = Generator, Generator_Run = Generator, AL_Generator = Generator,
BromineProblem = Bromine, SCalBromine = Bromine, Bromine_Alarm = Bromine, Bromine_Low = Bromine,
EPUVoltageError = E1, Can_Err_E1 = E1, Norvizo_RapidCal = E1,
EPUTemperatureError = E2, Can_Err_E2 = E2, Norvizo_BuoyPump = E2,
EPUTemperaturePointError = E3, Can_Err_E3 = E3, Norvizo_PhaseLow = E3,
EPUADCError = E4, Can_Err_E4 = E4, Norvizo_DO_Error = E4,
Maintenance_Alert = UOV, ServiceAlarm = UOV, Norvizo_Surge = UOV,
CalVoltageStabilityProblem = C1, SCal1 = C1, Health_Bit_1 = C1, Norvizo_Surge_PG = C1,
CalTemperatureStabilityProblem = C2, SCal2 = C2, Health_Bit_2 = C2, Norvizo_ProbeBad = C2,
ADCResponseProblem = C3, SCal3 = C3, Health_Bit_3 = C3, Norvizo_Ref_Bad = C3,
EPURegulatedSamplePump = ERSP, SPumpError = ERSP, SMP_Pump_Err = ERSP, Norvizo_Low_RPM = ERSP,
EPURegulatedCalPump = ERCP, SCalPumpError = ERCP, CAL_Pump_Err = ERCP, Norvizo_High_RPM = ERCP,
DigitalInProblem = DigitalInputError, DigIn = DigitalInputError, Door_chimed = DigitalInputError, Norvizo_Digital = DigitalInputError,
Any_Cable_Error = CABL, SCalCable = CABL, Health_Bit_7 = CABL, BUOY_NO_COM_1_47 = CABL, Cable_Error = CABL,
AWTypeProblem = FirmWareGlitch, ClostOutUnknown = FirmWareGlitch, FirmwareVersion = FirmWareGlitch, Firmware_Glitch = FirmWareGlitch, AL_PendingOxygenLimit = FirmWareGlitch,
Seriously_Low_Oxygen = NorvizoLowDo, BuoyLowDo = NorvizoLowDo, Muffin_Light = NorvizoLowDo, Norvizo_Low_DO = NorvizoLowDo,
OxygenLow_Alert = NorvizoIntLowDo, BuoyLowIntermediate = NorvizoIntLowDo, Norvizo_Int_DO_Low = NorvizoIntLowDo,
LowAmp_Alert = NorvizoLowAmps, InadequateAmp = NorvizoLowAmps, Norvizo_Low_Amp = NorvizoLowAmps,
HighAmp_Alert = NorvizoHighAmps, ExcessAmp = NorvizoHighAmps, Norvizo_High_Amp = NorvizoHighAmps,
ServiceClock = Maintenance, Service_Alert = Maintenance, NumberFormat = Maintenance,
CommunicationError = NoPolls, COMMUNICATION_ERROR = NoPolls, Failures = NoPolls,
ClockOutOfSync = ClockSync, ClockAlert = ClockSync, Aer_TOD_Sync = ClockSync,
CommunicationError_Alert = ComError, NoPoll = ComError, Switch_Alarm = ComError, RADIO_FAIL = ComError, Radio_Removed = ComError,
TestForQueued = OutTest, Test = OutTest, Test_no_Buffer = OutTest, Force_Polls = OutTest,
SevereDO_Alarm = DoReAlarm, LowCritical = DoReAlarm, DO_Relow = DoReAlarm,
Seine_Mode = SeineMode, Seiner = SeineMode,
ExternalDevice = ReturnedPoll, PollReset = ReturnedPoll, Reset_Delay = ReturnedPoll,
BackOnLinePower = LinePowerOn, Mains_OK = LinePowerOn,
PC_Battery_Low = CompLowBatt,
Dclost = CriticalAeration, lowerWarning = CriticalAeration, Aeration_Critical = CriticalAeration,
HardwareError = SystemError, Electronics = SystemError,
NeutralVoltage = NeutralHigh, HighNvError = NeutralHigh, Neutral_High = NeutralHigh,
BatteryVoltage = CoinCell, LowClockBattery = CoinCell, Clock_Battery_Low = CoinCell,
DefaultConfigs = configErr, UsingDefaults = configErr, New_Config = configErr,
}

/// <summary>
/// The real problem types run 0 to 15 without gaps, so none (16) equals their count.
/// </summary>
public enum ProblemType
{
LowDo = 0,
LinePower = 1,
System = 2,
LowBattery = 3,
Resets = 4,
ProbeRange = 5,
IntLowDo = 6,
RapidTrend = 7,
Prior24 = 8,
RunNoCmd = 9,
BuoyService = 10,
SensorError = 11,
HighAmps = 12,
NoPolls = 13,
MaintTimeout = 14,
OutTest = 15,
/// <summary>
/// none is the last value (16), not zero, so a default ProblemType is LowDo.
/// </summary>
none = 16,
}

public enum RfModes
{
None = 0,
Repeater = 1,
RepeaterEnd = 2,
/// <summary>
/// repeater is an alias of Repeater (1), and Node and node are both aliases of RepeaterEnd (2).
/// Comparing against any spelling matches the same mode.
/// </summary>
repeater = Repeater, Node = RepeaterEnd, node = RepeaterEnd,
}

public enum SystemTypeM
{
None = 0,
Quaroza = 1,
Norvizo = 2,
/// <summary>
/// Both (3) is the bitwise OR of 1 and 2, so a test like (type &amp; value) != 0 for either single
/// type also holds for Both.
/// </summary>
Both = 3,
/// <summary>
/// US_NO is an alias of None (0), so it is also the default SystemTypeM value.
/// </summary>
US_NO = None,
}

/// <summary>
/// The values rise in order, so priorities can be compared numerically.
/// </summary>
public enum alarmPriorities
{
/// <summary>
/// inactive is 0, the lowest priority and the default for an unassigned field.
/// </summary>
inactive = 0,
cornerYellow_L0 = 1,
cornerRed_L0 = 2,
cornerLed_L0_ACK = 3,
cornerLed_L4_ACK = 4,
/// <summary>
/// Ordering follows the numeric values, not the L number in a name. For example, cornerLed_L4_ACK
/// (4) is below level_2_alert_L1 (5).
/// </summary>
level_2_alert_L1 = 5,
generator_L2 = 6,
level_1_alert_L3 = 7,
critical_alarm_L4 = 8,
/// <summary>
/// seineMode_L5 (9) outranks critical_alarm_L4 (8) when priorities are compared numerically.
/// </summary>
seineMode_L5 = 9,
critical_flash_L6 = 10,
critical_super_L7 = 11,
/// <summary>
/// maintenance_L8 (12) is the highest real priority, so a maximum over several active priorities
/// picks it over any critical value.
/// </summary>
maintenance_L8 = 12,
// Spellings used by callers written against other generations (see the README, "Name judgements").
bit_alert = cornerYellow_L0,
bit_alarm = cornerRed_L0,
bit_lowox_alarm = cornerLed_L0_ACK, HIGH_RISK_03 = cornerLed_L0_ACK,
bit_lca_alarm = cornerLed_L4_ACK, NO_COMM_04 = cornerLed_L4_ACK,
/// <summary>
/// The short aliases rise with their targets: warning is 5, alarm is 7, veryLow is 8 and critical
/// is 11.
/// </summary>
bit_pin_alert = level_2_alert_L1, DO_ALARMS_05 = level_2_alert_L1, warning = level_2_alert_L1,
bit_pin_lowox_Pending_alarm = level_1_alert_L3, SENSOR_FDTD_07 = level_1_alert_L3, alarm = level_1_alert_L3,
bit_pin_Pending_alarm = critical_alarm_L4, NO_POLL_08 = critical_alarm_L4, veryLow = critical_alarm_L4,
bit_hl_alarm = critical_flash_L6, COMM_INT_FAULT_0E_0F = critical_flash_L6,
bit_lockout = critical_super_L7, COMM_IP_FAULT_0F = critical_super_L7, critical = critical_super_L7,
/// <summary>
/// len equals the count of the real priorities (0 to 12) and can size arrays indexed by priority;
/// it must stay last.
/// </summary>
len = 13,
}
}
