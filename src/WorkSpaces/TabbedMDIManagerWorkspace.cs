using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Utility;

using Syncfusion.Windows.Forms.Tools;
using Syncfusion.CAB.WinForms.SmartPartInfos;

namespace Syncfusion.CAB.WinForms.WorkSpaces
{
    /// <summary>
    /// The TabbedMDIManagerWorkspace provides the functionality to show the smart part in mdi form.
    /// </summary>
    public class TabbedMDIManagerWorkspace : Workspace<Control, TabbedMDIManagerSmartPartInfo>, ISyncWorkspaceExtender
    {
        #region Private Fields
        /// <summary>
        /// The main window that hosts every view form as an MDI child; the constructors always turn
        /// it into an MDI container before attaching the manager.
        /// </summary>
        private Form m_parentMdiForm;
        private TabbedMDIManager m_TabbedMDIManager;
        private WorkItem m_WorkItem;

        /// <summary>
        /// Maps each view control to the single WindowForm that holds it. Entries are added only in
        /// GetOrCreateForm and removed when the form closes or the view is closed.
        /// </summary>
        private Dictionary<Control, Form> windowDictionary = new Dictionary<Control, Form>();
        /// <summary>
        /// Cleared while OnActivate brings a form forward, so that the form's own Activated event
        /// does not report the activation again.
        /// </summary>
        private bool fireActivatedFromForm = true;
        #endregion

        #region Smart part info

        /// <summary>
        /// Set only during Show with usePersistState, so that SetTabWindowProperties applies the
        /// accumulated defaults instead of the passed info.
        /// </summary>
        private bool m_bNeedApplySmartInfo = false;
        private TabbedMDIManagerSmartPartInfo CabSmartInfo = new TabbedMDIManagerSmartPartInfo();
        private TabbedMDIManagerSmartPartInfo CabSmartInfoDefault = new TabbedMDIManagerSmartPartInfo();
        /// <summary>
        /// True while an already shown view is shown again, so that its window title is kept rather
        /// than overwritten from the info.
        /// </summary>
        private bool m_bActivatingSmartPart = false;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance  of the TabbedMDIManagerWorkspace with the parent Mdi form.
        /// </summary>
        /// <param name="parentForm">The parent Mdi form.</param>
        public TabbedMDIManagerWorkspace(Form parentForm)
        {
            m_parentMdiForm = parentForm;
            m_parentMdiForm.IsMdiContainer = true;
            m_TabbedMDIManager = new TabbedMDIManager();
            m_TabbedMDIManager.AttachToMdiContainer(m_parentMdiForm);
        }

        /// <summary>
        /// Same as the other constructor, but attaches a manager the caller has already configured
        /// instead of creating a new one.
        /// </summary>
        public TabbedMDIManagerWorkspace(TabbedMDIManager manager, Form parentForm)
        {
            m_parentMdiForm = parentForm;
            m_parentMdiForm.IsMdiContainer = true;
            m_TabbedMDIManager = manager;
            m_TabbedMDIManager.AttachToMdiContainer(m_parentMdiForm);
        }
        #endregion
        #region Public Properties
        [ServiceDependency]
        public WorkItem WorkItem
        {
            set
            {
                m_WorkItem = value;
                base.WorkItem = value;
            }
        }

        public TabbedMDIManager Manager
        {
            get
            {
                return m_TabbedMDIManager;
            }
        }

