/*
 * Resolves a menu profile path against the application base directory and deserializes the XML
 * file there into a ShellItemsSection. The constructor fixes the path once and rejects any path
 * that leaves the base directory. ReadMenuProfile reads the file on each call and returns null
 * when it is absent.
 */
namespace Syncfusion.CAB.WinForms.MenuConfig
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using Microsoft.Practices.CompositeUI.Utility;
    
    /// <summary>
	/// MenuProfileReader to load Shell menus from config files.
	/// </summary>
	public class BarProfileReader
	{
        private string catalogFilePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="BarProfileReader"/> class.
        /// </summary>
        /// <param name="catalogFilePath">The catalog file path.</param>
        public BarProfileReader(string catalogFilePath)
        {
            this.catalogFilePath = GetFullPathOrThrowIfInvalid(catalogFilePath);
        }

        /// <summary>
        /// Reads the menu profile.
        /// </summary>
        /// <returns></returns>
        public ShellItemsSection ReadMenuProfile()
        {
            ShellItemsSection cfg = new ShellItemsSection();

            if (File.Exists(this.catalogFilePath))
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(ShellItemsSection));
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                // DTD declarations are skipped and no resolver is set, so the parser fetches no
                // external resources while reading the profile.
                settings.XmlResolver = null;
                using (FileStream myFileStream = new FileStream(this.catalogFilePath, FileMode.Open, FileAccess.Read))
                using (XmlReader reader = XmlReader.Create(myFileStream, settings))
                {
                    // The cast relies on the root element matching the XmlRoot name and namespace
                    // declared on ShellItemsSection; otherwise Deserialize throws.
                    cfg = (ShellItemsSection)mySerializer.Deserialize(reader);
                }
                return cfg;
            }
            else
                return null;
        }

		#region Private methods
		private string GetFullPathOrThrowIfInvalid(string catalogFilePath)
		{
			// Null or empty paths are rejected before any resolution.
			Guard.ArgumentNotNullOrEmptyString(catalogFilePath, "catalogFilePath");
			
			string fullPath = catalogFilePath;
			
			if (!Path.IsPathRooted(fullPath))
			{
				// A relative path is taken from the base directory, so "menus.xml" becomes that
				// directory plus "menus.xml".
				fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fullPath);
			}
			
			// FullName collapses ".." segments, so "..\menus.xml" resolves above the base
			// directory and fails the prefix check below, which ignores case.
			fullPath = new FileInfo(fullPath).FullName;

			if (!fullPath.StartsWith(AppDomain.CurrentDomain.BaseDirectory, true, CultureInfo.CurrentCulture))
			{
				throw new Exception(
                    string.Format(
                        CultureInfo.CurrentCulture, 
                        "InvalidFilePath", 
                        catalogFilePath, 
                        AppDomain.CurrentDomain.BaseDirectory));
			}
			return fullPath;
        }
        #endregion
    }
}
