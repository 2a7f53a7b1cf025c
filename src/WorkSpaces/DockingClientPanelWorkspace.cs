/*
 * Hosts smart parts as fill-docked child controls of a docking client panel, and hands its
 * IWorkspace calls to a WorkspaceComposer built over this instance. The composer calls back
 * through the explicit IComposableWorkspace members into the protected virtual OnShow, OnActivate,
 * OnHide, OnClose and OnApplySmartPartInfo, which update the Controls collection and the parts
 * dictionary. PopulateControls brings any child found in Controls but not in parts under the
 * composer, and a Disposed handler force-closes hosted parts that get disposed. Hiding or closing
 * a part passes activation to a nearby visible child, and the panel colors follow the smart part
 * info chosen at the latest show or apply.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;

using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.CAB.WinForms.WorkSpaces
{
    /// <summary>
    /// Docking client panel that hosts Smart Parts
    /// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(DockingClientPanelWorkspace), "ToolboxIcons.DockingClientPanelWorkspace.bmp")]
    public class DockingClientPanelWorkspace : DockingClientPanel, IComposableWorkspace<Control,DockingClientPanelSmartPartInfo>, IWorkspace, ISyncWorkspaceExtender
    {
        #region Private Fields
        /// <summary>
        /// Created in the constructor with this workspace as its callback target; every show, hide,
        /// close, activate and apply request passes through it before reaching the On* methods
        /// below.
        /// </summary>
        private WorkspaceComposer<Control,DockingClientPanelSmartPartInfo> composer;
        /// <summary>
        /// Kept alongside the composer's copy so GetRegisteredSmartPartInfo can look up info
        /// registered with the work item; while null, only ISmartPartInfoProvider parts supply
        /// info.
        /// </summary>
        private WorkItem m_WorkItem;
        private bool m_bActivatingSmartPart = false;
        /// <summary>
        /// True only for the duration of Show(smartPart, info, true), and read by
        /// SetSmartPartBehaviour to pick the accumulated info over the incoming one.
        /// </summary>
        private bool m_bNeedApplySmartInfo = false;
        
        #region Default SmartPartInfo

        /// <summary>
        /// The info currently in force: it sets the panel colors and is the info used when a part
        /// is shown without one of its own.
        /// </summary>
        private DockingClientPanelSmartPartInfo CabSmartInfo = new DockingClientPanelSmartPartInfo();
        /// <summary>
        /// Accumulates values across calls, because each SetSmartPartBehaviour passes it back
        /// through ApplyNonDefaultSmartPartInfo together with the new info.
        /// </summary>
        private DockingClientPanelSmartPartInfo CabSmartInfoDefault = new DockingClientPanelSmartPartInfo();
        #endregion Default SmartPartInfo
        /// <summary>
        /// Tracks which children are hosted parts, keyed by the control itself; its count is
        /// compared with Controls.Count to detect children added outside Show.
        /// </summary>
        private Dictionary<Control, Control> parts = new Dictionary<Control, Control>();
        #endregion //Private Fields
        #region Constructors
        public DockingClientPanelWorkspace()
        {
            composer = new WorkspaceComposer<Control, DockingClientPanelSmartPartInfo>(this);
        }
        #endregion //Constructors
        #region Properties
        /// <summary>
        /// Sets the work item that contains this object
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            // The work item is forwarded to the composer as well, so both sides resolve registered
            // smart part info from the same work item.
            set
            {
                m_WorkItem = value;
                composer.WorkItem = value;
            }
        }
        
        #endregion

        /// <summary>
        /// Runs when a hosted control is disposed, so the composer drops it and OnClose removes it
        /// from parts and Controls; OnClose unsubscribes this handler.
        /// </summary>
        private void ControlDisposed(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl != null)
                composer.ForceClose(ctrl);
        }

        /// <summary>
        /// Called after a hide or close. For a hidden part at index 1 of [A, B, C] with A visible,
        /// the upward scan finds index 0 and activates A. When the scan wraps back to the part's
        /// own index, nothing is activated.
        /// </summary>
        private void ActivateTopMost(Control smartPart)
        {
            int nextIndex = -1;
            if (this.Controls.Count > 0)
            {
                nextIndex = GetNextVisibleControl(Controls.IndexOf(smartPart), true);
                if (nextIndex != -1 && nextIndex != Controls.IndexOf(smartPart))
                {
                    // Activation goes through the composer rather than OnActivate directly, so the
                    // composer sees the change.
                    this.composer.Activate(this.Controls[nextIndex]);
                }
            }
        }

        /// <summary>
        /// Returns the index of the nearest visible control before (up) or after the given index,
        /// wrapping round the ends. An index of -1 returns 0 when control 0 is visible, else the
        /// scan starts from the last control. For example, with three controls, index 1, up, and
        /// only control 2 visible, it checks 0, then wraps to 2 and returns 2. If the scan comes back to the start
        /// index, the loop ends there, so that index can be returned. -1 is returned only when
        /// every step found a hidden control.
        /// </summary>
        private int GetNextVisibleControl(int index, bool up)
        {
            int nextIndex = -1;
            int count = 0;

            if (index == -1 && this.Controls.Count > 0 && this.Controls[0].Visible)
                return 0;

            if (up)
            {
                nextIndex = index - 1;

                while (index != nextIndex && count != this.Controls.Count)
                {
                    if (nextIndex < 0)
                        nextIndex = this.Controls.Count - 1;

                    if (this.Controls[nextIndex].Visible)
                        break;

                    nextIndex--;
                    count++;
                }
            }
            else
            {
                nextIndex = index + 1;

                while (index != nextIndex && count != this.Controls.Count)
                {
                    if (nextIndex > this.Controls.Count - 1)
                        nextIndex = 0;

                    if (this.Controls[nextIndex].Visible)
                        break;

                    nextIndex++;
                    count++;
                }
            }

            if (count == this.Controls.Count)
            {
                nextIndex = -1;
            }

            return nextIndex;
        }

        /// <summary>
        /// Only scans when the counts differ; each child not yet in parts, such as one placed on
        /// the panel by the designer, is shown with the current CabSmartInfo.
        /// </summary>
        private void PopulateControls()
        {
            if (parts.Count != this.Controls.Count)
            {
                foreach (Control c in this.Controls)
                {
                    if (!parts.ContainsKey(c))
                    {
                        this.Show(c, CabSmartInfo);
                    }
                }
            }
        }

        /// <summary>
        /// With persisted state requested, the accumulated info wins; otherwise the caller's info
        /// replaces CabSmartInfo outright. The colors are set on the panel, not on the smart part.
        /// </summary>
        private void SetSmartPartBehaviour(Control smartpart, DockingClientPanelSmartPartInfo smartPartInfo)
        {
            this.CabSmartInfoDefault = WorkspaceHelper
                .ApplyNonDefaultSmartPartInfo(this.CabSmartInfoDefault, smartPartInfo);

            if (m_bNeedApplySmartInfo)
                this.CabSmartInfo = this.CabSmartInfoDefault;
            else
                this.CabSmartInfo = smartPartInfo;

			
			this.BackColor = CabSmartInfo.BGColor;
			this.ForeColor = CabSmartInfo.FGColor;

        }
        #region Protected Methods

        /// <summary>
        /// BringToFront matters because every part is Fill docked; the topmost child is the one
        /// that is seen.
        /// </summary>
        protected virtual void OnActivate(Control smartPart)
        {
            smartPart.BringToFront();
            smartPart.Show();
        }
        protected virtual void OnApplySmartPartInfo(Control smartPart, DockingClientPanelSmartPartInfo smartPartInfo)
        {
            // Populating first registers designer-added children, so an apply request for one of
            // them reaches SetSmartPartBehaviour instead of being ignored.
            PopulateControls();
            if (this.parts.ContainsKey(smartPart))
            {

                SetSmartPartBehaviour(smartPart, smartPartInfo);
            }
        }
        /// <summary>
        /// The control is taken out of Controls before ActivateTopMost runs. IndexOf then yields
        /// -1, so the first remaining visible control is activated if any is left.
        /// </summary>
        protected virtual void OnClose(Control smartPart)
        {
            this.parts.Remove(smartPart);

            this.Controls.Remove(smartPart);

            // Unhooking here stops a later Dispose of this control from calling ControlDisposed
            // and force-closing a part that is no longer hosted.
            smartPart.Disposed -= new EventHandler(ControlDisposed);

            ActivateTopMost(smartPart);
        }
        /// <summary>
        /// The part stays in Controls while hidden, so ActivateTopMost searches from its current
        /// index, upward first.
        /// </summary>
        protected virtual void OnHide(Control smartPart)
        {
            smartPart.Hide();
            ActivateTopMost(smartPart);
        }
        /// <summary>
        /// Parts are keyed by the control itself, so parts that share a Name are each hosted. Fill
        /// docking stacks every part over the whole panel, and OnActivate's BringToFront decides
        /// which one is seen.
        /// </summary>
        protected virtual void OnShow(Control smartPart, DockingClientPanelSmartPartInfo smartPartInfo)
        {
            // A part that is already hosted is left untouched, so showing it again neither re-adds
            // it nor changes its colors or activation here.
            if (!this.parts.ContainsKey(smartPart))
            {
                this.parts.Add(smartPart, smartPart);
                smartPart.Dock = DockStyle.Fill;
                this.Controls.Add(smartPart);

                SetSmartPartBehaviour(smartPart, smartPartInfo);

                // Subscribed after the part is in parts and Controls, so a dispose from here on
                // reaches ControlDisposed.
                smartPart.Disposed += new EventHandler(ControlDisposed);

                // Goes through the public Activate and so through the composer, which brings the
                // new part to the front.
                Activate(smartPart);
            }
            
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Runs once the handle is created, so children added before that, such as in designer
            // code, become smart parts.
            PopulateControls();
        }

        #endregion

        #region IComposableWorkspace Members

        DockingClientPanelSmartPartInfo IComposableWorkspace<Control,DockingClientPanelSmartPartInfo>.ConvertFrom(ISmartPartInfo source)
        {
            return SmartPartInfo.ConvertTo<DockingClientPanelSmartPartInfo>(source);
        }

        void IComposableWorkspace<Control,DockingClientPanelSmartPartInfo>.OnActivate(Control smartPart)
        {
            OnActivate(smartPart);
        }

        void IComposableWorkspace<Control, DockingClientPanelSmartPartInfo>.OnApplySmartPartInfo(Control smartPart, DockingClientPanelSmartPartInfo smartPartInfo)
        {
            OnApplySmartPartInfo(smartPart, smartPartInfo);
        }

        void IComposableWorkspace<Control, DockingClientPanelSmartPartInfo>.OnClose(Control smartPart)
        {
            OnClose(smartPart);
        }

        void IComposableWorkspace<Control, DockingClientPanelSmartPartInfo>.OnHide(Control smartPart)
        {
            OnHide(smartPart);
        }

        void IComposableWorkspace<Control, DockingClientPanelSmartPartInfo>.OnShow(Control smartPart, DockingClientPanelSmartPartInfo smartPartInfo)
        {
            OnShow(smartPart, smartPartInfo);
        }

        void IComposableWorkspace<Control, DockingClientPanelSmartPartInfo>.RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            OnSmartPartActivated(e);
        }

        void IComposableWorkspace<Control, DockingClientPanelSmartPartInfo>.RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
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

        /// <summary>
        /// When info is registered for the part, the composer is left to find it; otherwise the
        /// part is shown with the current CabSmartInfo.
        /// </summary>
        public void Show(object smartPart)
        {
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
        /// Search order with a work item: typed info from the work item, typed info from the part's
        /// provider, then plain SmartPartInfo from each in the same order. Without a work item,
        /// only the provider is asked, typed first. Null means none was found.
        /// </summary>
        private ISmartPartInfo GetRegisteredSmartPartInfo(object smartPart)
        {
            ISmartPartInfo info = null;
            ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;

            if (m_WorkItem != null)
            {
                info = m_WorkItem.GetSmartPartInfo<DockingClientPanelSmartPartInfo>(smartPart);
                if ((info == null) && (provider != null))
                {
                    info = provider.GetSmartPartInfo(typeof(DockingClientPanelSmartPartInfo));
                }
                if (info == null)
                {
                    info = m_WorkItem.GetSmartPartInfo<SmartPartInfo>(smartPart);
                }

                if ((info == null) && provider != null)
                {
                    info = provider.GetSmartPartInfo(typeof(SmartPartInfo));
                }
            }
            else
            {
                if (provider != null)
                {
                    info = provider.GetSmartPartInfo(typeof(DockingClientPanelSmartPartInfo));
                    if (info == null)
                    {
                        info = provider.GetSmartPartInfo(typeof(SmartPartInfo));
                    }
                }
            }

            return info;

        }


        public void Show(object smartPart, ISmartPartInfo smartPartInfo)
        {
            // The flag is raised only for a part the composer already holds and is cleared once
            // composer.Show returns.
            if (this.SmartParts.Contains(smartPart))
            {
                m_bActivatingSmartPart = true;
            }

            composer.Show(smartPart, smartPartInfo);
            
            m_bActivatingSmartPart = false;   
        }

        /// <summary>
        /// The handler is read and checked for null before it is called, so a workspace with no
        /// subscribers raises nothing.
        /// </summary>
        protected virtual void OnSmartPartActivated(WorkspaceEventArgs e)
        {
            if (SmartPartActivated != null)
            {
                SmartPartActivated(this, e);
            }
        }

        #region IWorkspace Members


        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;

        #endregion

        protected virtual void OnSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            if (SmartPartClosing != null)
            {
                SmartPartClosing(this, e);
            }
        }

        #region IWorkspace Members


        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        #endregion

        #region IWorkspace Members

        /// <summary>
        /// Hidden from the property grid and designer serialization because the list reflects the
        /// composer's runtime state.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReadOnlyCollection<Object> SmartParts
        {
            get { return composer.SmartParts; }
        }

        #endregion

        #region ISyncWorkspaceExtender Members

        /// <summary>
        /// With usePersistState, the info passes unchanged and the accumulated default is applied.
        /// Otherwise any info not already of the docking panel type is converted first; this path
        /// calls GetType on the info, so the info must not be null.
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
                if (!typeof(DockingClientPanelSmartPartInfo).IsAssignableFrom(smartPartInfo.GetType()))
                {
                    smartPartInfo = SmartPartInfo.ConvertTo<DockingClientPanelSmartPartInfo>(smartPartInfo);
                }
                Show(smartPart, smartPartInfo);
            }

        }

        #endregion

        #endregion
    }
}
