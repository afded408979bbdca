/*
 * Turns a file name from the picker into a percent-escaped URL path segment and can make it end
 * with the extension of a chosen save format.
 */
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.IO;

namespace DSPptBackstageAddIn
{
    class URLValidFilename
    {
        private String _filename;

        public URLValidFilename(String filename)
        {
            _filename = ClientEncodingFromServerEncoding(filename);
        }

        public URLValidFilename(String filename, PpSaveAsFileType saveFormat)
        {
            _filename = ClientEncodingFromServerEncoding(filename);
            // The text after the last dot, including the dot, is compared case-sensitively: with
            // .pptx, "deck" becomes "deck.pptx" and "deck.ppt" becomes "deck.ppt.pptx".
            int extPos = _filename.LastIndexOf('.');
            string ext = "";
            if (extPos != -1)
            {
                ext = _filename.Substring(extPos);
            }
            PptSaveFormat psf = PptSaveFormatMap.Lookup(saveFormat);
            string chosenExtension = psf.GetExtension();
            if (!chosenExtension.Equals(ext))
            {
                _filename = _filename + chosenExtension;
            }
        }

        public String getFilename()
        {
            return _filename;
        }

        //
        // Utilities to map to/from server encoding and UTF-8 encoding used on client side.
        //

        private String ClientEncodingFromServerEncoding(String serverEncoding)
        {
            // Unescaping first keeps an already-escaped name from being escaped twice; then &amp;
            // becomes &, + becomes _, and invalid file-name characters become _ before escaping
            // again.
            String s = Uri.UnescapeDataString(serverEncoding);
            s = s.Replace("&amp;", "&");
            s = s.Replace('+', '_');
            s = ConvertToLegalCharacters(s);
            return Uri.EscapeDataString(s);
        }

        private String ConvertToLegalCharacters(String s)
        {
            var inv = Path.GetInvalidFileNameChars();
            foreach (var ch in inv)
                s = s.Replace(ch, '_');
            return s;
        }
    }
}
