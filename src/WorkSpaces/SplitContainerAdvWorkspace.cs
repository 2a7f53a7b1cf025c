/*
 * Hosts composite UI views inside the two panels of a Syncfusion SplitContainerAdv and applies
 * per-view layout settings to the splitter itself. Public IWorkspace calls go to a
 * WorkspaceComposer, which calls back through the explicit IComposableWorkspace members into the
 * protected On* methods. Showing a view places it in Panel1 or Panel2 according to its info and
 * then activates it. Closing, hiding or disposing a view hands activation to the next visible
 * view, searching its own panel first and then the other panel. Two stored infos are shared across
 * calls: the one last applied and an accumulated default, which fills in any dock, style or
 * orientation value an info leaves empty.
 */
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.CAB.WinForms;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.Windows.Forms.Tools;


namespace Syncfusion.CAB.WinForms.WorkSpaces
{
    [ToolboxBitmap(typeof(SplitContainerAdvWorkspace), "ToolboxIcons.SplitContainerAdvWorkspace.bmp")]
    public class SplitContainerAdvWorkspace : Syncfusion.Windows.Forms.Tools.SplitContainerAdv, IComposableWorkspace<Control, SplitContainerAdvSmartPartInfo>, IWorkspace, ISyncWorkspaceExtender
    {
        /// <summary>
        /// Owns the list of views and the active view; every IWorkspace member below forwards to
        /// it.
        /// </summary>
        private WorkspaceComposer<Control, SplitContainerAdvSmartPartInfo> composer;
        private WorkItem m_WorkItem;
        /// <summary>
        /// True only while Show runs for a view that is already in SmartParts, and reset as soon as
        /// composer.Show returns.
        /// </summary>
        private bool m_bActivatingSmartPart = false;
        /// <summary>
        /// Set only by the persisted-state Show overload, for the length of its inner Show call;
        /// AddControlToPanel reads it.
        /// </summary>
        private bool m_bNeedApplySmartInfo = false;
        /// <summary>
        /// The info last applied to a view. Show(object) reuses it for views that have no
        /// registered info, so such a view inherits the previous view's panel and splitter
        /// settings.
        /// </summary>
        private SplitContainerAdvSmartPartInfo CabSmartInfo = new SplitContainerAdvSmartPartInfo();
        /// <summary>
        /// Built up across calls from every incoming info; supplies DockStyle, Style and
        /// Orientation when the applied info leaves them null.
        /// </summary>
        private SplitContainerAdvSmartPartInfo CabSmartInfoDefault = new SplitContainerAdvSmartPartInfo();

        /// <summary>
        /// Seeds both infos from the base control's current values, so a first view shown without
        /// any info keeps the splitter as it is and docks with Fill.
        /// </summary>
        public SplitContainerAdvWorkspace()
        {
            composer = new WorkspaceComposer<Control, SplitContainerAdvSmartPartInfo>(this);
            CabSmartInfo.Panel1MinSize = base.Panel1MinSize;
            CabSmartInfo.Panel2MinSize = base.Panel2MinSize;
            CabSmartInfo.Panel1Collapsed = base.Panel1Collapsed;
            CabSmartInfo.Panel2Collapsed = base.Panel2Collapsed;
            CabSmartInfo.IsSplitterFixed = base.IsSplitterFixed;
            CabSmartInfo.SplitterDistance = base.SplitterDistance;
            CabSmartInfo.SplitterIncrement = base.SplitterIncrement;
            CabSmartInfo.SplitterWidth = base.SplitterWidth;          
            CabSmartInfo.DockStyle = DockStyle.Fill;
            CabSmartInfo.Style = base.Style;
            CabSmartInfo.Orientation = base.Orientation;
            CabSmartInfoDefault.DockStyle = DockStyle.Fill;
            CabSmartInfoDefault.Style = base.Style;
            CabSmartInfoDefault.Orientation = base.Orientation;
        }

