using System.IO;
using System.Windows.Forms;

namespace MPlayer.Tests
{
    static class TestPaths
    {
        /// <summary>The checkout: tests/bin/ is the runner's folder.</summary>
        public static string RepoRoot => Path.GetFullPath(Path.Combine(Application.StartupPath, "..", ".."));

        /// <summary>The program's folder, where the player, stand-ins and tools land.</summary>
        public static string ProgramDir => Path.Combine(RepoRoot, "bin");
    }
}
