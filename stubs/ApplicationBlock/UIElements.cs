// Stand-in for the application block's UI extension sites, written from what src/ calls: a small
// working replacement, not the block itself.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.CompositeUI.UIElements
{
    public interface IUIElementAdapter
    {
        object Add(object uiElement);

        void Remove(object uiElement);
    }

    public interface IUIElementAdapterFactory
    {
        IUIElementAdapter GetAdapter(object uiElement);

        bool Supports(object uiElement);
    }

    /// <summary>
    /// An adapter typed to the elements it takes.
    /// </summary>
    public abstract class UIElementAdapter<TUIElement> : IUIElementAdapter
    {
        object IUIElementAdapter.Add(object uiElement)
        {
            return Add((TUIElement)uiElement);
        }

        void IUIElementAdapter.Remove(object uiElement)
        {
            Remove((TUIElement)uiElement);
        }

        protected abstract TUIElement Add(TUIElement uiElement);

        protected abstract void Remove(TUIElement uiElement);
    }

    /// <summary>
    /// The registered adapter factories; the first that supports an element makes its adapter.
    /// </summary>
    public class UIElementAdapterFactoryCatalog
    {
        private readonly List<IUIElementAdapterFactory> factories = new List<IUIElementAdapterFactory>();

        public void RegisterFactory(IUIElementAdapterFactory factory)
        {
            if (factory == null)
                throw new ArgumentNullException("factory");
            factories.Add(factory);
        }

        public IUIElementAdapterFactory GetFactory(object uiElement)
        {
            foreach (IUIElementAdapterFactory factory in factories)
            {
                if (factory.Supports(uiElement))
                    return factory;
            }
            throw new ArgumentException("No adapter factory supports " + uiElement, "uiElement");
        }
    }

    /// <summary>
    /// The named sites of a WorkItem.
    /// </summary>
    public class UIExtensionSiteCollection
    {
        private readonly UIElementAdapterFactoryCatalog catalog;
        private readonly Dictionary<string, UIExtensionSite> sites = new Dictionary<string, UIExtensionSite>();

        internal UIExtensionSiteCollection(UIElementAdapterFactoryCatalog catalog)
        {
            this.catalog = catalog;
        }

        public UIExtensionSite this[string siteName]
        {
            get
            {
                UIExtensionSite site;
                if (siteName == null || !sites.TryGetValue(siteName, out site))
                    throw new KeyNotFoundException("No UI extension site is registered as " + siteName);
                return site;
            }
        }

        /// <summary>Registers the element as a site through the adapter its factory makes.</summary>
        public void RegisterSite(string siteName, object uiElement)
        {
            if (siteName == null)
                throw new ArgumentNullException("siteName");
            if (uiElement == null)
                throw new ArgumentNullException("uiElement");
            if (sites.ContainsKey(siteName))
                throw new ArgumentException("A site is already registered as " + siteName, "siteName");
            sites.Add(siteName, new UIExtensionSite(catalog.GetFactory(uiElement).GetAdapter(uiElement)));
        }
    }

    /// <summary>
    /// A site: the elements added to it go through its adapter.
    /// </summary>
    public class UIExtensionSite
    {
        private readonly IUIElementAdapter adapter;
        private readonly List<object> elements = new List<object>();

        internal UIExtensionSite(IUIElementAdapter adapter)
        {
            this.adapter = adapter;
        }

        public TElement Add<TElement>(TElement uiElement)
        {
            TElement added = (TElement)adapter.Add(uiElement);
            elements.Add(added);
            return added;
        }

        public void Remove(object uiElement)
        {
            if (elements.Remove(uiElement))
                adapter.Remove(uiElement);
        }
    }
}
