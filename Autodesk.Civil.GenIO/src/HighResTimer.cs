using System.Diagnostics;

namespace Autodesk.Civil.GenIO
{
    /// <summary>Times one interval: Start begins it anew, Stop ends it.</summary>
    public class HighResTimer
    {
        private readonly Stopwatch stopwatch = new();

        /// <summary>
        /// The interval; callers divide its Milliseconds, the whole of it to a fraction of a
        /// millisecond, to get seconds.
        /// </summary>
        public Interval ElapsedTime => new Interval(stopwatch.Elapsed.TotalMilliseconds);

        public void Start()
        {
            stopwatch.Restart();
        }

        public void Stop()
        {
            stopwatch.Stop();
        }

        public readonly struct Interval
        {
            public Interval(double milliseconds)
            {
                Milliseconds = milliseconds;
            }

            public double Milliseconds { get; }
        }
    }
}
