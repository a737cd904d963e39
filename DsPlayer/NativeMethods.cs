using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DsPlayer
{
    internal static class NativeMethods
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SendMessage(int hwnd, int msg, int wParam, int lParam);

        /// <summary>
        /// Stopwatch は QueryPerformanceCounter と同じカウンタ (Mono の kernel32 には無い)
        /// </summary>
        public static bool QueryPerformanceCounter(ref long count)
        {
            // Stopwatch.GetTimestamp reads the same high-resolution counter, so the result always
            // succeeds.
            count = Stopwatch.GetTimestamp();
            return true;
        }

        public static bool QueryPerformanceFrequency(ref long frequency)
        {
            // This is in Stopwatch ticks per second, the unit of the counter above.
            frequency = Stopwatch.Frequency;
            return true;
        }
    }
}
