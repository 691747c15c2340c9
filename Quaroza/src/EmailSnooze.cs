namespace Quaroza
{
    /// <summary>Snoozes the alarm mail to each of the four mail recipients.</summary>
    public class EmailSnooze : SnoozeForm
    {
        public EmailSnooze(Home mp) : base(mp, "Email Snooze") { }

        public void SetValues()
        {
            lock (AwConfig.Email.ThreadLock)
                ShowSnoozes(AwConfig.Email.NickName, AwConfig.Email.DailySnooze, AwConfig.Email.SingleSnooze);
        }

        protected override void Store()
        {
            lock (AwConfig.Email.ThreadLock)
                StoreSnoozes(AwConfig.Email.DailySnooze, AwConfig.Email.SingleSnooze);
        }
    }
}
