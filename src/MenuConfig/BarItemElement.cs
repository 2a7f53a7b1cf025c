/*
 * Holds one menu entry's settings, read from XML attributes, and turns them into a Syncfusion menu
 * item. ToParentBarItem builds a ParentBarItem that also takes separator positions, while
 * ToBarItem builds a plain BarItem. Both copy label, shortcut, checked state, image, paint style
 * and enabled flag the same way, using the two private helpers to pick the paint style and load
 * the image.
 */
using System;
using System.Xml.Serialization;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Microsoft.Practices.CompositeUI.UIElements;
using Syncfusion.CAB.WinForms.Commands;
using Syncfusion.CAB.WinForms.UIElements;
using System.Drawing;
using System.IO;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;

namespace Syncfusion.CAB.WinForms.MenuConfig
{
    /// <summary>
    /// Provides xml support to serialize the menu items.
    /// </summary>
    public class BarItemElement
    {
        #region Public Fields
        [XmlAttribute]
        public string CommandName;

        [XmlAttribute]
        public string Label;

        [XmlAttribute]
        public string ShortCutKey;

        [XmlAttribute]
        public string Site;

        [XmlAttribute]
        public bool Register;

        [XmlAttribute]
        public string RegistrationSite;

        [XmlAttribute]
        public string BarItemType;

        [XmlAttribute]
        public bool Checked;

        [XmlAttribute]
        public string ImageName;

        /// <summary>
        /// Written as a nested XML element named "SeperatorIndices" rather than an attribute, and
        /// read only by ToParentBarItem.
        /// </summary>
        [XmlArray("SeperatorIndices")]
        public int[] Indices;

        /// <summary>
        /// XmlSerializer keeps field initializers when an attribute is absent, so an entry without
        /// Enabled stays enabled.
        /// </summary>
        [XmlAttribute]
        public bool Enabled = true;

        [XmlAttribute]
        public string PaintStyle;
        #endregion

        #region Public Methods

        public ParentBarItem ToParentBarItem()
        {
            ParentBarItem parentBarItem = new ParentBarItem(Label);
            // Enum.Parse throws ArgumentException when the text names no Shortcut member; for
            // example "CtrlS" parses but "Ctrl+S" does not.
            if (!string.IsNullOrEmpty(ShortCutKey))
                parentBarItem.Shortcut = (System.Windows.Forms.Shortcut)Enum.Parse(typeof(System.Windows.Forms.Shortcut), ShortCutKey);

            // An absent Checked attribute gives false.
            parentBarItem.Checked = Checked;

            if (!string.IsNullOrEmpty(ImageName))
            {
                ImageExt img = GetImageFromPath(ImageName);
                // A missing file gives null here, so the item keeps having no image.
                if (img != null)
                    parentBarItem.Image = img;
            }

            if (!string.IsNullOrEmpty(PaintStyle))
                parentBarItem.PaintStyle = GetPaintStyle(PaintStyle);

            // Each index is added as given, with no check for duplicates or range.
            if (Indices != null && Indices.Length > 0)
            {
                foreach (int item in Indices)
                {
                    parentBarItem.SeparatorIndices.Add(item);
                }
            }

            parentBarItem.Enabled = Enabled;

            return parentBarItem;
        }
        

        /// <summary>
        /// Builds the item the same way as ToParentBarItem, except that it sets no separator
        /// indices.
        /// </summary>
        public BarItem ToBarItem()
        {
            BarItem barItem = new BarItem(Label);
            if (!string.IsNullOrEmpty(ShortCutKey))
                barItem.Shortcut = (System.Windows.Forms.Shortcut)Enum.Parse(typeof(System.Windows.Forms.Shortcut), ShortCutKey);

            barItem.Checked = Checked;

            if (!string.IsNullOrEmpty(ImageName))
            {
                ImageExt img = GetImageFromPath(ImageName);
                if (img != null)
                    barItem.Image = img;
            }

            if (!string.IsNullOrEmpty(PaintStyle))
                barItem.PaintStyle = GetPaintStyle(PaintStyle);

            barItem.Enabled = Enabled;

            return barItem;
        }
        #endregion
        #region Private Methods
        private PaintStyle GetPaintStyle(string paintStyle)
        {
            // Matching is by lower-cased substring, so the order of the tests decides the result.
            // "textonlyinmenus" must be tested before "textonly" because it contains it. Any value
            // containing "default" wins first, and an unknown value such as "Bold" also falls back
            // to Default.
            if (paintStyle.ToLowerInvariant().Contains("default")) return Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.Default;
            if (paintStyle.ToLowerInvariant().Contains("textonlyinmenus")) return Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.TextOnlyInMenus;
            if (paintStyle.ToLowerInvariant().Contains("textonly")) return Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.TextOnly;
            if (paintStyle.ToLowerInvariant().Contains("imageandtext")) return Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.ImageAndText;
            return Syncfusion.Windows.Forms.Tools.XPMenus.PaintStyle.Default;
        }

        private Syncfusion.Windows.Forms.Tools.XPMenus.ImageExt GetImageFromPath(string imageName)
        {
            Syncfusion.Windows.Forms.Tools.XPMenus.ImageExt imgExt = null;
            // A relative path resolves against the process's current directory.
            if (File.Exists(imageName))
            {
                imgExt = (Bitmap)Image.FromFile(imageName);
            }
            return imgExt;
        }
        #endregion
    }
}
