/*
 * Drives PortSelectForm through its named child controls. Each test opens a non-modal form over a
 * port list, with a callback that records chosen ports. It then works the list and button, and
 * checks the callback and DialogResult.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tflash;
using Xunit;

public class PortSelectFormTests
{
    readonly List<PnPEntityInfo> ports = new List<PnPEntityInfo> { new PnPEntityInfo { Name = "COM3" }, new PnPEntityInfo { Name = "USB Serial (COM4)" } };
    /// <summary>
    /// xUnit builds a fresh instance per test, so this starts empty in each test.
    /// </summary>
    readonly List<PnPEntityInfo> chosen = new List<PnPEntityInfo>();

    PortSelectForm Open(List<PnPEntityInfo> list)
    {
        var form = new PortSelectForm(list, chosen.Add);
        // Show, not ShowDialog, so the test keeps running and can drive the form.
        form.Show();
        return form;
    }

    /// <summary>
    /// Looks only at direct children; a missing name makes the [0] index throw.
    /// </summary>
    static ListBox Ports(Form form) => (ListBox)form.Controls.Find("lbports", false)[0];

    static void Select(Form form) => ((Button)form.Controls.Find("btnSelect", false)[0]).PerformClick();

    /// <summary>
    /// Reflection reaches the protected handler, raising a left-button two-click event at a point
    /// in the list's own coordinates.
    /// </summary>
    static void DoubleClick(ListBox list, Point at) =>
        typeof(ListBox).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, at.X, at.Y, 0) });

    [Fact]
    public void OpensOnTheCallersPortsWithTheFirstSelected()
    {
        using (var form = Open(ports))
        {
            Assert.Equal(new[] { "COM3", "USB Serial (COM4)" }, Ports(form).Items.Cast<string>());
            Assert.Equal(0, Ports(form).SelectedIndex);
            Assert.NotNull(form.Icon);
            Assert.Equal("Select", form.Controls.Find("btnSelect", false)[0].Text);
        }
    }

    [Fact]
    public void SelectHandsOnTheSelectedPortAndEndsWithOK()
    {
        using (var form = Open(ports))
        {
            Ports(form).SelectedIndex = 1;
            Assert.Equal(DialogResult.None, form.DialogResult);
            Select(form);
            // Assert.Single also proves the callback ran exactly once.
            Assert.Same(ports[1], Assert.Single(chosen));
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
    }

    [Fact]
    public void DoubleClickOnAnItemChoosesIt()
    {
        using (var form = Open(ports))
        {
            var list = Ports(form);
            list.SelectedIndex = 1;
            // Two pixels inside the second item's corner, so the hit lands on item 1.
            DoubleClick(list, list.GetItemRectangle(1).Location + new Size(2, 2));
            Assert.Same(ports[1], Assert.Single(chosen));
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
    }

    [Fact]
    public void WithNothingSelectedSelectDoesNothing()
    {
        using (var empty = Open(new List<PnPEntityInfo>()))
        {
            Assert.Equal(-1, Ports(empty).SelectedIndex);
            Select(empty);
        }
        using (var form = Open(ports))
        {
            var list = Ports(form);
            // Twenty pixels below item 1 hits no item; the test expects that to clear the
            // selection.
            DoubleClick(list, new Point(5, list.GetItemRectangle(1).Bottom + 20));
            Assert.Equal(-1, list.SelectedIndex);
            Select(form);
            Assert.Equal(DialogResult.None, form.DialogResult);
        }
        Assert.Empty(chosen);
    }
}
