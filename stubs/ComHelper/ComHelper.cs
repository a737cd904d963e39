// Stand-in for the helper that loads COM filters from their files without registration
// (LoadLibrary + DllGetClassObject). That is Windows-only: here no module can be loaded, so the
// player's Render falls back to its registered filters, which the DirectShowLib stand-in serves.
using System;

namespace DirectShowLib
{
    public class LibraryModule : IDisposable
    {
        private LibraryModule()
        {
        }

        public static LibraryModule LoadModule(string fileName)
        {
            throw new PlatformNotSupportedException("COM modules cannot be loaded without Windows: " + fileName);
        }

        public static void UnloadModule(LibraryModule module)
        {
        }

        public void Dispose()
        {
        }
    }

    public static class ComHelper
    {
        public static object CreateInstance(LibraryModule module, Guid clsid)
        {
            return null;
        }
    }
}