        /// <summary>
        /// Injected by the CAB container; the same WorkItem is passed to the composer and is used
        /// later to look up registered infos.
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
        #region CAB stuff
        /// <summary>
        /// Places the view in a panel and then pushes the chosen info onto the split container, so
        /// each shown view rewrites the splitter's layout for the whole control.
        /// </summary>
        private void AddControlToPanel(Control smartPart, SplitContainerAdvSmartPartInfo smartPartInfo)
        {
            // The merged result replaces the stored default, so values from earlier infos persist
            // into later calls.
            CabSmartInfoDefault = WorkspaceHelper.ApplyNonDefaultSmartPartInfo<SplitContainerAdvSmartPartInfo>(CabSmartInfoDefault, smartPartInfo);
            // Only the persisted-state overload sets the flag. In that case the merged defaults are
            // applied. Otherwise the incoming info is applied exactly as given.
            if (m_bNeedApplySmartInfo)
                CabSmartInfo = CabSmartInfoDefault;
            else
                CabSmartInfo = smartPartInfo;

            // Any PanelSide other than Left goes to Panel2.
            if (CabSmartInfo.PanelSide == PanelSide.Left)
            {
                this.Panel1.Controls.Add(smartPart);
            }
            else
            {
                this.Panel2.Controls.Add(smartPart);
            }

            // The nullable layout values fall back to the stored default. Its values were set in
            // the constructor, but they can be changed by the merge above.
            if (CabSmartInfo.DockStyle != null)
            {
                smartPart.Dock = CabSmartInfo.DockStyle.Value;
            }
            else
            {
                smartPart.Dock = CabSmartInfoDefault.DockStyle.Value;
            }

            if (CabSmartInfo.Style != null)
            {
                this.Style = CabSmartInfo.Style.Value;
            }
            else
            {
                this.Style = CabSmartInfoDefault.Style.Value;
            }

            if (CabSmartInfo.Orientation != null)
            {
                this.Orientation = CabSmartInfo.Orientation.Value;
            }
            else
            {
                this.Orientation = CabSmartInfoDefault.Orientation.Value;
            }

            // Unlike the three nullable values above, these are copied with no fallback, so an
            // info that leaves them at their type defaults still overwrites the current splitter
            // settings.
            this.Panel1MinSize = CabSmartInfo.Panel1MinSize;
            this.Panel2MinSize = CabSmartInfo.Panel2MinSize;
            this.Panel1Collapsed = CabSmartInfo.Panel1Collapsed;
            this.Panel2Collapsed = CabSmartInfo.Panel2Collapsed;
            this.SplitterDistance = CabSmartInfo.SplitterDistance;
            this.SplitterIncrement = CabSmartInfo.SplitterIncrement;
            this.SplitterWidth = CabSmartInfo.SplitterWidth;
            this.IsSplitterFixed = CabSmartInfo.IsSplitterFixed;
        }

        /// <summary>
        /// A view disposed from outside the workspace is force-closed so the composer drops it from
        /// SmartParts.
        /// </summary>
        private void ControlDisposed(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                composer.ForceClose(control);
            }
        }
        #endregion
        #region Workspace event handling
        protected virtual void OnActivate(Control smartPart)
        {
            smartPart.BringToFront();
            smartPart.Show();
        }

        protected virtual void OnApplySmartPartInfo(Control smartPart, SplitContainerAdvSmartPartInfo smartPartInfo)
        {
            AddControlToPanel(smartPart, smartPartInfo);
        }

