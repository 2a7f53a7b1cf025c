/*
 * Exercises SplashPanelWorkspace, which wraps each shown part in its own SplashPanel, looked up by
 * GetSplashPanelFromSmartPart and listed by GetSplashPanels. Title, brush, animation, timer, slide
 * style, modality and placement from SplashPanelSmartPartInfo are checked on the panel. Hide,
 * Activate and Close act on the panel's visibility and z-order rather than on the part. Most Shows
 * pass TimerInterval 0, while one test measures that a modal Show with an interval of 200 returns
 * only after at least 200 ms.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.CAB.WinForms;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.CAB.WinForms.WorkSpaces;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

public class SplashPanelWorkspaceTests
{
    [Fact]
    public void ShowsEachPartInItsOwnSplashPanel()
    {
        SplashPanelWorkspace ws = new SplashPanelWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            // Unnamed, as parts made in code often are.
            UserControl a = new UserControl(), b = new UserControl();
            BrushInfo brush = new BrushInfo(GradientStyle.Vertical, Color.Red, Color.Blue);
            // Each setting given here is checked on a's panel below, ShowAnimantion against the
            // panel's ShowAnimation.
            ws.Show(a, new SplashPanelSmartPartInfo
            {
                Title = "A", BackgroundColor = brush, ShowAnimantion = false, ShowInTaskBar = true,
                TimerInterval = 0, AnimationSpeed = 10, SlideStyle = SlideStyle.LeftToRight
            });
            ws.Show(b, new SplashPanelSmartPartInfo { Title = "B", TimerInterval = 0 });
            SplashPanel pa = ws.GetSplashPanelFromSmartPart(a), pb = ws.GetSplashPanelFromSmartPart(b);
            Assert.Equal(new[] { pa, pb }, ws.GetSplashPanels());
            Assert.Same(pa, a.Parent);
            Assert.Equal(DockStyle.Fill, a.Dock);
            // The panel takes the workspace's size, and the part is docked to fill the panel.
            Assert.Equal(ws.Size, pa.Size);
            Assert.Equal("A", pa.Text);
            Assert.Same(brush, pa.BackgroundColor);
            Assert.False(pa.ShowAnimation);
            Assert.True(pa.ShowInTaskbar);
            Assert.Equal(0, pa.TimerInterval);
            Assert.Equal(10, pa.AnimationSpeed);
            Assert.Equal(SlideStyle.LeftToRight, pa.SlideStyle);
            Assert.Same(b, ws.ActiveSmartPart);
            // The panel of the last part shown, pb, sits at index 0, the front of the z-order.
            Assert.Same(pb, ws.Controls[0]);
            ws.Hide(b);
            Assert.False(pb.Visible);
            Assert.Same(a, ws.ActiveSmartPart);
            ws.Activate(b);
            Assert.True(pb.Visible);
            Assert.Same(pb, ws.Controls[0]);
            // Close removes the panel and forgets the mapping, so the lookup for b returns null.
            ws.Close(b);
            Assert.False(ws.Controls.Contains(pb));
            Assert.Null(ws.GetSplashPanelFromSmartPart(b));
            Assert.Equal(new object[] { a }, ws.SmartParts);

            // Closing another part leaves a hidden part hidden.
            UserControl c = new UserControl();
            ws.Show(c, new SplashPanelSmartPartInfo { TimerInterval = 0 });
            ws.Hide(a);
            ws.Close(c);
            Assert.False(pa.Visible);
        }
    }

    [Fact]
    public void ShowsModalAtTheOriginElseCentredOrAtTheCustomPoint()
    {
        SplashPanelWorkspace ws = new SplashPanelWorkspace { Size = new Size(300, 200) };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl modal = new UserControl { Name = "m" }, placed = new UserControl { Name = "p" }, centred = new UserControl { Name = "c" };
            // A modal Show does not return until its timer has run, so the stopwatch reads at
            // least the 200 ms interval.
            Stopwatch watch = Stopwatch.StartNew();
            ws.Show(modal, new SplashPanelSmartPartInfo { IsModal = true, TimerInterval = 200, DesktopAlignment = SplashAlignment.TopRight, CustomPoint = new Point(30, 40) });
            Assert.True(watch.ElapsedMilliseconds >= 200);
            // The modal panel sits at Point.Empty despite its TopRight alignment and custom point.
            Assert.Equal(Point.Empty, ws.GetSplashPanelFromSmartPart(modal).Location);
            // A non-modal panel with TopRight alignment is placed at the custom point (30, 40).
            ws.Show(placed, new SplashPanelSmartPartInfo { TimerInterval = 0, DesktopAlignment = SplashAlignment.TopRight, CustomPoint = new Point(30, 40) });
            Assert.Equal(new Point(30, 40), ws.GetSplashPanelFromSmartPart(placed).Location);
            // Center alignment ignores CustomPoint, and the panel stays at the origin and visible.
            ws.Show(centred, new SplashPanelSmartPartInfo { TimerInterval = 0, DesktopAlignment = SplashAlignment.Center, CustomPoint = new Point(30, 40) });
            Assert.Equal(Point.Empty, ws.GetSplashPanelFromSmartPart(centred).Location);
            Assert.True(ws.GetSplashPanelFromSmartPart(centred).Visible);
        }
    }

    [Fact]
    public void ReShowKeepsTheTitleAndShowWithoutInfoUsesTheLastOrMergedInfo()
    {
        SplashPanelWorkspace ws = new SplashPanelWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = new UserControl { Name = "a" }, b = new UserControl { Name = "b" }, c = new UserControl { Name = "c" };
            ws.Show(a, new SplashPanelSmartPartInfo { Title = "A", TimerInterval = 0, AnimationSpeed = 20 });
            // Showing a again keeps its first title, A, but applies the new SlideStyle to the same
            // panel.
            ws.Show(a, new SplashPanelSmartPartInfo { Title = "Other", TimerInterval = 0, SlideStyle = SlideStyle.TopToBottom });
            SplashPanel pa = ws.GetSplashPanelFromSmartPart(a);
            Assert.Equal("A", pa.Text);
            Assert.Equal(SlideStyle.TopToBottom, pa.SlideStyle);
            // b has no info, so the last one is reused: its title reads Other, and its
            // AnimationSpeed, never set in that info, comes out as 50.
            ws.Show(b);
            Assert.Equal("Other", ws.GetSplashPanelFromSmartPart(b).Text);
            Assert.Equal(50, ws.GetSplashPanelFromSmartPart(b).AnimationSpeed);
            ((ISyncWorkspaceExtender)ws).Show(c, new SplashPanelSmartPartInfo { TimerInterval = 0 }, true);
            Assert.Equal(20, ws.GetSplashPanelFromSmartPart(c).AnimationSpeed);
            // Unlike a second Show, ApplySmartPartInfo does change the title of the existing
            // panel.
            ws.ApplySmartPartInfo(a, new SplashPanelSmartPartInfo { Title = "New" });
            Assert.Equal("New", pa.Text);
        }
    }

    [Fact]
    public void SplashDisplayedActivatesThePartAndAPartDisposedElsewhereIsClosed()
    {
        SplashPanelWorkspace ws = new SplashPanelWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = new UserControl { Name = "a" }, b = new UserControl { Name = "b" };
            ws.Show(a, new SplashPanelSmartPartInfo { TimerInterval = 0 });
            // b is shown without an info and reuses a's.
            ws.Show(b);
            int activated = 0;
            ws.SmartPartActivated += (s, e) => activated++;
            // Calling ShowSplash on a's panel makes a active and raises exactly one activation.
            ws.GetSplashPanelFromSmartPart(a).ShowSplash();
            Assert.Same(a, ws.ActiveSmartPart);
            Assert.Equal(1, activated);
            // Disposing b directly removes it from SmartParts and removes its panel.
            b.Dispose();
            Assert.Equal(new object[] { a }, ws.SmartParts);
            Assert.Single(ws.GetSplashPanels());
        }
    }
}
