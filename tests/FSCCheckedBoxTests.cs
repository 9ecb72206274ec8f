/*
 * Tests the checkbox strip inside a shown form by reading its child checkboxes directly: a bit
 * mask must round trip and set the enabled count, and the shown boxes must be labelled from a
 * start number.
 */
using System.Windows.Forms;
using Xunit;

using UIControls;

public class FSCCheckedBoxTests
{
    /// <summary>
    /// Boxes are numbered from 1, so box n is child n - 1.
    /// </summary>
    private static CheckBox check(FSCCheckedBox box, int number)
    {
        return (CheckBox)box.Controls[number - 1];
    }

    [Fact]
    public void setControlsDataRoundTripsTheMask()
    {
        using (Form form = new Form())
        {
            FSCCheckedBox box = new FSCCheckedBox();
            form.Controls.Add(box);
            form.Show();

            // 133 is 128 + 4 + 1, so boxes 8, 3 and 1 are checked; the second argument 3 enables
            // boxes 1 to 3 only.
            box.setControlsData(133, 3);
            Assert.Equal(133, box.getControlsData());
            Assert.True(check(box, 1).Checked && check(box, 3).Checked && check(box, 8).Checked);
            Assert.False(check(box, 2).Checked);
            Assert.Equal(3, box.getNumberOfEnabledOutputs());
            Assert.True(check(box, 3).Enabled);
            Assert.False(check(box, 4).Enabled);

            // Without a count the enabled count stays at 3.
            box.setControlsData(0x42);
            Assert.Equal(0x42, box.getControlsData());
            Assert.Equal(3, box.getNumberOfEnabledOutputs());
        }
    }

    [Fact]
    public void setVisibleChecksShowsAndLabelsTheFirstBoxes()
    {
        using (Form form = new Form())
        {
            FSCCheckedBox box = new FSCCheckedBox();
            form.Controls.Add(box);
            form.Show();

            // Four boxes labelled from 9, so box 4 reads 12 and box 5 is hidden.
            box.setVisibleChecks(4, 9);
            Assert.Equal("9", check(box, 1).Text);
            Assert.Equal("12", check(box, 4).Text);
            Assert.True(check(box, 4).Visible);
            Assert.False(check(box, 5).Visible);
        }
    }
}
