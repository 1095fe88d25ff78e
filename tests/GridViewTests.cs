/*
 * Exercises the grid through a subclass that can click and paint without a window, on the default
 * 8-column by 2-row layout where the cell index is row * 8 + col. The tests check how titles, tags
 * and values are stored and grow on demand, which cells raise ItemClick, and how values pick paint
 * colors. They also check that a matrix change or copyTo carries cells over. Click and pixel
 * coordinates are cell centers, such as (175, 75) for row 1, column 3, index 11.
 */
using System.Collections.Generic;
using System.Drawing;
using Xunit;

namespace arFrame.Control.Tests
{
    public class GridViewTests
    {
        // 8 x 2 cells of 50 x 50
        static TestGridView NewGrid()
        {
            // 400 x 100 over 8 columns and 2 rows makes each cell 50 x 50.
            return new TestGridView { Size = new Size(400, 100) };
        }

        // each click as "idx:row,col"
        static List<string> Clicks(GridView g)
        {
            var clicks = new List<string>();
            // The list fills as the grid raises events, so it has to be subscribed before any
            // click.
            g.ItemClick += (s, e) => clicks.Add(e.idx + ":" + e.Item.row + "," + e.Item.col);
            return clicks;
        }

        [Fact]
        public void SetTitle_SplitsListByRowAndPlacesByRowColOrIndex()
        {
            var g = NewGrid();
            // Eleven titles split into rows of eight joined by '|': a to h in row 0 and i to k in
            // row 1, while Tags get the same shape with empty entries.
            g.setTitle(new[] { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k" });
            Assert.Equal(new[] { "a|b|c|d|e|f|g|h", "i|j|k" }, g.Titles);
            Assert.Equal(new[] { "|||||||", "||" }, g.Tags);

            // Row 1, column 4 lies past k, so row 1 grows to "i|j|k||x" with the tag "tx" in the
            // same slot; index 11 then fills the empty column 3 with y.
            g.setTitle(1, 4, "x", "tx");
            g.setTitle(11, "y");
            g.setTitle(2, "z");
            Assert.Equal(new[] { "a|b|z|d|e|f|g|h", "i|j|k|y|x" }, g.Titles);
            Assert.Equal(new[] { "|||||||", "||||tx" }, g.Tags);

            var fresh = NewGrid();
            // An empty first title keeps its slot, giving "|b".
            fresh.setTitle(new[] { "", "b" });
            Assert.Equal(new[] { "|b" }, fresh.Titles);
            // Writing row 1 of a one-row grid returns true and adds the row, padded out to column
            // 2.
            Assert.True(fresh.setTitle(1, 2, "w"));
            Assert.Equal(new[] { "|b", "||w" }, fresh.Titles);
        }

        [Fact]
        public void SetValue_StoresByArrayIndexRowColBoolAndRemark()
        {
            var g = NewGrid();
            // Bools are stored as 1 and 0.
            g.setValue(new[] { true, false, true });
            Assert.Equal(new ushort[] { 1, 0, 1 }, g.Values);

            // Index 4 is past the three values, so the array grows to five with zeros in between.
            Assert.True(g.setValue(4, (ushort)7));
            Assert.Equal(new ushort[] { 1, 0, 1, 0, 7 }, g.Values);
            g.setValue(1, 1, (ushort)5);
            g.setValue(1, 2, 6);
            g.setValue(0, 1, true);
            g.setValue(0, 0, false);
            // Index 9 is row 1, column 1, the cell set to 5 above; reading index 100, outside the
            // array, gives 0 rather than throwing.
            Assert.Equal(5, g.getValue(9));
            Assert.Equal(6, g.getValue(1, 2));
            Assert.Equal(1, g.getValue(1));
            Assert.Equal(0, g.getValue(0));
            Assert.Equal(0, g.getValue(100));

            g.ColorList = new[] { new ColorListItem { Remark = "Off" }, new ColorListItem { Remark = "On" } };
            // The Remark match ignores case: "ON" finds "On" at list index 1 and stores 1.
            Assert.True(g.setValue(3, "ON"));
            Assert.Equal(1, g.getValue(3));
            Assert.True(g.setValue(0, 2, "off"));
            Assert.Equal(0, g.getValue(2));
            // An unknown remark returns false and leaves the value alone; an index past the array
            // also returns false, instead of growing it as the numeric overload does.
            Assert.False(g.setValue(3, "unknown"));
            Assert.Equal(1, g.getValue(3));
            Assert.False(g.setValue(100, "on"));

            // The single-value overload writes every existing cell.
            g.setValue((ushort)9);
            Assert.All(g.Values, v => Assert.Equal(9, v));
        }

        [Fact]
        public void SetValueToggle_FlipsBetweenTheTwoValues()
        {
            var g = NewGrid();
            g.setValue(new ushort[16]);
            // Toggle with (1, 2) sets 1 from any value other than 1, and 2 from 1, so the starting
            // 0 goes to 1 and then alternates.
            g.setValueToggle(1, 1, 1, 2);
            Assert.Equal(1, g.getValue(9));
            g.setValueToggle(1, 1, 1, 2);
            Assert.Equal(2, g.getValue(9));
            g.setValueToggle(1, 1, 1, 2);
            Assert.Equal(1, g.getValue(9));
        }

        [Fact]
        public void SetTagAndClear_GrowAndResetEachArray()
        {
            var g = NewGrid();
            // Setting a tag past the end grows Tags, leaving nulls before it.
            g.setTag(2, "t2");
            Assert.Equal(new[] { null, null, "t2" }, g.Tags);
            g.setTag(new[] { "a", "b" });
            g.setTag(3, "d");
            Assert.Equal(new[] { "a", "b", null, "d" }, g.Tags);

            g.setTitle(new[] { "x", "y" });
            g.setValue(new ushort[] { 1, 2, 3 });
            // The Clear calls overwrite contents: the three values all become 4, and titles and
            // tags each end with a single entry.
            g.ClearValue(4);
            g.ClearTitle("-");
            g.ClearTag();
            Assert.Equal(new ushort[] { 4, 4, 4 }, g.Values);
            Assert.Equal(new[] { "-" }, g.Titles);
            Assert.Equal(new[] { "" }, g.Tags);
        }

        [Fact]
        public void Click_RaisesForEnabledCellOnly()
        {
            var g = NewGrid();
            var clicks = Clicks(g);
            g.setValue(new ushort[16]);
            // Only index 11 is enabled, on a grid whose 16 values are all 0.
            g.setItemEnable(11, true);

            g.ClickAt(175, 75);
            Assert.Equal(new[] { "11:1,3" }, clicks);

            // (125, 75) is index 10, which is not enabled, so no event; after index 11 is disabled
            // its click is dropped too.
            g.ClickAt(125, 75);
            g.setItemEnable(11, false);
            g.ClickAt(175, 75);
            Assert.Equal(new[] { "11:1,3" }, clicks);
        }

        [Fact]
        public void Click_CellsAreEnabledByTitleListRemarkAndValuesLength()
        {
            var g = NewGrid();
            var clicks = Clicks(g);
            // The test expects a cell with a title to be clickable without setItemEnable: "b" at
            // index 1 raises an event, while index 2, with no title, does not.
            g.setTitle(new[] { "a", "b" });
            g.ClickAt(75, 25);
            g.ClickAt(125, 25);
            Assert.Equal(new[] { "1:0,1" }, clicks);

            g.setValue(new ushort[4]);
            g.ColorList = new[] { new ColorListItem { Remark = "on" } };
            // The test expects index 3 to be clickable because its value has a ColorList entry
            // with a Remark; index 5 is enabled explicitly but lies past the four values and
            // raises nothing.
            g.setValue(3, "on");
            g.setItemEnable(5, true);
            g.ClickAt(175, 25);
            g.ClickAt(275, 25);
            Assert.Equal(new[] { "1:0,1", "3:0,3" }, clicks);
        }

        [Fact]
        public void Paint_FillsCellFromColorListByValue()
        {
            var g = NewGrid();
            g.ColorList = new[]
            {
                new ColorListItem { BackColor1 = Color.Red, BackColor2 = Color.Red },
                new ColorListItem { BackColor1 = Color.Blue, BackColor2 = Color.Blue },
            };
            // Value 5 has no ColorList entry, so cell 2 is painted in the fallback gray (30, 30,
            // 30).
            g.setValue(new ushort[] { 0, 1, 5 });
            using (var bmp = g.Render())
            {
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(25, 25).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(75, 25).ToArgb());
                Assert.Equal(Color.FromArgb(30, 30, 30).ToArgb(), bmp.GetPixel(125, 25).ToArgb());
            }
        }

        [Fact]
        public void MatrixSize_ReshapesCellsAndValues()
        {
            var g = NewGrid();
            var clicks = Clicks(g);
            g.setValue(new ushort[16]);
            // Going to 4 x 3 cuts the 16 values to 12; cells become 100 wide and about 33 high.
            g.MatrixSize = new Point(4, 3);
            Assert.Equal(4, g.ColumnCount);
            Assert.Equal(3, g.RowCount);
            Assert.Equal(12, g.Values.Length);

            g.setItemEnable(6, true);
            // (250, 50) is column 2 and row 1 (50 / 33.3 = 1.5), so the index is 1 * 4 + 2 = 6.
            g.ClickAt(250, 50);
            Assert.Equal(new[] { "6:1,2" }, clicks);
        }

        [Fact]
        public void CopyTo_SharesCellsAndAppearance()
        {
            var source = NewGrid();
            source.MenuGap = 9;
            source.ForeColor = Color.Orange;
            var copy = NewGrid();
            var clicks = Clicks(copy);
            // Besides MenuGap and ForeColor, the copy shares the cells: the values and enable set
            // on the source afterwards make a click on the copy raise index 2.
            source.copyTo(copy);
            Assert.Equal(9, copy.MenuGap);
            Assert.Equal(Color.Orange, copy.ForeColor);

            source.setValue(new ushort[16]);
            source.setItemEnable(2, true);
            copy.ClickAt(125, 25);
            Assert.Equal(new[] { "2:0,2" }, clicks);
        }
    }
}
