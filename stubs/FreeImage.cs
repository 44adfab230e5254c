// Stand-in for the FreeImageAPI .NET wrapper of FreeImage: the members that TiffSplitter calls,
// handed on to Debian's libfreeimage3. The wrapper's uint handles map to the native pointers, and file names
// go through Path.GetFullPath, which turns the program's backslash paths into this system's under MONO_IOMAP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace FreeImageAPI
{
    /// <summary>
    /// Only FIF_TIFF is defined, unlike FreeImage, which numbers every format it reads; other codes
    /// from GetFIFFromFilename come back as unnamed enum values.
    /// </summary>
    public enum FREE_IMAGE_FORMAT
    {
        FIF_TIFF = 18
    }

    public static class FreeImage
    {
        private const string Library = "libfreeimage.so.3";

        private static readonly Dictionary<uint, IntPtr> handles = new Dictionary<uint, IntPtr>();
        private static readonly Dictionary<uint, Dictionary<uint, uint>> lockedPages = new Dictionary<uint, Dictionary<uint, uint>>();
        private static uint lastHandle;

        [DllImport(Library)] private static extern void FreeImage_Initialise(int loadLocalPluginsOnly);
        [DllImport(Library)] private static extern IntPtr FreeImage_OpenMultiBitmap(int fif, string filename, int createNew, int readOnly, int keepCacheInMemory, int flags);
        [DllImport(Library)] private static extern int FreeImage_CloseMultiBitmap(IntPtr bitmap, int flags);
        [DllImport(Library)] private static extern int FreeImage_GetPageCount(IntPtr bitmap);
        [DllImport(Library)] private static extern IntPtr FreeImage_LockPage(IntPtr bitmap, int page);
        [DllImport(Library)] private static extern void FreeImage_UnlockPage(IntPtr bitmap, IntPtr page, int changed);
        [DllImport(Library)] private static extern void FreeImage_AppendPage(IntPtr bitmap, IntPtr page);
        [DllImport(Library)] private static extern IntPtr FreeImage_Load(int fif, string filename, int flags);
        [DllImport(Library)] private static extern int FreeImage_Save(int fif, IntPtr dib, string filename, int flags);
        [DllImport(Library)] private static extern void FreeImage_Unload(IntPtr dib);
        [DllImport(Library)] private static extern int FreeImage_GetFIFFromFilename(string filename);

        private static uint Add(IntPtr pointer)
        {
            if (pointer == IntPtr.Zero)
                return 0;
            handles[++lastHandle] = pointer;
            return lastHandle;
        }

        private static IntPtr Take(uint handle)
        {
            IntPtr pointer = handles[handle];
            handles.Remove(handle);
            return pointer;
        }

        public static void Initialise(bool loadLocalPluginsOnly)
        {
            FreeImage_Initialise(loadLocalPluginsOnly ? 1 : 0);
        }

        public static uint OpenMultiBitmap(FREE_IMAGE_FORMAT fif, string filename, bool createNew, bool readOnly, bool keepCacheInMemory, int flags)
        {
            uint handle = Add(FreeImage_OpenMultiBitmap((int)fif, Path.GetFullPath(filename), createNew ? 1 : 0, readOnly ? 1 : 0, keepCacheInMemory ? 1 : 0, flags));
            if (handle != 0)
                lockedPages[handle] = new Dictionary<uint, uint>();
            return handle;
        }

        public static bool CloseMultiBitmap(uint bitmap, int flags)
        {
            lockedPages.Remove(bitmap);
            return FreeImage_CloseMultiBitmap(Take(bitmap), flags) != 0;
        }

        public static int GetPageCount(uint bitmap)
        {
            return FreeImage_GetPageCount(handles[bitmap]);
        }

        public static uint LockPage(uint bitmap, int page)
        {
            uint handle = Add(FreeImage_LockPage(handles[bitmap], page));
            if (handle != 0)
                lockedPages[bitmap][(uint)page] = handle;
            return handle;
        }

        /// <summary>
        /// Unlocks the page that LockPage gave for this page number.
        /// </summary>
        public static void UnlockPage(uint bitmap, uint page, bool changed)
        {
            // In FreeImage, unlocking takes the page bitmap that LockPage returned; this stub
            // takes the page number instead, and a page not locked through LockPage throws
            // KeyNotFoundException.
            uint pageHandle = lockedPages[bitmap][page];
            lockedPages[bitmap].Remove(page);
            FreeImage_UnlockPage(handles[bitmap], Take(pageHandle), changed ? 1 : 0);
        }

        public static void AppendPage(uint bitmap, uint data)
        {
            FreeImage_AppendPage(handles[bitmap], handles[data]);
        }

        public static uint Load(FREE_IMAGE_FORMAT fif, string filename, int flags)
        {
            return Add(FreeImage_Load((int)fif, Path.GetFullPath(filename), flags));
        }

        public static bool Save(FREE_IMAGE_FORMAT fif, uint dib, string filename, int flags)
        {
            return FreeImage_Save((int)fif, handles[dib], Path.GetFullPath(filename), flags) != 0;
        }

        public static void Unload(uint dib)
        {
            FreeImage_Unload(Take(dib));
        }

        public static FREE_IMAGE_FORMAT GetFIFFromFilename(string filename)
        {
            return (FREE_IMAGE_FORMAT)FreeImage_GetFIFFromFilename(filename);
        }
    }
}
