// Stand-in for the application block's smart-part types, written from what src/ calls: a small
// working replacement, not the block itself.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Microsoft.Practices.CompositeUI.SmartParts
{
    public interface ISmartPartInfo
    {
        string Title { get; set; }

        string Description { get; set; }
    }

    /// <summary>Implemented by a smart part that gives its own info.</summary>
    public interface ISmartPartInfoProvider
    {
        /// <summary>Returns the info of the type asked for, or null.</summary>
        ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType);
    }

    public class SmartPartInfo : ISmartPartInfo
    {
        private string title = string.Empty;
        private string description = string.Empty;

        public SmartPartInfo()
        {
        }

        public SmartPartInfo(string title, string description)
        {
            this.title = title;
            this.description = description;
        }

        [DefaultValue("")]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        [DefaultValue("")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>A new TSmartPartInfo with the title and description of the source.</summary>
        public static TSmartPartInfo ConvertTo<TSmartPartInfo>(ISmartPartInfo source)
            where TSmartPartInfo : ISmartPartInfo, new()
        {
            if (source == null)
                throw new ArgumentNullException("source");
            TSmartPartInfo info = new TSmartPartInfo();
            info.Title = source.Title;
            info.Description = source.Description;
            return info;
        }
    }

    public class WorkspaceEventArgs : EventArgs
    {
        public WorkspaceEventArgs(object smartPart)
        {
            SmartPart = smartPart;
        }

        public object SmartPart { get; private set; }
    }

    public class WorkspaceCancelEventArgs : CancelEventArgs
    {
        public WorkspaceCancelEventArgs(object smartPart)
        {
            SmartPart = smartPart;
        }

        public object SmartPart { get; private set; }
    }

    public interface IWorkspace
    {
        event EventHandler<WorkspaceEventArgs> SmartPartActivated;

        event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        ReadOnlyCollection<object> SmartParts { get; }

        object ActiveSmartPart { get; }

        void Activate(object smartPart);

        void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo);

        void Close(object smartPart);

        void Hide(object smartPart);

        void Show(object smartPart);

        void Show(object smartPart, ISmartPartInfo smartPartInfo);
    }

    /// <summary>
    /// A workspace that hands the bookkeeping to a WorkspaceComposer and does the showing itself.
    /// </summary>
    public interface IComposableWorkspace<TSmartPart, TSmartPartInfo> : IWorkspace
        where TSmartPartInfo : ISmartPartInfo, new()
    {
        TSmartPartInfo ConvertFrom(ISmartPartInfo source);

        void OnActivate(TSmartPart smartPart);

        void OnApplySmartPartInfo(TSmartPart smartPart, TSmartPartInfo smartPartInfo);

        void OnClose(TSmartPart smartPart);

        void OnHide(TSmartPart smartPart);

        void OnShow(TSmartPart smartPart, TSmartPartInfo smartPartInfo);

        void RaiseSmartPartActivated(WorkspaceEventArgs e);

        void RaiseSmartPartClosing(WorkspaceCancelEventArgs e);
    }

    /// <summary>
    /// Keeps the smart parts of a composable workspace and the active one, and calls back into
    /// the workspace to show, activate, hide and close them.
    /// </summary>
    public class WorkspaceComposer<TSmartPart, TSmartPartInfo> : IWorkspace
        where TSmartPartInfo : ISmartPartInfo, new()
    {
        private readonly IComposableWorkspace<TSmartPart, TSmartPartInfo> workspace;
        private readonly List<TSmartPart> smartParts;
        private object activeSmartPart;

        public WorkspaceComposer(IComposableWorkspace<TSmartPart, TSmartPartInfo> composedWorkspace)
            : this(composedWorkspace, new List<TSmartPart>())
        {
        }

        /// <summary>A composer that keeps the smart parts in the given list.</summary>
        internal WorkspaceComposer(IComposableWorkspace<TSmartPart, TSmartPartInfo> composedWorkspace, List<TSmartPart> store)
        {
            if (composedWorkspace == null)
                throw new ArgumentNullException("composedWorkspace");
            workspace = composedWorkspace;
            smartParts = store;
        }

        public WorkItem WorkItem { get; set; }

        // Nobody listens to the composer itself: the workspaces raise their own events.
        public event EventHandler<WorkspaceEventArgs> SmartPartActivated { add { } remove { } }

        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing { add { } remove { } }

        public ReadOnlyCollection<object> SmartParts
        {
            get { return smartParts.ConvertAll(part => (object)part).AsReadOnly(); }
        }

        public object ActiveSmartPart
        {
            get { return activeSmartPart; }
        }

        public void SetActiveSmartPart(object smartPart)
        {
            activeSmartPart = smartPart;
        }

        public void Activate(object smartPart)
        {
            TSmartPart part = Listed(smartPart);
            workspace.OnActivate(part);
            activeSmartPart = smartPart;
            workspace.RaiseSmartPartActivated(new WorkspaceEventArgs(smartPart));
        }

        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            TSmartPart part = Listed(smartPart);
            workspace.OnApplySmartPartInfo(part, Convert(smartPartInfo));
        }

        public void Close(object smartPart)
        {
            TSmartPart part = Listed(smartPart);
            WorkspaceCancelEventArgs e = new WorkspaceCancelEventArgs(smartPart);
            workspace.RaiseSmartPartClosing(e);
            if (!e.Cancel)
                ForceClose(part);
        }

        /// <summary>Closes a listed smart part without asking SmartPartClosing; others are ignored.</summary>
        public void ForceClose(object smartPart)
        {
            if (!(smartPart is TSmartPart) || !smartParts.Contains((TSmartPart)smartPart))
                return;
            workspace.OnClose((TSmartPart)smartPart);
            smartParts.Remove((TSmartPart)smartPart);
            if (Equals(activeSmartPart, smartPart))
                activeSmartPart = null;
        }

        public void Hide(object smartPart)
        {
            workspace.OnHide(Listed(smartPart));
        }

        /// <summary>Shows the smart part with its registered info, else with a new default info.</summary>
        public void Show(object smartPart)
        {
            Show(smartPart, SmartPartSupport.Find<TSmartPartInfo>(WorkItem, smartPart) ?? new TSmartPartInfo());
        }

        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            if (smartPart == null)
                throw new ArgumentNullException("smartPart");
            if (smartPartInfo == null)
                throw new ArgumentNullException("smartPartInfo");
            TSmartPart part = SmartPartSupport.Typed<TSmartPart>(smartPart);
            TSmartPartInfo info = Convert(smartPartInfo);
            if (smartParts.Contains(part))
            {
                workspace.OnApplySmartPartInfo(part, info);
                Activate(smartPart);
            }
            else
            {
                smartParts.Add(part);
                workspace.OnShow(part, info);
            }
        }

        private TSmartPartInfo Convert(ISmartPartInfo smartPartInfo)
        {
            if (smartPartInfo is TSmartPartInfo)
                return (TSmartPartInfo)smartPartInfo;
            return workspace.ConvertFrom(smartPartInfo);
        }

        private TSmartPart Listed(object smartPart)
        {
            TSmartPart part = SmartPartSupport.Typed<TSmartPart>(smartPart);
            if (!smartParts.Contains(part))
                throw new ArgumentException("The smart part is not in this workspace.", "smartPart");
            return part;
        }
    }

    /// <summary>
    /// The base of workspaces that keep their smart parts in InnerSmartParts and show them
    /// through the protected hooks; a WorkspaceComposer over that list does the bookkeeping.
    /// </summary>
    public abstract class Workspace<TSmartPart, TSmartPartInfo> : IComposableWorkspace<TSmartPart, TSmartPartInfo>
        where TSmartPartInfo : ISmartPartInfo, new()
    {
        private readonly List<TSmartPart> innerSmartParts = new List<TSmartPart>();
        private readonly WorkspaceComposer<TSmartPart, TSmartPartInfo> composer;

        protected Workspace()
        {
            composer = new WorkspaceComposer<TSmartPart, TSmartPartInfo>(this, innerSmartParts);
        }

        protected WorkItem WorkItem
        {
            get { return composer.WorkItem; }
            set { composer.WorkItem = value; }
        }

        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;

        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        protected List<TSmartPart> InnerSmartParts
        {
            get { return innerSmartParts; }
        }

        public ReadOnlyCollection<object> SmartParts
        {
            get { return composer.SmartParts; }
        }

        public object ActiveSmartPart
        {
            get { return composer.ActiveSmartPart; }
        }

        public void Activate(object smartPart)
        {
            composer.Activate(smartPart);
        }

        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            composer.ApplySmartPartInfo(smartPart, smartPartInfo);
        }

        public void Close(object smartPart)
        {
            composer.Close(smartPart);
        }

        public void Hide(object smartPart)
        {
            composer.Hide(smartPart);
        }

        public void Show(object smartPart)
        {
            composer.Show(smartPart);
        }

        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            composer.Show(smartPart, smartPartInfo);
        }

        protected void SetActiveSmartPart(object smartPart)
        {
            composer.SetActiveSmartPart(smartPart);
        }

        protected void RaiseSmartPartActivated(object smartPart)
        {
            if (SmartPartActivated != null)
                SmartPartActivated(this, new WorkspaceEventArgs(smartPart));
        }

        protected void RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            if (SmartPartClosing != null)
                SmartPartClosing(this, e);
        }

        /// <summary>Closes a listed smart part without asking SmartPartClosing; others are ignored.</summary>
        protected void CloseInternal(TSmartPart smartPart)
        {
            composer.ForceClose(smartPart);
        }

        protected virtual TSmartPartInfo ConvertFrom(ISmartPartInfo source)
        {
            return SmartPartInfo.ConvertTo<TSmartPartInfo>(source);
        }

        protected abstract void OnActivate(TSmartPart smartPart);

        protected abstract void OnApplySmartPartInfo(TSmartPart smartPart, TSmartPartInfo smartPartInfo);

        protected abstract void OnClose(TSmartPart smartPart);

        protected abstract void OnHide(TSmartPart smartPart);

        protected abstract void OnShow(TSmartPart smartPart, TSmartPartInfo smartPartInfo);

        // The composer calls back through these into the protected hooks above.
        TSmartPartInfo IComposableWorkspace<TSmartPart, TSmartPartInfo>.ConvertFrom(ISmartPartInfo source)
        {
            return ConvertFrom(source);
        }

        void IComposableWorkspace<TSmartPart, TSmartPartInfo>.OnActivate(TSmartPart smartPart)
        {
            OnActivate(smartPart);
        }

        void IComposableWorkspace<TSmartPart, TSmartPartInfo>.OnApplySmartPartInfo(TSmartPart smartPart, TSmartPartInfo smartPartInfo)
        {
            OnApplySmartPartInfo(smartPart, smartPartInfo);
        }

        void IComposableWorkspace<TSmartPart, TSmartPartInfo>.OnClose(TSmartPart smartPart)
        {
            OnClose(smartPart);
        }

        void IComposableWorkspace<TSmartPart, TSmartPartInfo>.OnHide(TSmartPart smartPart)
        {
            OnHide(smartPart);
        }

        void IComposableWorkspace<TSmartPart, TSmartPartInfo>.OnShow(TSmartPart smartPart, TSmartPartInfo smartPartInfo)
        {
            OnShow(smartPart, smartPartInfo);
        }

        void IComposableWorkspace<TSmartPart, TSmartPartInfo>.RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            RaiseSmartPartActivated(e.SmartPart);
        }

        void IComposableWorkspace<TSmartPart, TSmartPartInfo>.RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            RaiseSmartPartClosing(e);
        }
    }

    /// <summary>
    /// Finding a smart part's info and checking its type.
    /// </summary>
    internal static class SmartPartSupport
    {
        /// <summary>
        /// Finds the info of a smart part: the WorkItem's of the workspace's type, then the part's
        /// own (ISmartPartInfoProvider), then the plain SmartPartInfo of each.
        /// </summary>
        internal static ISmartPartInfo Find<TSmartPartInfo>(WorkItem workItem, object smartPart)
            where TSmartPartInfo : ISmartPartInfo, new()
        {
            ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;
            ISmartPartInfo info = null;
            if (workItem != null)
                info = workItem.GetSmartPartInfo<TSmartPartInfo>(smartPart);
            if (info == null && provider != null)
                info = provider.GetSmartPartInfo(typeof(TSmartPartInfo));
            if (info == null && workItem != null)
                info = workItem.GetSmartPartInfo<SmartPartInfo>(smartPart);
            if (info == null && provider != null)
                info = provider.GetSmartPartInfo(typeof(SmartPartInfo));
            return info;
        }

        internal static TSmartPart Typed<TSmartPart>(object smartPart)
        {
            if (smartPart == null)
                throw new ArgumentNullException("smartPart");
            if (!(smartPart is TSmartPart))
                throw new ArgumentException("The smart part is not a " + typeof(TSmartPart).Name + ".", "smartPart");
            return (TSmartPart)smartPart;
        }
    }
}
