using System;
using System.Windows.Threading;

namespace _soldeLin.ExtendedControls.Delay
{
    /// <summary>
    /// Holds back pushed data until no new data has come for Delay milliseconds, then raises
    /// OnTimer once with the last data, on the dispatcher of the thread that created the timer.
    /// </summary>
    public class DelayTimer
    {
        public delegate void TimerHandler(object data);

        public event TimerHandler OnTimer;

        private readonly DispatcherTimer _timer;
        private object _data;

        public DelayTimer()
        {
            _timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(300) };
            _timer.Tick += Timer_Tick;
        }

        /// <summary>
        /// Milliseconds of quiet before OnTimer is raised.
        /// </summary>
        public double Delay
        {
            get { return _timer.Interval.TotalMilliseconds; }
            set { _timer.Interval = TimeSpan.FromMilliseconds(value); }
        }

        /// <summary>
        /// Keeps the data and starts the wait again.
        /// </summary>
        public void PushData(object data)
        {
            _data = data;
            _timer.Stop();
            _timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            _timer.Stop();
            object data = _data;
            _data = null;
            if (OnTimer != null)
                OnTimer(data);
        }
    }
}
