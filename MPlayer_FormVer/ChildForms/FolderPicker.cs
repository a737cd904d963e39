/*
 * Shows the Windows shell's folder-selection dialog through COM interop and reports the chosen
 * folder. ShowDialog creates the dialog object, optionally opens it at InitialPath through
 * SHCreateItemFromParsingName, sets folder-picking options, shows it modally over the process's
 * main window, and reads the chosen shell item's display names into Path and Name. The private
 * interfaces mirror the native vtables so each call lands in the right slot, and the calls return
 * HRESULTs instead of throwing. A failed creation, show or result step ends in
 * DialogResult.Cancel.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace MPlayer_FormVer.ChildForms
{
    /// <summary>
    /// Provides a dialog for selecting a folder on Vista and Win 7 operating systems.
    /// </summary>
    public partial class FolderPicker
    {
        /// <summary>
        /// Gets the selected folder.
        /// </summary>
        public string Path { get; protected set; }

        /// <summary>
        /// Gets the display name of the folder.
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// The folder currently used in the dialog.
        /// </summary>
        public string InitialPath { get; set; }

        /// <summary>
        /// Shows the dialog.
        /// </summary>
        public DialogResult ShowDialog()
        {
            // FOS_PICKFOLDERS makes the dialog choose folders rather than files, and
            // FOS_FORCEFILESYSTEM limits the choice to file system items, so the parsing name read
            // later is a file system path.
            const FOS flags = FOS.FOS_PICKFOLDERS | FOS.FOS_FORCEFILESYSTEM;
            // The cast performs a COM QueryInterface on the new dialog object, and the finally
            // block releases that object on every return path.
            var dialog = (IFileOpenDialog)new FileOpenDialog();
            try
            {
                // With no InitialPath, SetFolder is skipped and the dialog picks its own starting
                // location.
                if (!string.IsNullOrEmpty(InitialPath))
                {
                    IShellItem item;
                    // A path that cannot be parsed into a shell item, such as a folder that no
                    // longer exists, ends the call with Cancel before any dialog appears, and Path
                    // and Name keep their earlier values.
                    if (NativeMethods.SHCreateItemFromParsingName(InitialPath, null, typeof(IShellItem).GUID, out item) != NativeMethods.S_OK)
                        return DialogResult.Cancel;

                    dialog.SetFolder(item);
                }

                dialog.SetOptions(flags);

                // The main window handle becomes the owner, making the dialog modal to the main
                // form; it is zero when the process has no main window, and the dialog is then
                // shown without an owner.
                IntPtr nativeHandle = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
                int hr = dialog.Show(nativeHandle);
                // ERROR_CANCELLED means the user closed or cancelled the dialog; any other failing
                // HRESULT is reported as Cancel as well.
                if (hr == NativeMethods.ERROR_CANCELLED)
                    return DialogResult.Cancel;
                if (hr != NativeMethods.S_OK)
                    return DialogResult.Cancel;
                // GetResult hands back the chosen folder as a shell item once Show has returned
                // S_OK.
                if (dialog.GetResult(out var resultItem) != NativeMethods.S_OK)
                    return DialogResult.Cancel;
                // The desktop-absolute parsing name is the full path, for example C:\Music\Albums
                // for a folder on drive C.
                if (resultItem.GetDisplayName(SIGDN.SIGDN_DESKTOPABSOLUTEPARSING, out var pszString) != NativeMethods.S_OK)
                    return DialogResult.Cancel;

                // Path is written only after every earlier step has succeeded, so a cancelled
                // dialog leaves the previous value in place.
                Path = pszString;

                // Name is optional: if the editing form cannot be read, Name keeps its previous
                // value and the result is still OK.
                if (resultItem.GetDisplayName(SIGDN.SIGDN_DESKTOPABSOLUTEEDITING, out pszString) == NativeMethods.S_OK)
                {
                    Name = pszString;
                }
                return DialogResult.OK;
            }
            finally
            {
                // FinalReleaseComObject drops all of the wrapper's references, so the native
                // dialog is freed even after an early return.
                Marshal.FinalReleaseComObject(dialog);
            }
        }

        private static class NativeMethods
        {
            public const int S_OK = 0;
            /// <summary>
            /// unchecked lets this constant, whose high bit is set, be stored in a signed int, so
            /// it compares directly with the int that Show returns.
            /// </summary>
            public const int ERROR_CANCELLED = unchecked((int)0x800704C7);

            /// <summary>
            /// LPStruct marshals riid as a pointer to the GUID, and the returned interface pointer
            /// is wrapped as an IShellItem; ppv is usable only when the result is S_OK.
            /// </summary>
            [DllImport("shell32")]
            public static extern int SHCreateItemFromParsingName(
                [MarshalAs(UnmanagedType.LPWStr)] string pszPath,
                IBindCtx pbc,
                [MarshalAs(UnmanagedType.LPStruct)] Guid riid,
                out IShellItem ppv);
        }

        /// <summary>
        /// Flags allows the members to be combined with the bitwise OR used in ShowDialog.
        /// </summary>
        [Flags]
        private enum FOS : int
        {
            FOS_PICKFOLDERS = 0x00000020,
            FOS_FORCEFILESYSTEM = 0x00000040
        }

        /// <summary>
        /// Method order must match the native vtable exactly, because COM calls go by slot position
        /// and not by name; PreserveSig makes each method return its HRESULT as an int.
        /// </summary>
        [ComImport()]
        [Guid("42f85136-db7e-439c-85f1-e4075d135fc8")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IFileOpenDialog
        {
            [PreserveSig()]
            int Show(
                IntPtr parent); // IModalWindow

            /// <summary>
            /// Parameterless declarations like this one keep their vtable slot occupied, so every
            /// following method stays at its native position.
            /// </summary>
            [PreserveSig()]
            int SetFileTypes(); // not fully defined

            [PreserveSig()]
            int SetFileTypeIndex(
                int iFileType);

            [PreserveSig()]
            int GetFileTypeIndex(
                out int piFileType);

            [PreserveSig()]
            int Advise(); // not fully defined

            [PreserveSig()]
            int Unadvise();

            [PreserveSig()]
            int SetOptions(
                FOS fos);

            [PreserveSig()]
            int GetOptions(
                out FOS pfos);

            [PreserveSig()]
            int SetDefaultFolder(IShellItem psi);

            [PreserveSig()]
            int SetFolder(
                IShellItem psi);

            [PreserveSig()]
            int GetFolder(
                out IShellItem ppsi);

            [PreserveSig()]
            int GetCurrentSelection(
                out IShellItem ppsi);

            [PreserveSig()]
            int SetFileName(
                [MarshalAs(UnmanagedType.LPWStr)] string pszName);

            [PreserveSig()]
            int GetFileName(
                [MarshalAs(UnmanagedType.LPWStr)] out string pszName);

            [PreserveSig()]
            int SetTitle(
                [MarshalAs(UnmanagedType.LPWStr)] string pszTitle);

            [PreserveSig()]
            int SetOkButtonLabel(
                [MarshalAs(UnmanagedType.LPWStr)] string pszText);

            [PreserveSig()]
            int SetFileNameLabel(
                [MarshalAs(UnmanagedType.LPWStr)] string pszLabel);

            [PreserveSig()]
            int GetResult(
                out IShellItem ppsi);

            [PreserveSig()]
            int AddPlace(
                IShellItem psi,
                int alignment);

            [PreserveSig()]
            int SetDefaultExtension(
                [MarshalAs(UnmanagedType.LPWStr)] string pszDefaultExtension);

            [PreserveSig()]
            int Close(
                int hr);

            [PreserveSig()]
            int SetClientGuid(); // not fully defined

            [PreserveSig()]
            int ClearClientData();

            [PreserveSig()]
            int SetFilter(
                [MarshalAs(UnmanagedType.IUnknown)] object pFilter);

            /// <summary>
            /// GetResults and GetSelectedItems come last because they follow all the methods shared
            /// with the general file dialog interface.
            /// </summary>
            [PreserveSig()]
            int GetResults(
                [MarshalAs(UnmanagedType.IUnknown)] out object ppenum);

            [PreserveSig()]
            int GetSelectedItems(
                [MarshalAs(UnmanagedType.IUnknown)] out object ppsai);
        }

        /// <summary>
        /// Only GetDisplayName is called here; the other entries hold their slots in order.
        /// </summary>
        [ComImport]
        [Guid("43826D1E-E718-42EE-BC55-A1E261C37BFE")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IShellItem
        {
            [PreserveSig()]
            int BindToHandler(); // not fully defined

            [PreserveSig()]
            int GetParent(); // not fully defined

            [PreserveSig()]
            int GetDisplayName(
                SIGDN sigdnName,
                [MarshalAs(UnmanagedType.LPWStr)] out string ppszName);

            [PreserveSig()]
            int GetAttributes(); // not fully defined

            [PreserveSig()]
            int Compare(); // not fully defined
        }

        /// <summary>
        /// Values are passed unchanged to GetDisplayName, and ShowDialog uses only the two
        /// desktop-absolute forms.
        /// </summary>
        private enum SIGDN : uint
        {
            SIGDN_DESKTOPABSOLUTEEDITING = 0x8004c000,
            SIGDN_DESKTOPABSOLUTEPARSING = 0x80028000,
            SIGDN_FILESYSPATH = 0x80058000,
            SIGDN_NORMALDISPLAY = 0,
            SIGDN_PARENTRELATIVE = 0x80080001,
            SIGDN_PARENTRELATIVEEDITING = 0x80031001,
            SIGDN_PARENTRELATIVEFORADDRESSBAR = 0x8007c001,
            SIGDN_PARENTRELATIVEPARSING = 0x80018001,
            SIGDN_URL = 0x80068000
        }
    }
}
