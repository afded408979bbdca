/*
 * Opens a URL as a presentation in the host PowerPoint, or saves the active presentation to a URL,
 * and leaves the http(s) transfer to PowerPoint itself. Errors are shown in message boxes rather
 * than thrown, so callers get no result back.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DSPptBackstageAddIn
{
    class WebDAV
    {
        private Microsoft.Office.Interop.PowerPoint.Application application;

        // Specify what the InternetSetCookieEx return value is:
        private enum InternetCookieState {
            COOKIE_STATE_UNKNOWN = 0x0,
            COOKIE_STATE_ACCEPT = 0x1,
            COOKIE_STATE_PROMPT = 0x2,
            COOKIE_STATE_LEASH = 0x3,
            COOKIE_STATE_DOWNGRADE = 0x4,
            COOKIE_STATE_REJECT = 0x5,
            COOKIE_STATE_MAX = 0x5
        }

        private const int INTERNET_COOKIE_HTTPONLY = 0x00002000;

        [DllImport("wininet.dll", SetLastError = true)]
        static extern InternetCookieState InternetSetCookieEx(
        string lpszUrl,
        string lpszCookieName,
        string lpszCookieData,
        int dwFlags,
        int dwReserved);

        public WebDAV()
        {
            // Taken from the add-in's host application when the object is created.
            application = Globals.ThisAddIn.Application;
        }

        public void Open(String url, bool allowEditing, String cookie)
        {
            if (url.Length == 0)
            {
                return;
            }
    
            try
            {
                // Presentations.Open's second argument is ReadOnly, so allowEditing is inverted;
                // Untitled is false and WithWindow is true, so the file opens in a visible window
                // under its URL.
                application.Presentations.Open(url, allowEditing? MsoTriState.msoFalse : MsoTriState.msoTrue, MsoTriState.msoFalse, MsoTriState.msoTrue);
            }
            catch (COMException comEx)
            {
                // The HRESULT is read as unsigned so it can match the hexadecimal case label.
                uint hr = (uint) comEx.ErrorCode;
                switch (hr)
                {
                    case 0x80004005:
                        {
                            String msg = Properties.Resources.pptOpenException;
                            // For this code, a known extension keeps the general open-failure
                            // text, while an unknown one such as ".docx" gets the bad-format
                            // message with the extension filled in.
                            String ext = Path.GetExtension(url);
                            try
                            {
                                PptSaveFormatMap.Lookup(ext);
                            }
                            catch (ArgumentException)
                            {
                                msg = String.Format(Properties.Resources.badFileFormat, ext);
                            }
                            MessageBox.Show(msg);
                            break;
                        }
                    default:
                        {
                            MessageBox.Show("Open exception: " + comEx.ToString());
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Open exception: " + ex.ToString());
            }
        }

        public void SaveAs(String documentURL, Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType saveFormat)
        {
            // When no presentation is open, nothing is saved and no message is shown.
            if (application.Presentations.Count >= 1)
            {
                Microsoft.Office.Interop.PowerPoint.Presentation activeDoc = application.ActivePresentation;
                try
                {
                    // The active presentation is saved to the URL in the chosen format; any
                    // failure is shown with its full exception text.
                    activeDoc.SaveAs(documentURL, saveFormat, MsoTriState.msoTriStateMixed);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("SaveAs exception: " + ex.ToString());
                }
            }
        }
    }
}