        /// <summary>
        /// Gets a  read-only dictionary of the smart part view controls and the forms that they are in.
        /// </summary>
        /// <value>A read-only dictionary of the smart part view controls and the forms that they are in.</value>
        [Browsable(false)]
        public ReadOnlyDictionary<Control, Form> Windows
        {
            get { return new ReadOnlyDictionary<Control, Form>(windowDictionary); }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns the existing form for a control, or creates one, registers it, sizes it, hooks
        /// disposal and wires its events. A control is therefore never placed in two forms.
        /// </summary>
        protected Form GetOrCreateForm(Control control)
        {
            WindowForm mdiForm;

            if (windowDictionary.ContainsKey(control))
                mdiForm = (WindowForm)windowDictionary[control];
            else
            {
                mdiForm = new WindowForm();
                windowDictionary.Add(control, mdiForm);
                mdiForm.Controls.Add(control);
                CalculateSize(control, mdiForm);
                control.Disposed += new EventHandler(ControlDisposed);
                WireUpForm(mdiForm);
            }
            return mdiForm;
        }

        /// <summary>
        /// Sets the smart part view form properties from the tabbed mdi manager smart part info.
        /// </summary>
        /// <param name="form">The smart part (if smart part) view form.</param>
        /// <param name="info">The tabbed mdi manager smart part info that defines the smart part (if smart part) 
        /// view form appearance.</param>
        protected void SetTabWindowProperties(Form form, TabbedMDIManagerSmartPartInfo info)
        {
            #region Apply smart part info
            // To apply the non default prop values
            // gets the default value 
            this.CabSmartInfoDefault =
                WorkspaceHelper.ApplyNonDefaultSmartPartInfo<TabbedMDIManagerSmartPartInfo>(
                    this.CabSmartInfoDefault,
                    info);

            // With persisted state the merged defaults win; otherwise the info passed for this
            // call is applied as given.
            if (m_bNeedApplySmartInfo)
                CabSmartInfo = CabSmartInfoDefault;
            else
                CabSmartInfo = info;

            form.Text = !this.m_bActivatingSmartPart ? CabSmartInfo.Title : form.Text;
            // A width or height of zero means "not set" and keeps the form's current size.
            form.Width = CabSmartInfo.Width != 0 ? CabSmartInfo.Width : form.Width;
            form.Height = CabSmartInfo.Height != 0 ? CabSmartInfo.Height : form.Height;
            form.ControlBox = CabSmartInfo.ControlBox;
            form.MaximizeBox = CabSmartInfo.MaximizeBox;
            form.MinimizeBox = CabSmartInfo.MinimizeBox;

            form.Icon = CabSmartInfo.Icon;
            form.Location = CabSmartInfo.Location;

            m_TabbedMDIManager.TabStyle = CabSmartInfo.TabStyle;
            m_TabbedMDIManager.ThemesEnabled = CabSmartInfo.ThemesEnabled;
            m_TabbedMDIManager.ShowCloseButton = CabSmartInfo.ShowCloseButton;
            m_TabbedMDIManager.UseIconsInTabs = CabSmartInfo.UseIconsInTab;
            m_TabbedMDIManager.CloseOnMiddleButtonClick = CabSmartInfo.CloseOnMouseMiddleClick;
            m_TabbedMDIManager.CloseButtonVisible = CabSmartInfo.CloseButtonVisible;
            m_TabbedMDIManager.Visible = CabSmartInfo.Visible;
            m_TabbedMDIManager.DropDownButtonVisible = CabSmartInfo.DropDownButtonVisible;

            m_TabbedMDIManager.AllowTabGroupCustomizing = CabSmartInfo.AllowTabGroupCustomizing;
            // Tab alignment, text alignment and gap live on a tab host that exists only once a
            // child is open, so they are skipped for the first form until a later call. The
            // settings are read from the host of the first child only.
            if (m_TabbedMDIManager.MdiChildren.Length > 0)
            {
                TabHost host = m_TabbedMDIManager.GetTabHostFromForm(m_TabbedMDIManager.MdiChildren[0]);
                ((TabControlAdv)host.MDITabPanel).Alignment = CabSmartInfo.TabAlignment;
                ((TabControlAdv)host.MDITabPanel).TextAlignment = CabSmartInfo.TextAlignment;
                ((TabControlAdv)host.MDITabPanel).TabGap = CabSmartInfo.TabGap;

            }
            #endregion
        }

        /// <summary>
        /// Location is applied again after Show, because showing an MDI child can reposition it.
        /// </summary>
        protected void SetWindowLocation(Form form, TabbedMDIManagerSmartPartInfo info)
        {
            #region Apply location
            form.Location = info.Location;
            #endregion
        }

        private void ControlDisposed(object sender, EventArgs e)
        {
            // Using "as" instead of cast, since IsDisposed may be called from the 
            // Control.Dispose(bool) method, which is called when the flags are not
            // set and when the sender is not a control (particularly on shutdown)
            Control disposedControl = sender as Control;

            // If we're in the controls, close the control
            if ((disposedControl != null) && (SmartParts.Contains(sender)))
                CloseInternal(disposedControl);
        }

        /// <summary>
        /// These three events are the only route by which a form reports activation, closing and
        /// closed back to the workspace.
        /// </summary>
        private void WireUpForm(WindowForm form)
        {
            form.WindowFormClosing += new EventHandler<WorkspaceCancelEventArgs>(WindowFormClosing);
            form.WindowFormClosed += new EventHandler<WorkspaceEventArgs>(WindowFormClosed);
            form.WindowFormActivated += new EventHandler<WorkspaceEventArgs>(WindowFormActivated);
        }

        private void WindowFormActivated(object sender, WorkspaceEventArgs e)
        {
            if (fireActivatedFromForm)
            {
                RaiseSmartPartActivated(e.SmartPart);
                SetActiveSmartPart(e.SmartPart);
            }
        }

        /// <summary>
        /// Drops the view from both the form map and the base collection, so a closed view is no
        /// longer counted as shown.
        /// </summary>
        private void WindowFormClosed(object sender, WorkspaceEventArgs e)
        {
            RemoveEntry((Control)e.SmartPart);
            // Here was added the removing of SmartPart from inner collection
            InnerSmartParts.Remove((Control)e.SmartPart);
        }

        private void WindowFormClosing(object sender, WorkspaceCancelEventArgs e)
        {
            RaiseSmartPartClosing(e);
        }

        private void CalculateSize(Control smartPart, Form form)
        {
            // Adds 20 pixels to the height for the caption. For example, a 300 by 200 view gets a
            // 300 by 220 form.
            form.Size = new Size(smartPart.Size.Width, smartPart.Size.Height + 20);
        }

        private void RemoveEntry(Control spcontrol)
        {
            windowDictionary.Remove(spcontrol);
        }

        /// <summary>
        /// Properties go on before Show so the form appears with them. Location is applied after
        /// Show so it is not overridden when the form is placed.
        /// </summary>
        private void ShowForm(Form form, TabbedMDIManagerSmartPartInfo smartPartInfo)
        {
            SetTabWindowProperties(form, smartPartInfo);
            form.Show();
            SetWindowLocation(form, smartPartInfo);
            form.BringToFront();
        }
        #endregion

        #region Workspace Implementation
        /// <summary>
        /// When implemented in a derived class will activate the specified smart part.
        /// </summary>
        /// <param name="smartPart">Smart part to activate.</param>
        /// <remarks>Desktop Workspace will show the view form for the associated smart part, if it exists.</remarks>
        /// <exception cref="ArgumentNullException">if <paramref name="smartPart"/> is a null reference</exception>
        /// <exception cref="ArgumentException">
        /// if <paramref name="smartPart"/> is not found in this <see cref="ISmartPartCollection"/>
        /// </exception>
        protected override void OnActivate(Control smartPart)
        {
            try
            {
                // Suppresses the duplicate activated notification while the form is brought
                // forward. The finally block restores it even if the lookup throws for an unknown
                // view.
                fireActivatedFromForm = false;
                Form form = windowDictionary[smartPart];

                //Bring the form into focus
                form.BringToFront();
                form.Show();
            }
            finally
            {
                fireActivatedFromForm = true;
            }
        }

        /// <summary>
        /// When implemented in a derived class,  applies the smart part info to the smart part.
        /// </summary>
        /// <param name="smartPart">The smart part that is being shown.</param>
        /// <param name="smartPartInfo">The tabbed mdi manager smart part info that contains
        /// the information that describes how the smart part should be presented within its UI element container.</param>
        protected override void OnApplySmartPartInfo(Control smartPart, TabbedMDIManagerSmartPartInfo smartPartInfo)
        {
            Form form = windowDictionary[smartPart];
            SetTabWindowProperties(form, smartPartInfo);
            SetWindowLocation(form, smartPartInfo);
        }

        /// <summary>
        /// When implemented in a derived class, shows the specified <paramref name="smartPart">smart part</paramref>.
        /// </summary>
        /// <remarks>
        /// Desktop workspace shows the view associated with the <paramref name="smartPart"/>, if the view exists.
        /// </remarks>
        /// <param name="smartPart">Smart part to show.</param>
        /// <param name="smartPartInfo">Tabbed mdi manager  smart part info that contains information about 
        /// how the smart part should be presented within its UI element container.</param>
        /// <exception cref="ArgumentNullException">if <paramref name="smartPart"/> is a null reference (<b>Nothing</b> 
        /// in Visual Basic)</exception>
        protected override void OnShow(Control smartPart, TabbedMDIManagerSmartPartInfo smartPartInfo)
        {
            // The MDI parent is set before the form is shown so that it opens as a tab in the main
            // window, not as a separate window.
            Form form = GetOrCreateForm(smartPart);
            form.MdiParent = m_parentMdiForm;
            smartPart.Show();
            smartPart.Dock = DockStyle.Fill;
            ShowForm(form, smartPartInfo);
        }

        /// <summary>
        /// When implemented in a derived class, hides the specified smart part.
        /// </summary>
        /// <param name="smartPart">Smart part to hide.</param>
        /// <remarks>Desktop Workspace will hide the view associated with the specified smart part.</remarks>
        protected override void OnHide(Control smartPart)
        {
            Form form = windowDictionary[smartPart];
            form.Hide();
        }

        /// <summary>
        /// When implemented in a derived class, closes the specified smart part.
        /// </summary>
        /// <param name="smartPart">Smart part to close.</param>
        /// <remarks>Desktop Workspace will close the view form and remove the form from the view collection.</remarks>
        protected override void OnClose(Control smartPart)
        {
            Form form = windowDictionary[smartPart];

            // avoid infinite recursion between ControlDisposed and OnClose
            smartPart.Disposed -= new EventHandler(ControlDisposed);

            // The view is detached before closing so the form's OnClosing finds no controls and
            // does not dispose the view a second time.
            form.Controls.Remove(smartPart);
            form.Close();

            windowDictionary.Remove(smartPart);

            smartPart.Dispose();
        }


        /// <summary>
        /// Shows the specified smart part in this <see cref="IWorkspace"/>.
        /// </summary>
        /// <param name="smartPart">The smart part to show.</param>
        /// <exception cref="ArgumentNullException">if <paramref name="smartPart"/> is a null reference</exception>
        /// <exception cref="ArgumentException">
        ///<para><paramref name="smartPart"/> is already shown in the workspace.</para>
        ///<para>-or-</para>
        ///<para><paramref name="smartPart"/> does not have a <see cref="SmartPartInfo"/> associated with it.</para>
        /// </exception>
        public void Show(object smartPart)
        {

            // With no registered or provided info, the last applied info is reused, so the view
            // looks like the previous one.
            if (GetRegisteredSmartPartInfo(smartPart) != null) base.Show(smartPart);
            else
                Show(smartPart, CabSmartInfo);

        }

        /// <summary>
        /// Lookup order: the work item's tabbed info, then the view's own tabbed info, then the
        /// work item's plain info, then the view's plain info. Without a work item only the view's
        /// own info is checked. Returns null when none is found.
        /// </summary>
        private ISmartPartInfo GetRegisteredSmartPartInfo(object smartPart)
        {
            ISmartPartInfo smartPartInfo = null;
            ISmartPartInfoProvider smartPartInfoProvider = smartPart as ISmartPartInfoProvider;


            if (m_WorkItem != null)
            {
                smartPartInfo = m_WorkItem.GetSmartPartInfo<TabbedMDIManagerSmartPartInfo>(smartPart);

                if (smartPartInfo == null && smartPartInfoProvider != null)
                {
                    smartPartInfo = smartPartInfoProvider.GetSmartPartInfo(typeof(TabbedMDIManagerSmartPartInfo));
                }
                if (smartPartInfo == null)
                {
                    smartPartInfo = m_WorkItem.GetSmartPartInfo<SmartPartInfo>(smartPart);
                }
                if (smartPartInfo == null && smartPartInfoProvider != null)
                {
                    smartPartInfo = smartPartInfoProvider.GetSmartPartInfo(typeof(SmartPartInfo));
                }
            }
            else
            {
                if (smartPartInfoProvider != null)
                {
                    smartPartInfo = smartPartInfoProvider.GetSmartPartInfo(typeof(TabbedMDIManagerSmartPartInfo));
                    if (smartPartInfo == null)
                    {
                        smartPartInfo = smartPartInfoProvider.GetSmartPartInfo(typeof(SmartPartInfo));
                    }
                }
            }

            return smartPartInfo;
        }
        /// <summary>
        /// Shows the specified smart part in this <see cref="IWorkspace{T}"/>. 
        /// </summary>
        /// <remarks>
        ///<para>When <paramref name="smartPart"/> already exists in <see cref="Workspace{TSmartPart,TSmartPartInfo}.SmartParts"/>, 
        ///<see cref="Workspace{TSmartPart,TSmartPartInfo}.Show(TSmartPart)"/> method 
        /// will activate <paramref name="smartPart"/> and will update its
        /// information in this <see cref="Workspace{TSmartPart,TSmartPartInfo}"/>.</para>
        /// 
        ///<para>Normally, this method is called to show a new <paramref name="smartPart"/> 
        /// in <see cref="IWorkspace{T}"/>.  You may also use this method to 
        /// update <paramref name="smartPart"/>'s information in the workspace.</para> 
        /// </remarks>
        /// 
        /// <param name="smartPart">The smart part to show.</param>
        /// <param name="smartPartInfo">Contains information about
        /// how the smart part should be presented within the <see cref="IWorkspace{T}">workspace</see>.</param>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            // Showing a view that is already present only reactivates it; the flag keeps its
            // current title.
            if (SmartParts.Contains(smartPart))
            {
                m_bActivatingSmartPart = true;
            }
            base.Show(smartPart, smartPartInfo);
            m_bActivatingSmartPart = false;

        }

