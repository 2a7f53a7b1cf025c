// Stand-in for the controls library's split container, docking client panel and splash panel,
// written from what src/ calls. Not the library itself.
using System;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools.Enums;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>
    /// A split container whose sizes never throw: a splitter distance or minimum size that does
    /// not fit the current size is kept and applied as far as the size allows, and again on
    /// every resize. The user's splitter moves become the kept distance.
    /// </summary>
    public class SplitContainerAdv : SplitContainer
    {
        private int splitterDistance = 150;
        private int panel1MinSize = 25;
        private int panel2MinSize = 25;
        private bool applying;

        public SplitContainerAdv()
        {
            SplitterMoved += KeepMovedDistance;
            ApplySizes();
        }

        public Style Style { get; set; }

        /// <summary>The wanted distance, applied as far as the current size allows.</summary>
        public new int SplitterDistance
        {
            get { return splitterDistance; }
            set { splitterDistance = value; ApplySizes(); }
        }

        public new int Panel1MinSize
        {
            get { return panel1MinSize; }
            set { panel1MinSize = Math.Max(0, value); ApplySizes(); }
        }

        public new int Panel2MinSize
        {
            get { return panel2MinSize; }
            set { panel2MinSize = Math.Max(0, value); ApplySizes(); }
        }

        public new int SplitterWidth
        {
            get { return base.SplitterWidth; }
            set { base.SplitterWidth = Math.Max(1, value); ApplySizes(); }
        }

        public new Orientation Orientation
        {
            get { return base.Orientation; }
            set { base.Orientation = value; ApplySizes(); }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ApplySizes();
        }

        private void KeepMovedDistance(object sender, SplitterEventArgs e)
        {
            if (!applying)
                splitterDistance = base.SplitterDistance;
        }

        private void ApplySizes()
        {
            int length = Orientation == Orientation.Vertical ? Width : Height;
            int room = length - base.SplitterWidth;
            if (room <= 0)
                return;
            int min1 = Math.Min(panel1MinSize, room);
            int min2 = Math.Min(panel2MinSize, room - min1);
            applying = true;
            base.Panel1MinSize = 0;
            base.Panel2MinSize = 0;
            base.SplitterDistance = Math.Max(min1, Math.Min(splitterDistance, room - min2));
            base.Panel1MinSize = min1;
            base.Panel2MinSize = min2;
            applying = false;
        }
    }

    /// <summary>The client area of a docking layout: a plain container.</summary>
    public class DockingClientPanel : Panel
    {
    }

    public enum SplashAlignment
    {
        Center,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }

    public enum SlideStyle
    {
        FadeInOut,
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop
    }

    /// <summary>
    /// A panel shown as a splash over its parent: ShowSplash places and shows it and raises
    /// SplashDisplayed; it hides again after TimerInterval milliseconds or on HideSplash. A modal
    /// show returns once the splash is hidden. A splash shown at a given location keeps that place
    /// until its DesktopAlignment changes.
    /// </summary>
    public class SplashPanel : Panel
    {
        private readonly Timer closeTimer = new Timer();
        private SplashAlignment desktopAlignment;
        private bool atLocation;
        private bool displayed;

        public SplashPanel()
        {
            base.Visible = false;
            TimerInterval = 5000;
            closeTimer.Tick += (s, e) => HideSplash();
        }

        public event EventHandler SplashDisplayed;

        public BrushInfo BackgroundColor { get; set; }

        public bool ShowAnimation { get; set; }

        public bool ShowInTaskbar { get; set; }

        /// <summary>Milliseconds the splash stays shown; 0 keeps it until HideSplash.</summary>
        public int TimerInterval { get; set; }

        public int AnimationSpeed { get; set; }

        public SlideStyle SlideStyle { get; set; }

        public bool ShowAsTopMost { get; set; }

        public bool SuspendAutoCloseWhenMouseOver { get; set; }

        public SplashAlignment DesktopAlignment
        {
            get { return desktopAlignment; }
            set
            {
                if (value != desktopAlignment)
                    atLocation = false;
                desktopAlignment = value;
            }
        }

        /// <summary>
        /// Shows the splash placed by DesktopAlignment within its parent, or at the location last
        /// given to ShowSplash(Point, Form, bool) while the alignment has not changed since.
        /// </summary>
        public void ShowSplash()
        {
            if (Parent != null && !atLocation)
            {
                Rectangle area = Parent.ClientRectangle;
                switch (DesktopAlignment)
                {
                    case SplashAlignment.TopLeft: Location = area.Location; break;
                    case SplashAlignment.TopRight: Location = new Point(area.Right - Width, area.Top); break;
                    case SplashAlignment.BottomLeft: Location = new Point(area.Left, area.Bottom - Height); break;
                    case SplashAlignment.BottomRight: Location = new Point(area.Right - Width, area.Bottom - Height); break;
                    default: Location = new Point((area.Width - Width) / 2, (area.Height - Height) / 2); break;
                }
            }
            Display();
        }

        /// <summary>Shows the splash at the location; a modal show returns once it is hidden.</summary>
        public void ShowSplash(Point location, Form owner, bool modal)
        {
            Location = location;
            atLocation = true;
            Display();
            if (!modal)
                return;
            while (displayed && !IsDisposed)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public void HideSplash()
        {
            closeTimer.Stop();
            displayed = false;
            Visible = false;
        }

        private void Display()
        {
            displayed = true;
            Visible = true;
            BringToFront();
            closeTimer.Stop();
            if (TimerInterval > 0)
            {
                closeTimer.Interval = TimerInterval;
                closeTimer.Start();
            }
            if (SplashDisplayed != null)
                SplashDisplayed(this, EventArgs.Empty);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (SuspendAutoCloseWhenMouseOver)
                closeTimer.Stop();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (BackgroundColor == null)
                base.OnPaintBackground(e);
            else
                BackgroundColor.Fill(e.Graphics, ClientRectangle);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                closeTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
