using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using Syncfusion.CAB.WinForms.SmartPartInfos;

namespace Syncfusion.CAB.WinForms.WorkSpaces
{
    /// <summary>
    /// Represents a composable workspace based on XPTaskPane.
    /// </summary>
    [ToolboxBitmap(typeof(XPTaskPaneWorkspace), "ToolboxIcons.XPTaskPaneWorkspace.bmp")]
    public class XPTaskPaneWorkspace  :XPTaskPane, IComposableWorkspace<Control, XPTaskPaneSmartPartInfo>, ISyncWorkspaceExtender
    {
        private WorkspaceComposer<Control, XPTaskPaneSmartPartInfo> composer;
        private Dictionary<Control, XPTaskPage> pages = new Dictionary<Control, XPTaskPage>();
        private WorkItem m_WorkItem;
        private XPTaskPaneSmartPartInfo CabSmartInfo = new XPTaskPaneSmartPartInfo();
        private XPTaskPaneSmartPartInfo CabSmartInfoDefault = new XPTaskPaneSmartPartInfo();
        private bool m_bPopulatingPages = false;
        private bool m_bActivatingSmartPart = false;
        private bool m_bNeedApplySmartInfo = false;
        private bool m_bActivating = false;

        /// <summary>
        /// Initializes a new instance of <see cref="XPTaskPaneWorkspace"/>
        /// </summary>
        public XPTaskPaneWorkspace()
        {
            composer = new WorkspaceComposer<Control, XPTaskPaneSmartPartInfo>(this);

            CabSmartInfoDefault.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Default;
            CabSmartInfoDefault.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Blue;

            AfterPageSelect += new Wizard.WizardPageSelectEventHandler(XPTaskPaneWorkspace_AfterPageSelect);
        }

        #region Syncfusion.CAB.WinForms specific methods

        /// <summary>
        /// Gets or sets the <see cref="Microsoft.Practices.CompositeUI.WorkItem"/> containing this instance of <see cref="Syncfusion.CAB.WinForms.WorkSpaces.XPTaskPaneWorkspace"/>.
        /// </summary>
        /// <remarks>
        /// This property is marked with the <see cref="Microsoft.Practices.CompositeUI.ServiceDependencyAttribute"/> attribute.
        /// In consequence, this property is initialized by WorkItem's <see cref="Microsoft.Practices.CompositeUI.WorkItem.RegisterServiceDependencies"/>
        /// method. This method is called by <see cref="Microsoft.Practices.CompositeUI.WorkItem.Items"/> after it adds the item to
        /// the WorkItem's collection. The <see cref="Microsoft.Practices.CompositeUI.WorkItem"/> instance is assigned to this property
        /// and then the item is returned to the WorkItem's collection.  
        /// </remarks>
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
        /// Gets a <see cref="ReadOnlyDictionary{TValue, TKey}"/> mapping each control to the <see cref="XPTaskPage"/> associated with it.
        /// </summary>
        public ReadOnlyDictionary<Control, XPTaskPage> Pages
        {
            get
            {
                return new ReadOnlyDictionary<Control, XPTaskPage>(pages);
            }
        }

