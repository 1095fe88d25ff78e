/*
 * Paints and reshapes the axis display. One test reads lamp pixels to see which State flags light
 * up, and that the INP lamp goes dark when the control is disabled. The other checks that changing
 * ColumnCount or RowCount rebuilds Items and their rectangles.
 */
using System.Drawing;
using Xunit;

namespace arFrame.Control.Tests
{
    public class MotionDisplayTests
    {
        [Fact]
        public void Lamp_LightsWhenItsStateIsSetAndGoesDarkWhenDisabled()
        {
            // 3 x 2 axes of 200 x 50; lamps are 40 wide, INP first and ALM last
            var display = new TestMotionDisplay { Size = new Size(600, 100) };
            display.Items[0].State[0] = true;
            display.Items[4].State[4] = true;
            using (var bmp = display.Render())
            {
                Assert.True(bmp.GetPixel(5, 8).G > 120, "INP of axis 0 lit");
                Assert.True(bmp.GetPixel(45, 8).G < 60, "ORG of axis 0 dark");
                // Axis 4 is row 1, column 1 (x 200 to 399), and its fifth lamp spans 360 to 399,
                // so 365 reads it; axis 5's fifth lamp is read at 565.
                Assert.True(bmp.GetPixel(365, 58).R > 200, "ALM of axis 4 lit");
                Assert.True(bmp.GetPixel(565, 58).R < 60, "ALM of axis 5 dark");
            }

            display.Enabled = false;
            using (var bmp = display.Render())
            {
                Assert.True(bmp.GetPixel(5, 8).G < 60, "INP dark on a disabled control");
            }
        }

        [Fact]
        public void ColumnAndRowCount_ReshapeItems()
        {
            var display = new MotionDisplay { Size = new Size(600, 100) };
            display.ColumnCount = 4;
            // 4 columns by the default 2 rows make 8 items of 150 x 50, and item 5 is row 1,
            // column 1.
            Assert.Equal(8, display.Items.Length);
            Assert.Equal(new RectangleF(150, 50, 150, 50), display.Items[5].rect);
            display.RowCount = 1;
            // One row keeps 4 items, each the full 100 high.
            Assert.Equal(4, display.Items.Length);
            Assert.Equal(new RectangleF(300, 0, 150, 100), display.Items[2].rect);
        }
    }
}
