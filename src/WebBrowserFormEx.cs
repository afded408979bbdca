/*
 * A modal window that hosts a WebBrowser2 showing the server's picker page and collects its
 * result. Page script calls ObjectSelected or Cancel through ObjectForScripting; these store the
 * choice and close the form. The Navigated and NavigateError handlers record whether a page loaded
 * or failed, and with what status. Callers set the captions, call BrowseTo, then ShowDialog, and
 * read the getters afterwards; the getters only return fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

namespace DSPptBackstageAddIn {
    [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisibleAttribute(true)]
    public class WebBrowserFormEx : Form
    {
        private string _objFilename;
        private Boolean _errorNavigating;
        private Boolean _navigated;
        private String _selectedObject;
        private int _statusCode;
        private string _textAfterNavigated;
        private IContainer components;
        private WebBrowser2 webBrowserEx = new WebBrowser2();

        public WebBrowserFormEx()
        {
            _selectedObject = "";
            _objFilename = "";

            // Initialize webBrowserEx
            webBrowserEx.Dock = DockStyle.Fill;
            webBrowserEx.Location = new Point(0, 0);
            webBrowserEx.MinimumSize = new Size(20, 20);
            webBrowserEx.Name = "webBrowserEx";
            webBrowserEx.Size = new Size(840, 442);
            webBrowserEx.TabIndex = 0;

            // Add navigate error event handler
            webBrowserEx.NavigateError += webBrowserEx_NavigateError;
            // Navigated event handler
            webBrowserEx.Navigated += wb_Navigated;
            // Add webBrowserEx to controls
            this.Controls.Add(webBrowserEx);
            

            InitializeComponent();
        }

        public void BrowseTo(string url)
        {
            // The flags are reset before each navigation so a reused form cannot report an earlier
            // outcome; 200 stays as the status when no error arrives.
            _errorNavigating = false;
            _navigated = false;
            _statusCode = 200;
            
            try
            {
                webBrowserEx.AllowWebBrowserDrop = false;
                webBrowserEx.IsWebBrowserContextMenuEnabled = true;
                webBrowserEx.WebBrowserShortcutsEnabled = true;
                webBrowserEx.ScriptErrorsSuppressed = true;

                // Exposes this form's public methods to page script as window.external, which is
                // how ObjectSelected and Cancel are reached.
                webBrowserEx.ObjectForScripting = this;
                webBrowserEx.Navigate(url);
                
			}
			catch(Exception ex)
			{
                // When Navigate throws, the reset flags are left as they are, so the caller sees
                // the run as aborted unless an event fires later.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
        }

        public String GetFilename()
        {
            return _objFilename;
        }

        public String GetSelectedObject()
        {
            return _selectedObject;
        }

        public int GetStatusCode()
        {
            return _statusCode;
        }

        /// <summary>
        /// Caption that replaces the "contacting" text once a page has loaded.
        /// </summary>
        public String TextAfterNavigated {
            set {
                _textAfterNavigated = value;
            }
        }

        public bool WasNavigationAborted()
        {
            // True only when neither a page load nor an error was recorded.
            return !_navigated && !_errorNavigating;
        }

        public bool WasNavigationSuccessful()
        {
            // Also true for an aborted run, so callers check WasNavigationAborted first.
            return !_errorNavigating;
        }

        // registered to be called from script in the webBrowser control
        public void ObjectSelected(String obj, String objFilename)
        {
            _selectedObject = obj;
            _objFilename = objFilename;
            // The selection is stored before the form closes, and the caller reads it after
            // ShowDialog returns.
            this.Dispose();
            Close();
        }

        // registered to be called from script in the webBrowser control
        public void Cancel()
        {
            this.Dispose();
            Close();
        }

        private void wb_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            _navigated = true;
            this.Text = _textAfterNavigated;
        }

        private void webBrowserEx_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            // Every error is recorded, but only 403, 404 and -2146697211, the codes ShowError has
            // specific messages for, close the form; other errors leave it open.
            _errorNavigating = true;
            _statusCode = e.StatusCode;
            if (_statusCode == 403 || _statusCode == 404 || _statusCode == -2146697211)
            {
                this.Dispose();
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WebBrowserFormEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(840, 442);
            this.Name = "WebBrowserFormEx";
            this.Text = "WebBrowserFormEx";
            this.ResumeLayout(false);
        }
    }
}