        private void SetTaskPageProperties(XPTaskPage page, XPTaskPaneSmartPartInfo smartPartInfo)
        {
            // The running default absorbs every non-default value from each info passed in, so
            // later pages inherit settings that earlier calls set explicitly.
            CabSmartInfoDefault = WorkspaceHelper.ApplyNonDefaultSmartPartInfo<XPTaskPaneSmartPartInfo>(CabSmartInfoDefault, smartPartInfo);

            // When showing from persisted state, the accumulated defaults are applied instead of
            // the info supplied for this page.
            if (m_bNeedApplySmartInfo)
                CabSmartInfo = CabSmartInfoDefault;
            else
                CabSmartInfo = smartPartInfo;


            // Set TaskBar properties
            if (CabSmartInfo.VisualStyle.HasValue)
            {
                VisualStyle = CabSmartInfo.VisualStyle.Value;
            }
            else
            {
                // The constructor gives the default a visual style, so this fallback always has a
                // value unless a merged info replaced it with null.
                VisualStyle = CabSmartInfoDefault.VisualStyle.Value;
            }

            if (CabSmartInfo.Office2007ColorScheme.HasValue)
            {
                Office2007ColorScheme = CabSmartInfo.Office2007ColorScheme.Value;
            }
            else
            {
                Office2007ColorScheme = CabSmartInfoDefault.Office2007ColorScheme.Value;
            }

            // On re-showing a smart part that is already hosted, the page keeps its position and
            // title; only the pane-wide style is reapplied.
            if (!m_bActivatingSmartPart)
            {
                // Set Task page to be the SelectedPage
                if (CabSmartInfo.TaskPagePosition == TaskPagePosition.Beginning)
                {
                    // The existing pages are captured before the container is cleared so they can
                    // be re-added after the new page, placing it first.
                    XPTaskPage[] taskPages = GetTaskPages();
                    TaskPanePageContainer.Controls.Clear();
                    TaskPanePageContainer.Controls.Add(page);
                    TaskPanePageContainer.Controls.AddRange(taskPages);

                    // Only a page inserted at the beginning is selected here; a page appended at
                    // the end waits for the Activate call in OnShow.
                    SelectedPage = page;
                }
                else
                {
                    TaskPanePageContainer.Controls.Add(page);
                }

            }

            // The title is left unchanged when an existing smart part is re-shown, so a repeated
            // Show never overwrites it.
            page.Title = (!m_bActivatingSmartPart)?CabSmartInfo.Title:page.Title;
        }

        private XPTaskPage GetOrCreateTaskPage(Control smartPart)
        {
            XPTaskPage page = null;

            Control parent = smartPart;

            // The walk starts at the smart part's parent, so a smart part that is itself a page is
            // not treated as its own page.
            while (parent != null && page == null)
            {
                parent = parent.Parent;
                page = parent as XPTaskPage;
            }


            // A newly created page gets a GUID name because GetTaskPageIndex matches pages by
            // Name, so names must be unique.
            if (page == null)
            {
                page = new XPTaskPage();
                page.Controls.Add(smartPart);
                smartPart.Dock = DockStyle.Fill;
                page.Name = Guid.NewGuid().ToString();
                pages.Add(smartPart, page);
            }
            else
            {
                // A smart part already placed on a page, for example by the designer, is only
                // registered, not moved to a new page.
                if (!pages.ContainsKey(smartPart))
                {
                    pages.Add(smartPart, page);
                }
            }

            return page;
        }

        private void PopulatePages()
        {
            // PopulatePages runs at the start of almost every operation; the counts act as a cheap
            // test that skips the work once every container page is registered.
            if (!m_bPopulatingPages && !(pages.Count == TaskPanePageContainer.Controls.Count))
            {
                if (Controls.Count > 0 && Controls.Count != TaskPages.Length)
                {
                    foreach (XPTaskPage page in TaskPages)
                    {
                        Control c = GetControlFromPage(page);

                        // Pages that already hold a registered smart part are skipped, so each
                        // designer-placed page is shown through the composer only once.
                        if (c != null && !SmartParts.Contains(c))
                        {
                            // The page name becomes the title through the shared info object,
                            // which also changes CabSmartInfo for later calls that fall back to
                            // it.
                            CabSmartInfo.Title = page.Name;
                            // The flag stops the Show below from re-entering PopulatePages while
                            // the loop is still walking the pages.
                            m_bPopulatingPages = true;
                            try
                            {
                                Show(c, CabSmartInfo);
                            }
                            finally
                            {
                                m_bPopulatingPages = false;
                            }
                        }
                    }
                }                
            }
        }

        private Control GetControlFromPage(XPTaskPage page)
        {
            Control c = null;

            if (page.Controls.Count > 0)
            {
                c = page.Controls[0];
            }

            return c;
        }

