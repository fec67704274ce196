/*
 * Checks that ProgressDialog keeps its last accepted maximum and value when later calls fall
 * outside the bar's range, and that it shows its message in a label.
 */
using System.Linq;
using System.Windows.Forms;
using Cydaria.AGS.Conversion;
using Xunit;

namespace Cydaria.AGS.Tests
{
    /// <summary>Windows Forms: run under a display, e.g. xvfb-run -a dotnet test.</summary>
    public class ProgressDialogTests
    {
        [Fact]
        public void ProgressOutsideTheBarsRangeIsIgnored()
        {
            using (var dialog = new ProgressDialog())
            {
                ProgressBar bar = dialog.Controls.OfType<ProgressBar>().Single();
                dialog.SetMaximum(10);
                // SetMaximum(0) is ignored, so Maximum stays 10. SetValue(11) lies outside 0..10,
                // so Value stays 4.
                dialog.SetMaximum(0);
                dialog.SetValue(4);
                dialog.SetValue(11);
                dialog.SetMessage("Converting GEOL");

                Assert.Equal(10, bar.Maximum);
                Assert.Equal(4, bar.Value);
                Assert.Contains(dialog.Controls.OfType<Label>(), l => l.Text == "Converting GEOL");
            }
        }
    }
}
