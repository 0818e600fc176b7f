using System;
using System.Threading;

namespace Sudoku_Silverlight.Model
{
    /// <summary>
    /// Counts the seconds that a game runs; the time stands still while the clock is stopped.
    /// </summary>
    public class GameClock
    {
        private const int TickPeriod = 1000;

        private readonly Timer _timer;

        private bool _running;

        private TimeSpan _elapsed;

        public GameClock()
        {
            _timer = new Timer(OnTimer, null, Timeout.Infinite, Timeout.Infinite);
        }

        /// <summary>
        /// Raised each second while the clock runs, on the timer's thread.
        /// </summary>
        public event EventHandler Tick;

        public TimeSpan Elapsed
        {
            get
            {
                lock (_timer)
                    return _elapsed;
            }
        }

        /// <summary>
        /// The elapsed time as 00:00:00.
        /// </summary>
        public string ElapsedTimeString
        {
            get
            {
                TimeSpan elapsed = Elapsed;
                return string.Format("{0:00}:{1:00}:{2:00}", (int)elapsed.TotalHours, elapsed.Minutes, elapsed.Seconds);
            }
        }

        /// <summary>
        /// Starts the clock, or resumes it from where it stopped.
        /// </summary>
        public void Start()
        {
            lock (_timer)
            {
                _running = true;
                _timer.Change(TickPeriod, TickPeriod);
            }
        }

        public void Stop()
        {
            lock (_timer)
            {
                _running = false;
                _timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        public void Reset(TimeSpan elapsed)
        {
            lock (_timer)
            {
                Stop();
                _elapsed = elapsed;
            }
        }

        private void OnTimer(object state)
        {
            lock (_timer)
            {
                // A tick that was already under way when the clock stopped counts nothing.
                if (!_running)
                    return;
                _elapsed = _elapsed.Add(TimeSpan.FromMilliseconds(TickPeriod));
            }
            EventHandler handler = Tick;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
