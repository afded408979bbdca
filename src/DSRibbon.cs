/*
 * Provides the PowerPoint ribbon and Backstage callbacks for opening a document from a server, or
 * saving the active presentation to one, over WebDAV. The ribbon XML is read from an embedded
 * resource. Office calls the getter callbacks to fill labels, images, the server list and the
 * save-format list, and calls the action callbacks to store the typed URLs, the edit checkbox and
 * the chosen format in fields. Opening and saving follow one flow: check the URL, show a
 * WebBrowserFormEx picker modally, remember the server in user settings, then build a webdav URL
 * from the picked object and file name and pass it to WebDAV. Ribbon_Load has to run before
 * ServerURLChanged, because that method uses the stored IRibbonUI.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DSPptBackstageAddIn.Properties;
using Microsoft.Office.Core;

namespace DSPptBackstageAddIn
{
    [ComVisible(true)]
    public class DSRibbon : IRibbonExtensibility
    {
        /// <summary>
        /// Set in Ribbon_Load and used to invalidate the open and save buttons, so Office asks
        /// IsButtonEnabled again after a URL edit.
        /// </summary>
        private IRibbonUI ribbon;
        /// <summary>
        /// Localized placeholder text; a URL equal to it means no server was entered, which
        /// disables the matching button and fails the click-time check.
        /// </summary>
        private String serverPrompt = Resources.enterOrSelectURL;
        /// <summary>
        /// Mirrors the openAsEditable checkbox; it picks "edit" or "read-only" in the picker query
        /// and the read-only flag passed to WebDAV.Open.
        /// </summary>
        private bool _allowEditing;
        /// <summary>
        /// The open and save fields are kept apart so each combo box can point at its own server;
        /// ServerURLChanged stores them without any /dsweb/ tail.
        /// </summary>
        private String destServerURL;
        private String sourceServerURL;
        /// <summary>
        /// Save type for SaveNewDS; Ribbon_Load sets it, SaveFormatAction changes it, and it also
        /// decides which extension URLValidFilename appends.
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType saveFormat;

        public DSRibbon()
        {
            destServerURL = serverPrompt;
            sourceServerURL = serverPrompt;
            // With exactly one remembered server, both URLs are prefilled with it; with none or
            // several, the placeholder stays until the user picks.
            if (Properties.Settings.Default.Servers != null && Properties.Settings.Default.Servers.Count == 1)
            {
                destServerURL = sourceServerURL = Properties.Settings.Default.Servers[0];
            }
        }

        #region IRibbonExtensibility Members

        public string GetCustomUI(string ribbonID)
        {
            // The same embedded XML is returned for every ribbon ID, and the callback names below
            // must match the ones it declares.
            return GetResourceText("DSPptBackstageAddIn.DSRibbon.xml");
        }

        #endregion

        #region Ribbon Callbacks

        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            // Kept so ServerURLChanged can invalidate controls; the save format is reset to the
            // Open XML presentation type here.
            ribbon = ribbonUI;
            saveFormat = Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsOpenXMLPresentation;
        }

        public void OpenFromDS(Microsoft.Office.Core.IRibbonControl control)
        {
            if (sourceServerURL.Equals(serverPrompt) || !(sourceServerURL.StartsWith("http://") ||
                                                  sourceServerURL.StartsWith("https://")))
            {
                string msg = Resources.invalidServerURL;
                string eg1 = "https://server1.example/docushare";
                string eg2 = "http://server2.example:8080/docushare";
                MessageBox.Show(msg + Environment.NewLine + Environment.NewLine + eg1 + Environment.NewLine + eg2);
                return;
            }
            WebBrowserFormEx browser = new WebBrowserFormEx();
            String homeURL = sourceServerURL;
            if (!homeURL.EndsWith("/"))
            {
                homeURL = homeURL + '/';
            }
            homeURL = homeURL + "dsweb/filepickerHome?mode=open&open-with=powerpoint&permission=";
            homeURL = homeURL + (_allowEditing ? "edit" : "read-only");
            browser.BrowseTo(homeURL);
            browser.Text = Resources.contactingServer;
            browser.TextAfterNavigated = Resources.browserCaptionOpen;
            // ShowDialog blocks until the picker closes itself (ObjectSelected, Cancel or a
            // closing navigate error) or the user closes it; the getters used afterwards only
            // return stored fields.
            browser.ShowDialog();
            browser.Dispose();
            // Aborted means no page load and no error were seen, for example the window was shut
            // before loading; nothing is reported then.
            if (browser.WasNavigationAborted())
            {
                return;
            }
            if (!browser.WasNavigationSuccessful())
            {
                ShowError(browser.GetStatusCode());
                return;
            }
            // The server is remembered only after the picker loaded without error, so a URL that
            // fails is not added to the saved list.
            if (Properties.Settings.Default.Servers == null)
            {
                Properties.Settings.Default.Servers = new System.Collections.Specialized.StringCollection();
            }
            if (!Properties.Settings.Default.Servers.Contains(sourceServerURL))
            {
                Properties.Settings.Default.Servers.Add(sourceServerURL);
                Properties.Settings.Default.Save();
            }

            String selectedObj = browser.GetSelectedObject();
            // Empty when the user cancelled or closed the picker without choosing, because the
            // form starts with an empty selection.
            if (selectedObj.Length == 0)
            {
                return;
            }

            String hostURL = sourceServerURL;
            if (!hostURL.EndsWith("/"))
                hostURL = hostURL + '/';
            // The picker's file name is unescaped, cleaned of invalid characters and re-escaped
            // before it becomes the last path segment.
            URLValidFilename preferredName = new URLValidFilename(browser.GetFilename());
            hostURL = hostURL + "webdav/" + selectedObj + "/" + preferredName.getFilename();
            WebDAV webDAV = new WebDAV();
            webDAV.Open(hostURL, this._allowEditing, null);
        }

        /// <summary>
        /// Same flow as OpenFromDS, but against destServerURL in save-as mode; the picked location
        /// receives the active presentation in the chosen format.
        /// </summary>
        public void SaveNewDS(Microsoft.Office.Core.IRibbonControl control)
        {
            if (destServerURL.Equals(serverPrompt) || !(destServerURL.StartsWith("http://") ||
                                               destServerURL.StartsWith("https://")))
            {
                string msg = Resources.invalidServerURL;
                string eg1 = "https://server1.example/docushare";
                string eg2 = "http://server2.example:8080/docushare";
                MessageBox.Show(msg + Environment.NewLine + Environment.NewLine + eg1 + Environment.NewLine + eg2);
                return;
            }
            WebBrowserFormEx browser = new WebBrowserFormEx();
            String homeURL = destServerURL;
            if (!homeURL.EndsWith("/"))
            {
                homeURL = homeURL + '/';
            }
            homeURL = homeURL + "dsweb/filepickerHome?mode=save-as";
            browser.BrowseTo(homeURL);
            browser.Text = Resources.contactingServer;
            browser.TextAfterNavigated = Resources.browserCaptionSave;
            browser.ShowDialog();
            browser.Dispose();
            if (browser.WasNavigationAborted())
            {
                return;
            }
            if (!browser.WasNavigationSuccessful())
            {
                ShowError(browser.GetStatusCode());
                return;
            }

            if (Properties.Settings.Default.Servers == null)
            {
                Properties.Settings.Default.Servers = new System.Collections.Specialized.StringCollection();
            }
            if (!Properties.Settings.Default.Servers.Contains(destServerURL))
            {
                Properties.Settings.Default.Servers.Add(destServerURL);
                Properties.Settings.Default.Save();
            }

            String selectedObj = browser.GetSelectedObject();
            if (selectedObj.Length == 0)
            {
                return;
            }

            String hostURL = destServerURL;
            if (!hostURL.EndsWith("/"))
                hostURL = hostURL + '/';
            // This constructor appends the save format's extension when the name doesn't already
            // end with it, so the URL's extension matches the saved content.
            URLValidFilename preferredName = new URLValidFilename(browser.GetFilename(), saveFormat);
            hostURL = hostURL + "webdav/" + selectedObj + "/" + preferredName.getFilename();
            WebDAV webDAV = new WebDAV();
            webDAV.SaveAs(hostURL, saveFormat);
        }

        public void Checkbox_onAction(Microsoft.Office.Core.IRibbonControl control, bool value)
        {
            // Only the openAsEditable checkbox is handled; other IDs are ignored.
            switch(control.Id)
            {
                case "openAsEditable":
                    _allowEditing = value;
                    break;
                default:
                    break;
            }
        }

        public Bitmap GetImage(Microsoft.Office.Core.IRibbonControl control) {
            // Every listed control gets a new Bitmap copy of the same resource image; other IDs
            // get null.
            switch (control.Id)
            {
                case "openButton":
                case "saveButton":
                case "myTaskFirst":
                case "myCustomTask":
                    return new Bitmap(Resources.ds_four_squares);
                default:
                    return null;
            }
        }

        public string GetLabel(Microsoft.Office.Core.IRibbonControl control)
        {
            // Unknown IDs get null; both browse buttons share one label.
            switch (control.Id)
            {
                case "myTaskFirst":
                case "myCustomTask":
                    return Resources.docuShare;
                case "myGroup":
                    return Resources.openFromDocuShare;
                case "myGroupInTabSave":
                    return Resources.saveToDocuShare;
                case "openButton":
                    return Resources.browse;
                case "saveButton":
                    return Resources.browse;
                case "openAsEditable":
                    return Resources.allowEditing;
                case "saveFormat":
                    return Resources.saveFormat;
                default:
                    return null;
            }
        }

        public int GetSaveFormatCount(IRibbonControl control)
        {
            // Dropdown items are addressed by position in PptSaveFormatMap, so the count and the
            // index-based callbacks below must stay in step.
            return PptSaveFormatMap.GetCount();
        }

        public string GetSaveFormatID(IRibbonControl control, int index)
        {
            // Each item's ID is the numeric PpSaveAsFileType value as text, which SaveFormatAction
            // parses back into the enum.
            int fm = (int) PptSaveFormatMap.GetSaveFormat(index);
            return (fm.ToString());
        }

        public string GetSaveFormatLabel(IRibbonControl control, int index)
        {
            return (PptSaveFormatMap.GetFriendlyName(index));
        }

        public int GetSelectedSaveFormatIndex(IRibbonControl control)
        {
            // GetIndex returns 0 for a type not in the map, so the first entry is shown as
            // selected then.
            return (PptSaveFormatMap.GetIndex(saveFormat));
        }

        public int GetServerCount(IRibbonControl control)
        {
            // With no saved servers yet, the list is empty rather than failing on a null
            // collection.
            if (Properties.Settings.Default.Servers != null)
            {
                return Properties.Settings.Default.Servers.Count;
            }

            return 0;
        }

        public string GetServerLabel(IRibbonControl control, int index)
        {
            // Expects index below GetServerCount's result; it reads the settings collection
            // directly.
            return Properties.Settings.Default.Servers[index];
        }

        public string GetServerText(Microsoft.Office.Core.IRibbonControl control)
        {
            // Gives each combo box its stored URL, which starts as the placeholder or the single
            // saved server.
            switch (control.Id)
            {
                case "destServerURL":
                    return destServerURL;
                case "sourceServerURL":
                    return sourceServerURL;
                default:
                    return null;
            }
        }

        public bool IsButtonEnabled(Microsoft.Office.Core.IRibbonControl control)
        {
            // Enabled as soon as the URL differs from the placeholder; the full http/https check
            // happens only on click.
            switch (control.Id)
            {
                case "openButton":
                    return !sourceServerURL.Equals(serverPrompt);
                case "saveButton":
                    return !destServerURL.Equals(serverPrompt);
                default:
                    return false;
            }
        }

        public void SaveFormatAction(IRibbonControl control, String selectedId, int selectedIndex)
        {
            int sid;

            // selectedId comes from GetSaveFormatID; text that does not parse leaves the previous
            // format in place.
            if (Int32.TryParse(selectedId, out sid))
            {
                saveFormat = (Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType) sid;
            }
        }

        public void ServerURLChanged(Microsoft.Office.Core.IRibbonControl control, String text)
        {
            // The edited URL is stored with any /dsweb/ tail removed, and only the matching button
            // is invalidated so its enabled state is read again.
            switch (control.Id)
            {
                case "destServerURL":
                    destServerURL = StripDSWeb(text);
                    ribbon.InvalidateControl("saveButton");
                    break;
                case "sourceServerURL":
                    sourceServerURL = StripDSWeb(text);
                    ribbon.InvalidateControl("openButton");
                    break;
                default:
                    break;
            }
        }

        private void ShowError(int statusCode)
        {
            String message;
            // 403 and 404 get the feature messages and -2146697211 gets the server-not-found text;
            // any other code, such as 500, gets the generic text followed by "500".
            switch(statusCode)
            {
                case 403:
                    message = Resources.featureDisabled;
                    break;
                case 404:
                    message = Resources.featureNotSupported;
                    break;
                case -2146697211:
                    message = Resources.serverNotFound;
                    break;
                default:
                    message = Resources.unexpectedServerError + statusCode.ToString();
                    break;
            }
            MessageBox.Show(
                message,
                Resources.browse,
                MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }

        private String StripDSWeb(String input)
        {
            int loc = input.IndexOf("/dsweb/");
            if (loc != -1)
                return input.Substring(0, loc);

            return input;
        }

        #endregion

        #region Helpers

        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                // Resource names are matched ordinal and case-insensitive; the first match's full
                // text is returned, and null is returned when none matches.
                if (String.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