        public void Show(object smartPart, ISmartPartInfo smartPartInfo, bool usePersistState)
        {
            if (usePersistState)
            {
                m_bNeedApplySmartInfo = true;
                Show(smartPart, smartPartInfo);
                m_bNeedApplySmartInfo = false;
            }
            else
            {
                // Plain info is converted to the tabbed type before showing, so the typed
                // workspace receives the expected info type.
                if (!typeof(TabbedMDIManagerSmartPartInfo).IsAssignableFrom(smartPartInfo.GetType()))
                {
                    smartPartInfo = SmartPartInfo.ConvertTo<TabbedMDIManagerSmartPartInfo>(smartPartInfo);
                }
                Show(smartPart, smartPartInfo);
            }
        }

        #endregion

        /// <summary>
        /// Child form that hosts exactly one view as Controls[0] and reports its lifecycle to the
        /// workspace through events.
        /// </summary>
        private class WindowForm : Form
        {
            #region Events
            public event EventHandler<WorkspaceCancelEventArgs> WindowFormClosing;

            public event EventHandler<WorkspaceEventArgs> WindowFormClosed;

            public event EventHandler<WorkspaceEventArgs> WindowFormActivated;
            #endregion
            #region Override
            /// <summary>
            /// <see cref="Form.OnActivated"/>
            /// </summary>
            protected override void OnActivated(EventArgs e)
            {
                if (Controls.Count > 0)
                {
                    // Raised without a null check; WireUpForm always subscribes before the form
                    // can be shown.
                    WindowFormActivated(this, new WorkspaceEventArgs(Controls[0]));
                }
                base.OnActivated(e);
            }