        /// <summary>
        /// Called by the composer once closing goes ahead; it finishes by disposing the view.
        /// </summary>
        protected virtual void OnClose(Control smartPart)
        {
            // Unhooked first, so the Dispose call at the end does not re-enter ControlDisposed and
            // close the view a second time.
            smartPart.Disposed -= new EventHandler(ControlDisposed);
            // The side is read while the view is still in its panel, and a successor is activated
            // before the view is removed.
            if (smartPart.IsHandleCreated)
                ActivateTopMost(smartPart, Panel1.Controls.Contains(smartPart) ? PanelSide.Left : PanelSide.Right);
            if (this.Panel1.Controls.Contains(smartPart))
            {
                this.Panel1.Controls.Remove(smartPart);
            }
            else if (this.Panel2.Controls.Contains(smartPart))
            {
                this.Panel2.Controls.Remove(smartPart);
            }
            smartPart.Dispose();
        }

        /// <summary>
        /// The view is hidden before the search, so its Visible is false and the search does not
        /// pick it.
        /// </summary>
        protected virtual void OnHide(Control smartPart)
        {
            smartPart.Hide();
            ActivateTopMost(smartPart, Panel1.Controls.Contains(smartPart) ? PanelSide.Left : PanelSide.Right);
        }

        /// <summary>
        /// Activates a visible view next to smartPart, preferring its own panel and otherwise
        /// taking the other panel.
        /// </summary>
        private void ActivateTopMost(Control smartPart, PanelSide panelSide)
        {
            int childIndex = -1;
            if (panelSide == PanelSide.Left)
            {
                // The view itself does not count, as it is still in its panel when closed or hidden.
                if (Panel1.Controls.Count > (Panel1.Controls.Contains(smartPart) ? 1 : 0))
                {
                    childIndex = GetNextVisibleControl(PanelSide.Left, Panel1.Controls.IndexOf(smartPart), true);
                    // A result equal to the view's own slot means the search wrapped round without
                    // finding another visible view, so nothing is activated.
                    if (childIndex != -1 && childIndex != Panel1.Controls.IndexOf(smartPart))
                        composer.Activate(Panel1.Controls[childIndex]);
                }
                else if (this.Panel2.Controls.Count > 0)
                {
                    // The panel on this side holds no other view, so the first visible view of the
                    // other panel is activated instead. The search starts at slot 0 and steps
                    // backwards, so it checks the last view first.
                    childIndex = GetNextVisibleControl(PanelSide.Right, 0, true);
                    if (childIndex != -1)
                        composer.Activate(Panel2.Controls[childIndex]);
                }
            }
            else
            {
                if (Panel2.Controls.Count > (Panel2.Controls.Contains(smartPart) ? 1 : 0))
                {
                    childIndex = GetNextVisibleControl(PanelSide.Right, Panel2.Controls.IndexOf(smartPart), true);
                    if (childIndex != -1 && childIndex != Panel2.Controls.IndexOf(smartPart))
                        composer.Activate(Panel2.Controls[childIndex]);
                }
                else if (Panel1.Controls.Count > 0)
                {
                    childIndex = GetNextVisibleControl(PanelSide.Left, 0, true);
                    if (childIndex != -1)
                        composer.Activate(Panel1.Controls[childIndex]);
                }
            }
        }

        /// <summary>
        /// Searches the panel circularly from index, moving down (up is true) or up, and returns
        /// the first slot whose control is Visible.
        /// </summary>
        private int GetNextVisibleControl(PanelSide panelSide, int index, bool up)
        {
            // -1 is returned only when count reaches the collection size. The loop also stops when
            // it wraps back round to index, and then index itself is returned without its Visible
            // being tested.
            int myIndex = -1;
            int count = 0;
            Control.ControlCollection ctrlCollection;
            if (panelSide == PanelSide.Left)
            {
                ctrlCollection = Panel1.Controls;
            }
            else
            {
                ctrlCollection = Panel2.Controls;
            }
            // if up
            if (up)
            {
                // Example: 4 controls, index 2, slots 1 and 0 hidden, slot 3 visible. The loop
                // checks 1 (count 1) and 0 (count 2), then -1 wraps to 3, which is visible, so 3
                // is returned.
                for (myIndex = index - 1; index != myIndex && count != ctrlCollection.Count; myIndex--)
                {
                    // The wrap check runs after the loop test, so -1 never ends the loop on its
                    // own and is always turned into the last slot.
                    if (myIndex < 0)
                        myIndex = ctrlCollection.Count - 1;
                    if (ctrlCollection[myIndex].Visible)
                    {
                        break;
                    }
                    count++;
                }
            }
            else
            {
                for (myIndex = index + 1; index != myIndex && count != ctrlCollection.Count; myIndex++)
                {
                    if (myIndex > ctrlCollection.Count - 1)
                        myIndex = 0;
                    if (ctrlCollection[myIndex].Visible)
                    {
                        break;
                    }
                    count++;
                }
            }
            if (count == ctrlCollection.Count)
            {
                myIndex = -1;
            }
            return myIndex;
        }

