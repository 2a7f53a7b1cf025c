using System.Windows.Forms;
using System.Drawing;
using Syncfusion.CAB.WinForms;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.CAB.WinForms.WorkSpaces;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void TabShows()
    {
        TabControlAdvWorkspace ws = new TabControlAdvWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl v = new UserControl();
            ws.Show(v, new TabControlAdvSmartPartInfo { Title = "One", HotTrack = true, TabGap = 5 });
            UserControl v2 = new UserControl();
            ((ISyncWorkspaceExtender)ws).Show(v2, new TabControlAdvSmartPartInfo { Title = "Two" }, true);
            Assert.Equal("One", ws.Pages[v].Text);
            Assert.Equal(5, ws.TabGap);
            Assert.True(ws.HotTrack);
            int activated = 0;
            ws.SmartPartActivated += (s, e) => activated++;
            Ui.Click(ws, new Point(70, 10));
            Assert.Equal(1, ws.SelectedIndex); Assert.Equal("Two", ws.Pages[v2].Text);
            Assert.Equal(1, activated);
        }
    }
}
