using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.CAB.WinForms.WorkSpaces
{
    /// <summary>
    /// Represents the workspace that displays each smart part in its own splash panel.
    /// </summary>
    [ToolboxBitmap(typeof(SplashPanelWorkspace), "ToolboxIcons.SplashPanelWorkspace.bmp")]
    public class SplashPanelWorkspace : Panel, IComposableWorkspace<Control, SplashPanelSmartPartInfo>, ISyncWorkspaceExtender
    {
        /// <summary>
        /// GetWindowLong index for the extended window style; it is used with WS_EX_TRANSPARENT to
        /// detect smart parts drawn with a transparent window style.
        /// </summary>
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TRANSPARENT = 32;
        WorkspaceComposer<Control, SplashPanelSmartPartInfo> composer;
        WorkItem m_WorkItem;
        bool m_bActivatingSmartPart = false;
        bool m_bNeedApplySmartInfo = false;
        /// <summary>
        /// Info last applied to a panel. OnShow reads it right after SetSplashPanel, and
        /// Show(object) reuses it when no info is registered for the part.
        /// </summary>
        SplashPanelSmartPartInfo CabSmartInfo = new SplashPanelSmartPartInfo();
        /// <summary>
        /// Accumulates every non-default value from each info applied, so later panels inherit
        /// earlier settings. It starts with Center alignment, which makes the fallback in
        /// SetSplashPanelProperties non-null.
        /// </summary>
        SplashPanelSmartPartInfo CabSmartInfoDefault = new SplashPanelSmartPartInfo();

        /// <summary>
        /// Keyed by the smart part itself, so parts that share a Name, including two with an empty
        /// Name, each get their own panel.
        /// </summary>
        Dictionary<Control, SplashPanel> controls = new Dictionary<Control, SplashPanel>();

        event EventHandler<WorkspaceCancelEventArgs> smartPartClosing;
        event EventHandler<WorkspaceEventArgs> smartPartActivated;
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Initializes a new instance of the <see cref="SplashPanelWorkspace"/> class.
        /// </summary>
        public SplashPanelWorkspace()
        {
            this.composer = new WorkspaceComposer<Control, SplashPanelSmartPartInfo>(this);
            CabSmartInfoDefault.DesktopAlignment = SplashAlignment.Center;
        }

        /// <summary>
        /// Sets the work item used by the workspace.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            set
            {
                m_WorkItem = value;
                composer.WorkItem = value;
            }
        }

        /// <summary>
        /// Keeps the composer's list in step when a smart part is disposed outside the workspace.
        /// </summary>
        private void ControlDisposed(object sender, EventArgs e)
        {
            Control smartPart = sender as Control;
            if (smartPart != null)
                composer.ForceClose(smartPart);
        }

        /// <summary>
        /// Activates every other shown panel in dictionary order, so the last one enumerated ends
        /// up active. The part being closed or hidden is skipped, because its panel may already be
        /// gone from the dictionary, and hidden panels stay hidden.
        /// </summary>
        private void ActivateTopmost(Control smartPart)
        {
            IEnumerator keys = controls.Keys.GetEnumerator();
            while (keys.MoveNext())
            {
                Control key = keys.Current as Control;

                if (key != smartPart)
                {
                    SplashPanel panel = controls[key];
                    if (panel != null && !panel.IsDisposed && panel.Visible && panel.Controls.Count > 0)
                        Activate(panel.Controls[0]);
                }
            }
        }

        /// <summary>
        /// Returns null for a part that was never shown or is already closed; callers treat null as
        /// nothing to do.
        /// </summary>
        public SplashPanel GetSplashPanelFromSmartPart(Control smartPart)
        {
            SplashPanel spanel = null;
            if (controls.ContainsKey(smartPart))
            {
                spanel = controls[smartPart];
            }
            return spanel;
        }

        public SplashPanel[] GetSplashPanels()
        {
            int i = 0;
            SplashPanel[] spanels = new SplashPanel[controls.Count];
            foreach (KeyValuePair<Control, SplashPanel> pair in controls)
            {
                spanels[i] = pair.Value;
                i++;
            }
            return spanels;
        }

        /// <summary>
        /// Reading Handle creates the window if it does not exist yet, so the style check always
        /// sees a real window.
        /// </summary>
        private SplashPanel SetSplashPanel(Control smartPart, SplashPanelSmartPartInfo smartPartInfo)
        {
            SplashPanel sp = new SplashPanel();
            int ex_style = GetWindowLong(smartPart.Handle, GWL_EXSTYLE);
            if ((ex_style & WS_EX_TRANSPARENT) > 0)
                smartPart.BackColor = Color.Transparent;
            sp.Controls.Add(smartPart);
            smartPart.Dock = DockStyle.Fill;
            // This also sets CabSmartInfo, which OnShow reads immediately after this call returns
            // to choose modal or positioned display.
            SetSplashPanelProperties(sp, smartPartInfo);
            return sp;
        }

        void SplashDisplayed(object sender, EventArgs e)
        {
            SplashPanel spanel = sender as SplashPanel;
            if (spanel != null && spanel.Controls.Count > 0)
            {
                Activate(spanel.Controls[0]);
            }
        }

        private void SetSplashPanelProperties(SplashPanel splashPanel, SplashPanelSmartPartInfo smartPartInfo)
        {
            // The default is merged before it is chosen, so with m_bNeedApplySmartInfo set, values
            // from this info and all earlier ones apply together.
            CabSmartInfoDefault = WorkspaceHelper.ApplyNonDefaultSmartPartInfo<SplashPanelSmartPartInfo>(CabSmartInfoDefault, smartPartInfo);
            if (m_bNeedApplySmartInfo)
                CabSmartInfo = CabSmartInfoDefault;
            else
                CabSmartInfo = smartPartInfo;
            // On a re-show of a part already present, the panel keeps its current title instead of
            // taking the new info's title.
            splashPanel.Text = (!m_bActivatingSmartPart) ? CabSmartInfo.Title : splashPanel.Text;
            splashPanel.BackgroundColor = CabSmartInfo.BackgroundColor;
            splashPanel.ShowAnimation = CabSmartInfo.ShowAnimantion;
            splashPanel.ShowInTaskbar = CabSmartInfo.ShowInTaskBar;
            splashPanel.TimerInterval = CabSmartInfo.TimerInterval;
            splashPanel.AnimationSpeed = CabSmartInfo.AnimationSpeed;
            splashPanel.SlideStyle = CabSmartInfo.SlideStyle;
            splashPanel.ShowAsTopMost = true;
            splashPanel.SuspendAutoCloseWhenMouseOver = false;
            // Null alignment falls back to the accumulated default, which is never null because
            // the constructor seeds it with Center.
            if (CabSmartInfo.DesktopAlignment != null)
            {
                splashPanel.DesktopAlignment = CabSmartInfo.DesktopAlignment.Value;
            }
            else
            {
                splashPanel.DesktopAlignment = CabSmartInfoDefault.DesktopAlignment.Value;
            }
        }

        #region IComposableWorkspace<Control,SplashPanelSmartPartInfo> Members

        SplashPanelSmartPartInfo IComposableWorkspace<Control, SplashPanelSmartPartInfo>.ConvertFrom(ISmartPartInfo source)
        {
            return SmartPartInfo.ConvertTo<SplashPanelSmartPartInfo>(source);
        }

        void IComposableWorkspace<Control, SplashPanelSmartPartInfo>.OnActivate(Control smartPart)
        {
            OnActivate(smartPart);
        }

        void IComposableWorkspace<Control, SplashPanelSmartPartInfo>.OnApplySmartPartInfo(Control smartPart, SplashPanelSmartPartInfo smartPartInfo)
        {
            OnApplySmartPartInfo(smartPart, smartPartInfo);
        }

        void IComposableWorkspace<Control, SplashPanelSmartPartInfo>.OnClose(Control smartPart)
        {
            OnClose(smartPart);
        }

        void IComposableWorkspace<Control, SplashPanelSmartPartInfo>.OnHide(Control smartPart)
        {
            OnHide(smartPart);
        }

        void IComposableWorkspace<Control, SplashPanelSmartPartInfo>.OnShow(Control smartPart, SplashPanelSmartPartInfo smartPartInfo)
        {
            OnShow(smartPart, smartPartInfo);
        }

        void IComposableWorkspace<Control, SplashPanelSmartPartInfo>.RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            OnSmartPartActivated(e);
        }

        void IComposableWorkspace<Control, SplashPanelSmartPartInfo>.RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            OnSmartPartClosing(e);
        }

        #endregion
        /// <summary>
        /// When overridden in a derived class, activates the given smart part.
        /// </summary>
        /// <remarks>
        /// Called by <see cref="Show"/> if the smart part was already added.
        /// </remarks>
        /// <param name="smartPart">The smart part to activate.</param>
        protected virtual void OnActivate(Control smartPart)
        {
            SplashPanel spanel = GetSplashPanelFromSmartPart(smartPart);
            if (spanel != null)
            {
                // Detached during ShowSplash so the SplashDisplayed handler, which calls Activate,
                // cannot re-enter activation. It is reattached afterwards.
                spanel.SplashDisplayed -= this.SplashDisplayed;
                spanel.BringToFront();
                spanel.ShowSplash();
                spanel.SplashDisplayed += this.SplashDisplayed;
            }
        }

        /// <summary>
        /// When overridden in a derived class, applies the <see cref="ISmartPartInfo"/> to the given smart part.
        /// </summary>
        /// <remarks>
        /// Called by <see cref="Show(object,Microsoft.Practices.CompositeUI.SmartParts.ISmartPartInfo)"/> only if
        /// the smart part is being shown for first time and a non-null <see cref="ISmartPartInfo"/>
        /// is provided.
        /// </remarks>
        /// <param name="smartPart">The smart part to be shown.</param>
        /// <param name="smartPartInfo">The <see cref="SplashPanelSmartPartInfo"/> to apply to the smart part. Cannot be null.</param>
        protected virtual void OnApplySmartPartInfo(Control smartPart, SplashPanelSmartPartInfo smartPartInfo)
        {
            SplashPanel spanel = GetSplashPanelFromSmartPart(smartPart);
            if (spanel != null)
            {
                SetSplashPanelProperties(spanel, smartPartInfo);
            }
        }

        /// <summary>
        /// When overridden in a derived class, closes the given smart part.
        /// </summary>
        /// <remarks>
        /// Called by <see cref="Close"/>.
        /// </remarks>
        /// <param name="smartPart">The smart part to close.</param>
        protected virtual void OnClose(Control smartPart)
        {
            SplashPanel spanel = GetSplashPanelFromSmartPart(smartPart);
            if (spanel != null)
            {
                // The dictionary entry is removed before ActivateTopmost, so the closed panel is
                // not activated again.
                Controls.Remove(spanel);
                controls.Remove(smartPart);
                smartPart.Disposed -= this.ControlDisposed;
                spanel.SplashDisplayed -= this.SplashDisplayed;
                // The panel the workspace made is released; the part is taken out first so that
                // it is not disposed with it.
                spanel.Controls.Remove(smartPart);
                spanel.Dispose();
                ActivateTopmost(smartPart);
            }
        }

        /// <summary>
        /// When overridden in a derived class, hides the given smart part.
        /// </summary>
        /// <remarks>
        /// Called by <see cref="Hide"/>.
        /// </remarks>
        /// <param name="smartPart">The smart part to hide.</param>
        protected virtual void OnHide(Control smartPart)
        {
            SplashPanel spanel = GetSplashPanelFromSmartPart(smartPart);
            if (spanel != null)
            {
                spanel.HideSplash();
                ActivateTopmost(smartPart);
            }
        }

        /// <summary>
        /// When overridden in a derived class, shows the given smart part using the <see cref="ISmartPartInfo"/> provided.
        /// </summary>
        /// <remarks>
        /// Called by <see cref="Show(object,Microsoft.Practices.CompositeUI.SmartParts.ISmartPartInfo)"/>.
        /// </remarks>
        /// <param name="smartPart">The smart part to show.</param>
        /// <param name="smartPartInfo">The <see cref="SplashPanelSmartPartInfo"/> that determines how the smart part is shown.</param>
        protected virtual void OnShow(Control smartPart, SplashPanelSmartPartInfo smartPartInfo)
        {
            // Only the first Show of a part builds a panel. Later calls for that part fall
            // through to Activate.
            SplashPanel sp;
            if (!controls.ContainsKey(smartPart))
            {
                sp = SetSplashPanel(smartPart, smartPartInfo);
                sp.Size = Size;
                Controls.Add(sp);
                sp.BringToFront();

                // A modal splash is shown at the origin point, owned by the parent form when the
                // parent is a Form.
                if (CabSmartInfo.IsModal)
                {
                    sp.ShowSplash(new Point(), this.Parent as Form, CabSmartInfo.IsModal);
                }
                else
                {
                    // Center or unset alignment uses the panel's own placement. Any other
                    // alignment uses CustomPoint instead.
                    if (CabSmartInfo.DesktopAlignment == SplashAlignment.Center || CabSmartInfo.DesktopAlignment == null)
                    {
                        sp.ShowSplash();
                    }
                    else
                    {
                        sp.ShowSplash(CabSmartInfo.CustomPoint, this.Parent as Form, CabSmartInfo.IsModal);
                    }
                }

                // Handlers are attached after the first ShowSplash, so that first display does not
                // trigger Activate through SplashDisplayed before the part is registered in the
                // dictionary.
                sp.SplashDisplayed += this.SplashDisplayed;
                smartPart.Disposed += this.ControlDisposed;
                controls.Add(smartPart, sp);
            }
            Activate(smartPart);
        }

        /// <summary>
        /// Raises the <see cref="SmartPartClosing"/> event
        /// </summary>
        /// <param name="e">A <see cref="WorkspaceCancelEventArgs"/> that contains the event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification="Raise method to be consistent with all the other Workspaces."), 
        SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="Member")]
        protected void OnSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            if (smartPartClosing != null)
            {
                smartPartClosing(this, e);
            }
        }
        /// <summary>
        /// Raises the <see cref="SmartPartActivated"/> event
        /// </summary>
        /// <param name="e">A <see cref="WorkspaceEventArgs"/> that contains the event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate", Justification="Raise method to be consistent with all the other Workspaces."), 
        SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId="Member")]
        protected void OnSmartPartActivated(WorkspaceEventArgs e)
        {
            if (smartPartActivated != null)
            {
                smartPartActivated(this, e);
            }
        }
        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IEnumerator keys = controls.Keys.GetEnumerator();
                while (keys.MoveNext())
                {
                    Control key = keys.Current as Control;
                    SplashPanel panel = controls[key];
                    panel.SplashDisplayed -= this.SplashDisplayed;
                    key.Disposed -= this.ControlDisposed;
                    panel.Dispose();
                }
                // The dictionary is cleared after the loop, because clearing it during enumeration
                // would invalidate the enumerator.
                controls.Clear();
            }
            base.Dispose(disposing);
        }

        #region IWorkspace Members

        /// <summary>
        /// Makes the given smart part the active smart part in the
        /// workspace.
        /// </summary>
        /// <param name="smartPart">Smart part, which must be already shown
        /// in the workspace</param>
        public void Activate(object smartPart)
        {
            composer.Activate(smartPart);
        }

        /// <summary>
        /// Returns the active smart part in the workspace.
        /// </summary>
        /// <value>Active smart part.</value>
        public object ActiveSmartPart
        {
            get { return composer.ActiveSmartPart; }
        }

        /// <summary>
        /// Applies the given <see cref="ISmartPartInfo"/> to the smart part, using the associated <see cref="IComposableWorkspace{TBaseClass,TSmartPartInfo}"/>.
        /// </summary>
        /// <param name="smartPart">The smart part associated with the <see cref="ISmartPartInfo"/>.</param>
        /// <param name="smartPartInfo">The <see cref="ISmartPartInfo"/> to apply to the associated smart part.</param>
        /// <exception cref="ArgumentNullException">If either the <paramref name="smartPart"/>
        /// or the <paramref name="smartPartInfo"/> parameters are null.</exception>
        /// <exception cref="ArgumentException">If the smart part is not already shown in
        /// the workspace.</exception>
        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            composer.ApplySmartPartInfo(smartPart, smartPartInfo);
        }

        /// <summary>
        /// Closes a smart part that has been added to the workspace.
        /// </summary>
        /// <param name="smartPart">The previously added smart part to close. This smart part is expeceted to already be present in the workspace.</param>
        /// <exception cref="ArgumentNullException"><paramref name="smartPart"/> is null.</exception>
        /// <exception cref="ArgumentException">The smart part does not exist in the workspace.</exception>
        public void Close(object smartPart)
        {
            composer.Close(smartPart);
        }

        /// <summary>
        /// Hides the given smart part, not removing it from the workspace.
        /// A hidden smart part can be shown directly by calling Show without specifying the showing
        /// layout again.
        /// </summary>
        /// <param name="smartPart">The previously added smart part to hide. This smart part is expeceted to already be present in the workspace.</param>
        /// <exception cref="ArgumentNullException"><paramref name="smartPart"/> is null.</exception>
        /// <exception cref="ArgumentException">The smart part does not exist in the workspace.</exception>
        public void Hide(object smartPart)
        {
            composer.Hide(smartPart);
        }

        /// <summary>
        /// Shows a smart part in the workspace. The smart part will be displayed using the <see cref="SplashPanelSmartPartInfo"/> registered for the smart part parameter.
        /// If no Cab smart info is registered for the part, it will use the default one.
        /// </summary>
        /// <param name="smartPart">The smart part to show.</param>
        public void Show(object smartPart)
        {
            // Registered or provider-supplied info wins. Otherwise the info last applied to any
            // panel is reused, not a fresh default.
            if (GetRegisteredSmartPartInfo(smartPart) != null)
            {
                composer.Show(smartPart);
            }
            else
            {
                Show(smartPart, CabSmartInfo);
            }
        }


        /// <summary>
        /// Lookup order with a work item: splash info registered in the work item, then from the
        /// provider, then generic SmartPartInfo from each in the same order. Without a work item
        /// only the provider is asked. Returns null if none is found.
        /// </summary>
        private ISmartPartInfo GetRegisteredSmartPartInfo(object smartPart)
        {
            ISmartPartInfo spFromRegisteredSmartPart = null;
            ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;

            if (m_WorkItem != null)
            {
                spFromRegisteredSmartPart = m_WorkItem.GetSmartPartInfo<SplashPanelSmartPartInfo>(smartPart);

                if (spFromRegisteredSmartPart == null && provider != null)
                {
                    spFromRegisteredSmartPart =
                        provider.GetSmartPartInfo(typeof(SplashPanelSmartPartInfo));
                }

                if (spFromRegisteredSmartPart == null)
                {
                    spFromRegisteredSmartPart =
                           m_WorkItem.GetSmartPartInfo<SmartPartInfo>(smartPart);
                }

                if (spFromRegisteredSmartPart == null && provider != null)
                {
                    spFromRegisteredSmartPart =
                        provider.GetSmartPartInfo(typeof(SmartPartInfo));
                }
            }
            else if (provider != null)
            {
                spFromRegisteredSmartPart =
                    provider.GetSmartPartInfo(typeof(SplashPanelSmartPartInfo));

                if (spFromRegisteredSmartPart == null)
                {
                    spFromRegisteredSmartPart =
                        provider.GetSmartPartInfo(typeof(SmartPartInfo));
                }
            }
            return spFromRegisteredSmartPart;
        }

        /// <summary>
        /// Shows a smart part in the workspace using a <see cref="SplashPanelSmartPartInfo"/> to determine how the smart part is presented.
        /// </summary>
        /// <param name="smartPart">The smart part to show.</param>
        /// <param name="smartPartInfo">The <see cref="SplashPanelSmartPartInfo"/> that determines how the smart part is shown.</param>
        /// <exception cref="ArgumentNullException">Either the <paramref name="smartPart"/>
        /// or the <paramref name="smartPartInfo"/> parameters are null.</exception>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            // Marks a re-show so SetSplashPanelProperties keeps the existing title. The flag is
            // reset after the call, but not if composer.Show throws.
            if (this.SmartParts.Contains(smartPart))
            {
                m_bActivatingSmartPart = true;
            }
            composer.Show(smartPart, smartPartInfo);
            m_bActivatingSmartPart = false;
        }

        /// <summary>
        /// Occurs when a smart part gets activated.
        /// </summary>
        public event EventHandler<WorkspaceEventArgs> SmartPartActivated
        {
            add { smartPartActivated += value; }
            remove { smartPartActivated -= value; }
        }

        /// <summary>
        /// Occurs when a smart part is closing.
        /// </summary>
        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing
        {
            add { smartPartClosing += value; }
            remove { smartPartClosing -= value; }
        }

        /// <summary>
        /// Returns a read-only list of smart parts contained in the workspace.
        /// </summary>
        /// <value>A read-only collection of smart parts.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReadOnlyCollection<object> SmartParts
        {
            [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="object"),SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", MessageId="Member")]
            get { return composer.SmartParts; }
        }

        /// <summary>
        /// Shows a smart part in the workspace using a SmartPartInfo to determine how the smart part is presented.
        /// </summary>
        /// <param name="smartPart">The smart part to show.</param>
        /// <param name="smartPartInfo">The SmartPartInfo that determines how the smart part is shown.</param>
        /// <param name="usePersistState">Indicates if previous values for the associated <see cref="ISmartPartInfo"/> should be
        /// used instead.</param>
        /// <exception cref="ArgumentNullException">Either the <paramref name="smartPart"/>
        /// or the <paramref name="smartPartInfo"/> parameters are null.</exception>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo, bool usePersistState)
        {
            // Persisted state means the accumulated default info is applied instead of the info
            // given.
            if (usePersistState)
            {
                this.m_bNeedApplySmartInfo = true;
                Show(smartPart, smartPartInfo);
                this.m_bNeedApplySmartInfo = false;
            }
            else
            {
                // A generic info is converted to splash info first. A null smartPartInfo throws
                // NullReferenceException here.
                if (!typeof(SplashPanelSmartPartInfo).IsAssignableFrom(smartPartInfo.GetType()))
                {
                    smartPartInfo = SmartPartInfo.ConvertTo<SplashPanelSmartPartInfo>(smartPartInfo);
                }
                Show(smartPart, smartPartInfo);
            }
        }

        #endregion
    }
}
