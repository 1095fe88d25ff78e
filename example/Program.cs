/*
 * Shows every control of the library together in one window, linked to each other only through
 * event handlers set up in the form's constructor. Menu clicks either save or load the menu to an
 * XML file beside the executable, or print their command to the console. Grid clicks flip a cell
 * between its two colors. The Move button copies the value of the target box into the commanded
 * position of the axis that box names. Each handler calls Invalidate after changing values so the
 * new state gets painted.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace arFrame.Control.Example
{
    /// <summary>
    /// One form with every control of the library: a menu bar, an output grid, three motion axes
    /// and a target box whose button moves axis Y.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment, and the attribute only
        /// takes effect on the entry point.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }

    class MainForm : Form
    {
        /// <summary>
        /// Save and Load share this path, so a Load only finds what an earlier Save in the same
        /// folder wrote.
        /// </summary>
        readonly string menuFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "menu.xml");

        public MainForm()
        {
            this.Text = "arFrame.Control example";
            this.ClientSize = new Size(640, 400);

            var menu = new MenuControl
            {
                Dock = DockStyle.Top,
                EnableMenuBackColor = true,
                // No sets the order on screen: Save, Load, Home on the left, Stop on the right
                menus = new[]
                {
                    new MenuItem { No = 2, Text = "Load", Command = "load" },
                    new MenuItem { No = 1, Text = "Save", Command = "save" },
                    new MenuItem { No = 4, Text = "Stop", Command = "stop", isRightMenu = true },
                    new MenuItem { No = 3, Text = "Home", Command = "home" },
                },
            };
            // Only "save" and "load" are handled; Home, Stop and any other command just go to the
            // console.
            menu.ItemClick += (s, e) =>
            {
                if (e.Command == "save") menu.Save(menuFile);
                else if (e.Command == "load") menu.Load(menuFile);
                else Console.WriteLine(e.Command);
            };

            // 4 x 2 gives eight cells, matching the eight titles, names and values set below.
            var grid = new GridView { Dock = DockStyle.Top, Height = 120, MatrixSize = new Point(4, 2) };
            // An entry's index in this list is the cell value it paints: 0 draws the gray "off"
            // pair and 1 the green "on" pair.
            grid.ColorList = new[]
            {
                new ColorListItem { BackColor1 = Color.DimGray, BackColor2 = Color.Gray, Remark = "off" },
                new ColorListItem { BackColor1 = Color.LimeGreen, BackColor2 = Color.Green, Remark = "on" },
            };
            grid.setTitle(new[] { "Vacuum", "Clamp", "Door", "Lamp", "Air", "Fan", "Buzzer", "Light" });
            grid.setNames(new[] { "DO0", "DO1", "DO2", "DO3", "DO4", "DO5", "DO6", "DO7" });
            // Sizes the value array to all eight cells at 0 before single cells are written, so
            // the writes below land inside it.
            grid.setValue(new ushort[8]);
            // Row 0, column 1 is cell 1; true stores 1, the "on" color.
            grid.setValue(0, 1, true);
            // Picks the ColorList entry whose Remark is "on", so cell 6 gets value 1.
            grid.setValue(6, "on");
            grid.ItemClick += (s, e) =>
            {
                // Flips between 0 and 1: a cell at 0 goes to 1, and one at 1 goes back to 0.
                grid.setValueToggle(e.Item.row, e.Item.col, 0, 1);
                grid.Invalidate();
            };

            // Three columns in one row give exactly three axis items, so Items[0] to Items[2]
            // below exist.
            var motion = new MotionDisplay { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 1, PositionDisplayFormat = "0.00" };
            motion.BackColor = Color.Black;
            motion.ForeColor = Color.White;
            string[] axes = { "X", "Y", "Z" };
            for (int i = 0; i < axes.Length; i++)
            {
                var axis = motion.Items[i];
                axis.Text = axes[i];
                // Gives X 0, Y 12.5 and Z 25, shown with two decimals by the format above.
                axis.Position = axis.PositionCmd = i * 12.5;
                // State[0] is the first lamp (INP); every axis starts with it lit.
                axis.State[0] = true;
            }
            // Lights the second lamp (ORG) on X and, on the next line, the last lamp (ALM) on Z.
            motion.Items[0].State[1] = true;
            motion.Items[2].State[4] = true;

            // MotionIndex 1 points at Items[1], which is axis Y.
            var target = new MotValueNumericUpDown { MotionIndex = 1, DecimalPlaces = 2, Maximum = 1000 };
            var move = new MotCommandButton { Text = "Move", BackColor = Color.Silver, motValueControl = target };
            move.Click += (s, e) =>
            {
                var box = move.motValueControl;
                // The box is read through motValueControl rather than the local variable, so the
                // handler follows whichever box is assigned to the button.
                motion.Items[box.MotionIndex].PositionCmd = (double)box.Value;
                motion.Invalidate();
            };
            var link = new MotLinkLabel { Text = "Y target", AutoSize = true, motValueControl = target };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, BackColor = Color.Black };
            // The full type name is needed because inside namespace arFrame.Control a bare Control
            // names that namespace.
            panel.Controls.AddRange(new System.Windows.Forms.Control[] { link, target, move });

            // Docking runs from the end of this list back to the start: menu takes the top, grid
            // the strip below it, panel the bottom, and motion fills what is left. If motion were
            // docked earlier, it would take the whole area and the others would overlap it.
            this.Controls.AddRange(new System.Windows.Forms.Control[] { motion, panel, grid, menu });
        }
    }
}
