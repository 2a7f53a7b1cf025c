// Stand-in for the controls library's task pane and its pages, written from what src/ calls. Not
// the library itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>The page just selected in a page-selection event.</summary>
    public class WizardPageSelectEventArgs : EventArgs
    {
        public WizardPageSelectEventArgs(Control page)
        {
            Page = page;
        }

        public Control Page { get; private set; }
    }

    /// <summary>Holds the page-selection delegate of paged controls.</summary>
    public class Wizard
    {
        public delegate void WizardPageSelectEventHandler(object sender, WizardPageSelectEventArgs e);
    }

    /// <summary>
    /// A page of an XPTaskPane. Hide and Show take the page out of and back into the pane's
    /// navigation; the page keeps its place.
    /// </summary>
    public class XPTaskPage : Panel
    {
        private string title = string.Empty;

        public XPTaskPage()
        {
            base.Visible = false;
        }

        public string Title
        {
            get { return title; }
            set { title = value ?? string.Empty; if (Pane != null) Pane.Invalidate(); }
        }

        internal bool PageHidden { get; private set; }

        public XPTaskPage PreviousPage
        {
            get { return Neighbour(-1); }
        }

        public XPTaskPage NextPage
        {
            get { return Neighbour(1); }
        }

        private XPTaskPane Pane
        {
            get { return Parent == null ? null : Parent.Parent as XPTaskPane; }
        }

        public new void Hide()
        {
            PageHidden = true;
            base.Visible = false;
        }

        public new void Show()
        {
            PageHidden = false;
            if (Pane != null && Pane.SelectedPage == this)
                base.Visible = true;
        }

        private XPTaskPage Neighbour(int step)
        {
            return Pane == null ? null : Pane.PageFrom(this, step);
        }
    }

    /// <summary>
    /// A pane that shows one of its pages at a time under a header with the page's title and back
    /// and forward arrows.
    /// </summary>
    public class XPTaskPane : Control
    {
        private const int HeaderHeight = 26;
        private readonly Panel container = new Panel();
        private XPTaskPage selectedPage;

        public XPTaskPane()
        {
            container.Dock = DockStyle.Fill;
            container.ControlAdded += (s, e) => ShowSelected();
            container.ControlRemoved += Container_ControlRemoved;
            Controls.Add(container);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Size = new Size(200, 300);
        }

        public event Wizard.WizardPageSelectEventHandler AfterPageSelect;

        public VisualStyle VisualStyle { get; set; }

        public Office2007Theme Office2007ColorScheme { get; set; }

        /// <summary>The control whose children are the pages.</summary>
        public Control TaskPanePageContainer
        {
            get { return container; }
        }

        /// <summary>The pages, in the order of the container's children.</summary>
        public XPTaskPage[] TaskPages
        {
            get
            {
                List<XPTaskPage> pages = new List<XPTaskPage>();
                foreach (Control c in container.Controls)
                {
                    XPTaskPage page = c as XPTaskPage;
                    if (page != null)
                        pages.Add(page);
                }
                return pages.ToArray();
            }
        }

        /// <summary>The area under the header, where the page container is docked.</summary>
        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(0, HeaderHeight, ClientSize.Width, Math.Max(0, ClientSize.Height - HeaderHeight)); }
        }

        public XPTaskPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                if (value == selectedPage)
                    return;
                selectedPage = value;
                ShowSelected();
                if (AfterPageSelect != null)
                    AfterPageSelect(this, new WizardPageSelectEventArgs(value));
            }
        }

        /// <summary>Selects the page before the selected one, skipping hidden pages.</summary>
        public void PreviousPage()
        {
            Step(-1);
        }

        private void Step(int step)
        {
            XPTaskPage page = PageFrom(selectedPage, step);
            if (page != null)
                SelectedPage = page;
        }

        /// <summary>The nearest page that is not hidden, stepping from the given one.</summary>
        internal XPTaskPage PageFrom(XPTaskPage from, int step)
        {
            XPTaskPage[] pages = TaskPages;
            for (int i = Array.IndexOf(pages, from) + step; i >= 0 && i < pages.Length; i += step)
            {
                if (!pages[i].PageHidden)
                    return pages[i];
            }
            return null;
        }

        private void Container_ControlRemoved(object sender, ControlEventArgs e)
        {
            if (e.Control == selectedPage)
                selectedPage = null;
            ShowSelected();
        }

        private void ShowSelected()
        {
            foreach (XPTaskPage page in TaskPages)
                page.Visible = page == selectedPage && !page.PageHidden;
            Invalidate();
        }

        private Rectangle BackArrow
        {
            get { return new Rectangle(2, 3, 20, 20); }
        }

        private Rectangle ForwardArrow
        {
            get { return new Rectangle(Width - 22, 3, 20, 20); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle header = new Rectangle(0, 0, Width, HeaderHeight);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, header);
            e.Graphics.DrawString("<", Font, SystemBrushes.ActiveCaptionText, BackArrow);
            e.Graphics.DrawString(">", Font, SystemBrushes.ActiveCaptionText, ForwardArrow);
            if (selectedPage != null)
                e.Graphics.DrawString(selectedPage.Title, Font, SystemBrushes.ActiveCaptionText, 26, 6);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (BackArrow.Contains(e.Location))
                Step(-1);
            else if (ForwardArrow.Contains(e.Location))
                Step(1);
        }
    }
}
