// Stand-in for PowerPoint: loads the add-in as PowerPoint does, performs each argument as a user in
// the backstage would, by calling the callbacks that the ribbon XML names, then prints the backstage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DSPptBackstageAddIn;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace PowerPoint
{
    class Control : IRibbonControl, IRibbonUI
    {
        public string Id { get; set; }

        // As Office does, a control's getEnabled answer is kept until the add-in invalidates it.
        public static readonly Dictionary<string, bool> Enabled = new Dictionary<string, bool>();

        /// <summary>
        /// Only the cached getEnabled answer is dropped here; getLabel, getText and getImage are
        /// called afresh on every print below, whereas Office caches each callback answer until the
        /// control is invalidated.
        /// </summary>
        public void InvalidateControl(string ControlID)
        {
            Enabled.Remove(ControlID);
        }
    }

    static class Program
    {
        static IRibbonExtensibility ribbon;

        [STAThread]
        static int Main(string[] args)
        {
            Application application = new Application();
            ribbon = new ThisAddIn(application).CreateRibbonExtensibilityObject();
            XElement customUI = XElement.Parse(ribbon.GetCustomUI("Microsoft.PowerPoint.Presentation"));
            Call((string) customUI.Attribute("onLoad"), new Control());
            foreach (XElement element in customUI.Descendants().Where(e => e.Attribute("getEnabled") != null))
            {
                // getEnabled is asked for every control at load, whereas Office asks only when a
                // control is about to be shown.
                IsEnabled(element, new Control { Id = (string) element.Attribute("id") });
            }

            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                string id = eq == -1 ? arg : arg.Substring(0, eq);
                string value = eq == -1 ? null : arg.Substring(eq + 1);
                XElement element = customUI.Descendants().FirstOrDefault(e => (string) e.Attribute("id") == id);
                if (element == null)
                {
                    Console.Error.WriteLine("No control '" + id + "' in the ribbon XML.");
                    return 1;
                }
                Control control = new Control { Id = id };
                switch (element.Name.LocalName)
                {
                    case "comboBox":
                        Call((string) element.Attribute("onChange"), control, value);
                        break;
                    case "checkBox":
                        Call((string) element.Attribute("onAction"), control, Boolean.Parse(value));
                        break;
                    case "dropDown":
                        int index = Int32.Parse(value);
                        Call((string) element.Attribute("onAction"), control, Call((string) element.Attribute("getItemID"), control, index), index);
                        break;
                    case "button":
                        if (IsEnabled(element, control))
                            Call((string) element.Attribute("onAction"), control);
                        else
                            Console.WriteLine("Button '" + id + "' is disabled.");
                        break;
                }
            }

            foreach (XElement element in customUI.Descendants().Where(e => e.Attribute("id") != null))
            {
                Control control = new Control { Id = (string) element.Attribute("id") };
                Console.Write(element.Name.LocalName + " " + control.Id);
                if (element.Attribute("getLabel") != null)
                    Console.Write(" label=\"" + Call((string) element.Attribute("getLabel"), control) + "\"");
                if (element.Attribute("getText") != null)
                    Console.Write(" text=\"" + Call((string) element.Attribute("getText"), control) + "\"");
                if (element.Attribute("getEnabled") != null)
                    Console.Write(" enabled=" + IsEnabled(element, control));
                if (element.Attribute("getImage") != null)
                    Console.Write(" image=" + (Call((string) element.Attribute("getImage"), control) != null));
                Console.WriteLine();
                if (element.Attribute("getItemCount") == null)
                    continue;
                int selected = element.Attribute("getSelectedItemIndex") == null ? -1 : (int) Call((string) element.Attribute("getSelectedItemIndex"), control);
                int count = (int) Call((string) element.Attribute("getItemCount"), control);
                for (int i = 0; i < count; i++)
                {
                    Console.Write((i == selected ? "  * " : "    ") + "\"" + Call((string) element.Attribute("getItemLabel"), control, i) + "\"");
                    if (element.Attribute("getItemID") != null)
                        Console.Write(" id=" + Call((string) element.Attribute("getItemID"), control, i));
                    Console.WriteLine();
                }
            }

            Console.WriteLine("presentations open: " + application.Presentations.Count);
            foreach (Presentation presentation in application.Presentations)
            {
                Console.WriteLine("  " + presentation.FullName + (presentation.ReadOnly == MsoTriState.msoTrue ? " (read-only)" : ""));
            }
            return 0;
        }

        static bool IsEnabled(XElement element, Control control)
        {
            if (!Control.Enabled.ContainsKey(control.Id))
                Control.Enabled[control.Id] = (bool) Call((string) element.Attribute("getEnabled"), control);
            return Control.Enabled[control.Id];
        }

        static object Call(string callback, params object[] args)
        {
            return ribbon.GetType().GetMethod(callback).Invoke(ribbon, args);
        }
    }
}
