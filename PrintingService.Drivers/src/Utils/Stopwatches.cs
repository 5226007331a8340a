using System.Collections.Concurrent;
using System.Diagnostics;

namespace PrintingService.Utils
{
    /// <summary>
    /// Named timing probes: Stop adds the time since the matching Start to the name's total.
    /// </summary>
    public static class Stopwatches
    {
        private static readonly ConcurrentDictionary<string, Stopwatch> _Stopwatches = new ConcurrentDictionary<string, Stopwatch>();

        public static void Start(string name)
        {
            _Stopwatches.GetOrAdd(name, _ => new Stopwatch()).Start();
        }

        public static void Stop(string name)
        {
            if (_Stopwatches.TryGetValue(name, out var stopwatch))
                stopwatch.Stop();
        }
    }
}
