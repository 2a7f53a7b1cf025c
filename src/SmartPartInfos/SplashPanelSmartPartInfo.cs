/*
 * Carries display settings for a smart part shown in a splash panel: background brush, animation,
 * slide style, timing, placement, modality and window behavior. Each property pairs with a
 * ShouldSerialize method that reports true only when the value differs from its default, and a
 * Reset method that restores that default. The Windows Forms designer and property grid find these
 * methods by name. Null or nullable fields encode "not set", so a consumer can tell an untouched
 * setting from one chosen explicitly.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.Windows.Forms.Tools;
using Microsoft.Practices.CompositeUI;
using Syncfusion.Drawing;

namespace Syncfusion.CAB.WinForms.SmartPartInfos
{
	/// <summary>
	/// Holds extra metadata about the smart part.
	/// </summary>
    public class SplashPanelSmartPartInfo : SmartPartInfo
	{
        #region Fields

        /// <summary>
        /// Stays null until the property is first read or assigned, and null is the unset state
        /// that ShouldSerializeBackgroundColor checks.
        /// </summary>
        private BrushInfo m_BrushInfo = null;
        private bool m_ShowAnimation = true;
        private bool m_ShowInTaskBar = false;
        private bool m_ShowAsTopMost = true;
        private bool m_SuspendAutoCloseWhenMouseOver = false;
        private bool m_isModal = false;

        private SlideStyle m_SlideStyle = SlideStyle.FadeInOut;
        private int m_TimerInterval = 5000;
        private int m_AnimationSpeed = 50;
        private Point m_Pt = Point.Empty;
        /// <summary>
        /// Null means no desktop alignment was chosen, which is distinct from every SplashAlignment
        /// value.
        /// </summary>
        private SplashAlignment? m_DesktopAlignment = null;        
        
        #endregion

        #region Constructors

        public SplashPanelSmartPartInfo()
		{
		}

        #endregion

        #region Properties

        [Category("Layout")]
        public BrushInfo BackgroundColor
        {
            // Lazily builds a diagonal gradient from the system highlight colors and caches it in
            // the field. Because a read fills the field, ShouldSerializeBackgroundColor returns
            // true after any read until ResetBackgroundColor sets it back to null.
            get 
            {
                if( m_BrushInfo == null )
                    m_BrushInfo = new BrushInfo( GradientStyle.Diagonal, SystemColors.Highlight, SystemColors.HighlightText );

                return m_BrushInfo; 
            }
            set { m_BrushInfo = value; }
        }
        protected bool ShouldSerializeBackgroundColor() { return m_BrushInfo != null; }
        protected void ResetBackgroundColor() { m_BrushInfo = null; }        

        [DefaultValue(true)]
        [Category("Layout")]
        public bool ShowAnimantion
        {
            get { return m_ShowAnimation; }
            set { m_ShowAnimation = value; }
        }
        /// <summary>
        /// The check is inverted because the default is true, so only a false value is persisted,
        /// and Reset restores true.
        /// </summary>
        protected bool ShouldSerializeShowAnimantion() { return !m_ShowAnimation; }
        protected void ResetShowAnimantion() { m_ShowAnimation = true; }

        [Category("Layout")]
        [DefaultValue(false)]
        public bool ShowInTaskBar
        {
            get { return m_ShowInTaskBar; }
            set { m_ShowInTaskBar = value; }
        }
        protected bool ShouldSerializeShowInTaskBar() { return m_ShowInTaskBar; }
        protected void ResetShowInTaskBar() { m_ShowInTaskBar = false; }

        [Category("Layout")]
        [DefaultValue(true)]
        private bool ShowAsTopMost
        {
            get { return m_ShowAsTopMost; }
            set { m_ShowAsTopMost = value; }
        }
        /// <summary>
        /// Uses the same inverted check as ShowAnimantion, since true is also the default here.
        /// </summary>
        protected bool ShouldSerializeShowAsTopMost() { return !m_ShowAsTopMost; }
        protected void ResetShowAsTopMost() { m_ShowAsTopMost = true; }

        [DefaultValue(false)]
        [Category("Layout")]
        private bool SuspendAutoCloseWhenMouseOver
        {
            get { return m_SuspendAutoCloseWhenMouseOver; }
            set { m_SuspendAutoCloseWhenMouseOver = value; }
        }
        /// <summary>
        /// Here the default is false, so the field itself is the answer: only true is persisted.
        /// </summary>
        protected bool ShouldSerializeSuspendAutoCloseWhenMouseOver() { return m_SuspendAutoCloseWhenMouseOver; }
        protected void ResetSuspendAutoCloseWhenMouseOver() { m_SuspendAutoCloseWhenMouseOver = false; }

        [Category("Layout")]
        public SplashAlignment? DesktopAlignment
        {
            get { return m_DesktopAlignment; }
            set { m_DesktopAlignment = value; }
        }
        /// <summary>
        /// Uses HasValue rather than a comparison with a default, so any explicit alignment is
        /// persisted, and Reset returns the property to the unset null state.
        /// </summary>
        protected bool ShouldSerializeDesktopAlignment() { return m_DesktopAlignment.HasValue; }
        protected void ResetDesktopAlignment() { m_DesktopAlignment = null; }


        [DefaultValue(SlideStyle.FadeInOut)]
        [Category("Layout")]
        public SlideStyle SlideStyle
        {
            get { return m_SlideStyle; }
            set { m_SlideStyle = value; }
        }
        protected bool ShouldSerializeSlideStyle() { return m_SlideStyle != SlideStyle.FadeInOut; }
        protected void ResetSlideStyle() { m_SlideStyle = SlideStyle.FadeInOut; }

        [Category("Layout")]
        [DefaultValue(5000)]
        public int TimerInterval
        {
            get { return m_TimerInterval; }
            set { m_TimerInterval = value; }
        }
        /// <summary>
        /// Compares against the literal 5000, which the field initializer, the DefaultValue
        /// attribute and ResetTimerInterval also use. Changing the default means updating all four
        /// places together.
        /// </summary>
        protected bool ShouldSerializeTimerInterval() { return m_TimerInterval != 5000; }
        protected void ResetTimerInterval() { m_TimerInterval = 5000; }

        [DefaultValue(50)]
        [Category("Layout")]
        public int AnimationSpeed
        {
            get { return m_AnimationSpeed; }
            set { m_AnimationSpeed = value; }
        }
        /// <summary>
        /// The literal 50 is repeated in the field initializer, the attribute and Reset, and all
        /// must agree for the default to be skipped consistently.
        /// </summary>
        protected bool ShouldSerializeAnimationSpeed() { return m_AnimationSpeed != 50; }
        protected void ResetAnimationSpeed() { m_AnimationSpeed = 50; }

        [Category("Layout")]
        [DefaultValue(typeof(Point), "Empty")]
        public Point CustomPoint
        {
            get { return m_Pt; }
            set { m_Pt = value; }
        }
        /// <summary>
        /// Point.Empty is (0,0), so a CustomPoint explicitly placed at the origin cannot be told
        /// apart from unset and is not serialized.
        /// </summary>
        protected bool ShouldSerializeCustomPoint() { return m_Pt != Point.Empty; }
        protected void ResetCustomPoint() { m_Pt = Point.Empty; }

        [Category("Layout")]
        [DefaultValue(false)]
        public bool IsModal
        {
            get { return m_isModal; }
            set { m_isModal = value; }
        }
        /// <summary>
        /// False is the default, so only a modal setting of true is persisted.
        /// </summary>
        protected bool ShouldSerializeIsModal() {return m_isModal;}
        protected void ResetIsModal() { m_isModal = false; }

        /// <summary>
        /// As with the other infos, only string.Empty counts as the default, so a null Description
        /// is treated as set.
        /// </summary>
        protected new bool ShouldSerializeDescription() { return Description != string.Empty; }
        protected new void ResetDescription() { Description = string.Empty; }

        protected new bool ShouldSerializeTitle() { return Title != string.Empty; }
        protected new void ResetTitle() { Title = string.Empty; }

        #endregion			
	}    
}
