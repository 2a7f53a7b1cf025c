using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Syncfusion.CAB.WinForms.MenuConfig;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

public class MenuProfileTests
{
    /// <summary>Writes a profile of these elements beside the tests and returns its file name.</summary>
    private static string WriteProfile(params string[] elements)
    {
        // Every call rewrites the same file. It goes under the base directory because paths
        // outside it are refused.
        string name = "menus-test.xml";
        File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name),
            "<?xml version=\"1.0\"?>\n<!DOCTYPE ShellItemsSection [<!ENTITY x \"y\">]>\n"
            + "<ShellItemsSection xmlns=\"http://schemas.vendor.example/cab-profile\"><BarItems>\n"
            + string.Join("\n", elements) + "\n</BarItems></ShellItemsSection>");
        // The relative name is what LoadFromConfig takes and finds under the base directory.
        return name;
    }

    /// <summary>A menu bar on the form registered as the site "Main".</summary>
    private static Bar AddMenuBar(WorkItem workItem, Form form)
    {
        BarManager manager = new BarManager(form);
        Bar bar = new Bar(manager, "Main");
        manager.Bars.Add(bar);
        workItem.UIExtensionSites.RegisterSite("Main", bar);
        return bar;
    }

    [Fact]
    public void ProfileBuildsMenusRegistersParentsAndBindsCommands()
    {
        // The parent's Register and RegistrationSite make the site "FileMenu" that Open and Exit
        // name. "baritem" checks that types match regardless of case.
        string file = WriteProfile(
            "<BarItemElement BarItemType=\"ParentBarItem\" Label=\"File\" Site=\"Main\" Register=\"true\" RegistrationSite=\"FileMenu\" Enabled=\"true\"><SeperatorIndices><int>1</int></SeperatorIndices></BarItemElement>",
            "<BarItemElement BarItemType=\"BarItem\" Label=\"Open\" Site=\"FileMenu\" CommandName=\"Open\" Checked=\"true\" Enabled=\"true\" />",
            "<BarItemElement BarItemType=\"baritem\" Label=\"Exit\" Site=\"FileMenu\" CommandName=\"Exit\" ShortCutKey=\"CtrlQ\" />",
            "<BarItemElement BarItemType=\"BarItem\" Label=\"Help\" Site=\"Main\" />");
        TestProgram.Run((workItem, form) =>
        {
            Bar bar = AddMenuBar(workItem, form);
            int exits = 0;
            // The command exists before loading so that the profile's CommandName can bind to it.
            workItem.Commands["Exit"].ExecuteAction += (s, e) => exits++;
            // Another reader holds the profile open and lets others only read it.
            using (new FileStream(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), FileMode.Open, FileAccess.Read, FileShare.Read))
                BarItemUIBuilder.LoadFromConfig(workItem, file);
            // Lets queued messages run so the form's menu strip shows the bar before the
            // assertions.
            Ui.Pump();

            ParentBarItem fileMenu = (ParentBarItem)bar.Items[0];
            Assert.Equal(new[] { "File", "Help" }, bar.Items.Cast<BarItem>().Select(i => i.Text));
            Assert.Equal(new[] { "Open", "Exit" }, fileMenu.Items.Cast<BarItem>().Select(i => i.Text));
            // Separator index 1 puts a separator before Exit, which appears as the empty entry in
            // the shown menu.
            Assert.Equal(new[] { 1 }, fileMenu.SeparatorIndices);
            Assert.True(fileMenu.Items[0].Checked);
            Assert.Equal(Shortcut.CtrlQ, fileMenu.Items[1].Shortcut);
            // Exit sets no Enabled attribute, yet it ends enabled.
            Assert.True(fileMenu.Items[1].Enabled);

            ToolStripMenuItem shown = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
            Assert.Equal(new[] { "Open", "", "Exit" }, shown.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
            // Clicking the shown Exit must run the bound command exactly once.
            shown.DropDownItems[2].PerformClick();
            Assert.Equal(1, exits);
        });
    }

    [Fact]
    public void ParsesPaintStylesAndSkipsUnknownTypes()
    {
        // The Separator and untyped elements are skipped. "Other" is no paint style and falls back
        // to Default.
        ShellItemsSection section = new ShellItemsSection
        {
            BarItems = new[]
            {
                new BarItemElement { BarItemType = "BarItem", Label = "a", Site = "Main", PaintStyle = "TextOnlyInMenus" },
                new BarItemElement { BarItemType = "Separator", Label = "skipped", Site = "Main" },
                new BarItemElement { Label = "untyped", Site = "Main" },
                new BarItemElement { BarItemType = "BarItem", Label = "b", Site = "Main", PaintStyle = "textonly" },
                new BarItemElement { BarItemType = "PARENTBARITEM", Label = "c", Site = "Main", PaintStyle = "ImageAndText" },
                new BarItemElement { BarItemType = "BarItem", Label = "d", Site = "Main", PaintStyle = "Other" }
            }
        };
        TestProgram.Run((workItem, form) =>
        {
            Bar bar = AddMenuBar(workItem, form);
            // Types and styles match whatever the culture's casing rules.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under Turkish casing "i" and "I" are not each other's case pair, so a
            // culture-sensitive match of "textonly" or "PARENTBARITEM" would fail.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
            try { BarItemUIBuilder.LoadFromObject(workItem, section); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal(new[] { "a", "b", "c", "d" }, bar.Items.Cast<BarItem>().Select(i => i.Text));
            Assert.Equal(new[] { PaintStyle.TextOnlyInMenus, PaintStyle.TextOnly, PaintStyle.ImageAndText, PaintStyle.Default },
                bar.Items.Cast<BarItem>().Select(i => i.PaintStyle).ToArray());
            Assert.IsType<ParentBarItem>(bar.Items[2]);
        });
    }

    [Fact]
    public void RefusesAPathOutsideTheBaseDirectoryAndIgnoresAMissingFile()
    {
        TestProgram.Run((workItem, form) =>
        {
            Bar bar = AddMenuBar(workItem, form);
            // Assert.Throws requires exactly Exception, not a subtype. A path climbing out of the
            // base directory and an absolute path elsewhere are both refused.
            Assert.Throws<Exception>(() => BarItemUIBuilder.LoadFromConfig(workItem, "../menus.xml"));
            Assert.Throws<Exception>(() => BarItemUIBuilder.LoadFromConfig(workItem, Path.Combine(Path.GetTempPath(), "menus.xml")));
            // A missing file inside the base directory is no error and adds no items.
            BarItemUIBuilder.LoadFromConfig(workItem, "no-such-profile.xml");
            Assert.Equal(0, bar.Items.Count);
        });
    }
}
