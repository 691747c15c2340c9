using Names = ZALNENO.Names;

namespace Quaroza
{
    /// <summary>
    /// Message keys of the alarms the PC and the cabinet raise, as My_Alarms names them: each is
    /// another name for the ZALNENO.Names value it means, so they can serve as case labels in a
    /// switch on Names.
    /// </summary>
    public static class CabinetKey
    {
        public const Names NO_POLLS_RETURNED = Names.NoPolls;
        public const Names POLLING_ACTIVE = Names.ReturnedPoll;
        public const Names CLOCK_MISMATCH = Names.ClockSync;
        // The maintenance time-out: polls come back but the pond's data is stale, which marks a
        // communication error (the alert-level companion of NoPolls).
        public const Names POLLS_ERROR = Names.ComError;
        // No radio connected to the PC; its message setting is the communication-error one.
        public const Names NO_COMM_ERROR = Names.ComError;
        public const Names SEINE_MODE = Names.SeineMode;
        public const Names REPEAT_LOW_DO = Names.DoReAlarm;
        public const Names REPEAT_INT_LOW_DO = Names.NorvizoIntLowDo;
        public const Names LOSS_OF_AERATION = Names.CriticalAeration;
        public const Names LOW_MAINTENANCE_CABINET = Names.LastAeratorDown;
        public const Names CO2_ERROR_MSG = Names.Co2;
        public const Names LINE_POWER_OUT = Names.Power_is_off;
        public const Names LOW_VOLTAGE = Names.PowerSupply;
        public const Names OUT_OF_RANGE = Names.ProbeRange;
        public const Names AERATOR_RM_HIGH_AMP = Names.NorvizoHighAmps;
        public const Names AERATOR_RM_LOW_AMP = Names.NorvizoLowAmps;
        public const Names INVALID_DO = Names.FirmWareGlitch;
        public const Names AERATOR_ON_HAND = Names.RunningNoCmd;
        // The Norvizo service alert, UOV (maintenance group); Maintenance is the Quaroza one.
        public const Names NORVIZO_MAINT_MODE = Names.UOV;
        public const Names MAIN_POWER_RESTORED = Names.LinePowerOn;
        public const Names HARDWARE_ERROR = Names.SystemError;
        public const Names NEUTRAL_VOLTAGE_ERROR = Names.NeutralHigh;
        public const Names LOW_CLOCK_BATTERY = Names.CoinCell;
        public const Names DEFAULT_CONFIG_NEW = Names.configErr;
    }
}
