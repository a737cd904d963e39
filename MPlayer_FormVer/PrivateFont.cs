using System;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;

public static class PrivateFont
{
    /// <summary>
    /// Adds font to memory from font data
    /// </summary>
    /// <param name="pbFont">Pointer to data</param>
    /// <param name="cbFont">Data size in bytes</param>
    /// <param name="pcFonts">Amount of fonts that were added</param>
    [DllImport("gdi32.dll", EntryPoint = "AddFontMemResourceEx")]
    private static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, [In] ref uint pcFonts);

    static PrivateFont()
    {
        if (PFonts == null)
        {
            PFonts = new PrivateFontCollection();
        }
    }

    private static PrivateFontCollection PFonts { get; set; }

    /// <summary>
    /// Adds font to list from external file
    /// </summary>
    /// <param name="path_">Path to font</param>
    /// <returns>True if valid</returns>
    public static bool AddPrivateFont(string path_)
    {
        if (!File.Exists(path_))
        {
            return false;
        }

        try
        {
            PFonts.AddFontFile(path_);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Add font to list from application resources
    /// </summary>
    /// <param name="fontRes_">Font resource in bytes</param>
    /// <returns>True if valid</returns>
    public static bool AddPrivateFont(byte[] fontRes_)
    {
        IntPtr FontData = IntPtr.Zero;

        try
        {
            // Allocating inside a finally block keeps a thread abort from landing between the
            // allocation and the assignment, so the pointer is never lost before cleanup can see
            // it.
            try
            { }
            finally
            {
                FontData = Marshal.AllocCoTaskMem(fontRes_.Length);
            }

            Marshal.Copy(fontRes_, 0, FontData, fontRes_.Length);

            uint CountOfFonts = 0;

            // Registers the same bytes with GDI as well as with the collection below, so text
            // drawn through GDI can also find the face.
            AddFontMemResourceEx(FontData, (uint)fontRes_.Length, IntPtr.Zero, ref CountOfFonts);

            PFonts.AddMemoryFont(FontData, fontRes_.Length);

            // The collection reads the font from this buffer for as long as it lives, so once it
            // is added the buffer is kept: zeroing the pointer lets the finally block skip it.
            FontData = IntPtr.Zero;
            return true;
        }
        catch
        {
            if (FontData != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(FontData);
                FontData = IntPtr.Zero;
            }

            return false;
        }
        finally
        {
            if (FontData != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(FontData);
            }
        }
    }

    /// <param name="fontIndex">Number of font</param>
    /// <param name="fontSize">Size</param>
    /// <param name="fontStyle">Style which will be used on font</param>
    public static Font GetFont(int fontIndex, float fontSize = 20f, FontStyle fontStyle = FontStyle.Regular)
    {
        // With no families loaded this returns null rather than throwing, so callers must check
        // the result.
        if (PFonts.Families.Length == 0)
        {
            return null;
        }

        // Only the empty case is guarded; an index outside the loaded families still throws.
        return new Font(PFonts.Families[fontIndex], fontSize, fontStyle);
    }
}
