/*
 * Turns a list of bar item entries into toolbar and menu UI elements and adds them to a WorkItem's
 * UI extension sites. LoadFromConfig gets the list by passing a file name to BarProfileReader,
 * while LoadFromObject takes a section that is already built. Both then run the same loop, which
 * picks a builder from each entry's BarItemType text and passes the result to the matching
 * AddBarItem overload. Parent items can register themselves as new sites, and entries are handled
 * in list order, so a later entry can target a site an earlier one registered.
 */
namespace Syncfusion.CAB.WinForms.MenuConfig
{
    using System;
    using Microsoft.Practices.CompositeUI;
    using Microsoft.Practices.CompositeUI.UIElements;
    using Syncfusion.Windows.Forms.Tools.XPMenus;
    using Microsoft.Practices.CompositeUI.Configuration;

    /// <summary>
    /// Class to load Shell items from configuration.
    /// </summary>
    public static class BarItemUIBuilder
    {
        /// <summary>
        /// Loads items from configuration.
        /// </summary>
        /// <param name="workItem"></param>
        /// <param name="fileName"></param>
        public static void LoadFromConfig(WorkItem workItem, string fileName)
        {
            // The reader's constructor throws if the path resolves outside the application base
            // directory, while a missing file yields null, which the check below turns into a
            // no-op.
            ShellItemsSection shellItemCfg = (new BarProfileReader(fileName)).ReadMenuProfile();

            if (shellItemCfg != null)
            {
                foreach (BarItemElement menuItem in shellItemCfg.BarItems)
                {
                    // Entries with no type are skipped. Both comparisons lowercase with the
                    // invariant culture, so "ParentBarItem" and "BARITEM" both match, and any
                    // other value is ignored without error.
                    if (menuItem.BarItemType != null)
                    {
                        if (menuItem.BarItemType.ToLowerInvariant() == "parentbaritem")
                        {
                            ParentBarItem uiElement = menuItem.ToParentBarItem();
                            // The static type ParentBarItem selects the overload that can also
                            // register the item as a site.
                            AddBarItem(menuItem, workItem, uiElement);
                        }
                        else if (menuItem.BarItemType.ToLowerInvariant() == "baritem")
                        {
                            BarItem uiElement = menuItem.ToBarItem();
                            AddBarItem(menuItem, workItem, uiElement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads items from section.
        /// </summary>
        /// <param name="workItem"></param>
        /// <param name="section"></param>
        public static void LoadFromObject(WorkItem workItem, ShellItemsSection section)
        {
            if (section != null)
            {
                foreach (BarItemElement menuItem in section.BarItems)
                {
                    if (menuItem.BarItemType != null)
                    {
                        // The dispatch here matches LoadFromConfig, so a change to the accepted
                        // type names has to be made in both loops.
                        if (menuItem.BarItemType.ToLowerInvariant() == "parentbaritem")
                        {
                            ParentBarItem uiElement = menuItem.ToParentBarItem();
                            AddBarItem(menuItem, workItem, uiElement);
                        }
                        else if (menuItem.BarItemType.ToLowerInvariant() == "baritem")
                        {
                            BarItem uiElement = menuItem.ToBarItem();
                            AddBarItem(menuItem, workItem, uiElement);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Registers the specified menu item onto the WorkItem.UIExtensionSites.
        /// </summary>
        /// <param name="menuItem"></param>
        /// <param name="workItem"></param>
        /// <param name="uiElement"></param>
        private static void AddBarItem(BarItemElement menuItem, WorkItem workItem, ParentBarItem uiElement)
        {
            workItem.UIExtensionSites[menuItem.Site].Add(uiElement);
            // Registering the item under RegistrationSite lets later entries whose Site names that
            // site add their elements into this item.
            if (menuItem.Register)
                workItem.UIExtensionSites.RegisterSite(menuItem.RegistrationSite, uiElement);
            // When a command name is given, the item's Click event is wired as an invoker of that
            // command in the WorkItem.
            if (!string.IsNullOrEmpty(menuItem.CommandName))
                workItem.Commands[menuItem.CommandName].AddInvoker(uiElement, "Click");
        }

        /// <summary>
        /// Registers the specified menu item onto the WorkItem.UIExtensionSites.
        /// </summary>
        /// <param name="menuItem"></param>
        /// <param name="workItem"></param>
        /// <param name="uiElement"></param>
        private static void AddBarItem(BarItemElement menuItem, WorkItem workItem, BarItem uiElement)
        {
            // Plain bar items are only added and wired to a command; unlike parent items, they are
            // never registered as sites.
            workItem.UIExtensionSites[menuItem.Site].Add(uiElement);
            if (!string.IsNullOrEmpty(menuItem.CommandName))
                workItem.Commands[menuItem.CommandName].AddInvoker(uiElement, "Click");
        }
   }
}
