/*
 * Hosts composite UI smart parts as windows of a Syncfusion DockingManager. Shown parts are
 * registered in a dictionary keyed by their control Name. Each DockingSmartPartInfo is applied to
 * its window through SetWindowProperties, which also sets several manager-wide options. Handlers
 * on the docking manager feed user actions back into the workspace: activation, closing through a
 * cancellable SmartPartClosing event, and drag blocking. A selected index in the dictionary's
 * enumeration order lets hiding and closing move activation to a neighbouring window, and two
 * flags set around the nested Show calls change how the next SetWindowProperties call picks its
 * info and title.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.Practices.CompositeUI.SmartParts;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Utility;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.CAB.WinForms;
using Microsoft.Practices.CompositeUI.WinForms;
using System.Drawing;
using Syncfusion.Windows.Forms;
using CaptionButton = Syncfusion.Windows.Forms.Tools.CaptionButton;

namespace Syncfusion.CAB.WinForms.WorkSpaces
{
    public class DockableWorkSpace : Workspace<Control, DockingSmartPartInfo>,ISyncWorkspaceExtender
    {
        #region variables
        /// <summary>
        /// Keyed by Control.Name, so two smart parts with the same Name share one entry: the second
        /// is treated as already shown and only activated, and removal by name drops whichever
        /// control is stored.
        /// </summary>
        private Dictionary<string, Control> windows = new Dictionary<string, Control>();
        /// <summary>
        /// Copied from the last applied info and checked on every drag, so it blocks or allows
        /// dragging for all windows at once, not per window.
        /// </summary>
        bool dragCancel;
        /// <summary>
        /// Cleared while this class itself activates a window, so the DockControlActivated event
        /// that ActivateControl raises is not routed back into Activate.
        /// </summary>
        private bool setActiveForSmartPart = true;
        Syncfusion.Windows.Forms.Tools.DockingManager dockManager = null;
        /// <summary>
        /// True only during Show with usePersistState, when SetWindowProperties uses the merged
        /// CabSmartInfoDefault instead of the info passed in.
        /// </summary>
        private bool m_bNeedApplySmartInfo = false;
        private Microsoft.Practices.CompositeUI.WorkItem m_WorkItem;
        /// <summary>
        /// True only during Show of a part already in SmartParts, so SetWindowProperties keeps the
        /// window's current Text instead of the info's Title.
        /// </summary>
        private bool m_bActivatingSmartPart = false;
        #endregion

        /// <summary>
        /// Holds the info last applied. Show(object) reuses it for a part with no registered info,
        /// so that part takes the previous part's settings.
        /// </summary>
        private DockingSmartPartInfo CabSmartInfo = new DockingSmartPartInfo();
        /// <summary>
        /// Every applied info is merged into this through ApplyNonDefaultSmartPartInfo. SetDefaults
        /// seeds VisualStyle and Office2007Theme so the fallbacks in SetWindowProperties can read
        /// .Value.
        /// </summary>
        private DockingSmartPartInfo CabSmartInfoDefault = new DockingSmartPartInfo();

        #region constructors
        public DockableWorkSpace(DockingManager dockManager,ContainerControl owner)            
        {
            LoadUpParameters(dockManager, owner);           
        }

        /// <summary>
        /// The owner becomes the manager's HostControl, which GetParentControl returns when no
        /// named parent is found.
        /// </summary>
        private void LoadUpParameters(DockingManager dockManager, ContainerControl owner)
        {
            this.dockManager = dockManager;
            this.dockManager.HostControl = owner;
            this.dockManager.Disposed += new EventHandler(dockManager_Disposed);
            WireUpWindow();
            SetDefaults();
        }

        private void SetDefaults()             
        {
            CabSmartInfoDefault.VisualStyle = VisualStyle.Default;
            CabSmartInfoDefault.Office2007Theme = Office2007Theme.Blue;
        }
     
        /// <summary>
        /// Also kept in m_WorkItem because GetRegisteredSmartPartInfo looks up registered infos
        /// through it. Without an injected WorkItem, only ISmartPartInfoProvider parts yield an
        /// info.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            set { m_WorkItem = value; base.WorkItem = value; }
        }

        #endregion

        #region event handlers
        /// <summary>
        /// Unwires first so that disabling docking raises nothing back here. ControlDisposed is
        /// detached before each Dispose so that handler does not remove entries from windows while
        /// its keys are being enumerated, which would throw.
        /// </summary>
        void dockManager_Disposed(object sender, EventArgs e)
        {
            UnwireWindow();
            foreach (string key in windows.Keys)
            {
                if (InnerSmartParts.Contains(windows[key]))
                    InnerSmartParts.Remove(windows[key]);
                if (dockManager.GetEnableDocking(windows[key]))
                    dockManager.SetEnableDocking(windows[key], false);
                windows[key].Disposed -= new System.EventHandler(this.ControlDisposed);
                windows[key].Dispose();
            }
            windows.Clear();
        }

        /// <summary>
        /// Forwards a user's activation in the docking manager to the workspace. This happens only
        /// for this workspace's parts that have docking enabled and are not already active, and not
        /// while this class is activating one itself.
        /// </summary>
        void dockManager_DockControlActivated(object sender, DockActivationChangedEventArgs arg)
        {
            Control window = arg.Control;
            if (window != null && SmartParts.Contains(window) && setActiveForSmartPart && ActiveSmartPart != window && dockManager.GetEnableDocking(window))
            {
                Activate(window);
            }
        }

        void dockManager_DockVisibilityChanging(object sender, Syncfusion.Windows.Forms.Tools.DockVisibilityChangingEventArgs arg)
        {
            Control window = arg.Control;
            if (window != null)
            {

                // A close from the docking manager raises the workspace's closing event first, and
                // a cancel there is passed back so the manager keeps the window shown.
                WorkspaceCancelEventArgs eventArgs = new WorkspaceCancelEventArgs(window);
                RaiseSmartPartClosing(eventArgs);
                arg.Cancel = eventArgs.Cancel;
                if (!eventArgs.Cancel)
                {
                    window.Hide();
                }
            }
        }     

        void dockManager_DockVisibilityChanged(object sender, Syncfusion.Windows.Forms.Tools.DockVisibilityChangedEventArgs arg)
        {
            Control window = arg.Control;
            // Once the window is really hidden it leaves both windows and the smart part list, but
            // it is not disposed.
            if (window != null && !dockManager.GetDockVisibility(window))
            {
                // To close the window
                RemoveEntry(window);
                InnerSmartParts.Remove(window);                
            }
        }
        #endregion

        #region properties
        [Browsable(false)]
        public Microsoft.Practices.CompositeUI.Utility.ReadOnlyDictionary<string, Control> Windows
        {
            get
            {
                // Each get returns a new read-only wrapper over windows.
                return new Microsoft.Practices.CompositeUI.Utility.ReadOnlyDictionary<string, Control>(this.windows);
            }
        }
        #endregion

        #region methods
        protected void SetWindowProperties(Control window, DockingSmartPartInfo smartPartInfo)
        {
            // The merge runs on every call, so the accumulated defaults take in this call's info
            // whether or not this call applies them.
            CabSmartInfoDefault = WorkspaceHelper.ApplyNonDefaultSmartPartInfo<DockingSmartPartInfo>(CabSmartInfoDefault, smartPartInfo);
            if (m_bNeedApplySmartInfo)
                CabSmartInfo = CabSmartInfoDefault;
            else
                CabSmartInfo = smartPartInfo;

            // Re-showing a registered part keeps its current caption; otherwise the title comes
            // from the info.
            window.Text = m_bActivatingSmartPart ? window.Text : CabSmartInfo.Title;

            // Set the docking style
            // If Left or Right do the following
            if (CabSmartInfo.DockStyle == DockingStyle.Left || CabSmartInfo.DockStyle == DockingStyle.Right)
            {
                // A width of zero or less keeps the window's own width: for example, Width 0 on a
                // window 250 pixels wide docks it 250 wide. A ParentName not found in windows
                // docks against the host control.
                dockManager.DockControl(window, GetParentControl(CabSmartInfo.ParentName), CabSmartInfo.DockStyle, (CabSmartInfo.Width > 0) ? CabSmartInfo.Width : window.Width);
                dockManager.SetControlSize(window, new Size((CabSmartInfo.Width > 0) ? CabSmartInfo.Width : window.Width, window.Height));
            }// If Bottom or Top do the following
            else if (CabSmartInfo.DockStyle == DockingStyle.Bottom || CabSmartInfo.DockStyle == DockingStyle.Top)
            {
                // Dock the control
                dockManager.DockControl(window, GetParentControl(CabSmartInfo.ParentName), CabSmartInfo.DockStyle, (CabSmartInfo.Height > 0) ? CabSmartInfo.Height : window.Height);
                dockManager.SetControlSize(window, new Size(window.Width, (CabSmartInfo.Height > 0) ? CabSmartInfo.Height : window.Height));              
            }
            else if (CabSmartInfo.DockStyle == DockingStyle.Tabbed)
            {
                // Tabbed docking needs a named parent to tab into, so a null ParentName throws,
                // and the size comes from GetSizeOfParent. Any other DockStyle skips DockControl
                // entirely.
                if (CabSmartInfo.ParentName != null)
                    dockManager.DockControl(window, GetParentControl(CabSmartInfo.ParentName), CabSmartInfo.DockStyle, GetSizeOfParent(GetParentControl(CabSmartInfo.ParentName)));
                else
                    throw new ArgumentNullException("ParentName");
              
            }

            this.dragCancel = CabSmartInfo.DragCancel;

            // Set the title
            dockManager.SetDockLabel(window, window.Text);
                  
            // Now set the DockingManager alignment
            dockManager.DockLabelAlignment = CabSmartInfo.LabelAlignment;
            // These three settings are manager-wide, so the last window shown sets them for every
            // docked window.
            dockManager.DockTabAlignment = CabSmartInfo.DockTabAlignmentStyle;
            dockManager.FreezeResizing = CabSmartInfo.FreezeResizing;
         
            // Check if the Window has to hide on load
            if (CabSmartInfo.AutoHideOnLoad)
            {
                // For auto-hidden windows this method leaves the active smart part unchanged.
                dockManager.SetAutoHideMode(window, true);
                dockManager.HideAutoHiddenControl(true);
            }
            else
            {
                dockManager.SetDockVisibility(window, true);
                // Marks the new window active through the base directly, with the flag cleared so
                // the manager's activation event is ignored meanwhile.
                setActiveForSmartPart = false;
                dockManager.ActivateControl(window);
                base.SetActiveSmartPart(window);
                setActiveForSmartPart = true;
            }

            // Check if the Window has to Float on load
            if (CabSmartInfo.FloatOnLoad)
            {
                dockManager.SetFloatOnly(window, true);                
            }

            //Check if any imageList to show on the caption bar
            if (dockManager.ImageList != null)
            {
                dockManager.SetDockIcon(window, CabSmartInfo.ImageIndex);
            }

            //Insert the caption bar items
            AddCaptionButton(CabSmartInfo);

            // Set the visual style
            if (CabSmartInfo.VisualStyle != null && CabSmartInfo.VisualStyle.HasValue)
            {
                // Both properties are nullable. An unset value falls back to the accumulated
                // default, which SetDefaults gives a value.
                dockManager.VisualStyle = CabSmartInfo.VisualStyle.Value;
            }
            else
            {
                dockManager.VisualStyle = CabSmartInfoDefault.VisualStyle.Value;
            }

            // Set the Office2007 theme            
            if (CabSmartInfo.Office2007Theme != null && CabSmartInfo.Office2007Theme.HasValue)
            {
                dockManager.Office2007Theme = CabSmartInfo.Office2007Theme.Value;
            }
            else
            {
                dockManager.Office2007Theme = CabSmartInfoDefault.Office2007Theme.Value;
            }
            if (CabSmartInfo.IsMDIChild)
                dockManager.SetAsMDIChild(window, true);
           

        }

        /// <summary>
        /// UseCaptionButton true adds the given button instance to the manager. False removes the
        /// manager's button whose Name matches it, found by GetCaptionButton. Entries without a
        /// button are skipped.
        /// </summary>
        private void AddCaptionButton(DockingSmartPartInfo smartPartInfo)
        {
            
            if (smartPartInfo.CaptionButtonInfo != null && smartPartInfo.CaptionButtonInfo.Length > 0)
            {
                foreach (CaptionButtonInfo cInfo in smartPartInfo.CaptionButtonInfo)
                {
                    if (cInfo.UseCaptionButton == true && cInfo.CaptionButton != null)
                    {
                        dockManager.CaptionButtons.Add(cInfo.CaptionButton);
                    }
                    else if (cInfo.UseCaptionButton == false && cInfo.CaptionButton != null)
                    {
                        CaptionButton button = GetCaptionButton(cInfo.CaptionButton);
                        dockManager.CaptionButtons.Remove(button);
                    }
                    
                }
            }
        }

        /// <summary>
        /// Returns the first manager button with the same Name, or null when none matches.
        /// </summary>
        private CaptionButton GetCaptionButton(CaptionButton captionButton)
        {            
                CaptionButton button = null;
                foreach (CaptionButton btn in dockManager.CaptionButtons)
                {
                    if (btn.Name == captionButton.Name)
                    {
                        button = btn;
                        break;
                    }
                }

                return button;           
        }

        /// <summary>
        /// Falls back to the host control both when name is null and when no registered window has
        /// that name.
        /// </summary>
        private Control GetParentControl(string name)
        {
            Control parent = null;
            if (name != null)
            {
                if (windows.ContainsKey(name))
                {
                    parent = windows[name];

                }
                else parent = dockManager.HostControl;
            }
            else parent = dockManager.HostControl;

            return parent;
        }

        /// <summary>
        /// Tabbing into a parent reuses the parent's docked extent: its width for Left or Right,
        /// its height for Top or Bottom, otherwise 100, as for a parent that is itself tabbed.
        /// </summary>
        private int GetSizeOfParent(Control parentWindow)
        {
            // To get some dockable size

            if (dockManager.GetDockStyle(parentWindow) == DockingStyle.Left || dockManager.GetDockStyle(parentWindow) == DockingStyle.Right)
                return parentWindow.Width;
            else if (dockManager.GetDockStyle(parentWindow) == DockingStyle.Bottom || dockManager.GetDockStyle(parentWindow) == DockingStyle.Top)
                return parentWindow.Height;

            return 100;
        }

        private Control[] GetWindows()
        {
            return dockManager.ControlsArray;
        }

        /// <summary>
        /// Registers the part under its Name only if that Name is absent, so the returned control
        /// is always the argument itself. It also records the part's enumeration position as the
        /// selected index.
        /// </summary>
        protected Control GetOrCreateWindow(Control smartPart)
        {
            if (!windows.ContainsKey(smartPart.Name))
                windows.Add(smartPart.Name, smartPart);
            // To return the index of the Window
            this._SelectedIndex = GetIndexFromKey(smartPart.Name);
            return smartPart;
        }

        /// <summary>
        /// Must stay paired with UnwireWindow. Removing with fresh delegates works because
        /// delegates to the same method and target compare equal.
        /// </summary>
        private void WireUpWindow()
        {
            dockManager.DockControlActivated += new Syncfusion.Windows.Forms.Tools.DockActivationChangedEventHandler(dockManager_DockControlActivated);
            dockManager.DockVisibilityChanging += new Syncfusion.Windows.Forms.Tools.DockVisibilityChangingEventHandler(dockManager_DockVisibilityChanging);
            dockManager.DockVisibilityChanged += new Syncfusion.Windows.Forms.Tools.DockVisibilityChangedEventHandler(dockManager_DockVisibilityChanged);
            dockManager.DragAllow += new Syncfusion.Windows.Forms.Tools.DragAllowEventHandler(dockManager_DragAllow);
        }


        private void UnwireWindow()
        {
            dockManager.DockControlActivated -= new Syncfusion.Windows.Forms.Tools.DockActivationChangedEventHandler(dockManager_DockControlActivated);
            dockManager.DockVisibilityChanging -= new Syncfusion.Windows.Forms.Tools.DockVisibilityChangingEventHandler(dockManager_DockVisibilityChanging);
            dockManager.DockVisibilityChanged -= new Syncfusion.Windows.Forms.Tools.DockVisibilityChangedEventHandler(dockManager_DockVisibilityChanged);
            dockManager.DragAllow -= new Syncfusion.Windows.Forms.Tools.DragAllowEventHandler(dockManager_DragAllow);
         }

        void dockManager_DragAllow(object sender, DragAllowEventArgs arg)
        {
            if (this.dragCancel)
                arg.Cancel = true;
        }

        private void RemoveEntry(Control smartPart)
        {
            windows.Remove(smartPart.Name);
        }

        private void GetWindowPropertiesAndApplyInSmartPart(Control smartPart, DockingSmartPartInfo smartPartInfo)
        {
            //To enable docking
            if (!dockManager.GetEnableDocking(smartPart))
                dockManager.SetEnableDocking(smartPart, true);
            else
                dockManager.SetDockVisibility(smartPart, true);

            // Auto hide info
            smartPartInfo.AutoHideOnLoad = dockManager.GetAutoHideMode(smartPart);

            // Copy other properties
            smartPartInfo.DockTabAlignmentStyle = dockManager.DockTabAlignment;
            smartPartInfo.FreezeResizing = dockManager.FreezeResizing;

            // Get the size of the form
            if (smartPartInfo.DockStyle == DockingStyle.Left || smartPartInfo.DockStyle == DockingStyle.Right)
                smartPartInfo.Width = dockManager.GetControlSize(smartPart).Width;
            else if (smartPartInfo.DockStyle == DockingStyle.Bottom || smartPartInfo.DockStyle == DockingStyle.Top)
                smartPartInfo.Height = dockManager.GetControlSize(smartPart).Height;

            // Copy the visual style and theme
            smartPartInfo.VisualStyle = dockManager.VisualStyle;
            smartPartInfo.Office2007Theme = dockManager.Office2007Theme;
            
            smartPartInfo.Title = dockManager.GetDockLabel(smartPart);
        }
        
        /// <summary>
        /// Runs when a part is disposed outside this class. Parts already dropped from windows, as
        /// in OnClose, are ignored.
        /// </summary>
        private void ControlDisposed(object sender, System.EventArgs e)
        {
            Control window = sender as Control;
            if (window != null && windows.ContainsKey(window.Name))
            {
                window.Disposed -= new System.EventHandler(ControlDisposed);
                InnerSmartParts.Remove(window);
                windows.Remove(window.Name);
            }
        }

        /// <summary>
        /// The part joins the smart part list before its properties are applied, and is shown last,
        /// after its docking visibility is set.
        /// </summary>
        private void ShowWindow(Control window, DockingSmartPartInfo smartPartInfo)
        {
            if (!InnerSmartParts.Contains(window))
                InnerSmartParts.Add(window);

            // Set the properties for the window
            SetWindowProperties(window, smartPartInfo);
            if (dockManager.GetEnableDocking(window))
                dockManager.SetDockVisibility(window, true);                 

            window.Show();
        }

        /// <summary>
        /// Returns the key's position in enumeration order. A missing key is not reported as -1:
        /// the loop runs out and returns Count - 1, so keys A, B, C and key X give 2. Only an empty
        /// dictionary gives -1.
        /// </summary>
        private int GetIndexFromKey(string key)
        {
            int i = -1;
            foreach (string name in windows.Keys)
            {
                i = i + 1;
                if (name == key)
                    break;
                
            }
            return i;
        }

        /// <summary>
        /// Walks the keys to position i. An i that is negative, or not below Count, returns an
        /// empty string.
        /// </summary>
        private string GetKeyFromIndex(int i)
        {
            int index = 0;
            if (windows.Count > i)
            {
                foreach (string name in windows.Keys)
                {
                    if (index == i)
                        return name;
                    index++;
                }
            }
            return "";
        }
        /// <summary>
        /// -1 means no window is selected; otherwise it is a position in the enumeration order of
        /// windows, set on register and on activate.
        /// </summary>
        private int _SelectedIndex = -1;
        #endregion

        #region overrides
        /// <summary>
        /// Skipped entirely while any dock host lacks a host control. Otherwise it enables docking,
        /// makes the window visible, activates it and records its position as selected.
        /// </summary>
        protected override void OnActivate(Control smartPart)
        {
            // Activate only when every dock host has a host control
            if (AllowActivate)
            {
                // Need to SetEnableDocking since this might throw a property validation error
                dockManager.SetEnableDocking(smartPart, true);

                // The finally restores the flag even if the docking manager throws, so later user
                // activations are still forwarded.
                try
                {
                    // Ensure that the property is set to false so that it doesn't raise an infinite loop                
                    setActiveForSmartPart = false;
                    // Check if the window is shown
                    if (!dockManager.GetDockVisibility(smartPart))
                        dockManager.SetDockVisibility(smartPart, true);
                    // Set the window as active
                    dockManager.ActivateControl(smartPart);
                    // Base raises the activated event
                    base.SetActiveSmartPart(smartPart);
                    // Get the index of the selected window
                    this._SelectedIndex = GetIndexFromKey(smartPart.Name);
                    // Actual show
                    smartPart.Show();
                }
                finally
                {                    
                    setActiveForSmartPart = true;
                }
            }
        }

        /// <summary>
        /// False as soon as any DockHostController in the manager's controller list has no
        /// HostControl. True when none lacks one or the list is empty.
        /// </summary>
        private bool AllowActivate
        {
            get
            {
                bool _allow = true;
                foreach (DockControllerBase controller in ((IDockingManagerDesignerInvoke)dockManager).GetControllerList())
                {
                    if (controller is DockHostController)
                    {
                        DockHostController con = controller as DockHostController;
                        if (con.HostControl == null)
                        {
                            // The dock host has no host control yet
                            _allow = false;
                            break;
                        }
                    }
                }
                return _allow;
            }
        }

        /// <summary>
        /// Applies the info to the control stored under the part's Name, which is a different
        /// control if another part with that name was registered first.
        /// </summary>
        protected override void OnApplySmartPartInfo(Control smartPart, DockingSmartPartInfo smartPartInfo)
        {
            if (!windows.ContainsKey(smartPart.Name))
            {
                windows.Add(smartPart.Name, smartPart);
            }
            Control window = windows[smartPart.Name];
            SetWindowProperties(window, smartPartInfo);
        }

        /// <summary>
        /// Order matters: unwire so that disabling docking raises nothing back here, choose a
        /// neighbour while the part is still in windows, and only then remove and dispose. By the
        /// time Dispose runs, the part is out of windows, so ControlDisposed does nothing. The
        /// handlers are wired again once the close is done.
        /// </summary>
        protected override void OnClose(Control smartPart)
        {
            UnwireWindow();
            CloseDockedWindow(smartPart);
            SetNextSibling(smartPart);
            InnerSmartParts.Remove(smartPart);
            windows.Remove(smartPart.Name);
            smartPart.Dispose();
            WireUpWindow();
        }

        private void CloseDockedWindow(Control window)
        {
            if (dockManager.GetEnableDocking(window))
                dockManager.SetEnableDocking(window, false);
        }

        /// <summary>
        /// Acts only on a window the manager shows. The neighbour is activated before hiding so
        /// that activation moves off the hidden window.
        /// </summary>
        protected override void OnHide(Control smartPart)
        {
            if (dockManager.GetDockVisibility(smartPart))
            {
                Control window = windows[smartPart.Name];
                ActivateSiblingControl();
                smartPart.Hide();
                dockManager.SetDockVisibility(smartPart, false);
            }
        }

        /// <summary>
        /// Prefers the previous window, then the next one: with keys A, B, C and selected index 1,
        /// A is activated, and with index 0, B is. With one window, or none selected, the active
        /// smart part is cleared.
        /// </summary>
        private void ActivateSiblingControl()
        {
            if (_SelectedIndex != -1 && windows.Count > 1)
            {
                if (_SelectedIndex > 0)
                {
                    _SelectedIndex = _SelectedIndex - 1;                                   
                    // OnActivate also stores the activated window's own position in
                    // _SelectedIndex.
                    OnActivate(windows[GetKeyFromIndex(_SelectedIndex)]);
                    base.RaiseSmartPartActivated(windows[GetKeyFromIndex(_SelectedIndex)]);
                }                               
                else if (_SelectedIndex < (windows.Count - 1))
                {
                    _SelectedIndex = _SelectedIndex + 1;
                    OnActivate(windows[GetKeyFromIndex(_SelectedIndex)]);
                    base.RaiseSmartPartActivated(windows[GetKeyFromIndex(_SelectedIndex)]);
                }               
            }
            else
            {
                base.SetActiveSmartPart(null);
            }
        }

        /// <summary>
        /// Runs while the closing part is still in windows, so its position is found: closing B
        /// among A, B, C activates A.
        /// </summary>
        private void SetNextSibling(Control window)
        {            
            // To get the index of the window                    
            int index = GetIndexFromKey(window.Name);
                        
            // Keep the window's own position, from which ActivateSiblingControl steps to its neighbour
            if (index < 0 || index >= windows.Count)
                index = -1;

            this._SelectedIndex = index;
            ActivateSiblingControl();
        }

        /// <summary>
        /// A new Name is registered, shown with the given info and watched for disposal. A known
        /// Name only gets docking enabled and is activated, without the info being applied here.
        /// </summary>
        protected override void OnShow(Control smartPart, DockingSmartPartInfo smartPartInfo)
        {            
            if (!windows.ContainsKey(smartPart.Name))
            {
                //To enable docking
                if (!dockManager.GetEnableDocking(smartPart))
                    dockManager.SetEnableDocking(smartPart, true);
                Control window = GetOrCreateWindow(smartPart);
                ShowWindow(window, smartPartInfo);
                smartPart.Disposed += new EventHandler(ControlDisposed);
            }
            else
            {
                //To enable docking
                if (!dockManager.GetEnableDocking(smartPart))
                    dockManager.SetEnableDocking(smartPart, true);
                OnActivate(smartPart);
                RaiseSmartPartActivated(smartPart);
            }
        }

        protected override DockingSmartPartInfo ConvertFrom(ISmartPartInfo source)
        {
            return SmartPartInfo.ConvertTo<DockingSmartPartInfo>(source);
        }
        #endregion

        /// <summary>
        /// With a registered info, the base show resolves it; otherwise CabSmartInfo, the last
        /// applied info, is used.
        /// </summary>
        public void Show(object smartPart)
        {
            if (GetRegisteredSmartPartInfo(smartPart) != null)
            {
                base.Show(smartPart);
            }
            else
            {
                Show(smartPart, CabSmartInfo);
            }
        }

        /// <summary>
        /// With a WorkItem the lookup order is: its docking info, the provider's docking info, its
        /// plain SmartPartInfo, then the provider's plain one. Without a WorkItem only the provider
        /// is asked. Returns null when nothing is found.
        /// </summary>
        private ISmartPartInfo GetRegisteredSmartPartInfo(object smartPart)
        {
            ISmartPartInfo smartPartInfo = null;
            
            ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;
            //get the smartpart info for this UIElement if it is registered
            if (m_WorkItem != null)
            {
                smartPartInfo = m_WorkItem.GetSmartPartInfo<DockingSmartPartInfo>(smartPart);
                
                if ((smartPartInfo == null) && (provider != null))
                {
                    // Try to get any smartpartinfo for all other cases
                    smartPartInfo = provider.GetSmartPartInfo(typeof(DockingSmartPartInfo));
                }

                if (smartPartInfo == null)
                {
                    smartPartInfo = m_WorkItem.GetSmartPartInfo<SmartPartInfo>(smartPart);
                }

                if ((smartPartInfo == null) && (provider != null))
                {
                    // Try to get any smartpartinfo for all other cases
                    smartPartInfo = provider.GetSmartPartInfo(typeof(SmartPartInfo));
                }
            }
            else
            {
                if (provider != null)
                {
                    // Try to get any smartpartinfo for all other cases
                    smartPartInfo = provider.GetSmartPartInfo(typeof(DockingSmartPartInfo));

                    if (smartPartInfo == null)
                    {
                        // Try to get any smartpartinfo for all other cases
                        smartPartInfo = provider.GetSmartPartInfo(typeof(SmartPartInfo));
                    }                   
                }
            }

            return smartPartInfo;
        }

         /// <summary>
         /// The flag is reset right after the base call, so it covers only the nested
         /// SetWindowProperties call.
         /// </summary>
         public void Show(object smartPart, ISmartPartInfo smartPartInfo)         
        {
            if (this.SmartParts.Contains(smartPart))
                m_bActivatingSmartPart = true;

            base.Show(smartPart, smartPartInfo);
            m_bActivatingSmartPart = false;
        }

         /// <summary>
         /// With usePersistState, SetWindowProperties uses the merged defaults rather than
         /// smartPartInfo. Otherwise the info is converted to DockingSmartPartInfo when it is of
         /// another type.
         /// </summary>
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
                 if (!typeof(DockingSmartPartInfo).IsAssignableFrom(smartPartInfo.GetType()))
                 {
                     smartPartInfo = SmartPartInfo.ConvertTo<DockingSmartPartInfo>(smartPartInfo);
                 }
                 Show(smartPart, smartPartInfo);
             }
         }
    }
}
