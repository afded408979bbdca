// Stand-in for Office's Microsoft.Office.Interop.PowerPoint: only the members the add-in and the
// host stand-in use. Nothing is read or written; a presentation is its URL and read-only flag.
using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSaveAsFileType
    {
        ppSaveAsPresentation = 1,
        ppSaveAsOpenXMLPresentation = 24
    }

    public class Application
    {
        public Application()
        {
            Presentations = new Presentations(this);
        }

        public Presentations Presentations { get; private set; }

        public Presentation ActivePresentation { get; internal set; }
    }

    public class Presentations : IEnumerable
    {
        private readonly Application application;
        private readonly List<Presentation> open = new List<Presentation>();

        internal Presentations(Application application)
        {
            this.application = application;
        }

        public int Count
        {
            get { return open.Count; }
        }

        /// <summary>
        /// Untitled and WithWindow are ignored, unlike PowerPoint, where msoTrue opens an untitled
        /// copy or shows a window.
        /// </summary>
        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled, MsoTriState WithWindow)
        {
            Presentation presentation = new Presentation { FullName = FileName, ReadOnly = ReadOnly };
            open.Add(presentation);
            application.ActivePresentation = presentation;
            return presentation;
        }

        public IEnumerator GetEnumerator()
        {
            return open.GetEnumerator();
        }
    }

    public class Presentation
    {
        public string FullName { get; internal set; }

        public MsoTriState ReadOnly { get; internal set; }

        /// <summary>
        /// FileFormat is ignored, unlike PowerPoint, which saves in that format.
        /// </summary>
        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            FullName = FileName;
        }
    }
}