        /// <summary>
        /// The Disposed hook is added before placement so a view disposed at any later point is
        /// caught. Activating through the public method lets the composer raise SmartPartActivated.
        /// </summary>
        protected virtual void OnShow(Control smartPart, SplitContainerAdvSmartPartInfo smartPartInfo)
        {
            smartPart.Disposed += new EventHandler(ControlDisposed);
            AddControlToPanel(smartPart, smartPartInfo);
            Activate(smartPart); 
        }

        /// <summary>
        /// The handler is read into the null check and the call separately, as in the original
        /// pattern; subscribers get this workspace as the sender.
        /// </summary>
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
        #region IComposableWorkspace<SplitContainerAdvSmartPartInfo> Members

        /// <summary>
        /// Lets the composer turn any ISmartPartInfo into the splitter-specific type before OnShow
        /// or OnApplySmartPartInfo runs.
        /// </summary>
        SplitContainerAdvSmartPartInfo IComposableWorkspace<Control, SplitContainerAdvSmartPartInfo>.ConvertFrom(ISmartPartInfo source)
        {
            return SmartPartInfo.ConvertTo<SplitContainerAdvSmartPartInfo>(source);
        }

        void IComposableWorkspace<Control, SplitContainerAdvSmartPartInfo>.OnActivate(Control smartPart)
        {
            OnActivate(smartPart);
        }

        void IComposableWorkspace<Control, SplitContainerAdvSmartPartInfo>.OnApplySmartPartInfo(Control smartPart, SplitContainerAdvSmartPartInfo smartPartInfo)
        {
            OnApplySmartPartInfo(smartPart, smartPartInfo);
        }

        void IComposableWorkspace<Control, SplitContainerAdvSmartPartInfo>.OnClose(Control smartPart)
        {
            OnClose(smartPart);
        }

        void IComposableWorkspace<Control, SplitContainerAdvSmartPartInfo>.OnHide(Control smartPart)
        {
            OnHide(smartPart);
        }

        void IComposableWorkspace<Control, SplitContainerAdvSmartPartInfo>.OnShow(Control smartPart, SplitContainerAdvSmartPartInfo smartPartInfo)
        {
            OnShow(smartPart, smartPartInfo);
        }

