/*
 * Checks filename escaping, the save format map and WebDAV open and save against the stub
 * Application. Parallel runs are turned off for the whole assembly because tests share static
 * state such as Globals.ThisAddIn and Settings.Default.
 */
using System;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DSPptBackstageAddIn.Tests
{
    public class RulesTests
    {
        [Fact]
        public void PickerNameBecomesAnEscapedFileName()
        {
            // The existing escape %20 is kept while + becomes _; below, the entity &amp; becomes
            // %26 and the escaped slash %2F becomes _.
            Assert.Equal("a%20b_c.pptx", new URLValidFilename("a%20b+c.pptx").getFilename());
            Assert.Equal("x%26y_z.ppt", new URLValidFilename("x&amp;y%2Fz.ppt").getFilename());
        }

        [Fact]
        public void SaveFormatExtensionIsAddedOnce()
        {
            // The extension is appended to a bare name but not added again when the name already
            // ends with it.
            Assert.Equal("deck.pptx", new URLValidFilename("deck", PpSaveAsFileType.ppSaveAsOpenXMLPresentation).getFilename());
            Assert.Equal("deck.ppt", new URLValidFilename("deck.ppt", PpSaveAsFileType.ppSaveAsPresentation).getFilename());
        }

        [Fact]
        public void SaveFormatMapLooksUpExtensionsAndFormats()
        {
            // Lookup ignores case and throws for an unmapped extension; GetIndex gives 0 for a
            // value the stub enum does not name.
            Assert.Equal(PpSaveAsFileType.ppSaveAsOpenXMLPresentation, PptSaveFormatMap.Lookup(".PPTX"));
            Assert.Throws<ArgumentException>(() => PptSaveFormatMap.Lookup(".pdf"));
            Assert.Equal(0, PptSaveFormatMap.GetIndex((PpSaveAsFileType) 32));
        }

        [Fact]
        public void WebDAVOpensEditableOrReadOnly()
        {
            Application application = new Application();
            // The discarded ThisAddIn only sets Globals.ThisAddIn, through which WebDAV reaches
            // this application; true opens editable (msoFalse), false read-only (msoTrue).
            new ThisAddIn(application);
            new WebDAV().Open("http://h/ds/webdav/Document-1/a.pptx", true, null);
            Assert.Equal(MsoTriState.msoFalse, application.ActivePresentation.ReadOnly);
            new WebDAV().Open("http://h/ds/webdav/Document-2/b.pptx", false, null);
            Assert.Equal("http://h/ds/webdav/Document-2/b.pptx", application.ActivePresentation.FullName);
            Assert.Equal(MsoTriState.msoTrue, application.ActivePresentation.ReadOnly);
        }

        [Fact]
        public void WebDAVSavesTheActivePresentationOnlyWhenOneIsOpen()
        {
            Application application = new Application();
            new ThisAddIn(application);
            // With nothing open the save is skipped without throwing; once one is open, its
            // FullName becomes the WebDAV URL.
            new WebDAV().SaveAs("http://h/ds/webdav/Collection-1/a.pptx", PpSaveAsFileType.ppSaveAsOpenXMLPresentation);
            Assert.Equal(0, application.Presentations.Count);
            application.Presentations.Open("local.pptx", MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
            new WebDAV().SaveAs("http://h/ds/webdav/Collection-1/a.pptx", PpSaveAsFileType.ppSaveAsOpenXMLPresentation);
            Assert.Equal("http://h/ds/webdav/Collection-1/a.pptx", application.ActivePresentation.FullName);
        }
    }
}
