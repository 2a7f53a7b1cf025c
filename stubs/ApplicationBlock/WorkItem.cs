// Stand-in for the application block's WorkItem, written from what src/ calls: a small working
// replacement, not the block itself.
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.UIElements;

namespace Microsoft.Practices.CompositeUI
{
    /// <summary>
    /// Marks a public settable WorkItem property that the containing WorkItem sets when the
    /// object is added to it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ServiceDependencyAttribute : Attribute
    {
    }

    /// <summary>
    /// The container of commands, UI extension sites, smart-part infos and items.
    /// </summary>
    public class WorkItem
    {
        private readonly Dictionary<object, List<ISmartPartInfo>> smartPartInfos = new Dictionary<object, List<ISmartPartInfo>>();

        public WorkItem()
        {
            Commands = new CommandCollection(this);
            Items = new ItemCollection(this);
            AdapterFactoryCatalog = new UIElementAdapterFactoryCatalog();
            CommandAdapterMap = new CommandAdapterMap();
            UIExtensionSites = new UIExtensionSiteCollection(AdapterFactoryCatalog);
        }

        public CommandCollection Commands { get; private set; }

        public UIExtensionSiteCollection UIExtensionSites { get; private set; }

        /// <summary>The factories that RegisterSite asks for an element's adapter.</summary>
        public UIElementAdapterFactoryCatalog AdapterFactoryCatalog { get; private set; }

        /// <summary>The invoker type to command adapter type map that AddInvoker uses.</summary>
        public CommandAdapterMap CommandAdapterMap { get; private set; }

        /// <summary>Objects added to this WorkItem; adding sets their [ServiceDependency] WorkItem properties.</summary>
        public ItemCollection Items { get; private set; }

        public void RegisterSmartPartInfo(object smartPart, ISmartPartInfo info)
        {
            List<ISmartPartInfo> list;
            if (!smartPartInfos.TryGetValue(smartPart, out list))
            {
                list = new List<ISmartPartInfo>();
                smartPartInfos.Add(smartPart, list);
            }
            list.Add(info);
        }

        /// <summary>Returns the info registered for the smart part that is a TSmartPartInfo, else null.</summary>
        public TSmartPartInfo GetSmartPartInfo<TSmartPartInfo>(object smartPart) where TSmartPartInfo : ISmartPartInfo
        {
            List<ISmartPartInfo> list;
            if (smartPart != null && smartPartInfos.TryGetValue(smartPart, out list))
            {
                foreach (ISmartPartInfo info in list)
                {
                    if (info is TSmartPartInfo)
                        return (TSmartPartInfo)info;
                }
            }
            return default(TSmartPartInfo);
        }

        internal void InjectDependencies(object item)
        {
            foreach (PropertyInfo property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanWrite && property.IsDefined(typeof(ServiceDependencyAttribute), true)
                    && property.PropertyType.IsAssignableFrom(GetType()))
                {
                    property.SetValue(item, this, null);
                }
            }
        }
    }

    /// <summary>
    /// The items of a WorkItem.
    /// </summary>
    public class ItemCollection
    {
        private readonly WorkItem owner;
        private readonly List<object> items = new List<object>();

        internal ItemCollection(WorkItem owner)
        {
            this.owner = owner;
        }

        public object Add(object item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            if (!items.Contains(item))
                items.Add(item);
            owner.InjectDependencies(item);
            return item;
        }

        public T AddNew<T>()
        {
            return (T)Add(Activator.CreateInstance(typeof(T)));
        }
    }
}
