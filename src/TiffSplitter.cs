/*
 * Wraps FreeImage to split a multi-page TIFF into one file per page, join single-page TIFFs into
 * one file, check whether a file is a loadable TIFF, and count its pages. Each operation keeps its
 * open handles in instance fields and clears them when it finishes normally, so Dispose can
 * release whatever an interrupted call left open. The library is initialised once per process
 * through a static flag.
 */
using System;
using System.Collections.Generic;
using FreeImageAPI;
using System.Drawing.Imaging;
using System.IO;

using CommonHelpers;

namespace ScanWatcher
{
    public class TiffSplitter : IDisposable
    {
        /// <summary>
        /// Shared by all instances, so FreeImage.Initialise runs only on the first construction.
        /// </summary>
        private static bool            _bInitialised;
        /// <summary>
        /// Handles of the open multi-page file, a locked page and a loaded single image; zero means
        /// none is held.
        /// </summary>
        private uint                   _imageFile;
        private uint                   _bitmapPage;
        private uint                   _bitmapImage;
        private uint                   _pageNo;

        /// <summary>
        /// Constructor
        /// </summary>
        public TiffSplitter()
        {
            if (!_bInitialised)
            {
                FreeImageAPI.FreeImage.Initialise(true); // loading the free image library
                _bInitialised = true;
            }
        }

        /// <summary>
        /// Free FreeImageNET resources - mark component as disposed
        /// </summary>
        public void Dispose()
        {
            try
            {
                // A locked page must be unlocked through its multi-page file before that file is
                // closed below, so this step comes first.
                if (_bitmapPage != 0)
                {
                    FreeImage.UnlockPage(_imageFile, _pageNo, false);
                    _bitmapPage = 0;
                }
                else if (_bitmapImage != 0)
                {
                    FreeImage.Unload(_bitmapImage);
                    _bitmapImage = 0;
                }
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
            }

            try
            {
                if (_imageFile != 0)
                {
                    FreeImage.CloseMultiBitmap(_imageFile, 0);
                    _imageFile = 0;
                }
            }
            catch (Exception exc)
            {
                SysHelpers.LogException(exc);
            }
        }

        public void SplitTiff(string pFileName, string pNamePattern)
        {
            string strFullPath = Path.GetFullPath(pFileName);
            string strPageDirectory = Path.GetDirectoryName(strFullPath);
            string strFileName = Path.GetFileNameWithoutExtension(strFullPath);
            string strExt = Path.GetExtension(strFullPath);

            _imageFile = FreeImage.OpenMultiBitmap(FREE_IMAGE_FORMAT.FIF_TIFF, strFullPath, false, true, false, 0);

            uint pageCount = (uint)FreeImage.GetPageCount(_imageFile);

            for (_pageNo = 0; _pageNo < pageCount; _pageNo++)
            {
                _bitmapPage = FreeImage.LockPage(_imageFile, (int)_pageNo);
                // The pattern gets {0} the directory, {1} the name without extension, {2} the
                // extension with its dot, and {3} the 1-based page number padded to five digits,
                // so page index 0 gives "00001".
                FreeImage.Save(FREE_IMAGE_FORMAT.FIF_TIFF, _bitmapPage, String.Format(pNamePattern, strPageDirectory, strFileName, strExt, (_pageNo+1).ToString("00000")), 0);
                FreeImage.UnlockPage(_imageFile, _pageNo, false);
                _bitmapPage = 0;
            }

            FreeImage.CloseMultiBitmap(_imageFile, 0);
            _imageFile = 0;
        }

        public void JoinTiff(List<string> pFileNames, string pResultFileName)
        {
            // Opened with create-new and writable, so the result is a new file. Pages are appended
            // in list order and written out when the file is closed.
            _imageFile = FreeImage.OpenMultiBitmap(FREE_IMAGE_FORMAT.FIF_TIFF, pResultFileName, true, false, false, 0);

            for (int i = 0; i < pFileNames.Count; i++)
            {
                _bitmapImage = FreeImage.Load(FREE_IMAGE_FORMAT.FIF_TIFF, pFileNames[i], 0);
                FreeImage.AppendPage(_imageFile, _bitmapImage);
                FreeImage.Unload(_bitmapImage);
                _bitmapImage = 0;
            }

            FreeImage.CloseMultiBitmap(_imageFile, 0);
            _imageFile = 0;
        }

        public bool IsSupportedTiff(string pFilePath, bool bTryLoad)
        {
            bool bResult = false;

            // This first test looks only at the file name's extension; with bTryLoad false, that
            // alone decides the result.
            if (FreeImage.GetFIFFromFilename(pFilePath) != FREE_IMAGE_FORMAT.FIF_TIFF)
                return bResult;

            if (bTryLoad == false)
                return true;

            _imageFile = FreeImage.OpenMultiBitmap(FREE_IMAGE_FORMAT.FIF_TIFF, pFilePath, false, true, true, 0);

            if (_imageFile == 0)
                return bResult;

            // A file counts as supported only if it has a page and its first page can be locked.
            if (FreeImage.GetPageCount(_imageFile) > 0)
            {
                _bitmapPage = FreeImage.LockPage(_imageFile, 0);
                if (_bitmapPage != 0)
                {
                    bResult = true;
                    FreeImage.UnlockPage(_imageFile, 0, false);
                    _bitmapPage = 0;
                }
            }

            FreeImage.CloseMultiBitmap(_imageFile, 0);
            _imageFile = 0;

            return bResult;
        }

        public int NoOfPages(string pFilePath)
        {
            _imageFile = FreeImage.OpenMultiBitmap(FREE_IMAGE_FORMAT.FIF_TIFF, pFilePath, false, true, true, 0);
            int nResult = FreeImage.GetPageCount(_imageFile);
            FreeImage.CloseMultiBitmap(_imageFile, 0);
            _imageFile = 0;
            return nResult;
        }
    }
}
