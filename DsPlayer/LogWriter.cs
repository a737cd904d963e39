using System;
using System.IO;

namespace DsPlayer
{
    /// <summary>
    /// デバッグ出力 (0:なし 1:コンソール 2:ファイル)
    /// </summary>
    public class LogWriter
    {
        public enum OUTPUT_DEST : int
        {
            /// <summary> 出力しない </summary>
            NONE = 0,

            /// <summary> コンソールへ出力 </summary>
            CONSOLE = 1,

            /// <summary> FilesPath のファイルへ出力 </summary>
            FILE = 2,
        }

        private readonly object lockObj = new object();

        /// <summary>
        /// A null filesPath counts as empty, so the log file is then the bare name debug.log, which
        /// resolves against the current directory.
        /// </summary>
        public LogWriter(OUTPUT_DEST dest, string filesPath)
        {
            Dest = dest;
            LogFile = Path.Combine(filesPath ?? string.Empty, "debug.log");
        }

        public OUTPUT_DEST Dest { get; set; }

        public string LogFile { get; }

        public void Write(string text)
        {
            string line = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff ") + text;
            switch (Dest)
            {
                case OUTPUT_DEST.CONSOLE:
                    Console.WriteLine(line);
                    break;
                case OUTPUT_DEST.FILE:
                    // The lock keeps appends from several threads from interleaving in the one
                    // file. An IOException, such as the file being held open, drops that line.
                    lock (lockObj)
                    {
                        try { File.AppendAllText(LogFile, line + Environment.NewLine); }
                        catch (IOException) { }
                    }
                    break;
            }
        }

        /// <summary>
        /// Formatting is skipped when output is off, so a disabled log does no string work.
        /// </summary>
        public void Write(string format, params object[] args)
        {
            if (Dest != OUTPUT_DEST.NONE) Write(string.Format(format, args));
        }
    }
}
