using System.Runtime.InteropServices;
namespace ZALNENO
{
public class ConfigBuilder2630
{
public ConfigBuilder2630()
{
}

}

/// <summary>
/// Values are powers of two, so several attachments can be combined as bit flags; None (0) means no
/// attachment.
/// </summary>
public enum AttachStates
{
None = 0,
Buoy1 = 1,
Buoy2 = 2,
Buoy2Circulate = 4,
Remote = 8,
}

/// <summary>
/// Values are not contiguous: 15 to 19 and 28 to 49 are unused, so code must not treat a state as
/// an array index or loop over a range.
/// </summary>
public enum BuoyStates
{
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
RockStep1 = 20,
RockStep2 = 21,
RockStep3 = 22,
RockStep4 = 23,
RockStep5 = 24,
RockStep6 = 25,
RockStep7 = 26,
RockStep8 = 27,
ProbeCheck = 50,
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
AttachStates Attachments(int Aerator);
[return: MarshalAs(UnmanagedType.U1)]
bool RunningNoCommand(int Aerator);
}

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
future3 = 71,
}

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
}

public enum SystemTypeM
{
None = 0,
Quaroza = 1,
Norvizo = 2,
Both = 3,
}

/// <summary>
/// The values rise in order, so priorities can be compared numerically.
/// </summary>
public enum alarmPriorities
{
inactive = 0,
cornerYellow_L0 = 1,
cornerRed_L0 = 2,
cornerLed_L0_ACK = 3,
cornerLed_L4_ACK = 4,
level_2_alert_L1 = 5,
generator_L2 = 6,
level_1_alert_L3 = 7,
critical_alarm_L4 = 8,
seineMode_L5 = 9,
critical_flash_L6 = 10,
critical_super_L7 = 11,
maintenance_L8 = 12,
/// <summary>
/// len equals the count of the real priorities (0 to 12) and can size arrays indexed by priority;
/// it must stay last.
/// </summary>
len = 13,
}
}
