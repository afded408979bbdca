using Microsoft.Office.Core;

namespace DSPptBackstageAddIn
{
    /// <summary>
    /// The class PowerPoint loads: it is handed PowerPoint's Application and asks for the ribbon.
    /// </summary>
    public class ThisAddIn
    {
        internal Microsoft.Office.Interop.PowerPoint.Application Application;

        public ThisAddIn(Microsoft.Office.Interop.PowerPoint.Application application)
        {
            Application = application;
            Globals.ThisAddIn = this;
        }

        public IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new DSRibbon();
        }
    }

    internal static class Globals
    {
        internal static ThisAddIn ThisAddIn;
    }
}
