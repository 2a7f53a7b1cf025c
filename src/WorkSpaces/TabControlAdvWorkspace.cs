namespace Syncfusion.CAB.WinForms.WorkSpaces
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Microsoft.Practices.CompositeUI;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using Microsoft.Practices.CompositeUI.EventBroker;
    using Microsoft.Practices.CompositeUI.Utility;

    using Syncfusion.CAB.WinForms.SmartPartInfos;
    using Syncfusion.Windows.Forms.Tools;
    using System.Collections.Generic;

    /// <summary>
    /// Implements a workspace for displaying SmartParts in tabs.
    /// </summary>
    [ToolboxBitmap(typeof(TabControlAdvWorkspace), "ToolboxIcons.TabControlAdvWorkspace.bmp")]
    public class TabControlAdvWorkspace : TabControlAdv, IComposableWorkspace<Control, TabControlAdvSmartPartInfo>, IWorkspace, ISyncWorkspaceExtender
    {
        #region Fields

        /// <summary>
        /// The object that is used to manage the smart parts in the workspace.
        /// </summary>
        private WorkspaceComposer<Control, TabControlAdvSmartPartInfo> composer;

        /// <summary>
        /// Store the workItem associated with the workspace
        /// </summary>
        private WorkItem m_WorkItem;

        /// <summary>
        /// The dictionary of pages keyed by its corresponding smartpart.
        /// </summary>
        Dictionary<Control, TabPageAdv> pages = new Dictionary<Control, TabPageAdv>();

        /// <summary>
        /// Contains whether the base's IndexChanged event should cause the composer to call ActivateSmartPart
        /// </summary>
        private bool callComposerActivateOnIndexChange = true;

        /// <summary>
        /// Indicates whether the TabControlAdvSmartPart is in the progress of populating the Pages dictionary.
        /// </summary>
        private bool populatingPages = false;

        /// <summary>
        /// Indicates if the workspace is activating the smart part and it uses only the title sent by the user
        /// </summary>
        private bool m_bActivatingSmartPart = false;

        /// <summary>
        /// Indicates that it needs to apply the smartpart info at this point
        /// </summary>
        private bool m_bNeedApplySmartInfo = false;

        /// <summary>
        /// Holds the SmartInfo stored in Workspace and the current Smartinfo
        /// </summary>
        private TabControlAdvSmartPartInfo CabSmartInfo = new TabControlAdvSmartPartInfo();

        /// <summary>
        /// Holds the value SmartInfo stored in Workspace
        /// </summary>
        private TabControlAdvSmartPartInfo CabSmartInfoDefault = new TabControlAdvSmartPartInfo();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TabControlAdvWorkspace"/> class.
        /// </summary>
        public TabControlAdvWorkspace()
        {
            // The composer calls back into this control through the IComposableWorkspace members,
            // so it is created before anything else touches the workspace.
            this.composer = new WorkspaceComposer<Control, TabControlAdvSmartPartInfo>(this);

            // Get the TabControlAvanced properties values and use it for default values of SmartPartInfo
            this.CabSmartInfoDefault.TabGap = TabGap;
            this.CabSmartInfoDefault.TabStyle = TabStyle;
            this.CabSmartInfoDefault.Alignment = Alignment;
            this.CabSmartInfoDefault.ScrollIncrement = ScrollIncrement;
            this.CabSmartInfoDefault.SizeMode = SizeMode;

            // Every user tab switch goes through this handler; the workspace methods that move the
            // selection themselves detach it first, or clear callComposerActivateOnIndexChange, so
            // listeners are not told about their own changes.
            this.SelectedIndexChanged += new EventHandler(TabControlAdvWorkspace_SelectedIndexChanged);
        }

        /// <inheritdoc/>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            set
            {
                this.m_WorkItem = value;
                this.composer.WorkItem = value;
            }
        }
        #endregion

        #region Virtual Methods

        /// <summary>
        /// Called when the workspace has to activate a tab based on the SmartPart concrete control.
        /// </summary>
        /// <param name="smartPart">The SmartPart concrete control.</param>
        protected virtual void OnActivateSmartPart(Control smartPart)
        {
            this.PopulatePages();

            int selectedIndex = this.GetTabPageIndex(smartPart);

            try
            {
                // Selecting the tab below would otherwise be treated as a user selection; the
                // finally restores the flag even if Show or selection throws.
                this.callComposerActivateOnIndexChange = false;

                //Make sure the for ActivatingSmartPart if the tab is hidden make it visible 

                this.TabPages[selectedIndex].Show();

                // Show is called first because a hidden tab cannot stay selected.
                this.SelectedTab = this.TabPages[selectedIndex];
                smartPart.Visible = true;
            }
            finally
            {
                this.callComposerActivateOnIndexChange = true;
            }
        }

        /// <summary>
        /// Called when the workspace has to apply a new SmartPartInfo to an existing tab.
        /// </summary>
        /// <param name="smartPart">The SmartPart concrete control.</param>
        /// <param name="smartPartInfo">The SmartPart apply as SmartPartInfo.</param>
        protected virtual void OnApplySmartPartInfoSmartPart(Control smartPart, TabControlAdvSmartPartInfo smartPartInfo)
        {
            PopulatePages();

            int selectedIndex = GetTabPageIndex(smartPart);

            SetTabProperties(this.TabPages[selectedIndex], smartPartInfo, smartPart);

            if (smartPartInfo.ActivateTab)
            {
                this.SelectedTab = this.TabPages[selectedIndex];
            }
        }

        /// <summary>
        /// Called when a tab has to be removed from the workspace.
        /// </summary>
        /// <param name="smartPart">The SmartPart concrete control that has to be closed.</param>
        protected virtual void OnCloseSmartPart(Control smartPart)
        {
            this.PopulatePages();

            // The index is looked up once for the Contains check and again for Remove, so both
            // rely on the smart part still being in pages.
            if ((this.TabPages != null) && this.TabPages.Contains(this.TabPages[this.GetTabPageIndex(smartPart)]))
            {
                // Closing the selected page first selects and activates a neighbour; the handler is
                // detached so that move is not reported as an activation.
                this.SelectedIndexChanged -= new EventHandler(this.TabControlAdvWorkspace_SelectedIndexChanged);
                if (this.SelectedTab == this.pages[smartPart])
                    this.ActivateSiblingTab();
                this.TabPages.Remove(this.TabPages[this.GetTabPageIndex(smartPart)]);
                this.SelectedIndexChanged += new EventHandler(this.TabControlAdvWorkspace_SelectedIndexChanged);
            }

            pages.Remove(smartPart);
            // Detached so a later Dispose of the control does not call ForceClose on a part that
            // is already closed.
            smartPart.Disposed -= new EventHandler(this.ControlDisposed);
        }

        /// <summary>
        /// Called when the workspace needs to get the tab associated to the smartpart.
        /// </summary>
        /// <param name="smartPart">The SmartPart concrete control.</param>
        /// <returns> TabIndex.</returns>
        private int GetTabPageIndex(Control smartPart)
        {
            // Stays -1 when no tab has the matching name, and callers index TabPages with it
            // directly.
            int selectedIndex = -1;
            foreach (TabPageAdv tp in this.TabPages)
            {
                // Matching is by page Name, which GetOrCreateTabPage sets to a new Guid, so two
                // pages never share a name; this throws KeyNotFoundException if the smart part has
                // no entry in pages.
                if (tp.Name == this.pages[smartPart].Name)
                {
                    selectedIndex = this.TabPages.IndexOf(tp);
                    break;
                }
            }

            return selectedIndex;
        }

        /// <summary>
        /// Called when a tab has to be hidden (invisible).
        /// </summary>
        /// <param name="smartPart">The SmartPart concrete control that has to be hidden.</param>
        protected virtual void OnHideSmartPart(Control smartPart)
        {
            this.PopulatePages();

            int selectedIndex = this.GetTabPageIndex(smartPart);

            this.TabPages[selectedIndex].Hide();

            // Make sure the selectedindex is a tab with TabVisible==true
            // If not, Tab control might crash
            bool bTabFound = SetSelectedIndexOnHide();

            // The composer's active part follows the new selection, or becomes null when every tab
            // is hidden.
            if (bTabFound)
                this.composer.SetActiveSmartPart(this.GetControlFromPage(this.SelectedTab));
            else
                this.composer.SetActiveSmartPart(null);

            smartPart.Visible = false;    
        }

        ///  <summary>
        /// Sets the selected index for a tab one it is hidden
        ///  </summary>
        ///  <returns>Whether it was possible to set a visible tab</returns>
        private bool SetSelectedIndexOnHide()
        {
            // Change the Selectedindex
            this.SelectedIndexChanged -= new EventHandler(this.TabControlAdvWorkspace_SelectedIndexChanged);

            int invisibleTabCount = 0;
            bool bTabFound = false;
            // Tabs left of the selection are scanned first; the last visible one found wins, so
            // the nearest visible tab to the left is chosen.
            if ( this.SelectedIndex <= this.TabPages.Count - 1 )
            {
                //Switch to the next selectableTab
                for (int i = 0, selected = this.TabPages.IndexOf(this.SelectedTab); i < selected; i++)
                {
                    if( this.TabPages[i].TabVisible)
                    {
                        this.SelectedIndex = i;
                        bTabFound = true;
                    }
                    else
                        ++invisibleTabCount;
                }

                //Necessary for scrolled tabs
                if( !bTabFound )
                {
                    // With nothing visible to the left, the rightmost visible tab is taken
                    // instead; this scan covers every tab, so the hidden tabs are counted anew.
                    invisibleTabCount = 0;
                    for (int i = this.TabPages.Count - 1; i >= 0; i--)
                    {
                        if( this.TabPages[i].TabVisible)
                        {
                            this.SelectedIndex = i;
                            break;
                        }
                        else
                            ++invisibleTabCount;
                    }
                }
            }

            //Not sure if this really will happen
            if( invisibleTabCount == this.TabPages.Count)
            {
                // The handler is reattached on both return paths so later user selections are
                // still reported.
                this.SelectedIndexChanged += new EventHandler(this.TabControlAdvWorkspace_SelectedIndexChanged);
                return false;
            }
            else
            {
                this.SelectedIndexChanged += new EventHandler(this.TabControlAdvWorkspace_SelectedIndexChanged);
                return true;
            }
        }

        /// <summary>
        /// Called when a tab has to be shown (visible).
        /// </summary>
        /// <param name="smartPart">The SmartPart concrete control that has to be shown.</param>
        /// <param name="smartPartInfo">The smart part info associated with this call.</param>
        protected virtual void OnShowSmartPart(Control smartPart, TabControlAdvSmartPartInfo smartPartInfo)
        {
            // Detached for the whole show so that creating, reordering and selecting the page
            // raises no activation from the handler; the activation is raised explicitly below
            // when wanted.
            this.SelectedIndexChanged -= new EventHandler(this.TabControlAdvWorkspace_SelectedIndexChanged);

            this.PopulatePages();
            // With no pages left the selected index is cleared before a new page is added, so the
            // new page starts from a clean selection.
            this.ResetSelectedIndexIfNoTabs();
            TabPageAdv page = this.GetOrCreateTabPage(smartPart);

            // Sets the page properties using the smartpart
            // information
            this.SetTabProperties(page, smartPartInfo, smartPart);

            // When the smartpart is created it is activated and put in the front
            // if the ActivateTab property is set or the tab is positioned at the beginning.
            if (this.CabSmartInfo.ActivateTab
                || this.CabSmartInfo.Position == TabPosition.Beginning)
            {
                this.SelectedTab = page;
                this.RaiseSmartPartActivated(new WorkspaceEventArgs(smartPart));
            }          

            this.SelectedIndexChanged += new EventHandler(this.TabControlAdvWorkspace_SelectedIndexChanged);

            // This event is for smartparts that are not added using AddSmartPart event
            // (for example when user doesnt use the Show(object smartPart) method,
            // then composer doesnt call ForceClose
            smartPart.Disposed += new EventHandler(this.ControlDisposed);
        }

        /// <summary>
        /// Called when a smartpart has been activated
        /// </summary>
        /// <remarks>
        /// The composer will call this method when TabControlAdvWorkspace_SelectedIndexChanged is raised.
        /// </remarks>
        /// <param name="e">The value for e is WorkspaceEventArgs.Empty</param>
        protected virtual void OnSmartPartActivated(WorkspaceEventArgs e)
        {
            if (this.SmartPartActivated != null)
            {
                this.SmartPartActivated(this, e);
            }
        }

        /// <summary>
        /// Called when the selected tab changes.
        /// </summary>
        /// <param name="sender"><see cref="TabPageAdv"/>.</param>
        /// <param name="e"><see cref="EventArgs"/>.</param>
        private void TabControlAdvWorkspace_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.callComposerActivateOnIndexChange)
            {
                Control smartPart = this.GetControlFromSelectedPage();
                this.composer.SetActiveSmartPart(smartPart);
                this.OnSmartPartActivated(new WorkspaceEventArgs(smartPart));
            }
        }

        /// <summary>
        /// Called when a smartpart is closing
        /// </summary>
        /// <param name="e">The value for e is WorkspaceCancelEventArgs</param>
        protected virtual void OnSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            if (this.SmartPartClosing != null)
            {
                this.SmartPartClosing(this, e);
            }
        }

        /// <summary>
        /// Retrieves a SmartPartInfo instance of type T(TabControlAdvSmartPartInfo) from the source SmartPartInfo instance.
        /// </summary>
        /// <param name="source">The source SmartPartInfo which is used to initialize the new instance.</param>
        /// <returns>A new SmartPartInfo instance.</returns>
        public TabControlAdvSmartPartInfo ConvertFrom(ISmartPartInfo source)
        {
            return SmartPartInfo.ConvertTo<TabControlAdvSmartPartInfo>(source);
        }

        /// <summary>
        /// Populates the pages dictionary with the control associated with each page in the TabPages.
        /// </summary>
        private void PopulatePages()
        {
            if (this.TabPages != null)
            {
                // Runs only when the dictionary and TabPages disagree in count, so repeated calls
                // are cheap once every page is mapped.
                if (!this.populatingPages && this.pages.Count != this.TabPages.Count)
                {
                    foreach (TabPageAdv tabControlPage in this.TabPages)
                    {
                        if (!this.pages.ContainsValue(tabControlPage))
                        {
                            Control control = this.GetControlFromPage(tabControlPage);
                            if (control != null)
                            {
                                // Pages with no child control are skipped and stay unmapped, so
                                // for them the counts never match and the loop runs again on each
                                // call.
                                this.pages.Add(control, tabControlPage);

                                // Cleared so that registering existing design-time pages never
                                // selects them as a side effect of Show.
                                this.CabSmartInfo.ActivateTab = false;
                                this.populatingPages = true;
                                try
                                {
                                    // Pages added at design time are routed through Show so they
                                    // get registered with the composer; populatingPages stops the
                                    // nested Show from re-entering this loop.
                                    this.Show(control, this.CabSmartInfo);
                                    this.SelectedTab = tabControlPage;
                                }
                                finally
                                {
                                    this.populatingPages = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used to retrieve an existing page according to the current smartPart or to create a new one.
        /// </summary>
        /// <returns>A TabPage holding the smartPart.</returns>
        private TabPageAdv GetOrCreateTabPage(Control smartPart)
        {
            TabPageAdv tabPage = null;
            Control parent = smartPart;
            // A smart part already sitting on a TabPageAdv, for example one placed at design time,
            // reuses that page instead of getting a new one.
            while (parent != null && tabPage == null)
            {
                parent = parent.Parent;
                tabPage = parent as TabPageAdv;
            }

            if (tabPage == null)
            {
                tabPage = new TabPageAdv();
                tabPage.Controls.Add(smartPart);
                smartPart.Dock = DockStyle.Fill;
                // A Guid name makes the page findable by GetTabPageIndex even if two pages share a
                // title.
                tabPage.Name = Guid.NewGuid().ToString();
                this.pages.Add(smartPart, tabPage);
            }
            else
            {
                // The existing page may already be mapped by PopulatePages, and Dictionary.Add
                // would throw on a duplicate key.
                if (!this.pages.ContainsKey(smartPart))
                {
                    this.pages.Add(smartPart, tabPage);
                }
            }

            return tabPage;
        }

        /// <summary>
        /// Uses the smartInfo associated with a smartPart to set the properties of the tabPage that contains it.
        /// </summary>
        /// <param name="page">The tab page.</param>
        /// <param name="smartPartInfo">Information used to configure the way a control is shown.</param>
        /// <param name="smartPart">The SmartPart concrete control.</param>
        private void SetTabProperties(TabPageAdv page, TabControlAdvSmartPartInfo smartPartInfo, Control smartPart)
        {
            // Check that I don't have any null value
            this.CabSmartInfoDefault = WorkspaceHelper.ApplyNonDefaultSmartPartInfo(this.CabSmartInfoDefault, smartPartInfo);

            // Check if it should use when it was stored
            if (this.m_bNeedApplySmartInfo)
                this.CabSmartInfo = this.CabSmartInfoDefault;
            else
                this.CabSmartInfo = smartPartInfo;

            // Ignore the title of the smart info and use it the current one
            page.Text = (this.m_bActivatingSmartPart) ? page.Text : CabSmartInfo.Title;

            try
            {
                TabPageAdv currentpage = this.SelectedTab;
                // Clearing and re-adding pages below changes the selection repeatedly; this flag
                // marks those changes as internal.
                this.callComposerActivateOnIndexChange = false;

                if (this.CabSmartInfo.Position == TabPosition.Beginning)
                {
                    TabPageAdv[] tabs = this.GetTabPages();

                    //Also removes the page from SelectedTab
                    this.TabPages.Clear();

                    this.TabPages.Add(page);
                    this.TabPages.AddRange(tabs);
                }
                else if (!this.TabPages.Contains(page) || (smartPartInfo.Position == TabPosition.End && this.m_bActivatingSmartPart == false))
                {
                    TabPageAdv[] tabs = this.GetTabPages();
                    this.TabPages.Clear();
                    this.TabPages.AddRange(tabs);
                    if (this.TabPages.Contains(page))
                        this.TabPages.Remove(page);

                    this.TabPages.Add(page);
                }

                this.HotTrack = this.CabSmartInfo.HotTrack;
                this.LabelEdit = this.CabSmartInfo.LabelEdit;
                this.ShowScroll = this.CabSmartInfo.ShowScroll;
                this.ThemesEnabled = this.CabSmartInfo.ThemesEnabled;
                this.UserMoveTabs = this.CabSmartInfo.UserMoveTabs;
                this.KeepSelectedTabInFrontRow = this.CabSmartInfo.KeepSelectedTabInFrontRow;
                this.RotateTabsWhenRTL = this.CabSmartInfo.RotateTabsWhenRTL;
                this.RotateTextWhenVertical = this.CabSmartInfo.RotateTextWhenVertical;
                this.Multiline = this.CabSmartInfo.MultiLine;
                this.TabPrimitivesHost.Visible = this.CabSmartInfo.TabPrimitiveVisible;
                this.TabPrimitivesHost.Alignment = this.CabSmartInfo.TabPrimitiveHostAlignment;
                
                //Check if is null and use the default value, sinc ethe type is nullable
                if (this.CabSmartInfo.TabGap != null)
                {
                    this.TabGap = this.CabSmartInfo.TabGap.Value;
                }
                else
                {
                    this.TabGap = this.CabSmartInfoDefault.TabGap.Value;
                }

                if (this.CabSmartInfo.TabStyle != null)
                {
                    this.TabStyle = this.CabSmartInfo.TabStyle;
                }
                else
                {
                    this.TabStyle = this.CabSmartInfoDefault.TabStyle;                     
                }

                if (this.CabSmartInfo.Alignment != null)
                {
                    this.Alignment = this.CabSmartInfo.Alignment.Value;
                }
                else
                {
                    this.Alignment = this.CabSmartInfoDefault.Alignment.Value;    
                }

                if (this.CabSmartInfo.ScrollIncrement != null)
                {
                    this.ScrollIncrement = this.CabSmartInfo.ScrollIncrement.Value;
                }
                else
                {
                    this.ScrollIncrement = this.CabSmartInfoDefault.ScrollIncrement.Value;
                }

                if (this.CabSmartInfo.SizeMode != null)
                {
                    this.SizeMode = this.CabSmartInfo.SizeMode.Value;
                }
                else
                {
                    this.SizeMode = this.CabSmartInfoDefault.SizeMode.Value;
                }

                // Primitives are added on every apply without a duplicate check, while only those
                // marked not for use are removed.
                this.AddCustomTabPrimitives(this.CabSmartInfo);

                //Selecting tabs need not always notify composer.
                if(currentpage != null && this.SelectedTab == null)
                    this.SelectedTab = currentpage;
            }
            finally
            {
                this.callComposerActivateOnIndexChange = true;
            }
        }

        /// <summary>
        /// Add user defined tab primitives to existing tab primitives collection
        /// </summary>
        /// <param name="smartPartInfo">TabControlAdv smart part info</param>
        private void AddCustomTabPrimitives(TabControlAdvSmartPartInfo smartPartInfo)
        {
            if (smartPartInfo.TabPrimitives != null && smartPartInfo.TabPrimitives.Length > 0)
            {
                foreach (TabPrimitiveInfo tabPrimitiveInfo in smartPartInfo.TabPrimitives)
                {
                    if (tabPrimitiveInfo.UseInTab && tabPrimitiveInfo.TabPrimitive != null)
                        TabPrimitivesHost.TabPrimitives.Add(tabPrimitiveInfo.TabPrimitive);
                    else if (!tabPrimitiveInfo.UseInTab && tabPrimitiveInfo.TabPrimitive != null && TabPrimitivesHost.TabPrimitives.Contains(tabPrimitiveInfo.TabPrimitive))
                        TabPrimitivesHost.TabPrimitives.Remove(tabPrimitiveInfo.TabPrimitive);
                }
            }
        }

        /// <summary>
        /// Gets all tab pages.
        /// </summary>
        /// <returns>An array of TabPage holding the tab pages.</returns>
        private TabPageAdv[] GetTabPages()
        {
            TabPageAdv[] tabPages = new TabPageAdv[this.TabPages.Count];
            for (int i = 0; i < tabPages.Length; i++)
            {
                tabPages[i] = this.TabPages[i];
            }

            return tabPages;
        }

        /// <summary>
        /// Shows the existing page.
        /// </summary>
        /// <param name="smartPart">The SmartPart.</param>
        private void ShowExistingTab(Control smartPart)
        {
            int selectedIndex = GetTabPageIndex(smartPart);
            this.TabPages[selectedIndex].Show();
        }

        /// <summary>
        /// Gets the control from the selected page.
        /// </summary>
        /// <returns>The first control of the selected page.</returns>
        private Control GetControlFromSelectedPage()
        {
            return this.GetControlFromPage(this.SelectedTab);
        }

        /// <summary>
        /// Gets the Control holded by the TabPage.
        /// </summary>
        /// <remarks>Assumes that the TabPages only will hold one Control.</remarks>
        /// <param name="page">The page from where the control will be retrieved.</param>
        /// <returns>The Control holded by the TabPage.</returns>
        private Control GetControlFromPage(TabPageAdv page)
        {
            Control pageControl = null;
            if (page != null)
            {
                if (page.Controls.Count > 0)
                {
                    pageControl = page.Controls[0];
                }
            }
            return pageControl;
        }

        /// <summary>
        /// Activates the TabPage next to the currently selected.
        /// </summary>
        private void ActivateSiblingTab()
        {
            // The left neighbour is preferred; the right one is used only for the first tab, and a
            // single tab leaves no active part.
            if (this.SelectedIndex > 0)
            {
                this.SelectedIndex = this.SelectedIndex - 1;

                if (this.SelectedTab != null)
                    this.composer.SetActiveSmartPart(GetControlFromPage(this.SelectedTab));
            }
            else if (this.SelectedIndex < this.TabPages.Count - 1)
            {
                this.SelectedIndex = this.SelectedIndex + 1;
                if (this.SelectedTab != null)
                    this.composer.SetActiveSmartPart(GetControlFromPage(this.SelectedTab));
            }
            else
            {
                // If this tab will be closed and it is the last tab, compose a null smart part
                this.composer.SetActiveSmartPart(null);
            }
        }

        /// <summary>
        /// If the SelectedIndex has to be reset because there are no visible tabs, this function ensures the property will be
        /// changed and pass the reset to the composer.
        /// </summary>
        private void ResetSelectedIndexIfNoTabs()
        {
            // Only an empty workspace resets the index; -1 means no tab is selected.
            if (this.TabPages.Count == 0)
            {
                try
                {
                    this.callComposerActivateOnIndexChange = false;
                                   
                    //Reset SelectedIndexProperty
                    this.SelectedIndex = -1;
                }
                finally
                {
                    this.callComposerActivateOnIndexChange = true;
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the dictionary that associates each control with each tab.
        /// </summary>
        /// <value>The pages per control dictionary.</value>
        [Browsable(false)]
        public Microsoft.Practices.CompositeUI.Utility.ReadOnlyDictionary<Control, TabPageAdv> Pages
        {
            // A new read-only wrapper is returned on each get, so callers see later changes but
            // cannot edit the mapping.
            get { return new Microsoft.Practices.CompositeUI.Utility.ReadOnlyDictionary<Control, TabPageAdv>(this.pages); }
        }
        #endregion

        #region Base Class Overrides
        private void ControlDisposed(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;

            // Only controls still mapped are force-closed, so a part already closed through
            // OnCloseSmartPart is ignored.
            if (ctrl != null && this.pages.ContainsKey(ctrl))
            {
                this.composer.ForceClose(ctrl);
            }
        } 

        /// <summary>
        /// Handles the creation of the underlying control window handle.
        /// </summary>
        /// <remarks>
        /// The pages are populated here in order to prevent issues, during a 
        /// design-time session, with the Form getting dirty when the setter 
        /// of the TabPages Property is called.  Attempting to populate
        /// the pages any earlier than in the OnHandleCreated method will
        /// result in a dirty form and the developer will be requested to
        /// save on close of the designer.
        /// </remarks>
        /// <param name="e">Event arguments for the handler.</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // Populating here rather than earlier keeps the designer from marking the form as
            // changed.
            this.PopulatePages();
        }
        #endregion

        #region IComposableWorkspace<Control,TabControlAdvSmartPartInfo> Members

        /// <inheritdoc/>
        public void OnActivate(Control smartPart)
        {
            // Activation selects the tab itself, so the handler is detached to avoid a second
            // activation notice.
            this.SelectedIndexChanged -= new EventHandler(this.TabControlAdvWorkspace_SelectedIndexChanged);
            this.OnActivateSmartPart(smartPart);
            this.SelectedIndexChanged += new EventHandler(this.TabControlAdvWorkspace_SelectedIndexChanged);
        }

        /// <inheritdoc/>
        public void OnApplySmartPartInfo(Control smartPart, TabControlAdvSmartPartInfo smartPartInfo)
        {
            this.OnApplySmartPartInfoSmartPart(smartPart, smartPartInfo);
        }

        /// <inheritdoc/>
        public void OnClose(Control smartPart)
        {
            this.OnCloseSmartPart(smartPart);
        }

        /// <inheritdoc/>
        public void OnHide(Control smartPart)
        {
            this.OnHideSmartPart(smartPart);
        }

        /// <inheritdoc/>
        public void OnShow(Control smartPart, TabControlAdvSmartPartInfo smartPartInfo)
        {
            this.OnShowSmartPart(smartPart, smartPartInfo);
        }

        /// <inheritdoc/>
        public void RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            OnSmartPartActivated(e);
        }

        /// <inheritdoc/>
        public void RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            OnSmartPartClosing(e);
        }
        #endregion

        #region IWorkspace<TabControlAdvSmartPartInfo,Control> Members

        /// <inheritdoc/>
        public void Activate(object smartPart)
        {
            this.composer.Activate(smartPart);
        }

        /// <inheritdoc/>
        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo smartPartInfo)
        {
            this.composer.ApplySmartPartInfo(smartPart, smartPartInfo);
        }

        /// <inheritdoc/>
        public void Close(object smartPart)
        {
            this.composer.Close(smartPart);
        }

        /// <inheritdoc/>
        public void Hide(object smartPart)
        {
            this.composer.Hide(smartPart);
        }

        /// <summary>
        /// Show the specified smart part in a tab.
        /// </summary>
        /// <param name="smartPart">The smart part to show.</param>
        /// <remarks>
        /// The smartpart will be shown by default
        /// </remarks>
        public void Show(object smartPart)
        {
            // Parts with info registered on the WorkItem or supplied by themselves go through the
            // composer; others reuse the last applied info, so a new tab inherits the previous
            // tab's settings.
            if (GetRegisteredSmartPartInfo(smartPart) != null)
                this.composer.Show(smartPart);
            else
                this.Show(smartPart, this.CabSmartInfo);
        }

        /// <summary>
        /// Gets the registered smart part info.
        /// </summary>
        /// <param name="smartPart">The smart part.</param>
        /// <returns>The smart part info registered for the smart part passed in</returns>
        private ISmartPartInfo GetRegisteredSmartPartInfo(object smartPart)
        {
            ISmartPartInfo info = null;

            ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;

            // Lookup order is WorkItem info of this type, then the provider, then plain
            // SmartPartInfo from the WorkItem, then from the provider.
            if( m_WorkItem != null)
            {
                info = this.m_WorkItem.GetSmartPartInfo<TabControlAdvSmartPartInfo>(smartPart);
                if( info == null && provider != null)
                    info = provider.GetSmartPartInfo(typeof(TabControlAdvSmartPartInfo));

                if (info == null)
                    info = m_WorkItem.GetSmartPartInfo<SmartPartInfo>(smartPart);

                if (info == null && provider != null)
                    info = provider.GetSmartPartInfo(typeof(SmartPartInfo));
            }
            else
            {
                if( provider != null)
                {
                    info = provider.GetSmartPartInfo(typeof(TabControlAdvSmartPartInfo));
                    if (info == null)
                        info = provider.GetSmartPartInfo(typeof(SmartPartInfo));
                }
            }

            return info;
        }

        /// <summary>
        /// Show the specified smart part in a tab.
        /// </summary>
        /// <param name="smartPart">The smart part to show.</param>
        /// <param name="smartPartInfo">Information used to configure the way a control is shown.</param>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            // If is activating a tab that is already activate, its should consider the title provided
            if (this.SmartParts.Contains(smartPart))
            {
                this.m_bActivatingSmartPart = true;
            }

            this.composer.Show(smartPart, smartPartInfo);

            // It was activating a tab, so now its time to set the false value again
            this.m_bActivatingSmartPart = false;

        }

        /// <summary>
        /// Occurs when a smart part presentation is activated.
        /// </summary>
        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;

        /// <summary>
        /// Occurs when a smart part presentation is closing.
        /// </summary>
        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;
        #endregion

        #region IComposer<Control> Members

        /// <summary>
        /// Returns the last activated smart part.
        /// </summary>
        public object ActiveSmartPart
        {
            get { return this.composer.ActiveSmartPart; }
        }

        /// <summary>
        /// All controls that are being presented in this workspace.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReadOnlyCollection<object> SmartParts
        {
            get { return this.composer.SmartParts; }
        }
        #endregion

        #region ISyncWorkspaceExtender Members
        /// <summary>
        /// Show the specified smart part in a tab.
        /// </summary>
        /// <param name="smartPart">The smart part to show.</param>
        /// <param name="smartPartInfo">Information used to configure the way a control is shown.</param>
        /// <param name="usePersistState">Indicates if it will be used the info saved in the State file.</param>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo, bool usePersistState)
        {
            if (usePersistState)
            {
                // The flag is read by SetTabProperties during the nested Show and cleared
                // afterwards, so it applies to this call only.
                this.m_bNeedApplySmartInfo = true;
                this.Show(smartPart, smartPartInfo);
                this.m_bNeedApplySmartInfo = false;
            }
            else
            {
                // Check if it is needs to convert the smartpartinfo
                if (!typeof(TabControlAdvSmartPartInfo).IsAssignableFrom(smartPartInfo.GetType()))
                {
                    smartPartInfo = SmartPartInfo.ConvertTo<TabControlAdvSmartPartInfo>(smartPartInfo);
                }

                this.Show(smartPart, smartPartInfo);
            }
        }

        #endregion
    }
}

namespace Syncfusion.CAB.WinForms
{
    #region Sync Show extender
    /// <summary>
    /// Extender interface for workspaces
    /// </summary>
    public interface ISyncWorkspaceExtender
    {
        /// <summary>
        /// Show the specified smart part with using the persisted layout
        /// </summary>
        /// <param name="smartPart">The smart part to show.</param>
        /// <param name="smartPartInfo">Information used to configure the way a control is shown.</param>
        /// <param name="usePersistState">Indicates if should use info saved in the state file.</param>
        void Show(object smartPart, Microsoft.Practices.CompositeUI.SmartParts.ISmartPartInfo smartPartInfo, bool usePersistState);
    }

    #endregion
}
