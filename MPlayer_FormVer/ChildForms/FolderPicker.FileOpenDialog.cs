using System.Runtime.InteropServices;

namespace MPlayer_FormVer.ChildForms
{
    public partial class FolderPicker
    {
        /// <summary>
        /// シェルのファイルを開くダイアログ (CLSID_FileOpenDialog)
        /// </summary>
        [ComImport]
        [Guid("DC1C5A9C-E88A-4dde-A5A1-60F82A20AEF7")]
        private class FileOpenDialog
        {
        }
    }
}
