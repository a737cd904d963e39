/*
 * Reads the embedded resource whose name ends in git_id.txt from the running assembly. It returns
 * the resource's trimmed text, or an empty string when no such resource or stream is found.
 */
using System.IO;
using System.Linq;
using System.Reflection;

namespace MPlayer_FormVer
{
    class GitInfo
    {
        public static string CommitId()
        {
            var asm = Assembly.GetExecutingAssembly();
            // If several resource names match, the first one in manifest order is used.
            var resName = asm.GetManifestResourceNames().FirstOrDefault(name => name.EndsWith("git_id.txt"));
            if (resName == null) { return string.Empty; }
            using (var stream = asm.GetManifestResourceStream(resName))
            {
                if (stream == null) { return string.Empty; }
                using (var reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd().Trim();
                }
            }
        }
    }
}
