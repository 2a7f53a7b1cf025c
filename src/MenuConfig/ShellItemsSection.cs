namespace Syncfusion.CAB.WinForms.MenuConfig
{
    using System.Xml.Serialization;
    using Microsoft.Practices.CompositeUI.Configuration;
    using Microsoft.Practices.CompositeUI.UIElements;

    /// <summary>
	/// The Xml configuration section for the Shell.
	/// </summary>
    [XmlRoot("ShellItemsSection", Namespace = "http://schemas.vendor.example/cab-profile", IsNullable = false)]
    public class ShellItemsSection
    {
        /// <summary>
        /// Gets or sets the list of items.
        /// </summary>
        /// <value>The list of items.</value>
        [XmlArray("BarItems")]
        public BarItemElement[] BarItems;
    }
}
