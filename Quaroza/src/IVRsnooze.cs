namespace Quaroza
{
    /// <summary>Snoozes the PhoneConnect calls to each of the four call list entries.</summary>
    public class IVRsnooze : SnoozeForm
    {
        public IVRsnooze(Home mp) : base(mp, "Phone Snooze") { }

        public void SetValues()
        {
            lock (AwConfig.IVR.ThreadLock)
                ShowSnoozes(AwConfig.IVR.NickName, AwConfig.IVR.DailySnooze, AwConfig.IVR.SingleSnooze);
        }

        protected override void Store()
        {
            lock (AwConfig.IVR.ThreadLock)
                StoreSnoozes(AwConfig.IVR.DailySnooze, AwConfig.IVR.SingleSnooze);
        }
    }
}