        private void ControlDisposed(object sender, EventArgs e)
        {
            Control c = sender as Control;

            // A disposed control that is still registered is closed by force so that its page and
            // dictionary entry do not outlive it.
            if (c != null && pages.ContainsKey(c))
                this.composer.ForceClose(c);
        }

        /// <summary>
        /// Returns -1 when no task page carries the smart part's page name; pages[smartPart] throws
        /// if the smart part was never registered.
        /// </summary>
        private int GetTaskPageIndex(Control smartPart)
        {
            int index = -1;
            for (int i = 0; i < TaskPages.Length; i++)
            {
                if (TaskPages[i].Name == pages[smartPart].Name)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        private XPTaskPage[] GetTaskPages()
        {
            List<XPTaskPage> taskPages = new List<XPTaskPage>();
            IEnumerator enumerator = TaskPanePageContainer.Controls.GetEnumerator();

            while (enumerator.MoveNext())
            {                
                // A container child that is not an XPTaskPage is added as null.
                taskPages.Add(enumerator.Current as XPTaskPage);
            }

            return taskPages.ToArray();
        }
        #endregion

        #region Raise Methods

        #region On Overrideable methods

        private void XPTaskPaneWorkspace_AfterPageSelect(object sender, WizardPageSelectEventArgs e)
        {
            XPTaskPage page = e.Page as XPTaskPage;
            // m_bActivating is set while OnActivate changes SelectedPage, so the resulting
            // page-select event does not call Activate again.
            if (!m_bActivating && page != null && page.Controls.Count > 0)
            {
                Control c = page.Controls[0];

                // A page selected by the user is routed through the composer, so that the
                // activation events are raised; an unregistered page is shown first.
                if (pages.ContainsKey(c))
                    Activate(page.Controls[0]);
                else
                    Show(c);
            }
        }

        /// <summary>
        /// Raises the base <see cref="XPTaskPane.OnCreateControl"/> method and calls <see cref="PopulatePages"/> to initialize the <see cref="XPTaskPage"/> array.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            PopulatePages();
        }

        /// <summary>
        /// Activates the <see cref="XPTaskPane"/> associated with the given <see cref="Control"/>.
        /// </summary>
        /// <param name="smartPart">The <see cref="Control"/> to activate.</param>
        protected virtual void OnActivate(Control smartPart)
        {
            PopulatePages();
            int index = GetTaskPageIndex(smartPart);

            if (index != -1)
            {
                m_bActivating = true;
                // The flag is reset before Show so that only the selection change is suppressed
                // from the page-select handler.
                SelectedPage = TaskPages[index];
                m_bActivating = false;
                TaskPages[index].Show();
            }
        }

        /// <summary>
        /// Applies the <see cref="XPTaskPaneSmartPartInfo"/> to the control.
        /// </summary>
        /// <param name="smartPart">The <see cref="Control"/> associated with the <see cref="XPTaskPane"/> that will receive the <see cref="XPTaskPaneSmartPartInfo"/>.</param>
        /// <param name="smartPartInfo">The <see cref="XPTaskPaneSmartPartInfo"/> to apply.</param>
        protected virtual void OnApplySmartPartInfo(Control smartPart, XPTaskPaneSmartPartInfo smartPartInfo)
        {
            PopulatePages();
            int index = GetTaskPageIndex(smartPart);

            if (index != -1)
            {
                SetTaskPageProperties(TaskPages[index], smartPartInfo);
            }
        }

        /// <summary>
        /// Closes the <see cref="XPTaskPane"/> associated with the given <see cref="Control"/>.
        /// </summary>
        /// <param name="smartPart">The <see cref="Control"/> to close.</param>
        protected virtual void OnClose(Control smartPart)
        {
            PopulatePages();
            // Throws KeyNotFoundException for a smart part that has no page.
            XPTaskPage page = pages[smartPart];

            // Another page is selected only when the smart part's handle exists, which skips
            // reselection during disposal before any handle exists.
            if (smartPart.IsHandleCreated)
                ActivateTopMostPage(page);

            TaskPanePageContainer.Controls.Remove(page);
            pages.Remove(smartPart);
            // Unhooked so that a later dispose of the closed control does not force a second
            // close.
            smartPart.Disposed -= ControlDisposed;
        }

        /// <summary>
        /// Shows the <see cref="XPTaskPane"/> associated with the given <see cref="Control"/>.
        /// </summary>
        /// <param name="smartPart">The <see cref="Control"/> to show.</param>
        /// <param name="smartPartInfo">The <see cref="XPTaskPaneSmartPartInfo"/> to apply.</param>
        /// <remarks>If the same <see cref="Control"/> was opened by a previous call, the method should set focus to the <see cref="XPTaskPane"/> without adding it a second time.</remarks>
        protected virtual void OnShow(Control smartPart, XPTaskPaneSmartPartInfo smartPartInfo)
        {
            PopulatePages();
            XPTaskPage page = GetOrCreateTaskPage(smartPart);
            SetTaskPageProperties(page, smartPartInfo);

            page.Dock = DockStyle.Fill;

            // Each Show adds this handler again, so a smart part shown repeatedly is hooked
            // repeatedly.
            smartPart.Disposed += ControlDisposed;

            Activate(smartPart);
        }

        #endregion

        #region Raise Events

        /// <summary>
        /// Raises the <see cref="SmartPartActivated"/> event.
        /// </summary>
        /// <param name="e">An <see cref="WorkspaceEventArgs"/> object that contains the event data.</param>
        protected virtual void OnSmartPartActivated(WorkspaceEventArgs e)
        {
            if (SmartPartActivated != null)
            {
                SmartPartActivated(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="SmartPartClosing"/> event.
        /// </summary>
        /// <param name="e">An <see cref="WorkspaceCancelEventArgs"/> object that contains the event data.</param>
        protected virtual void OnSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            if (SmartPartClosing != null) SmartPartClosing(this, e);
        }

        /// <summary>
        /// Attempts to convert given <see cref="ISmartPartInfo"/> to the type <see cref="XPTaskPaneSmartPartInfo"/> required by this workspace.
        /// </summary>
        /// <param name="source">the <see cref="ISmartPartInfo"/> to convert.</param>
        /// <returns>A <see cref="XPTaskPaneSmartPartInfo"/> instance containing the values from the <see cref="ISmartPartInfo"/>.</returns>
        /// <exception cref="System.ArgumentException">If the given <see cref="ISmartPartInfo"/> does not support XPTaskPaneSmartPartInfo.</exception>
        protected virtual XPTaskPaneSmartPartInfo OnConvertFrom(ISmartPartInfo source)
        {
            return SmartPartInfo.ConvertTo<XPTaskPaneSmartPartInfo>(source);
        }

        #endregion

        /// <summary>
        /// Hides the <see cref="XPTaskPane"/> associated with the given <see cref="Control"/>.
        /// </summary>
        /// <param name="smartPart">The <see cref="Control"/> to hide.</param>
        protected virtual void OnHide(Control smartPart)
        {
            PopulatePages();
            int index = GetTaskPageIndex(smartPart);

            if (index != -1)
            {
                XPTaskPage page = TaskPages[index];
                
                // hide the page of the smartpart
                page.Hide();

                // active the next/previous page
                ActivateTopMostPage(page);
            }
        }

        private void ActivateTopMostPage(XPTaskPage page)
        {
            bool activate = true;
            XPTaskPage link = null;
            // With fewer than two pages no other page is selected.
            if (TaskPages.Length >= 2)
            {
                if (page.PreviousPage != null)
                    link = page.PreviousPage as XPTaskPage;
                else if (page.NextPage != null)
                    link = page.NextPage as XPTaskPage;
                else
                {
                    PreviousPage();

                    // When the pane cannot move back from this page, nothing else is selected.
                    if (SelectedPage == page)
                    {
                        activate = false;
                    }
                }
            }
            if (activate && link != null && link != page)
                this.SelectedPage = link;
        }

        #endregion

        #region IComposableWorkspace<Control,XPTaskPaneSmartPartInfo> Members

        XPTaskPaneSmartPartInfo IComposableWorkspace<Control, XPTaskPaneSmartPartInfo>.ConvertFrom(ISmartPartInfo source)
        {
            return OnConvertFrom(source);
        }

        void IComposableWorkspace<Control, XPTaskPaneSmartPartInfo>.OnActivate(Control smartPart)
        {
            OnActivate(smartPart);
        }

        void IComposableWorkspace<Control, XPTaskPaneSmartPartInfo>.OnApplySmartPartInfo(Control smartPart, XPTaskPaneSmartPartInfo smartPartInfo)
        {
            OnApplySmartPartInfo(smartPart, smartPartInfo);
        }

        void IComposableWorkspace<Control, XPTaskPaneSmartPartInfo>.OnClose(Control smartPart)
        {
            OnClose(smartPart);
        }

        void IComposableWorkspace<Control, XPTaskPaneSmartPartInfo>.OnHide(Control smartPart)
        {
            OnHide(smartPart);
        }

        void IComposableWorkspace<Control, XPTaskPaneSmartPartInfo>.OnShow(Control smartPart, XPTaskPaneSmartPartInfo smartPartInfo)
        {
            OnShow(smartPart, smartPartInfo);
        }

        void IComposableWorkspace<Control, XPTaskPaneSmartPartInfo>.RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            OnSmartPartActivated(e);
        }

        void IComposableWorkspace<Control, XPTaskPaneSmartPartInfo>.RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            OnSmartPartClosing(e);
        }

        #endregion

        #region IWorkspaceCompound Members

        /// <summary>
        /// Activates the <see cref="XPTaskPane"/> displaying <paramref name="smartPart"/>.
        /// </summary>
        /// <param name="smartPart">The <see cref="Control"/> that was previously displayed on the workspace.</param>
        public void Activate(object smartPart)
        {
            composer.Activate(smartPart);
        }

        /// <summary>
        /// Gets the <see cref="Control"/> that is currently active.
        /// </summary>
        /// <value>A <see cref="Control"/>.</value>
        public object ActiveSmartPart
        {
            get
            {
                return composer.ActiveSmartPart;
            }
        }

        /// <summary>
        /// Applies the <see cref="XPTaskPane"/> information to <paramref name="smartPart"/>.
        /// </summary>
        /// <param name="smartPart">The <see cref="Control"/> that was previously displayed on the workspace.</param>
        /// <param name="smartPartInfo">The <see cref="XPTaskPane"/> information to update it.</param>
        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            composer.ApplySmartPartInfo(smartPart, smartPartInfo);
        }

