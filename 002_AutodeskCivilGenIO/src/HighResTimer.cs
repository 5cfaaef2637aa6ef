using System;
using System.Diagnostics;

namespace Autodesk.Civil.GenIO
{
    /// <summary>Times one interval: Start begins it anew, Stop ends it.</summary>
    public class HighResTimer
    {
        private readonly Stopwatch stopwatch = new();

        public TimeSpan ElapsedTime => stopwatch.Elapsed;

        public void Start()
        {
            stopwatch.Restart();
        }

        public void Stop()
        {
            stopwatch.Stop();
        }
    }
}
