/*
 * Static table of the save formats offered in the ribbon, keyed by consecutive integers from 0 so
 * that a key is also the dropdown position. Every lookup scans keys 0 to Count-1 in order.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Security.Permissions;
using Microsoft.Office.Interop.PowerPoint;
using System.Windows.Forms;
using DSPptBackstageAddIn.Properties;

namespace DSPptBackstageAddIn
{
	public static class PptSaveFormatMap
	{
        /// <summary>
        /// Display names are read from resources once, when the static table is built, in the UI
        /// culture current at that moment.
        /// </summary>
        private static ResourceManager rm = Resources.ResourceManager;
		private static Dictionary<int, PptSaveFormat> extensions = new Dictionary<int, PptSaveFormat>()
        {
            { 0, new PptSaveFormat(PpSaveAsFileType.ppSaveAsOpenXMLPresentation, ".pptx", rm.GetString("ppSaveAsOpenXMLPresentation")) },
            { 1, new PptSaveFormat(PpSaveAsFileType.ppSaveAsPresentation, ".ppt", rm.GetString("ppSaveAsPresentation")) }
        };

		/// <summary>
		/// Returns null when the type is not in the table.
		/// </summary>
		public static PptSaveFormat Lookup(PpSaveAsFileType psf)
		{
			for (int i = 0; i < extensions.Count; i++)
			{
				PptSaveFormat psfn = extensions[i];
				if (psfn.GetSaveFormat() == psf)
				{
					return psfn;
				}
			}
			return null;
		}

		/// <summary>
		/// The extension must include the dot and is compared case-insensitively, so ".PPTX"
		/// matches; an unknown extension throws ArgumentException, which WebDAV.Open catches.
		/// </summary>
		public static PpSaveAsFileType Lookup(String fileExtension)
		{
			for (int i = 0; i < extensions.Count; i++)
			{
				PptSaveFormat psfn = extensions[i];
				if (psfn.GetExtension().Equals(fileExtension, StringComparison.InvariantCultureIgnoreCase))
				{
					return psfn.GetSaveFormat();
				}
			}
			throw new ArgumentException();
		}

		public static int GetCount()
		{
			return extensions.Count;
		}

		public static String GetFriendlyName(int index)
		{
			return (extensions[index].GetFriendlyName());
		}

		/// <summary>
		/// An unlisted type maps to 0, the first entry.
		/// </summary>
		public static int GetIndex(PpSaveAsFileType psf)
		{
			for (int i = 0; i < extensions.Count; i++)
			{
				PptSaveFormat psfn = extensions[i];
				if (psfn.GetSaveFormat() == psf)
				{
					return i;
				}
			}

			return 0;
		}
		public static PpSaveAsFileType GetSaveFormat(int index)
		{
			return (extensions[index].GetSaveFormat());
		}
	}
}