        /// <summary>
        /// Closes the <see cref="XPTaskPane"/> displaying <paramref name="smartPart"/>.
        /// </summary>
        /// <param name="smartPart">The <see cref="Control"/> that was previously displayed on the workspace.</param>
        public void Close(object smartPart)
        {
            composer.Close(smartPart);
        }

        /// <summary>
        /// Hides the <paramref name="smartPart"/>.
        /// </summary>
        /// <param name="smartPart">The <see cref="Control"/> that was previously displayed on the workspace.</param>
        public void Hide(object smartPart)
        {
            composer.Hide(smartPart);
        }

        /// <summary>
        /// Shows <paramref name="smartPart"/> on the Workspace.
        /// If no <see cref="ISmartPartInfo"/> is registered for the <paramref name="smartPart"/>,
        /// the current smart part information of the workspace is used.
        /// </summary>
        /// <remarks>
        /// The Workspace uses the ISmartPartInfo registered with the <see cref="Microsoft.Practices.CompositeUI.WorkItem"/> for
        /// the current workspace instance.
        /// </remarks>        
        /// <param name="smartPart"><see cref="Control"/> to show</param>
        public void Show(object smartPart)
        {
            // An unregistered smart part falls back to the workspace's current info, which holds
            // whatever settings the last shown page applied.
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
        /// Lookup order: WorkItem-registered XPTaskPaneSmartPartInfo, then the provider's, then a
        /// generic SmartPartInfo from each; returns null if none is found.
        /// </summary>
        private ISmartPartInfo GetRegisteredSmartPartInfo(object smartPart)
        {
            ISmartPartInfo info = null;
            ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;

            if (m_WorkItem != null)
            {
                info = m_WorkItem.GetSmartPartInfo<XPTaskPaneSmartPartInfo>(smartPart);
                if (info == null && provider != null)
                {
                    info = provider.GetSmartPartInfo(typeof(XPTaskPaneSmartPartInfo));
                }
                if (info == null)
                {
                    info = m_WorkItem.GetSmartPartInfo<SmartPartInfo>(smartPart);

                }
                if (info == null && provider != null)
                {
                    info = provider.GetSmartPartInfo(typeof(SmartPartInfo));
                }
            }
            else if (provider != null)
            {
                info = provider.GetSmartPartInfo(typeof(XPTaskPaneSmartPartInfo));
                if (info == null)
                {
                    info = provider.GetSmartPartInfo(typeof(SmartPartInfo));
                }
            }

            return info;
        }

        /// <summary>
        /// Shows <paramref name="smartPart"/> on the Workspace using the supplied <paramref name="smartPartInfo"/>.
        /// </summary>
        /// <remarks>
        /// Specific <see cref="Microsoft.Practices.CompositeUI.SmartParts.IWorkspace"/> implementation should use the properties
        /// on the ISmartPartInfo to display the smart part
        /// </remarks>        
        /// <param name="smartPart"><see cref="Control"/> to show</param>
        /// <param name="smartPartInfo">Display information.</param>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            // The flag marks a re-show, so SetTaskPageProperties neither moves the page nor
            // retitles it.
            if (SmartParts.Contains(smartPart))
            {
                m_bActivatingSmartPart = true;
            }
            composer.Show(smartPart, smartPartInfo);
            // Not reset in a finally block, so an exception thrown by the composer leaves the flag
            // set for the next call.
            m_bActivatingSmartPart = false;
        }

