using System.Windows.Forms;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.CAB.WinForms.WorkSpaces;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void TabShows()
    {
        using (Form form = new Form())
        {
            TabControlAdvWorkspace ws = new TabControlAdvWorkspace();
            form.Controls.Add(ws);
            form.Show();
            UserControl v = new UserControl();
            ws.Show(v, new TabControlAdvSmartPartInfo { Title = "One" });
            Assert.Equal("One", ws.Pages[v].Text);
        }
    }
}
