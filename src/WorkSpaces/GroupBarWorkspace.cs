/*
 * A Composite UI workspace built on the Syncfusion GroupBar that hosts each shown control as the
 * Client of a GroupBarItem. The public Show, Activate, Hide, Close and ApplySmartPartInfo calls go
 * to a WorkspaceComposer, which tracks the smart parts and calls back into the
 * IComposableWorkspace members here. A dictionary from control to item is the workspace's own
 * record of what it hosts. CabSmartInfo and CabSmartInfoDefault hold the last applied and the
 * merged display settings, and both are shared by every item. Three flags are set just around
 * nested calls to steer SetSmartPartBehaviour and the SelectedItem setter. Children already placed
 * in the bar are registered on control creation or on the first show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Drawing;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.Shared;
using Syncfusion.Windows.Forms;


namespace Syncfusion.CAB.WinForms.WorkSpaces
{
    [System.Drawing.ToolboxBitmap(typeof(GroupBarWorkspace), "ToolboxIcons.GroupBarWorkspace.bmp")]
    public class GroupBarWorkspace : Syncfusion.Windows.Forms.Tools.GroupBar, IComposableWorkspace<Control, GroupBarSmartPartInfo>, IWorkspace, ISyncWorkspaceExtender
    {
        #region private fields

        private System.Windows.Forms.Timer timeToPopulate;
        /// <summary>
        /// Container that owns the timer created in InitializeComponent and is disposed with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Keeps the list of smart parts and the active one; every public workspace operation goes
        /// through it, and it calls back into the IComposableWorkspace members below.
        /// </summary>
        private WorkspaceComposer<Control, GroupBarSmartPartInfo> _composer;
        /// <summary>
        /// Maps each registered control, by reference, to the GroupBarItem whose Client it is;
        /// filled in CreateGroupBarItem and PopulateGroupBarItem, emptied per control in OnClose.
        /// Differs from the inherited GroupBarItems collection only in letter case.
        /// </summary>
        private Dictionary<Control, Syncfusion.Windows.Forms.Tools.GroupBarItem> groupBarItems = new Dictionary<Control, Syncfusion.Windows.Forms.Tools.GroupBarItem>();
        /// <summary>
        /// Set once every child control has an entry, after which PopulateGroupBarItem no longer
        /// scans.
        /// </summary>
        private bool populateGroupBarViews = false;
        /// <summary>
        /// Used by GetRegisteredSmartPartInfo; stays null until the WorkItem setter runs, and then
        /// only the smart part itself is asked for info.
        /// </summary>
        private WorkItem m_WorkItem;
        /// <summary>
        /// True only inside Show with usePersistState, making SetSmartPartBehaviour use the merged
        /// defaults rather than the info passed in.
        /// </summary>
        bool m_bNeedApplySmartInfo = false;
        /// <summary>
        /// True while a part the composer already holds is shown again, so SetSmartPartBehaviour
        /// leaves the item's text as it is.
        /// </summary>
        bool m_bActivatingSmartPart = false;
        /// <summary>
        /// True while OnActivate sets SelectedItem, so the setter does not start another activation
        /// through the composer.
        /// </summary>
        bool m_bActivatingItem = false;

        //// This info is used for normal apply
        GroupBarSmartPartInfo CabSmartInfo = new GroupBarSmartPartInfo();
        //// The default info is make from property
        GroupBarSmartPartInfo CabSmartInfoDefault = new GroupBarSmartPartInfo();

        #endregion 

        //Constructor
        #region constructors
        public GroupBarWorkspace()
        {
            // Created first because the WorkItem setter assigns through it and the composer takes
            // this instance for its callbacks.
            _composer = new WorkspaceComposer<Control, GroupBarSmartPartInfo>(this);

            this.Name = "GroupBarWorkspace";
            InitializeComponent();
            this.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.StackedMode = false;
            this.ShowChevron = false;
            this.Dock = System.Windows.Forms.DockStyle.None;
            //// Make GroupBarSmartPartInfo from Propert of control
            CabSmartInfoDefault.Font = this.Font;
            // These fonts are the fallback SetSmartPartBehaviour uses whenever an applied info
            // carries no font.
            CabSmartInfoDefault.HeaderFont = this.HeaderFont;
            this.Padding = new Padding(7);
            // Clicking an item raises SmartPartActivated for its client; the handler is detached
            // and reattached around programmatic changes in OnActivate, OnShow and OnClose.
            this.GroupBarItemSelected += new EventHandler(GroupBarWorkspace_GroupBarItemSelected);
		}
		#endregion 

        /// <summary>
        /// Creates the component container and the timer it owns; the init and layout pairs enclose
        /// no other settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupBarWorkspace));
            this.timeToPopulate = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        #region  GroupBarWorkspace_GroupBarItemSelected
        private void GroupBarWorkspace_GroupBarItemSelected(object sender, EventArgs e)
        {
            // Passes the selected item's client, which may be null, straight to SmartPartActivated
            // subscribers without going through the composer.
            this.OnSmartPartActivated(new WorkspaceEventArgs(GetControlFromGroupBarItem(this.GroupBarItems[this.SelectedItem])));
        }
        #endregion

        #region	Properties	

        /// <summary>
        /// Sets the work item affiliated with this workspace instance.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            // Write-only; the work item is kept for info lookups and also handed to the composer.
            set
            {
                m_WorkItem = value;
                _composer.WorkItem = value;
            }

        }

        /// <summary>
        /// The zero based index of the current selected GroupBarItem.
        /// </summary>
        [System.ComponentModel.Description("The zero based index of the current selected GroupBarItem.")]
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.DefaultValue(-1)]
        public new int SelectedItem
        {
            get 
            {
                return base.SelectedItem; 
            }
            set
            {
                // Assigning the current index again does nothing.
                if (base.SelectedItem != value)
                {
                    base.SelectedItem = value;
                    // When OnActivate is the caller the composer is already activating this part,
                    // so calling Activate here would repeat it.
                    if (!m_bActivatingItem)
                    {

                        Activate(this.GetControlFromGroupBarItem(this.GroupBarItems[value]));

                    }
                }
            }
        }
        #endregion


        #region	Private Helper Functions	

        /// <summary>
        /// Registers children that are already hosted by items, such as ones set up before the
        /// control was created: each child is matched to the item whose Client it is, added to the
        /// dictionary and shown through the public Show with the current CabSmartInfo so the
        /// composer records it.
        /// </summary>
        private void PopulateGroupBarItem()
        {
            int index;

            if (!populateGroupBarViews)
            {
                // Example: three children with two entries triggers a scan; three with three skips
                // it.
                if (Controls.Count > 0 && Controls.Count != groupBarItems.Count)
                {
                    foreach (Control c in Controls)
                    {
                        for (index = 0; index < this.GroupBarItems.Count; ++index)
                        {
                            // The dictionary is keyed by the control, so each child registers
                            // once.
                            if (GroupBarItems[index].Client == c && groupBarItems.ContainsKey(c) == false)
                            {
                                groupBarItems.Add(c, this.GroupBarItems[index]);
                                Show(c, CabSmartInfo);
                            }
                        }
                    }
                }
                // Zero children with zero entries also matches, so the flag can be set before any
                // part is shown.
                if (Controls.Count == groupBarItems.Count)
                    populateGroupBarViews = true;
            }
        }
        
        /// <summary>
        /// Disposing a shown control closes it through the composer, which reaches OnClose and
        /// drops the dictionary entry and this handler.
        /// </summary>
        void ControlDisposed(object sender, EventArgs e)
        {
            Control c = sender as Control;
            if (c != null)
            {
                if (groupBarItems.ContainsKey(c))
                {
                    _composer.ForceClose(c);
                }
            }

        }

        /// <summary>
        /// For a control already in Controls, returns the last item whose Client it is, or a new
        /// unattached item if none is; the dictionary is not touched on that path. Otherwise a new
        /// item is made with the control as Client and added to both the bar and the dictionary.
        /// </summary>
        private GroupBarItem CreateGroupBarItem(Control smartpart)
        {
            Syncfusion.Windows.Forms.Tools.GroupBarItem gbItem = new GroupBarItem();
            if (smartpart != null && this.Controls.Contains(smartpart))
            {
                for (int i = 0; i < this.GroupBarItems.Count; i++)
                {
                    if (this.GroupBarItems[i].Client == smartpart)
                        gbItem = this.GroupBarItems[i];
                }
                // OnShow runs PopulateGroupBarItem before this call, and that is what registers
                // such an existing child.
                return gbItem;
            }

            gbItem.Client = smartpart;
            this.GroupBarItems.Add(gbItem);

            
            // Throws ArgumentNullException when smartpart is null, after an empty item has
            // already been added to the bar.
            groupBarItems.Add(smartpart, gbItem);
            return gbItem;
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Children placed in the bar before the control was created are registered with the
            // composer here.
            PopulateGroupBarItem();
        }

        /// <summary>
        /// Returns the first item whose Client is the control by reference, or null.
        /// </summary>
        private GroupBarItem FindGroupBarItem(Control smartpart)
        {
            GroupBarItem gbItem = null;
            for (int i = 0; i < GroupBarItems.Count; i++)
            {
                if (GroupBarItems[i].Client== smartpart)
                    return GroupBarItems[i];
            }
            return gbItem;
        }

        /// <summary>
        /// Position of the first item hosting the control, or -1; OnHide uses it both to hide the
        /// item and as the start of the search for the next one.
        /// </summary>
        private int GetIndexForGroupBarItem(Control smartPart)
        {
            int index = -1;

            for (int i = 0; i < GroupBarItems.Count; i++)
            {
                if (GroupBarItems[i].Client == smartPart)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Get Next or Previous Visible View
        /// </summary>
        /// <param name="index"></param>
        /// <param name="up">GetNext or GetPrev</param>
        /// <returns>The next or previous index of view.</returns>
        private int GetNextVisibleGroupBarItem(int index, bool up)
        {
            // Walks the items in a circle from the neighbour of index, one step per pass, and
            // stops at the first visible one. Example with four items, index 1 and up true, where
            // only item 3 is visible: checks 0 (hidden), wraps to 3 (visible) and returns 3.
            int itemIndex = -1;
            // Caps the walk at one lap; with no items at all it already equals the count, so -1 is
            // returned.
            int count = 0;
            if (up)
            {
                for (itemIndex = index - 1; index != itemIndex && count != this.GroupBarItems.Count; itemIndex--, count++)
                {
                    //If its the start of the List then we step back round to the last item.
                    if (itemIndex < 0)
                        itemIndex = this.GroupBarItems.Count - 1;

                    if (this.GroupBarItems[itemIndex].Visible)
                        break;
                }
            }
            else
            {
                for (itemIndex = index + 1; index != itemIndex && count != this.GroupBarItems.Count; itemIndex++, count++)
                {
                    //If its the end of the List then we step round to the first item.
                    if (itemIndex > this.GroupBarItems.Count - 1)
                        itemIndex = 0;

                    if (this.GroupBarItems[itemIndex].Visible)
                        break;
                }
            }
            // The count reaches GroupBarItems.Count when no visible item was found within a full
            // lap, and a lap that ends back at index stops on that item unchecked; either way -1
            // tells callers there is nothing to activate unless that item is visible.
            if (count == this.GroupBarItems.Count || !this.GroupBarItems[itemIndex].Visible)
            {
                itemIndex = -1;
            }
            return itemIndex;
        }

        private Control GetControlFromGroupBarItem(GroupBarItem gbItem)
        {
            // Null both for a null item and for an item without a client.
            if (gbItem != null && gbItem.Client != null)
            {
                return gbItem.Client;
            }
            return null;
        }
 

        private Control GetSmartPart(object smartPart)
        {
            Control smartPartControl = smartPart as Control;

            // Also thrown for null, since the as-cast yields null.
            if (smartPartControl == null)
                throw new ArgumentException("SmartPart was not a Control");

            return smartPartControl;
        }

        /// <summary>
        /// Merges the incoming info into CabSmartInfoDefault, chooses CabSmartInfo, then applies it
        /// to the item and to bar-wide properties. VisualStyle, stacked mode, heights, colors and
        /// fonts belong to the whole bar, so the info applied last decides them for every item. A
        /// control with no item is left untouched.
        /// </summary>
        private void SetSmartPartBehaviour(Control smartpart, GroupBarSmartPartInfo groupBarSmartPartInfo)
        {
            GroupBarItem gbItem = FindGroupBarItem(smartpart);
            if (gbItem != null)
            {
                //// Call apply nondefault to CabSmartInfoDefault
                CabSmartInfoDefault = WorkspaceHelper.ApplyNonDefaultSmartPartInfo<GroupBarSmartPartInfo>(CabSmartInfoDefault, groupBarSmartPartInfo);

                // CabSmartInfo stays set after this call; OnShow, OnApplySmartPartInfo, OnHide and
                // OnClose later read its ActiveGroupBarItem.
                if (m_bNeedApplySmartInfo)
                    CabSmartInfo = CabSmartInfoDefault;
                else
                    CabSmartInfo = groupBarSmartPartInfo;

                if (!m_bActivatingSmartPart)
                {
                    int titlenumber = 0;
                    // With neither title nor bar text, the name comes from the first numbered text
                    // found scanning from the last item: for items "GroupBarItem7" then
                    // "GroupBarItem2" the scan hits "GroupBarItem2" first and gives
                    // "GroupBarItem3"; with no such text the name is "GroupBarItem0".
                    if (CabSmartInfo.BarDisplayText == "" && CabSmartInfo.Title == "")
                    {
                        for (int i = this.GroupBarItems.Count - 1; i > -1; i--)
                        {
                            string s = this.GroupBarItems[i].Text;
                            if (s.Length >= 12)
                            {
                                if (s.Substring(0, 12) == "GroupBarItem")
                                {
                                    string number = s.Substring(12, s.Length - 12);
                                    // Text after the prefix that is not a number, for example
                                    // "GroupBarItemA", is passed over.
                                    if (int.TryParse(number, out titlenumber))
                                    {
                                        titlenumber++;
                                        break;
                                    }
                                }
                            }
                        }
                        gbItem.Text = "GroupBarItem" + titlenumber.ToString();
                    }
                    else if (CabSmartInfo.Title != "")
                    {
                        // Title wins when both Title and BarDisplayText are set.
                        gbItem.Text = CabSmartInfo.Title;
                    }
                    else if (CabSmartInfo.BarDisplayText != "")
                    {
                        gbItem.Text = CabSmartInfo.BarDisplayText;
                    }
                }

                if (CabSmartInfo.StackModeWithChevron)
                {
                    this.StackedMode = true;
                    this.ShowChevron = true;
                }
                else
                    this.ShowChevron = false;

                this.BarHighlight = CabSmartInfo.BarHighLighting;

                // Client border colors are set only when at least one side has a color; otherwise
                // the item keeps its colors and DrawClientBorder stays as it was.
                if (!(CabSmartInfo.TopBorderColor.IsEmpty && CabSmartInfo.BottomBorderColor.IsEmpty &&
                    CabSmartInfo.LeftBorderColor.IsEmpty && CabSmartInfo.RightBorderColor.IsEmpty))
                {
                    this.DrawClientBorder = true;
                    Syncfusion.Windows.Forms.Tools.BorderColors bc = new Syncfusion.Windows.Forms.Tools.BorderColors();
                    bc.Top = CabSmartInfo.TopBorderColor;
                    bc.Left = CabSmartInfo.LeftBorderColor;
                    bc.Right = CabSmartInfo.RightBorderColor;
                    bc.Bottom = CabSmartInfo.BottomBorderColor;
                    gbItem.ClientBorderColors = bc;
                }

                // A null icon keeps the item's current icon.
                if (CabSmartInfo.BarIcon != null)
                {
                    gbItem.Icon = CabSmartInfo.BarIcon;
                }
                if (CabSmartInfo.NavigationPaneIcon != null)
                {
                    // StackedMode is reassigned from StackMode a few lines down, so only the
                    // navigation pane icon itself persists from this branch.
                    this.StackedMode = true;
                    gbItem.NavigationPaneIcon = CabSmartInfo.NavigationPaneIcon;
                }

                this.GroupBarItemHeight = CabSmartInfo.GroupBarItemHeight;

                // Overrides the StackedMode set for chevron or navigation pane icon above, so the
                // final stacked state always follows StackMode.
                this.StackedMode = CabSmartInfo.StackMode;
                this.VisualStyle = CabSmartInfo.VisualStyle;

                this.Office2007Theme = CabSmartInfo.Office2007Theme;
                this.HeaderHeight = CabSmartInfo.HeaderHeight;
                this.HeaderBackColor = CabSmartInfo.HeaderBackColor;
                this.HeaderForeColor = CabSmartInfo.HeaderForeColor;
                gbItem.Padding = CabSmartInfo.Padding;
                // A null font falls back to the constructor font, or whatever merging has since
                // placed in the defaults.
                if (CabSmartInfo.Font != null)
                {
                    this.Font = CabSmartInfo.Font;
                }
                else
                {
                    this.Font = CabSmartInfoDefault.Font;
                }
                if (CabSmartInfo.HeaderFont != null)
                {
                    this.HeaderFont = CabSmartInfo.HeaderFont;
                }
                else
                {
                    this.HeaderFont = CabSmartInfoDefault.HeaderFont;
                }
            }
        }

        /// <summary>
        /// Ensure that the SmartPart exists in the workspace container.
        /// Throw an ArgumentException if it cannot find it.
        /// </summary>
        /// <param name="spcontrol"></param>
        private void ThrowIfNotInContainer(Control spcontrol)
        {
            // Membership is decided by reference, not by control Name.
            if (!groupBarItems.ContainsKey(spcontrol))
            {
                // OnClose catches this and shows the message in a box rather than letting it
                // propagate.
                throw new ArgumentException("SmartPart does not exist in the container, make sure it has been shown before closing/hiding it");
            }
        }
        /// <summary>
        /// Activate Next Visible Item
        /// </summary>
        /// <param name="index">Current Item index</param>
        /// <param name="up">Whether next or previous</param>
        private void ActivateNextVisibleItem(int index, bool up)
        {
            // Searches upward with wraparound and activates the client found through the composer;
            // if no visible item remains nothing is activated.
            index = GetNextVisibleGroupBarItem(index, true);
            if (index != -1)
            {  //activate the next visible item
                Control c = GetControlFromGroupBarItem(this.GroupBarItems[index]);
                if (c != null)
                {
                    Activate(c);
                }

            }
        }

        #endregion 

      

        #region	Helper Overrides	

        protected virtual void OnSmartPartActivated(WorkspaceEventArgs e)
        {
            if (SmartPartActivated != null)
            {
                SmartPartActivated(this, e);
            }
        }

        protected virtual void OnSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            if (SmartPartClosing != null)
            {
                SmartPartClosing(this, e);
            }
        }

        #endregion 

        #region	Implements IWorkspace<Control,GroupBarItemSmartPartInfo>	
        //Activates the workspace, which shows a particular  smart part.
        void IComposableWorkspace<Control, GroupBarSmartPartInfo>.OnActivate(Control smartPart)
        {
            // Detached so setting SelectedItem here does not raise SmartPartActivated from the
            // bar; the composer reports activation through RaiseSmartPartActivated.
            this.GroupBarItemSelected -= new EventHandler(GroupBarWorkspace_GroupBarItemSelected);
            // The dictionary indexer throws KeyNotFoundException for a control without an entry.
            GroupBarItem gbItem = groupBarItems[smartPart];
            
            //find index and make the tab active
            for (int i = 0; i < this.GroupBarItems.Count; i++)
            {
                if (gbItem == this.GroupBarItems[i])
                {
                    // Activating a hidden part makes its item visible again.
                    gbItem.Visible = true;
                    m_bActivatingItem = true;
                    this.SelectedItem = i;
                    m_bActivatingItem = false;
                    break;
                }
            }

            this.GroupBarItemSelected += new EventHandler(GroupBarWorkspace_GroupBarItemSelected);

		}
		
		/// <summary>
		/// Applies the SmartPartInfo to the SmartPart.
		/// </summary>
		/// <param name="smartPart"></param>
		/// <param name="groupBarSmartPartInfo"></param>
		void IComposableWorkspace<Control, GroupBarSmartPartInfo>.OnApplySmartPartInfo(Control smartPart, GroupBarSmartPartInfo groupBarSmartPartInfo)
		{
            // Info is applied only to views that are children of the control and registered.
            if (this.Controls.Contains(smartPart) && groupBarItems.ContainsKey(smartPart))
		    {
				SetSmartPartBehaviour( smartPart, groupBarSmartPartInfo );
				// Reads the CabSmartInfo just chosen by SetSmartPartBehaviour, so under persisted
				// state it reflects the merged info.
				if(CabSmartInfo.ActiveGroupBarItem)//activate that item
					this.Activate(smartPart);
			}
		}

		//Shows a control in the GroupBar Workspace.
		void IComposableWorkspace<Control, GroupBarSmartPartInfo>.OnShow(Control smartPart, GroupBarSmartPartInfo groupBarSmartPartInfo)
		{
			// Detached while the item is created and configured so changes to the bar do not raise
			// SmartPartActivated.
			this.GroupBarItemSelected -= new EventHandler(GroupBarWorkspace_GroupBarItemSelected);							
			PopulateGroupBarItem();
			// A control that is already a child gets its existing item back.
			GroupBarItem gbItem = CreateGroupBarItem(smartPart);//everytime create a new panel ,create a new GroupBarItem

			//Set the various GroupBarItem behavior
			SetSmartPartBehaviour( smartPart, groupBarSmartPartInfo );
			if(CabSmartInfo.ActiveGroupBarItem)//activate that item
			{
				Activate(smartPart);
			}
			// Activate above reaches OnActivate, which reattaches the handler; removing it first
			// leaves a single subscription either way.
			this.GroupBarItemSelected -= new EventHandler(GroupBarWorkspace_GroupBarItemSelected);
			this.GroupBarItemSelected += new EventHandler(GroupBarWorkspace_GroupBarItemSelected);
			// Later disposal force-closes the part; OnClose detaches this handler again.
			smartPart.Disposed +=	new EventHandler(ControlDisposed);
			
		}

		//Hides a particular workspace view.
		void IComposableWorkspace<Control, GroupBarSmartPartInfo>.OnHide(Control smartPart)
		{
			// Any exception here is shown in a message box and not rethrown to the composer.
			try
			{
				if(this.Controls.Contains(smartPart))
				{					
					int index = GetIndexForGroupBarItem(smartPart);
                    //change the visible property to false
					this.GroupBarItems[index].Visible = false;
					smartPart.Hide();
					// The next visible item is activated only when the last applied info asks for
					// active items.
					if( CabSmartInfo.ActiveGroupBarItem )
					{
						ActivateNextVisibleItem(index, true);
					}		
				}
			}
			catch (Exception exp)
			{
                System.Windows.Forms.MessageBox.Show(exp.Message);
			}
			
		}

		/// <summary>
		/// Closes and removes a SmartPart.
		/// </summary>
		/// <param name="smartPart"></param>
		void IComposableWorkspace<Control, GroupBarSmartPartInfo>.OnClose(Control smartPart)
		{
            // Exceptions from the membership check or the removal are shown in a warning box
            // instead of reaching the composer.
            try
            {
                ThrowIfNotInContainer(smartPart);	
                foreach (GroupBarItem gbItem in this.GroupBarItems)
                {
                    // Removing an item during the foreach is possible only because the loop breaks
                    // right after.
                    if (smartPart == gbItem.Client && groupBarItems.ContainsKey(smartPart))
                    {
                        //remove item's select event handler
                        this.GroupBarItemSelected -= new EventHandler(GroupBarWorkspace_GroupBarItemSelected);
                        groupBarItems.Remove(smartPart);
                        //remove the item's client
                        gbItem.Client = null;
                        // Taken before removal, so the search for the next visible item starts at
                        // the removed item's old position.
                        int index;
                        //remove the smartpart from them
                        index = this.GroupBarItems.IndexOf(gbItem);
                        this.GroupBarItems.Remove(gbItem);
                        this.GroupBarItemSelected += new EventHandler(GroupBarWorkspace_GroupBarItemSelected);
                        if (CabSmartInfo.ActiveGroupBarItem)
                        {
                            // Example: closing item 2 of four leaves three items, and the search
                            // checks 1, then 0, then wraps to 2.
                            ActivateNextVisibleItem(index, true);
                        }	
                        break;
                    }
                }
                // Detached so disposing the control later does not try to close it a second time.
                smartPart.Disposed -= new EventHandler(ControlDisposed);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
		

		}

		/// <summary>
		/// Raise SmartPartActivated
		/// </summary>
		/// <param name="e"></param>
		void IComposableWorkspace<Control, GroupBarSmartPartInfo>.RaiseSmartPartActivated(WorkspaceEventArgs e)
		{
			OnSmartPartActivated(e);
		}

		/// <summary>
		/// Raise SmartPartClosing
		/// </summary>
		/// <param name="e"></param>
		void IComposableWorkspace<Control, GroupBarSmartPartInfo>.RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
		{
			OnSmartPartClosing(e);		
		}

		/// <summary>
		/// ConvertFrom
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
        GroupBarSmartPartInfo IComposableWorkspace<Control, GroupBarSmartPartInfo>.ConvertFrom(ISmartPartInfo source)
		{
            // Lets the composer turn any ISmartPartInfo, such as a plain SmartPartInfo, into the
            // GroupBar type before OnShow and OnApplySmartPartInfo receive it.
            return SmartPartInfo.ConvertTo<GroupBarSmartPartInfo>(source);
		}
		#endregion 

        #region	eventdeclaration	
        /// <summary>
        /// Activate
        /// </summary>
        /// <param name="smartPart"></param>
        public void Activate(object smartPart)
        {
            // Reaches OnActivate through the composer.
            _composer.Activate(smartPart);
        }

        /// <summary>
        /// ActiveSmartPart
        /// </summary>
        public object ActiveSmartPart
        {
            get
            {
                return _composer.ActiveSmartPart;
            }
        }


        /// <summary>
        /// ApplySmartPartInfo
        /// </summary>
        /// <param name="smartPart"></param>
        /// <param name="SmartPartInfo"></param>
        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo SmartPartInfo)
        {
            _composer.ApplySmartPartInfo(smartPart, SmartPartInfo);
        }

        /// <summary>
        /// Close
        /// </summary>
        /// <param name="smartPart"></param>
        public void Close(object smartPart)
        {
            // The composer raises SmartPartClosing through RaiseSmartPartClosing before it calls
            // OnClose.
            _composer.Close(smartPart);
        }

        /// <summary>
        /// Hide
        /// </summary>
        /// <param name="smartPart"></param>
        public void Hide(object smartPart)
        {
            // Ends in OnHide, which keeps the control registered and hides only its item and the
            // control.
            _composer.Hide(smartPart);
        }

        public void Show(object smartPart)
        {
            // When the work item or the part supplies info, the composer's own Show is used;
            // otherwise the current CabSmartInfo is passed, so a new part takes the settings
            // applied last.
            if (GetRegisteredSmartPartInfo(smartPart) != null)
            {
                _composer.Show(smartPart);
            }
            else
            {
                Show(smartPart, CabSmartInfo);
            }
        }

        /// <summary>
        /// GetRegisteredSmartPartInfo
        /// </summary>
        /// <param name="smartPart"></param>      
        /// <returns></returns>
        private ISmartPartInfo GetRegisteredSmartPartInfo(object smartPart)
        {
            // Lookup order: the work item's GroupBarSmartPartInfo, the part's own
            // GroupBarSmartPartInfo, the work item's plain SmartPartInfo, then the part's plain
            // one; without a work item only the part is asked. Null when nothing is found.
            ISmartPartInfo info = null;

            ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;
            if (m_WorkItem != null)
            {
                info = m_WorkItem.GetSmartPartInfo<GroupBarSmartPartInfo>(smartPart);
                if (info == null && provider != null)
                {
                    info = provider.GetSmartPartInfo(typeof(GroupBarSmartPartInfo));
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
            else
            {
                if (provider != null)
                {
                    info = provider.GetSmartPartInfo(typeof(GroupBarSmartPartInfo));
                    if (info == null)
                    {
                        info = provider.GetSmartPartInfo(typeof(SmartPartInfo));
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Show
        /// </summary>
        /// <param name="smartPart"></param>
        /// <param name="SmartPartInfo"></param>
        public void Show(object smartPart, ISmartPartInfo SmartPartInfo)
        {
            // Showing a part the composer already holds keeps the item's current text.
            if (this.SmartParts.Contains(smartPart))
            {
                m_bActivatingSmartPart = true;
            }
            _composer.Show(smartPart, SmartPartInfo);
            m_bActivatingSmartPart = false;
        }

        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;

        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        /// <summary>
        /// SmartParts
        /// </summary>
        public ReadOnlyCollection<object> SmartParts
        {
            get
            {
                return _composer.SmartParts;
            }
        }

        public void Show(object smartPart, ISmartPartInfo smartPartInfo, bool usePersistState)
        {
            // Routes through the merged-default branch of SetSmartPartBehaviour; the flag is
            // cleared once Show returns.
            if (usePersistState)
            {
                m_bNeedApplySmartInfo = true;
                this.Show(smartPart, smartPartInfo);
                m_bNeedApplySmartInfo = false;
            }
            else
            {
                // Infos of another type are converted first; a null info throws
                // NullReferenceException at GetType.
                if (typeof(GroupBarSmartPartInfo).IsAssignableFrom(smartPartInfo.GetType()) == false)
                {

                    smartPartInfo = SmartPartInfo.ConvertTo<GroupBarSmartPartInfo>(smartPartInfo);
                }

                this.Show(smartPart, smartPartInfo);
            }
        }
        #endregion

    }
}
