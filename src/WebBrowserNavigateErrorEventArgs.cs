/*
 * Delegate and event args for WebBrowser2.NavigateError. They carry the failing URL, the frame
 * name, the status code and the cancel flag as read/write properties over private fields.
 */
using System;

namespace DSPptBackstageAddIn
{
    public delegate void WebBrowserNavigateErrorEventHandler(object sender, WebBrowserNavigateErrorEventArgs e);

    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Values are stored as given; WebBrowserFormEx reads only StatusCode.
        /// </summary>
        public WebBrowserNavigateErrorEventArgs(String url, String frame, int statusCode, Boolean cancel)
        {
            urlValue = url;
            frameValue = frame;
            statusCodeValue = statusCode;
            cancelValue = cancel;
        }

        public String Url
        {
            get { return urlValue; }
            set { urlValue = value; }
        }

        public String Frame
        {
            get { return frameValue; }
            set { frameValue = value; }
        }

        public int StatusCode
        {
            get { return statusCodeValue; }
            set { statusCodeValue = value; }
        }

        public bool Cancel
        {
            // Setting Cancel changes only this object.
            get { return cancelValue; }
            set { cancelValue = value; }
        }

        private string urlValue;
        private string frameValue;
        private int statusCodeValue;
        private bool cancelValue;
    }
}
