/*
 * Drives the add-in's ribbon callbacks directly, as Office would, against the stub PowerPoint
 * Application, and checks labels, the server boxes, the save format choice and the picker window.
 * xUnit builds a new BackstageTests for each test, so every test gets its own Application and a
 * ribbon loaded with a recording Control. Settings.Default.Servers and Globals.ThisAddIn, however,
 * stay shared between tests. Picker tests show a real Windows Forms window and close it from a
 * timer while the command waits on it.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DSPptBackstageAddIn.Properties;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;

namespace DSPptBackstageAddIn.Tests
{
    public class BackstageTests
    {
        /// <summary>
        /// Stands in both for the clicked control and for the IRibbonUI that Ribbon_Load receives;
        /// InvalidateControl records each ID in call order so a test can compare the whole
        /// sequence.
        /// </summary>
        private class Control : IRibbonControl, IRibbonUI
        {
            public string Id { get; set; }
            public readonly List<string> Invalidated = new List<string>();

            public void InvalidateControl(string ControlID)
            {
                Invalidated.Add(ControlID);
            }
        }

        private static Control C(string id)
        {
            return new Control { Id = id };
        }

        private readonly Microsoft.Office.Interop.PowerPoint.Application application = new Microsoft.Office.Interop.PowerPoint.Application();
        private readonly DSRibbon ribbon;
        private readonly Control ribbonUI = new Control();

        public BackstageTests()
        {
            // Creating ThisAddIn points Globals.ThisAddIn at this test's application, and
            // Ribbon_Load hands the ribbon ribbonUI, whose list then collects every invalidation
            // the test triggers.
            ribbon = (DSRibbon) new ThisAddIn(application).CreateRibbonExtensibilityObject();
            ribbon.Ribbon_Load(ribbonUI);
        }

        // Runs a command while a timer closes the picker window it shows; returns that window's title.
        private static string RunClosingPicker(System.Action command)
        {
            string title = null;
            // A Windows Forms timer ticks on this thread, so Tick can only run while the command
            // sits in a message loop, such as a modal dialog's; if no WebBrowserFormEx ever
            // appears, title stays null.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // OpenForms is copied with ToList because Close removes the form from that
                // collection, which would break enumeration over it.
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form is WebBrowserFormEx)
                    {
                        timer.Stop();
                        title = form.Text;
                        form.Close();
                    }
                }
            };
            timer.Start();
            command();
            // Disposing also stops the timer when no picker was found.
            timer.Dispose();
            return title;
        }

        [Fact]
        public void BackstageLoadsWithEveryCallbackAndItsLabels()
        {
            XElement customUI = XElement.Parse(ribbon.GetCustomUI("Microsoft.PowerPoint.Presentation"));
            // Every attribute whose name starts with on or get is taken as a callback name,
            // including onLoad on the root element, which is why DescendantsAndSelf is used.
            var callbacks = customUI.DescendantsAndSelf().Attributes()
                .Where(a => a.Name.LocalName.StartsWith("on") || a.Name.LocalName.StartsWith("get"));
            // Keeps the loop from passing vacuously if the XML named no callbacks.
            Assert.NotEmpty(callbacks);
            foreach (XAttribute callback in callbacks)
            {
                // GetMethod finds only public methods; the message names the callback that has
                // none.
                Assert.True(typeof(DSRibbon).GetMethod(callback.Value) != null, callback.Value);
            }
            Assert.Equal(Resources.docuShare, ribbon.GetLabel(C("myTaskFirst")));
            Assert.Equal(Resources.openFromDocuShare, ribbon.GetLabel(C("myGroup")));
            Assert.Equal(Resources.saveToDocuShare, ribbon.GetLabel(C("myGroupInTabSave")));
            Assert.NotNull(ribbon.GetImage(C("myCustomTask")));
        }

        [Fact]
        public void ChoosingAServerCutsPickerURLsAndEnablesBrowse()
        {
            // Relies on no destination server being preset in the settings, so the save button
            // starts disabled.
            Assert.False(ribbon.IsButtonEnabled(C("saveButton")));
            ribbon.ServerURLChanged(C("sourceServerURL"), "http://h/ds/dsweb/View/Collection-1");
            Assert.Equal("http://h/ds", ribbon.GetServerText(C("sourceServerURL")));
            Assert.True(ribbon.IsButtonEnabled(C("openButton")));
            Assert.False(ribbon.IsButtonEnabled(C("saveButton")));
            ribbon.ServerURLChanged(C("destServerURL"), "http://h/ds");
            // Each server change is expected to invalidate just its own button, one call per
            // change, in the order made.
            Assert.Equal(new[] { "openButton", "saveButton" }, ribbonUI.Invalidated);
        }

        [Fact]
        public void OneRememberedServerFillsBothBoxes()
        {
            // Servers is a shared user setting, so it is saved here and put back in finally, even
            // when an assertion fails.
            StringCollection saved = Settings.Default.Servers;
            try
            {
                Settings.Default.Servers = new StringCollection { "http://h/ds" };
                // A new ribbon is built because the fixture's ribbon was created before the
                // setting changed; with one remembered server both boxes should show it and the
                // list hold only that entry.
                DSRibbon fresh = new DSRibbon();
                Assert.Equal("http://h/ds", fresh.GetServerText(C("sourceServerURL")));
                Assert.Equal("http://h/ds", fresh.GetServerText(C("destServerURL")));
                Assert.Equal(1, fresh.GetServerCount(C("destServerURL")));
                Assert.Equal("http://h/ds", fresh.GetServerLabel(C("destServerURL"), 0));
            }
            finally
            {
                Settings.Default.Servers = saved;
            }
        }

        [Fact]
        public void ChoosingTheSaveFormat()
        {
            Control saveFormat = C("saveFormat");
            // The selection starts on the OpenXML format's index; choosing the .ppt entry by its
            // own item ID moves it there.
            Assert.Equal(PptSaveFormatMap.GetIndex(PpSaveAsFileType.ppSaveAsOpenXMLPresentation), ribbon.GetSelectedSaveFormatIndex(saveFormat));
            int ppt = PptSaveFormatMap.GetIndex(PpSaveAsFileType.ppSaveAsPresentation);
            ribbon.SaveFormatAction(saveFormat, ribbon.GetSaveFormatID(saveFormat, ppt), ppt);
            Assert.Equal(ppt, ribbon.GetSelectedSaveFormatIndex(saveFormat));
            // The ID pdf is expected to be ignored although index 0 is passed, so the choice goes
            // by ID rather than index and stays on .ppt.
            ribbon.SaveFormatAction(saveFormat, "pdf", 0);
            Assert.Equal(ppt, ribbon.GetSelectedSaveFormatIndex(saveFormat));
        }

        [Fact]
        public void OpeningShowsThePickerAndClosingItOpensNothing()
        {
            ribbon.ServerURLChanged(C("sourceServerURL"), "http://127.0.0.1:8080/ds-open");
            // The picker is expected to still carry the contacting-server title when the timer
            // closes it.
            Assert.Equal(Resources.contactingServer, RunClosingPicker(() => ribbon.OpenFromDS(C("openButton"))));
            Assert.Equal(0, application.Presentations.Count);
            // Servers may be null, hence both checks; a cancelled pick must not add the URL to the
            // remembered servers.
            Assert.False(Settings.Default.Servers != null && Settings.Default.Servers.Contains("http://127.0.0.1:8080/ds-open"));
        }

        [Fact]
        public void SavingShowsThePickerAndClosingItSavesNothing()
        {
            // A local presentation is opened first so saving has an active presentation; since the
            // stub SaveAs changes only FullName, an unchanged name afterwards shows no save
            // happened.
            application.Presentations.Open("local.pptx", MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
            ribbon.ServerURLChanged(C("destServerURL"), "http://127.0.0.1:8080/ds-save");
            Assert.Equal(Resources.contactingServer, RunClosingPicker(() => ribbon.SaveNewDS(C("saveButton"))));
            Assert.Equal("local.pptx", application.ActivePresentation.FullName);
            Assert.False(Settings.Default.Servers != null && Settings.Default.Servers.Contains("http://127.0.0.1:8080/ds-save"));
        }

        [Fact]
        public void PickerWithoutNavigationIsAbortedAndKeepsTheSelection()
        {
            WebBrowserFormEx picker = new WebBrowserFormEx();
            picker.BrowseTo("http://127.0.0.1:8080/ds/dsweb/filepickerHome?mode=save-as");
            // Right after BrowseTo, with no message loop run, the picker is expected to report the
            // navigation as aborted; ObjectSelected then stores the collection and file name that
            // the getters return unchanged.
            Assert.True(picker.WasNavigationAborted());
            picker.ObjectSelected("Collection-7", "deck.pptx");
            Assert.Equal("Collection-7", picker.GetSelectedObject());
            Assert.Equal("deck.pptx", picker.GetFilename());
        }
    }
}