        void IComposableWorkspace<Control, SplitContainerAdvSmartPartInfo>.RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            OnSmartPartActivated(e);
        }

        void IComposableWorkspace<Control, SplitContainerAdvSmartPartInfo>.RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            OnSmartPartClosing(e);
        }

        #endregion
        #region IWorkspace Members
        public void Activate(object smartPart)
        {
            composer.Activate(smartPart);
        }

        public object ActiveSmartPart
        {
            get
            {
                return composer.ActiveSmartPart;
            }
        }

        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo SplitContainerAdvSmartPartInfo)
        {
            composer.ApplySmartPartInfo(smartPart, SplitContainerAdvSmartPartInfo);
        }

        public void Close(object smartPart)
        {
            composer.Close(smartPart);
        }

        public void Hide(object smartPart)
        {
            composer.Hide(smartPart);
        }

        /// <summary>
        /// A view with no info from its WorkItem or provider is shown with the last-applied info.
        /// Otherwise the composer looks the info up itself.
        /// </summary>
        public void Show(object smartPart)
        {
            if (GetRegisteredSmartPartInfo(smartPart) == null)
            {
                this.Show(smartPart, CabSmartInfo);
            }
            else
            {
                composer.Show(smartPart);
            }
        }

        /// <summary>
        /// The lookup order is: WorkItem with the specific type, provider with the specific type,
        /// WorkItem with the base SmartPartInfo, then provider with the base type. Without a
        /// WorkItem only the provider is asked. The result is null if nothing answers.
        /// </summary>
        private ISmartPartInfo GetRegisteredSmartPartInfo(object smartPart)
        {
            ISmartPartInfo fromWI = null;
            ISmartPartInfoProvider smartPartInfoProvider = smartPart as ISmartPartInfoProvider;

            if (m_WorkItem != null)
            {
                fromWI = m_WorkItem.GetSmartPartInfo<SplitContainerAdvSmartPartInfo>(smartPart);
                if (fromWI == null && smartPartInfoProvider != null)
                {
                    fromWI = smartPartInfoProvider.GetSmartPartInfo(typeof(SplitContainerAdvSmartPartInfo));
                }
                if (fromWI == null)
                {
                    fromWI = m_WorkItem.GetSmartPartInfo<SmartPartInfo>(smartPart);
                }
                if (fromWI == null && smartPartInfoProvider != null)
                {
                    fromWI = smartPartInfoProvider.GetSmartPartInfo(typeof(SmartPartInfo));
                }
            }
            else if (smartPartInfoProvider != null)
            {
                fromWI = smartPartInfoProvider.GetSmartPartInfo(typeof(SplitContainerAdvSmartPartInfo));
                if (fromWI == null)
                {
                    fromWI = smartPartInfoProvider.GetSmartPartInfo(typeof(SmartPartInfo));
                }
            }

            return fromWI;
        }

        /// <summary>
        /// The parameter name matches the info type's name, so within this method that name refers
        /// to the argument.
        /// </summary>
        public void Show(object smartPart, ISmartPartInfo SplitContainerAdvSmartPartInfo)
        {
            // Marks a repeat Show of a view that is already hosted. The flag is cleared after the
            // composer returns.
            if (SmartParts.Contains(smartPart))
            {
                m_bActivatingSmartPart = true;
            }
            composer.Show(smartPart, SplitContainerAdvSmartPartInfo);
            m_bActivatingSmartPart = false;
        }

        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;

        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;
        #endregion
        #region IWorkspaceExtender Members
        /// <summary>
        /// Hidden from the designer and the property grid, so the runtime list of views is never
        /// serialized into form code.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public ReadOnlyCollection<object> SmartParts
        {
            get
            {
                return composer.SmartParts;
            }
        }

        /// <summary>
        /// With usePersistState the info goes through unchanged, and the flag makes
        /// AddControlToPanel apply the merged defaults.
        /// </summary>
        public void Show(object smartPart, ISmartPartInfo smartPartInfo, bool usePersistState)
        {
            if (usePersistState)
            {
                // Set only around the inner Show, so that AddControlToPanel applies the merged
                // defaults rather than this info as is.
                m_bNeedApplySmartInfo = true;
                Show(smartPart, smartPartInfo);
                m_bNeedApplySmartInfo = false;
            }
            else
            {
                // Infos of another type are converted first. A null smartPartInfo throws here,
                // because GetType is called on it.
                if (!typeof(SplitContainerAdvSmartPartInfo).IsAssignableFrom(smartPartInfo.GetType()))
                {
                    smartPartInfo = SmartPartInfo.ConvertTo<SplitContainerAdvSmartPartInfo>(smartPartInfo);
                }
                Show(smartPart, smartPartInfo);
            }
        }
        #endregion
        
    }
}
