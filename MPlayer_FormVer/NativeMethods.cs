/*
 * Declares Win32 imports and constants for shell change notifications, mapped network drive
 * lookup, and locating a window by title and bringing it to the front. SHChangeNotifyRegister
 * takes a window handle and a message number, so shell events are delivered as window messages.
 */
namespace MPlayer_FormVer
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    public static class NativeMethods
    {
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern uint SHChangeNotifyRegister(IntPtr hWnd, SHCNF fSrc, SHCNE fEvent, uint wMsg, int cEnt, ref SHChangeNotifyEntry pFsne);
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        public static extern int SHGetPathFromIDList(IntPtr pidl, StringBuilder path);
        /// <summary>
        /// The length argument is in and out. If the buffer is too small, the call fails and length
        /// is set to the size needed.
        /// </summary>
        [DllImport("mpr.dll", CharSet = CharSet.Auto)]
        public static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName, ref int length);

        /// <summary>
        /// Passing IntPtr.Zero here leaves the class name null, so the window is matched by its
        /// title alone.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        public static extern IntPtr FindWindowByCaption(IntPtr zeroOnly, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Each value is a single bit, so values can be combined with OR to form the event mask.
        /// </summary>
        public enum SHCNE : uint
        {
            SHCNE_MEDIAINSERTED = 0x00000020,
            SHCNE_MEDIAREMOVED = 0x00000040,
            SHCNE_DRIVEREMOVED = 0x00000080,
            SHCNE_DRIVEADD = 0x00000100,
        }
        public enum SHCNF
        {
            SHCNF_IDLIST = 0x0000,
            SHCNF_TYPE = 0x00FF,
        }
        public struct SHChangeNotifyEntry
        {
            public IntPtr PIdl;
            [MarshalAs(UnmanagedType.Bool)]
            public bool Recursively;
        }
        public struct SHNOTIFYSTRUCT
        {
            public uint DwItem1;
            public uint DwItem2;
        }
        public enum WM : uint
        {
            WM_DEVICECHANGE = 0x0219,
            /// <summary>
            /// This value lies in the WM_APP range at 0x8000 and above, which is kept for messages
            /// private to an application.
            /// </summary>
            WM_SHNOTIFY = 0x8421,
        }
    }
}