        /// <summary>
        /// Occurs after an SmartPart is activated on the Workspace.
        /// </summary>
        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;

        /// <summary>
        /// Occurs when an SmartPart is about to be closed
        /// and provides a chance for the workspace host to prevent it.
        /// </summary>
        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        /// <summary>
        /// Gets the <see cref="Control"/>
        /// objects displayed in the <see cref="XPTaskPaneWorkspace"/>.
        /// </summary>
        [Browsable(false)]        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.ObjectModel.ReadOnlyCollection<object> SmartParts
        {
            get
            {
                return composer.SmartParts;
            }
        }

        #endregion

        #region ISyncWorkspaceExtender Members

        /// <summary>
        /// Shows the smart part
        /// </summary>
        /// <param name="smartPart">Smart part to show.</param>
        /// <param name="smartPartInfo">Smart part info.</param>
        /// <param name="usePersistState">Indicates whether to use the Persist state.</param>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo, bool usePersistState)
        {
            if (usePersistState)
            {
                // The flag makes SetTaskPageProperties use the accumulated defaults for this one
                // call.
                m_bNeedApplySmartInfo = true;
                Show(smartPart, smartPartInfo);
                m_bNeedApplySmartInfo = false;
            }
            else
            {
                // Throws NullReferenceException if smartPartInfo is null.
                if (!(typeof(XPTaskPaneSmartPartInfo).IsAssignableFrom(smartPartInfo.GetType())))
                {
                    smartPartInfo = SmartPartInfo.ConvertTo<XPTaskPaneSmartPartInfo>(smartPartInfo);
                }

                Show(smartPart, smartPartInfo);
            }
        }
        
        #endregion

    }
}
