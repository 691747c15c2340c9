using System;
using System.Linq;
using System.Windows.Threading;

namespace Quaroza
{
    /// <summary>
    /// Class that can be used to debounce an operation.
    ///
    /// That is to 'cool off' an operation that is triggered too quickly in succession
    /// and that can cause performance and UI issues. For example, on text change notifications,
    /// resize WPF window events, or scroll events in the UI.
    ///
    /// Trap refresh calls into  the Debounce() operation by setting a minimum
    /// timeout interval during which to ignore any additional requests.
    ///
    /// Basic usage is to pass an Action to execute once and a
    /// debounce interval.
    /// 
    /// To Use:
    ///
    ///     var _textUpdateDebouncer = new DebounceDispatcher();
    ///     
    ///     // call from some event handler
    ///      _textUpdateDebouncer.Debounce(500, (p) =&gt;
    ///          {
    ///              WeighingItemViewModel weighingItem = (WeighingItemViewModel) p;
    ///           TextBoxWeightTare.Text = weighingItem.Weight.ToString();
    ///          },
    ///         WeighingItem
    ///      );
    ///     
    ///     
    /// </summary>
    public class DebounceDispatcher
    {
        /// <summary>
        /// One timer is shared by Debounce and Throttle, so a call to either one cancels whatever
        /// the other has pending.
        /// </summary>
        private DispatcherTimer timer;
        /// <summary>
        /// Starts a year back so the first Throttle call always waits the full interval.
        /// </summary>
        private System.DateTime timerStarted { get; set; } = DateTime.UtcNow.AddYears(-1);

        /// <summary>
        /// Debounce an operation by resetting the timeout with every request until
        /// the timeout effectively expires after which the action is executed.
        /// Basic debouncing only.
        /// </summary>
        /// <param name="interval">The timeout to wait forresetting requests</param>
        /// <param name="action">The action fired - passed in so each call can have unique action</param>
        /// <param name="param">optional parameter</param>
        /// <param name="priority">Dispatcher priority for operation. Application Idle is lower than background, so gets executed less frequently</param>
        /// <param name="disp">WPF Dispatcher - normally Dispatcher.CurrentDispatcher</param>
        public void Debounce(int interval, Action<object> action,
                                object param = null,
                                DispatcherPriority priority = DispatcherPriority.ApplicationIdle,
                                Dispatcher disp = null)
        {
            // kill pending timer and pending ticks
            timer?.Stop();
            timer = null;

            // With no dispatcher given, the action runs on the thread that made this call.
            if (disp == null)
                disp = Dispatcher.CurrentDispatcher;
            
            // timer is recreated for each event and effectively
            // resets the timeout. Action only fires after timeout has fully
            // elapsed without other events firing in between
            timer = new DispatcherTimer(TimeSpan.FromMilliseconds(interval), priority,
                (s, e) =>
                {
                    // A tick arriving after the timer was cleared does nothing.
                    if (timer == null)
                        return;

                    timer?.Stop();
                    // DispatcherTimer repeats until stopped, so it is stopped here to fire once.
                    // It is cleared before the action runs so the action can schedule a new call.
                    timer = null;
                    action.Invoke(param);
                }, disp);

            timer.Start();
        }



        /// <param name="interval">The timeout to wait for resetting requests</param>
        /// <param name="action">The action fired - passed in so each call can have unique action</param>
        /// <param name="param">optional parameter</param>
        /// <param name="priority">Dispatcher priority for operation. Application Idle is lower than background, so gets executed less frequently</param>
        /// <param name="disp">WPF Dispatcher - normally Dispatcher.CurrentDispatcher</param>
        public void Throttle(int interval, Action<object> action,
                             object param = null,
                             DispatcherPriority priority = DispatcherPriority.ApplicationIdle,
                             Dispatcher disp = null)
        {
            // kill pending timer and pending ticks
            timer?.Stop();
            timer = null;

            if (disp == null)
                disp = Dispatcher.CurrentDispatcher;

            var curTime = DateTime.UtcNow;

            // if timeout is not up yet - adjust timeout to fire
            // with potentially new Action parameters           
            if (curTime.Subtract(timerStarted).TotalMilliseconds < interval)
                interval -= (int)curTime.Subtract(timerStarted).TotalMilliseconds;
            else
                // Recorded when a new throttle window starts, not on every call.
                timerStarted = curTime;

            timer = new DispatcherTimer(TimeSpan.FromMilliseconds(interval), priority, (s, e) =>
            {
                if (timer == null)
                    return;

                timer?.Stop();
                timer = null;
                action.Invoke(param);
            }, disp);

            timer.Start();
            
        }

    }

}