            /// <summary>
            /// Overrides the <see cref="Form.OnClosing"/> method.  Fires an event to the workspace
            /// letting it know that this workspace was shut down through the form.
            /// </summary>
            /// <param name="e">Event arguments representing cancelling the form close.</param>
            protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
            {
                if (Controls.Count > 0)
                {
                    // The workspace's closing handlers may cancel. The close is passed through
                    // only when none of them cancels.
                    WorkspaceCancelEventArgs args = FireWindowFormClosing(Controls[0]);
                    e.Cancel = args.Cancel;
                    if (!args.Cancel)
                    {
                        // The form was closed, but the form did not control the control, so dispose it
                        Controls[0].Dispose();
                    }
                }

                base.OnClosing(e);
            }

            /// <summary>
            /// Overrides the <see cref="Form.OnClosed"/> method.  Fires an event to the workspace
            /// letting it know that this form has been closed.
            /// </summary>
            /// <param name="e">Event arguments representing cancelling the form close.</param>
            protected override void OnClosed(EventArgs e)
            {
                if (WindowFormClosed != null && Controls.Count > 0)
                {
                    WindowFormClosed(this, new WorkspaceEventArgs(Controls[0]));
                }

                base.OnClosed(e);
            }
            #endregion
            #region Private Helpers
            private WorkspaceCancelEventArgs FireWindowFormClosing(object smartPart)
            {
                WorkspaceCancelEventArgs args = new WorkspaceCancelEventArgs(smartPart);

                if (WindowFormClosing != null)
                {
                    WindowFormClosing(this, args);
                }
                return args;
            }
            #endregion
        }

    }
}
