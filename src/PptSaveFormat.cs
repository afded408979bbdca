/*
 * Holds one save option: a PowerPoint save type, its file extension (including the dot) and a
 * display name, read through getters by PptSaveFormatMap and URLValidFilename.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;

namespace DSPptBackstageAddIn
{
    public class PptSaveFormat
    {
        private PpSaveAsFileType _psf;
        private String _extension;
        private String _friendlyName;

        public PptSaveFormat(PpSaveAsFileType psf, String extension, String friendlyName)
        {
            _psf = psf;
            _extension = extension;
            _friendlyName = friendlyName;
        }

        public String GetExtension()
        {
            return _extension;
        }

        public String GetFriendlyName()
        {
            return _friendlyName;
        }

        public PpSaveAsFileType GetSaveFormat()
        {
            return _psf;
        }
    }
}
