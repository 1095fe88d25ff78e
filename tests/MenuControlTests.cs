/*
 * Drives the menu bar through a subclass that can paint into a bitmap and click without a window.
 * Items are laid out by No: left ones from the left padding edge and right ones from the right,
 * each MenuWidth wide unless it sets its own width, with MenuGap between them. ItemClick reports
 * the item's Command and its index in No order. The last test checks that Save writes one Item
 * element per entry and that Load restores control settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace arFrame.Control.Tests
{
    public class MenuControlTests
    {
        static MenuItem Item(int no, Color color, bool right = false, int width = 0)
        {
            // Empty text and one solid color for both back colors let a single pixel show which
            // item it hits.
            return new MenuItem { No = no, Text = "", BackColor = color, BackColor2 = color, isRightMenu = right, MenuWidth = width };
        }

        [Fact]
        public void Layout_PlacesLeftItemsFromLeftAndRightItemsFromRightByNo()
        {
            var menu = new TestMenuControl
            {
                menus = new[] { Item(2, Color.Lime), Item(1, Color.Red), Item(4, Color.Yellow, true, 50), Item(3, Color.Blue, true) },
                EnableMenuBackColor = true,
                Size = new Size(400, 50),
            };
            // Worked layout: left padding 7 puts No 1 at 7 to 66 (60 wide), and the gap of 10 puts
            // No 2 at 77 to 136. Right padding 5 ends No 3 at 394, so it spans 335 to 394, and No
            // 4, 50 wide, spans 275 to 324.
            menu.MenuWidth = 60;
            menu.MenuGap = 10;
            menu.Padding = new Padding(7, 3, 5, 3);

            using (var bmp = menu.Render())
            {
                Func<int, int, int> at = (x, y) => bmp.GetPixel(x, y).ToArgb();
                // A pixel in the empty middle stands for the bare background.
                int back = at(200, 25);
                var expected = new Dictionary<int, Color>
                {
                    { 6, Color.Empty }, { 7, Color.Red }, { 66, Color.Red }, { 67, Color.Empty },
                    { 76, Color.Empty }, { 77, Color.Lime }, { 136, Color.Lime }, { 137, Color.Empty },
                    { 274, Color.Empty }, { 275, Color.Yellow }, { 324, Color.Yellow }, { 325, Color.Empty },
                    { 334, Color.Empty }, { 335, Color.Blue }, { 394, Color.Blue }, { 395, Color.Empty },
                };
                foreach (var x in expected)
                    Assert.True((x.Value == Color.Empty ? back : x.Value.ToArgb()) == at(x.Key, 25), "x = " + x.Key);
                // Top and bottom padding of 3 leave rows 0 to 2 and 47 to 49 bare, so items span y
                // 3 to 46.
                Assert.Equal(at(200, 2), at(20, 2));
                Assert.Equal(Color.Red.ToArgb(), at(20, 3));
                Assert.Equal(Color.Red.ToArgb(), at(20, 46));
                Assert.Equal(at(200, 47), at(20, 47));
            }

            // a right-aligned image stands at the right end of its own item, No 2 at 77 to 136
            var icon = new Bitmap(24, 24);
            using (var g = Graphics.FromImage(icon)) g.Clear(Color.Magenta);
            menu.menus[0].Image = icon;
            menu.menus[0].ImageAlign = ContentAlignment.MiddleRight;
            using (var bmp = menu.Render())
            {
                // The item is 44 high from y 3, so a 24-high image starts at 3 + (44 - 24) / 2 =
                // 13; horizontally it ends at 136 and starts at 113.
                Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(112, 25).ToArgb());
                Assert.Equal(Color.Magenta.ToArgb(), bmp.GetPixel(113, 25).ToArgb());
                Assert.Equal(Color.Magenta.ToArgb(), bmp.GetPixel(136, 13).ToArgb());
                Assert.Equal(Color.Lime.ToArgb(), bmp.GetPixel(136, 12).ToArgb());
            }
        }

        [Fact]
        public void Click_RaisesCommandOfItemInNoOrder()
        {
            var a = new MenuItem { No = 1, Command = "cmdA" };
            var menu = new TestMenuControl
            {
                menus = new[] { new MenuItem { No = 2, Command = "cmdB" }, a, new MenuItem { No = 3, Command = "cmdR", isRightMenu = true } },
                Size = new Size(400, 50),
            };
            var clicks = new List<string>();
            menu.ItemClick += (s, e) => clicks.Add(e.Command + "@" + e.idx);

            // Clicks at 10, 120 and 300 land on No 1, No 2 and the right item, and the click at
            // 105 raises nothing. idx follows No order across left and right items, so the right
            // item with No 3 is 2.
            menu.ClickAt(10, 20);
            menu.ClickAt(120, 20);
            menu.ClickAt(300, 20);
            menu.ClickAt(105, 20);
            Assert.Equal(new[] { "cmdA@0", "cmdB@1", "cmdR@2" }, clicks);

            // A disabled item raises no event.
            a.Enable = false;
            menu.ClickAt(10, 20);
            Assert.Equal(3, clicks.Count);
        }

        [Fact]
        public void CopyTo_LaysOutTheCopiedMenusWithTheirGap()
        {
            var source = new MenuControl
            {
                menus = new[] { new MenuItem { No = 1, Command = "cmdA" }, new MenuItem { No = 2, Command = "cmdB" } },
                Size = new Size(400, 50),
            };
            source.MenuGap = 20;
            var copy = new TestMenuControl { Size = new Size(400, 50) };
            var clicks = new List<string>();
            copy.ItemClick += (s, e) => clicks.Add(e.Command + "@" + e.idx);

            source.copyTo(copy);
            // x 215 is chosen to land on the second item only once the source's gap of 20 is
            // applied to the copy's layout.
            copy.ClickAt(215, 20);
            Assert.Equal(new[] { "cmdB@1" }, clicks);
        }

        [Fact]
        public void SaveLoad_WritesEveryItemAndRestoresControlSettings()
        {
            // A fresh name in the temp folder; the finally block deletes the file even if an
            // assert fails.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            var menu = new MenuControl
            {
                menus = new[] { new MenuItem { No = 2, Text = "plain" }, new MenuItem { No = 1, Text = "icon", Image = new Bitmap(8, 8) } },
            };
            menu.MenuWidth = 77;
            menu.Padding = new Padding(1, 2, 3, 4);
            try
            {
                menu.Save(file);
                var doc = new XmlDocument();
                doc.Load(file);
                var items = doc.DocumentElement.SelectNodes("Item");
                Assert.Equal(2, items.Count);
                // Items are written in No order, not array order, so No 1 comes first. An item
                // with an image writes non-empty Image text, and one without writes an empty
                // element.
                Assert.Equal("1", items[0].Attributes["No"].Value);
                Assert.Equal("icon", items[0]["Text"].InnerText);
                Assert.NotEqual("", items[0]["Image"].InnerText);
                Assert.Equal("plain", items[1]["Text"].InnerText);
                Assert.Equal("", items[1]["Image"].InnerText);

                // A new control picks up MenuWidth and Padding from the file.
                var loaded = new MenuControl();
                loaded.Load(file);
                Assert.Equal(77, loaded.MenuWidth);
                Assert.Equal(new Padding(1, 2, 3, 4), loaded.Padding);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
