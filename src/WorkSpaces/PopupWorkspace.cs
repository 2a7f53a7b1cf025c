/*
 * Hosts CAB smart parts as child controls of a Syncfusion popup control container. The public
 * IWorkspace and ISmartPartWorkspace methods hand their work to a WorkspaceComposer built around
 * this object, which calls back into the explicit IComposableWorkspace members to add, dock,
 * activate, hide and remove the controls. The parts dictionary and the Controls collection are
 * kept in step: controls placed straight into Controls, for instance by the designer, are shown as
 * smart parts when the control is created or when smart part info is applied. The last applied
 * PopupSmartPartInfo sets the container's colors and is reused for parts shown without registered
 * info.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using System.Runtime.CompilerServices;
using Syncfusion.Windows.Forms;

namespace Syncfusion.CAB.WinForms.WorkSpaces
{
    /// <summary>
    /// Represents a Syncfusion popup control container
    /// </summary>
    [ToolboxBitmap(typeof(Syncfusion.CAB.WinForms.WorkSpaces.PopupWorkspace), "ToolboxIcons.PopupWorkspace.bmp")]
    public class PopupWorkspace : Syncfusion.Windows.Forms.PopupControlContainer, IComposableWorkspace<Control, PopupSmartPartInfo>, ISyncWorkspaceExtender
	{	
        #region Private Members

		private bool m_bActivatingSmartPart = false;
        /// <summary>
        /// True only while Show runs with usePersistState, so SetSmartPartBehaviour uses the merged
        /// defaults instead of the passed info.
        /// </summary>
        private bool m_bNeedApplySmartInfo = false;
		/// <summary>
		/// Info most recently applied by SetSmartPartBehaviour; it is the fallback for Show(object)
		/// when no info is registered and for PopulateControls.
		/// </summary>
		private PopupSmartPartInfo CabSmartInfo = new PopupSmartPartInfo();
		/// <summary>
		/// Accumulates every non-default value from each info applied so far, so persisted-state
		/// shows get the merged result.
		/// </summary>
		private PopupSmartPartInfo CabSmartInfoDefault = new PopupSmartPartInfo();
        private WorkspaceComposer<Control, PopupSmartPartInfo> _composer;
        /// <summary>
        /// Keyed by the control itself, so smart parts that share a Name are each hosted.
        /// </summary>
        private Dictionary<Control, Control> parts = new Dictionary<Control, Control>();
		private WorkItem m_WorkItem;

        #endregion Private Members

        /// <summary>
		/// The constructor for the PopupWorkspace class
		/// </summary>
		public PopupWorkspace()
		{
            // The composer must exist before the WorkItem setter runs, since that setter forwards
            // the value to it.
            _composer = new WorkspaceComposer<Control, PopupSmartPartInfo>(this);
            this.Name = "PopupContainerWorkspace";
            this.BorderStyle = BorderStyle.FixedSingle;
		}

        #region Methods

        #region ISyncWorkspaceExtender Members

        /// <summary>
        /// WorkItem service injection provided by CAB
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            set
            {
                // Kept here as well because GetRegisteredSmartPartInfo queries the WorkItem for
                // registered info.
                m_WorkItem = value;
                _composer.WorkItem = value;
            }
        }

        #endregion

        #region IComposableWorkspace<Control,PopupSmartPartInfo> Members

        PopupSmartPartInfo IComposableWorkspace<Control, PopupSmartPartInfo>.ConvertFrom(ISmartPartInfo source)
        {
            return SmartPartInfo.ConvertTo<PopupSmartPartInfo>(source);
        }

        void IComposableWorkspace<Control, PopupSmartPartInfo>.OnActivate(Control smartPart)
        {
            smartPart.BringToFront();
			// Anchors the container itself, not the part, to all four edges of its parent each
			// time a part is activated.
			this.Anchor = AnchorStyles.Top|AnchorStyles.Bottom|AnchorStyles.Left|AnchorStyles.Right;
            smartPart.Visible = true;
            smartPart.Show();
        }

        void IComposableWorkspace<Control, PopupSmartPartInfo>.OnApplySmartPartInfo(Control smartPart, PopupSmartPartInfo smartPartInfo)
        {
            // Registers controls that sit in Controls but not in parts before the lookup below, so
            // a designer-placed part can receive the info.
            PopulateControls();

            //Set Behaviours only if popup page associted with the container.
            if (this.parts.ContainsKey(smartPart))
            {
                this.SetSmartPartBehaviour(smartPart, smartPartInfo);
            }
        }

        void IComposableWorkspace<Control, PopupSmartPartInfo>.OnClose(Control smartPart)
        {
            // Parts never shown here, or null, are ignored, so closing twice does nothing.
            if (smartPart != null && this.parts.ContainsKey(smartPart))
            {
                this.parts.Remove(smartPart);
                Controls.Remove(smartPart);
                smartPart.Disposed -= new EventHandler(ControlDisposed);
                // A control without a handle was never displayed, so no other part is activated in
                // its place.
                if(smartPart.IsHandleCreated)
                    this.ActivateTopMost(smartPart);
            }
        }

        private void ControlDisposed(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                // ForceClose runs the composer's close path, which ends in OnClose and removes the
                // disposed control from parts and Controls.
                this._composer.ForceClose(control);
            }
        }

        void IComposableWorkspace<Control, PopupSmartPartInfo>.OnHide(Control smartPart)
        {
            // Hidden before the search so ActivateTopMost cannot pick this part again.
            smartPart.Hide();
            this.ActivateTopMost(smartPart);
        }

        void IComposableWorkspace<Control, PopupSmartPartInfo>.OnShow(Control smartPart, PopupSmartPartInfo smartPartInfo)
        {
            // A part shown again is only re-styled and re-activated; it is not added a second
            // time.
            if (!this.parts.ContainsKey(smartPart))
            {
                this.parts.Add(smartPart, smartPart);
                Controls.Add(smartPart);
            }

            this.SetSmartPartBehaviour(smartPart, smartPartInfo);
            smartPart.Dock = DockStyle.Fill;
            smartPart.Visible = true;
            // Removed first, so a part shown several times holds a single subscription.
            smartPart.Disposed -= new EventHandler(ControlDisposed);
            smartPart.Disposed += new EventHandler(ControlDisposed);
            _composer.Activate(smartPart);
        }

        void IComposableWorkspace<Control, PopupSmartPartInfo>.RaiseSmartPartActivated(WorkspaceEventArgs e)
        {
            if (SmartPartActivated != null)
            {
                SmartPartActivated(this, e);
            }
        }

        void IComposableWorkspace<Control, PopupSmartPartInfo>.RaiseSmartPartClosing(WorkspaceCancelEventArgs e)
        {
            if (SmartPartClosing != null)
            {
                SmartPartClosing(this, e);
            }
        }

        #endregion

		#region IWorkspace Members

		public void Activate(object smartPart)
        {
             _composer.Activate(smartPart);
        }

        public object ActiveSmartPart
        {
            get { return _composer.ActiveSmartPart;}
        }

        public void ApplySmartPartInfo(object smartPart, ISmartPartInfo PopupSmartPartInfo)
        {
            _composer.ApplySmartPartInfo(smartPart, PopupSmartPartInfo);
        }

        public void Close(object smartPart)
        {
            _composer.Close(smartPart);
        }

        public void Hide(object smartPart)
        {
             _composer.Hide(smartPart);
        }

        public void Show(object smartPart)
        {
            // With registered info the composer looks it up itself; otherwise the last applied
            // CabSmartInfo is reused, so an unregistered part takes the look of the previous one.
            if (this.GetRegisteredSmartPartInfo(smartPart)!=null)
                _composer.Show(smartPart);
            else
                Show(smartPart, CabSmartInfo);
        }

        private ISmartPartInfo GetRegisteredSmartPartInfo(object smartPart)
        {
            // Lookup order with a WorkItem: popup info registered on it, popup info from the part
            // as provider, then plain SmartPartInfo from each in the same order. Without a
            // WorkItem only the provider is asked, popup info first. The result is null when
            // nothing is found.
            ISmartPartInfo smartPartInfo = null;
            ISmartPartInfoProvider provider = smartPart as ISmartPartInfoProvider;
            if (this.m_WorkItem != null)
            {
                smartPartInfo = m_WorkItem.GetSmartPartInfo<PopupSmartPartInfo>(smartPart 
                                                                               );
                if ((smartPartInfo == null) && (provider != null))
                {
                    smartPartInfo =
                        provider.GetSmartPartInfo(typeof(PopupSmartPartInfo));
                }

                if (smartPartInfo == null)
                {
                    smartPartInfo =  m_WorkItem.GetSmartPartInfo<SmartPartInfo>(smartPart);
                }
                if ((smartPartInfo == null) && (provider != null))
                {
                    smartPartInfo =
                        provider.GetSmartPartInfo(typeof(SmartPartInfo));
                }
            }
            else if (provider != null)
            {
                smartPartInfo = provider.GetSmartPartInfo(typeof (PopupSmartPartInfo));
                if (smartPartInfo == null)
                {
                    smartPartInfo = provider.GetSmartPartInfo(typeof (SmartPartInfo));
                }
            }
            return smartPartInfo;
        }


        public void Show(object smartPart, ISmartPartInfo PopupSmartPartInfo)
        {
            if (SmartParts.Contains(smartPart))
                m_bActivatingSmartPart = true;
            _composer.Show(smartPart, PopupSmartPartInfo);
            m_bActivatingSmartPart = false;
        }

        /// <summary>
		/// Occurs after a smart part is activated.
		/// </summary>
        public event EventHandler<WorkspaceEventArgs> SmartPartActivated;

		/// <summary>
		/// Occurs before a smart part is closed.
		/// </summary>
        public event EventHandler<WorkspaceCancelEventArgs> SmartPartClosing;

        /// <summary>
        /// A read-only view from the composer, kept out of the property grid and designer
        /// serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ReadOnlyCollection<object> SmartParts
        {
            get { return _composer.SmartParts; }
        }
		#endregion
		#region ISmartPartWorkspace Members

        public void Show(object smartPart, ISmartPartInfo smartPartInfo, bool usePersistState)
        {
            if (usePersistState)
            {
                // The flag is reset right after the call, so it only affects this one show.
                m_bNeedApplySmartInfo = true;
                Show(smartPart, smartPartInfo);
                m_bNeedApplySmartInfo = false;
            }
            else
            {
                // smartPartInfo must not be null here, as GetType is called on it; info of another
                // type is converted into a PopupSmartPartInfo.
                if (typeof(PopupSmartPartInfo).IsAssignableFrom(smartPartInfo.GetType()) == false)
                    smartPartInfo = SmartPartInfo.ConvertTo<PopupSmartPartInfo>(smartPartInfo);
                Show(smartPart, smartPartInfo);
            }
        }

        private void SetSmartPartBehaviour(Control smartpart, PopupSmartPartInfo smartPartInfo)
		{
            // The merge runs on every call, even when the passed info is used, so later
            // persisted-state shows see all values applied before.
            CabSmartInfoDefault = WorkspaceHelper.ApplyNonDefaultSmartPartInfo(CabSmartInfoDefault, smartPartInfo);
            if (m_bNeedApplySmartInfo)
                CabSmartInfo = CabSmartInfoDefault;
            else
                CabSmartInfo = smartPartInfo;

			// The container's colors follow the chosen info; the part itself takes no colors from
			// it.
			this.BackColor = CabSmartInfo.BGColor;
			this.ForeColor = CabSmartInfo.FGColor;
		}
		#endregion

		#endregion
		#region Protected Overriden Members

		/// <summary>
		/// Raises the System.Windows.Forms.Control.CreateControl method.
		/// </summary>
        /// <since>5.2.0.3</since>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Runs after the base call so controls added before the handle existed, such as
			// designer children, are shown as smart parts with CabSmartInfo.
			this.PopulateControls();
		}

		#endregion
		#region  Private Members

        private void PopulateControls()
		{
            // Equal counts mean every child is already a registered part, which skips the scan.
            if (parts.Count != this.Controls.Count)
            {
                foreach (Control spControl in this.Controls)
                {
                    if (!this.parts.ContainsKey(spControl))
                    {
                        this.Show(spControl, CabSmartInfo);
                    }
                }
            }
		}

		private void ThrowIfNotInContainer(Control spcontrol)
		{
			// Throws ArgumentException when the control has not been shown in this workspace.
			if (!this.parts.ContainsKey(spcontrol))
				throw new ArgumentException("SmartPart does not exist in the container, make sure it has been shown before closing/hiding it");
		}

        /// <summary>
        /// Activates the top most form control if exists
        /// </summary>
        /// <since>5.2.0.50</since>
        private void ActivateTopMost(Control smartPart)
        {
            int controlIndex = -1;
            // On OnClose the part is already removed, so IndexOf gives -1 and the first visible
            // control is activated.
            if (Controls.Count > 0)
            {
                //Find the next visible control after the target control, when closing/hiding
                controlIndex = GetNextVisibleControl(Controls.IndexOf(smartPart),true);
                // Activates nothing when no other visible control exists, or when the search lands
                // back on the part itself.
                if (controlIndex!=-1 && controlIndex != Controls.IndexOf(smartPart))
                    ((IWorkspace)_composer).Activate(Controls[controlIndex]);
            }
        }
        /// <summary>
        /// Function that Retrieves the control's index that precedes the UpControl and have the highest ZOrder property.
        /// </summary>
        /// <since>5.2.0.50</since>
        private int GetNextVisibleControl(int index, bool up)
        {
            // Returns the index of the nearest visible control before index, wrapping from the
            // first to the last, or -1 when none is visible.
            int nUpControl = -1;
            int loopIndex = 0;
            // A part no longer in Controls makes the first control the next one when it is
            // visible; otherwise the walk below starts from the last control.
            if(index==-1 && Controls.Count > 0 && Controls[0].Visible)
                return 0;
            if (up)
            {
                // Example with three controls, index 2 and only the hidden part at 2: it checks 1
                // and 0, wraps to 2, finds it hidden, and loopIndex reaches 3, giving -1. The loop
                // also stops once the walk returns to index itself.
                for (nUpControl = index - 1; index != nUpControl && loopIndex != Controls.Count; nUpControl--)
                {
                    if (nUpControl < 0)
                        nUpControl = Controls.Count - 1;

                    if (Controls[nUpControl].Visible)
                        break;
                  
                    loopIndex++;
                }
            }
            else
            {
                // Mirror of the loop above, walking upward and wrapping from the last control to
                // the first.
                for (nUpControl = index + 1; index != nUpControl && loopIndex != Controls.Count; nUpControl++)
                {
                    if (nUpControl > Controls.Count - 1)
                        nUpControl = 0;
              
                    if (Controls[nUpControl].Visible)
                        break;
                    
                    loopIndex++;
                }
            }
            // Every control was checked without a visible one being found, so the index where the
            // walk stopped is not returned.
            if (loopIndex == Controls.Count)
            {
                nUpControl = -1;
            }
            return nUpControl;
        }

		#endregion
    }
}
