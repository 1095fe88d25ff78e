/*
 * Draws a grid of MatrixSize.X columns by MatrixSize.Y rows of cells and raises ItemClick when an
 * enabled cell is clicked. Values and names sit in flat arrays indexed by row * ColumnCount + col,
 * while titles sit one string per row with the columns joined by '|'. RemakeChartRect builds or
 * moves the GridViewItem cells to fit DisplayRectangle, and OnPaint calls drawItem for each cell,
 * which colors it from ColorList[value] and draws its label and title. The set*, Clear* and
 * setItem* methods change state without repainting, so callers invalidate afterwards or use the
 * matching properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
namespace arFrame.Control
{
    public class GridView : System.Windows.Forms.Control
    {
        /// <summary>
        /// One cell per grid position in row-major order, built by RemakeChartRect. It stays null
        /// until that method runs with a non-empty DisplayRectangle, and several methods index into
        /// it without checking.
        /// </summary>
        GridViewItem[] Items;
        int bordersize = 0;
        int menubordersize = 1;
        int menugap = 5;
        Padding padding = new Padding(3, 3, 3, 3);
        Color backcolor = Color.White;

        Color bordercolor = Color.Black;
        bool textattachtoimage = true;

        /// <summary>
        /// Per-cell values by flat index. drawItem uses each value as an index into ColorList, so 0
        /// selects the first palette entry.
        /// </summary>
        ushort[] _values;
        /// <summary>
        /// One string per row with the column titles joined by '|'. For example, the row "A|B|C"
        /// gives column 2 the title C, so a title that itself contains '|' moves the later columns
        /// along.
        /// </summary>
        string[] _titles;
        /// <summary>
        /// setTitle writes this in the same per-row '|' form as _titles, while setTag stores
        /// whatever it is given.
        /// </summary>
        string[] _tags;
        /// <summary>
        /// Per-cell names by flat index, shown after an "[idx]" prefix when ShowIndexString is on.
        /// </summary>
        string[] _names;
        ColorListItem[] _colorlist;
        bool _showIndexString = true;
        /// <summary>
        /// Transparent turns the shadow off, because drawItem only draws a shadow when this differs
        /// from Color.Transparent.
        /// </summary>
        Color _shadowColor = System.Drawing.Color.Transparent;
        Color foreColorPin = System.Drawing.Color.WhiteSmoke;
        Font fontPin = new Font("Consolas", 8, FontStyle.Bold);

        /// <summary>
        /// X is the column count and Y the row count, so the default is 8 by 2, or 16 cells. Both
        /// must be positive, since several methods divide by ColumnCount.
        /// </summary>
        Point _matrixsize = new Point(8, 2);
        public Point MatrixSize
        {
            get
            {
                return this._matrixsize;
            }
            set
            {
                // ResetArray keeps values by flat index, not by position. Going from 8x2 to 4x4
                // moves the value at row 1, column 0 (idx 8) to row 2, column 0.
                _matrixsize = value;
                ResetArray();
                RemakeChartRect();
            }
        }

        [Browsable(false)]
        public int ColumnCount { get { return _matrixsize.X; } }
        [Browsable(false)]
        public int RowCount { get { return _matrixsize.Y; } }
        public int ItemCount { get { return ColumnCount * RowCount; } }
        public ColorListItem[] ColorList { get { return this._colorlist; } set { this._colorlist = value; this.Invalidate(); } }
        public string[] Names { get { return this._names; } set { this._names = value; this.Invalidate(); } }
        public string[] Titles { get { return this._titles; } set { this._titles = value; this.Invalidate(); } }
        public ushort[] Values { get { return this._values; } set { this._values = value; this.Invalidate(); } }
        /// <summary>
        /// Unlike the other array properties this setter does not repaint, and drawItem never reads
        /// tags.
        /// </summary>
        public string[] Tags { get { return this._tags; } set { this._tags = value; } }
        bool _showdebuginfo = false;
        /// <summary>
        /// When on, drawItem writes each cell's raw value in its top-left corner.
        /// </summary>
        public bool showDebugInfo
        {
            get
            {
                return this._showdebuginfo;
            }
            set
            {
                this._showdebuginfo = value;
                this.Invalidate();
            }
    }



        public void setNames(string[] value)
        {
            this._names = value;
        }

        /// <summary>
        /// Packs a flat list of per-cell titles into the per-row '|' form and enables each cell it
        /// covers. It needs Items to exist already.
        /// </summary>
        public void setTitle(string[] value)
        {

            var tts = new List<string>();
            var tgs = new List<string>();
            for (int i = 0; i < value.Length; i++)
            {
                // With 8 columns, i = 11 gives rw = 1 and cl = 3.
                int rw = i / ColumnCount;
                int cl = i % ColumnCount;
                // A new row string starts when i reaches the first column of a row.
                if (tts.Count < rw + 1) tts.Add(String.Empty);
                if (tgs.Count < rw + 1) tgs.Add(String.Empty);
                // The separator goes before every column except the first, so 8 titles on 8
                // columns produce 7 bars.
                if (cl > 0) tts[rw] += "|";
                tts[rw] += value[i];
                // Tag rows get separators only, so assigning _tags below discards any tags set
                // earlier.
                if (cl > 0) tgs[rw] += "|";
                // Titles past the cell count are still stored but enable no cell.
                if (i < itemCount)
                    this.Items[i].Enable = true;
            }
            this._titles = tts.ToArray();
            this._tags = tgs.ToArray();
        }
        /// <summary>
        /// Grows the row array and the split column list as needed, writes the title and tag into
        /// that column, then joins the row again. It always returns true.
        /// </summary>
        public bool setTitle(int row, int col, string value, string itemtag = "")
        {
            if (this._titles == null) this._titles = new string[0];
            if (this._tags == null) this._tags = new string[0];

            // Rows before row that did not exist stay null; drawItem skips null rows.
            if (!(row < this._titles.Length)) Array.Resize(ref this._titles, row + 1);
            if (!(row < this._tags.Length)) Array.Resize(ref this._tags, row + 1);
            if (this._titles[row] == null) this._titles[row] = string.Empty;
            if (this._tags[row] == null) this._tags[row] = string.Empty;



            // Splitting an empty row gives one empty element, and resizing pads with nulls that
            // String.Join writes as empty. Setting column 3 of an empty row therefore yields
            // "|||X".
            var titles = this._titles[row].Split('|');
            var tags = this._tags[row].Split('|');
            if (!(col < titles.Length)) Array.Resize(ref titles, col + 1);
            if (!(col < tags.Length)) Array.Resize(ref tags, col + 1);
            titles[col] = value;
            tags[col] = itemtag;
            this._titles[row] = String.Join("|", titles);
            this._tags[row] = String.Join("|", tags);
            return true;
        }
        /// <summary>
        /// Converts a flat index to a row and column, so idx 10 on 8 columns gives row 1, column 2.
        /// For the first row the first branch gives the same result as the general one.
        /// </summary>
        public bool setTitle(int idx, string value)
        {

            if (idx < ColumnCount) return this.setTitle(0, idx, value);
            else
            {
                int rw = idx / ColumnCount;
                int cl = idx % ColumnCount;
                return this.setTitle(rw, cl, value);
            }
        }
        /// <summary>
        /// Replaces the array with a new one the length of value, with true stored as 1 and false
        /// as 0. Its length may differ from the cell count.
        /// </summary>
        public void setValue(bool[] value)
        {
            var tm = new ushort[value.Length];
            for (int i = 0; i < value.Length; i++) tm[i] = (ushort)(value[i] ? 1 : 0);
            this._values = tm;
        }
        public void setValue(ushort[] value)
        {
            this._values = value;
        }
        /// <summary>
        /// Creates or grows the array so idx fits, so values past the grid are kept but never
        /// drawn. It always returns true.
        /// </summary>
        public bool setValue(int idx, ushort value)
        {
            if (_values == null)
                this._values = new ushort[idx + 1];

            if (!(idx < this._values.Length)) Array.Resize(ref this._values, idx + 1);

            this._values[idx] = value;
            return true;
        }
        public bool setTag(string[] value)
        {
            this._tags = value;
            return true;
        }
        /// <summary>
        /// Treats _tags as a flat per-cell array and grows it to idx + 1 when needed.
        /// </summary>
        public bool setTag(int idx, string value)
        {
            if (_tags == null)
                this.Tags = new string[idx + 1];

            if (!(idx < this.Tags.Length)) Array.Resize(ref this._tags, idx + 1);
            this._tags[idx] = value;
            return true;
        }
        /// <summary>
        /// Keeps the array length and leaves a null array untouched.
        /// </summary>
        public void ClearValue(ushort defaultValue = 0)
        {

            if (_values != null)
            {
                for (int i = 0; i < _values.Length; i++) this._values[i] = defaultValue;
            }
        }
        public void ClearTitle(string defaultValue = "")
        {
            if (_titles != null)
            {
                for (int i = 0; i < _titles.Length; i++) this._titles[i] = defaultValue;
            }
        }
        public void ClearTag(string defaultValue = "")
        {
            if (_tags != null)
            {
                for (int i = 0; i < _tags.Length; i++) this._tags[i] = defaultValue;
            }
        }

        /// <summary>
        /// Fills every existing slot, so _values must not be null.
        /// </summary>
        public void setValue(ushort value)
        {
            for (int i = 0; i < this._values.Length; i++) this._values[i] = value;
        }



        /// <summary>
        /// Ignored when idx is past either array. Disabled cells swallow clicks without raising
        /// ItemClick.
        /// </summary>
        public void setItemEnable(int idx, bool value)
        {
            if (idx >= this._values.Length) return;
            if (idx >= this.Items.Length) return;
            this.Items[idx].Enable = value;
        }
        /// <summary>
        /// Finds the first ColorList entry whose Remark equals tagString, ignoring case, then
        /// stores that entry's index as the cell value and enables the cell. With remarks "off" and
        /// "on", the tag "ON" stores 1. It returns false, changing nothing, when idx is past
        /// _values or no remark matches. Unlike the ushort overload it never grows the array.
        /// </summary>
        public bool setValue(int idx, string tagString)
        {
            if (idx >= this._values.Length) return false;
            int colorIndex = -1;
            for (int i = 0; i < ColorList.Length; i++)
            {
                if (ColorList[i].Remark.ToLower() == tagString.ToLower())
                {
                    colorIndex = i; break;
                }
            }
            if (colorIndex != -1)
            {
                this._values[idx] = (ushort)colorIndex;
                this.Items[idx].Enable = true;
                return true;
            }
            else
                return false;
        }
        public bool setValue(int idx, bool value)
        {
            return this.setValue(idx, (ushort)(value ? 1 : 0));
        }
        /// <summary>
        /// col is not range-checked, so col 8 on 8 columns lands on column 0 of the next row.
        /// </summary>
        public bool setValue(int row, int col, ushort value)
        {
            int idx = row * ColumnCount + col;
            return this.setValue(idx, value);
        }
        public bool setValue(int row, int col, int value)
        {
            int idx = row * ColumnCount + col;
            // The cast keeps the low 16 bits, so 65536 stores 0 and -1 stores 65535.
            return this.setValue(idx, (ushort)value);
        }
        public bool setValueToggle(int row, int col, ushort value1, ushort value2)
        {
            int idx = row * ColumnCount + col;
            // Any value other than value1, including a slot past the end that reads as 0, switches
            // to value1.
            if (this.getValue(idx) == value1) return this.setValue(idx, value2);
            else return this.setValue(idx, value1);
        }
        public bool setValue(int row, int col, bool value)
        {
            int idx = row * ColumnCount + col;
            return this.setValue(idx, (ushort)(value ? 1 : 0));
        }

        public bool setValue(int row, int col, string value)
        {
            int idx = row * ColumnCount + col;
            return this.setValue(idx, value);
        }
        public ushort getValue(int idx)
        {
            // Indices past the end read as 0, the same as a stored 0.
            if (!(idx < this._values.Length)) return 0;
            else
                return this._values[idx];
        }
        public ushort getValue(int row, int col)
        {
            int idx = row * ColumnCount + col;
            return this.getValue(idx);
        }

        [Category("arFrame")]
        public bool ShowIndexString { get { return _showIndexString; } set { this._showIndexString = value; this.Invalidate(); } }

        [Category("arFrame")]
        [DisplayName("테두리 굵기")]
        public int BorderSize { get { return this.bordersize; } set { this.bordersize = value; this.Invalidate(); } }


        [Category("arFrame")]
        [DisplayName("메뉴 테두리 굵기")]
        public int MenuBorderSize { get { return this.menubordersize; } set { this.menubordersize = value; this.Invalidate(); } }

        [Category("arFrame")]
        [DisplayName("메뉴 간격")]
        public int MenuGap { get { return this.menugap; } set { this.menugap = value; RemakeChartRect(); this.Invalidate(); } }

        [Category("arFrame")]
        [DisplayName("글자를 이미지 다음에 표시")]
        [Description("이미지가 있는 경우 해당 이미지 옆에 글자를 붙입니다")]
        public bool TextAttachToImage { get { return this.textattachtoimage; } set { this.textattachtoimage = value; this.Invalidate(); } }


        [Category("arFrame")]
        [DisplayName("색상-테두리")]
        public Color BorderColor { get { return this.bordercolor; } set { this.bordercolor = value; this.Invalidate(); } }

        [Category("arFrame")]
        [DisplayName("내부 여백")]
        public new Padding Padding { get { return this.padding; } set { this.padding = value; RemakeChartRect(); this.Invalidate(); } }

        [Category("arFrame")]
        [DisplayName("색상-전체배경색")]
        public override Color BackColor
        {
            get => backcolor;
            set
            {
                backcolor = value;
                Invalidate();
            }
        }


        [Category("arFrame")]
        [DisplayName("색상-글자(그림자)")]
        public System.Drawing.Color ShadowColor { get => _shadowColor; set { _shadowColor = value; Invalidate(); } }
        [Category("arFrame")]
        [DisplayName("색상-글자")]
        public override System.Drawing.Color ForeColor { get => base.ForeColor; set => base.ForeColor = value; }

        [Category("arFrame")]
        [DisplayName("색상-글자(번호)")]
        public System.Drawing.Color ForeColorPin { get => this.foreColorPin; set { this.foreColorPin = value; } }

        [Category("arFrame")]
        [DisplayName("글꼴-번호")]
        public System.Drawing.Font FontPin { get => this.fontPin; set { this.fontPin = value; this.Invalidate(); } }

        [Category("arFrame")]
        [DisplayName("글꼴-항목")]
        public override System.Drawing.Font Font
        {
            get => base.Font; set
            {
                base.Font = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Index of the cell under the pointer, or -1 when the pointer is over none.
        /// </summary>
        int mouseOverItemIndex = -1;

        private IContainer components = null;

        /// <summary>
        /// UserPaint, AllPaintingInWmPaint and double buffering let OnPaint draw everything without
        /// flicker, and ResizeRedraw repaints on every resize.
        /// </summary>
        public GridView()
        {
            InitializeComponent();
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true); // don't erase background
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            // _values is still null here, so this does nothing. Items is built later, when
            // OnSizeChanged calls RemakeChartRect.
            ResetArray();
            if (MinimumSize.Width == 0 || MinimumSize.Height == 0) MinimumSize = new System.Drawing.Size(100, 50);
        }

        /// <summary>
        /// Truncates or zero-pads existing values to the cell count, and leaves null as null.
        /// </summary>
        void ResetArray()
        {
            if (this._values != null)
                Array.Resize(ref this._values, this.itemCount);
        }

        int itemCount
        {
            get { return ColumnCount * RowCount; }
        }

        protected override void OnSizeChanged(EventArgs e)
        {

            base.OnSizeChanged(e);
            RemakeChartRect();
        }



        /// <summary>
        /// idx is the cell's flat index into the grid.
        /// </summary>
        public class ItemClickEventArgs : EventArgs
        {
            public int idx { get; set; }
            public GridViewItem Item { get; set; }

            public ItemClickEventArgs(int idx_, GridViewItem item)
            {
                this.Item = item;
                this.idx = idx_;
            }

           
        }
        public event EventHandler<ItemClickEventArgs> ItemClick;
        /// <summary>
        /// Only the first cell whose rectangle holds the point counts. Because new cells start
        /// disabled, no event fires until a cell is enabled by setTitle, setItemEnable or
        /// setValue(idx, string).
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (Items == null || Items.Length < 1)
                return;

            for (int i = 0; i < Items.Length; i++)
            {
                if (Items[i].rect.Contains(e.Location))
                {
                    var item = Items[i];
                    if (item.Enable)
                        ItemClick?.Invoke(this, new ItemClickEventArgs(i, item));
                    return;
                }
            }
        }


        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            this.mouseOverItemIndex = -1;
            this.Invalidate();
        }
        /// <summary>
        /// Repaints only when the hovered cell changes. A point outside every cell leaves the
        /// previous index in place.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (this.Items == null || this.Items.Length < 1)
            {
                this.mouseOverItemIndex = -1;
            }
            else
            {
                for (int i = 0; i < this.Items.Length; i++)
                {
                    if (Items[i].rect.Contains(e.Location))
                    {
                        if (i != this.mouseOverItemIndex)
                        {
                            this.mouseOverItemIndex = i;
                            Invalidate();
                        }

                        return;
                    }
                }

            }
        }

        /// <summary>
        /// Does nothing when no cell has that row and column.
        /// </summary>
        public void setItemTextAlign(int row, int col, ContentAlignment TextAlign)
        {
            var item = Items.Where(t => t.row == row && t.col == col).FirstOrDefault();
            if (item != null) item.TextAlign = TextAlign;
        }
        public void setItemTextAlign(ContentAlignment TextAlign)
        {
            foreach (var item in Items)
                item.TextAlign = TextAlign;
        }

        protected override void OnPaint(PaintEventArgs pe)
        {

            using (var brush = new SolidBrush(BackColor))
            {
                // Clears the whole display area first, because AllPaintingInWmPaint means the
                // background is not erased for us.
                pe.Graphics.FillRectangle(brush, DisplayRectangle);
            }

            if (Items == null)
            {
                pe.Graphics.DrawString("no items", Font, Brushes.Red, 100, 100);
            }
            else
            {
                // Cells are drawn in order of No, so higher numbers paint over lower ones. OrderBy
                // is stable, so cells with equal No keep row-major order.
                var items = Items.OrderBy(t => t.No);
                foreach (var item in items)
                {
                    // drawItem finds the cell again by its position in Items, so an item's idx
                    // must match its position in the array.
                    drawItem(item.idx, pe.Graphics);
                }

                if (BorderSize > 0)
                {
                    using (var pen = new Pen(BorderColor, BorderSize))
                    {
                        // Width and height are reduced by 1 so the right and bottom edges fall
                        // inside the control.
                        pe.Graphics.DrawRectangle(pen, DisplayRectangle.Left, DisplayRectangle.Top,
                            DisplayRectangle.Width - 1, DisplayRectangle.Height - 1);
                    }
                }
            }
        }
        /// <summary>
        /// When g is null it draws straight onto the control through CreateGraphics, outside
        /// OnPaint. Otherwise it fills the gradient, draws the outline, the "[idx] name" label, the
        /// aligned title and, optionally, the raw value.
        /// </summary>
        public void drawItem(int itemIndex, Graphics g = null)
        {
            if (g == null)
            {
                using (var cg = this.CreateGraphics()) drawItem(itemIndex, cg);
                return;
            }
            var item = Items[itemIndex];

            // Cells that have not been laid out are skipped.
            if (item.rect == RectangleF.Empty) return;

            RectangleF rct = item.rect;
            string title = string.Empty;

            if (_titles != null && item.row < _titles.Length)
            {
                if (_titles[item.row] != null)
                {
                    var titles = _titles[item.row].Split('|');
                    if (item.col < titles.Length)
                        title = titles[item.col];
                }
            }




            // A missing or short values array leaves the value at 0, so the cell takes
            // ColorList[0] if it exists.
            ushort Value = 0;
            if (this._values != null && item.idx < this._values.Length)
                Value = this._values[item.idx];

            // Dark gray fallback when the value has no palette entry; with 2 entries, value 5 is
            // drawn gray.
            Color color1 = Color.FromArgb(30, 30, 30);
            Color color2 = Color.FromArgb(30, 30, 30);
            if (ColorList != null && Value < ColorList.Length)
            {
                color1 = this.ColorList[Value].BackColor1;
                color2 = this.ColorList[Value].BackColor2;
            }
            using (System.Drawing.Drawing2D.LinearGradientBrush lgb = new System.Drawing.Drawing2D.LinearGradientBrush(
                    rct, color1, color2, System.Drawing.Drawing2D.LinearGradientMode.Vertical))
            {
                g.FillRectangle(lgb, rct);
            }
            if (this.MenuBorderSize > 0)
            {
                using (var pen = new Pen(this.BorderColor, this.MenuBorderSize))
                {

                    g.DrawRectangle(pen, rct.Left, rct.Top, rct.Width, rct.Height);
                }
            }

            if (ShowIndexString)
            {
                // No name for this index means no label, even when ShowIndexString is on.
                if (this._names != null && item.idx < _names.Length)
                {
                    string indexString = $"[{item.idx}] {this._names[item.idx]}";
                    // The shadow sits 1 pixel below and to the right of the label text.
                    if(ShadowColor!=Color.Transparent)
                    using (var shadow = new SolidBrush(ShadowColor))
                    g.DrawString(indexString,
                       FontPin, shadow, item.rect.Left+ 4, item.rect.Top + 4);
                    using (var pin = new SolidBrush(ForeColorPin))
                    g.DrawString(indexString,
                        FontPin, pin, item.rect.Left + 3, item.rect.Top + 3);
                }
            }


            if (title != "")
            {

                using (var sf = new System.Drawing.StringFormat(StringFormatFlags.NoClip))
                {

                    // Maps the vertical part of TextAlign to LineAlignment; the next block maps
                    // the horizontal part to Alignment.
                    if (item.TextAlign == ContentAlignment.BottomCenter || item.TextAlign == ContentAlignment.BottomLeft
                        || item.TextAlign == ContentAlignment.BottomRight) sf.LineAlignment = StringAlignment.Far;
                    else if (item.TextAlign == ContentAlignment.MiddleCenter || item.TextAlign == ContentAlignment.MiddleLeft
                         || item.TextAlign == ContentAlignment.MiddleRight) sf.LineAlignment = StringAlignment.Center;
                    else if (item.TextAlign == ContentAlignment.TopCenter || item.TextAlign == ContentAlignment.TopLeft
                        || item.TextAlign == ContentAlignment.TopRight) sf.LineAlignment = StringAlignment.Near;

                    if (item.TextAlign == ContentAlignment.BottomCenter || item.TextAlign == ContentAlignment.MiddleCenter
                        || item.TextAlign == ContentAlignment.TopCenter) sf.Alignment = StringAlignment.Center;
                    else if (item.TextAlign == ContentAlignment.BottomLeft || item.TextAlign == ContentAlignment.MiddleLeft
                         || item.TextAlign == ContentAlignment.TopLeft) sf.Alignment = StringAlignment.Near;
                    else if (item.TextAlign == ContentAlignment.BottomRight || item.TextAlign == ContentAlignment.MiddleRight
                         || item.TextAlign == ContentAlignment.TopRight) sf.Alignment = StringAlignment.Far;

                    // The braced block below is not part of this if, so the main title text is
                    // drawn whether or not there is a shadow.
                    if (ShadowColor != Color.Transparent)
                        using (var shadow = new SolidBrush(ShadowColor))
                        g.DrawString(title, Font, shadow, new RectangleF(
                            rct.Left + 1f,
                            rct.Top + 1f,
                            rct.Width,
                            rct.Height),
                            sf);
                    {

                        using (var fore = new SolidBrush(ForeColor))
                        g.DrawString(title, Font, fore, rct, sf);
                    }

                }
            }


            if (showDebugInfo)
            {
                g.DrawString($"{Value}", fontPin, Brushes.SkyBlue, rct.Left, rct.Top);

            }
        }

        public void copyTo(GridView ctl)
        {
            // Most fields are copied directly, bypassing the setters, so those do not repaint ctl.
            ctl.backcolor = this.backcolor;
            ctl.menugap = this.menugap;
            // Both controls then share the same cell objects, so enabling, aligning or laying out
            // cells in one changes the other until ctl rebuilds its own. Values, titles, names,
            // colors and MatrixSize are not copied.
            ctl.Items = this.Items;
            ctl.menubordersize = this.menubordersize;

            ctl.padding = this.padding;


            ctl.ForeColor = this.ForeColor;
            ctl.Font = this.Font;
            ctl.TextAttachToImage = this.TextAttachToImage;
            ctl.bordercolor = this.bordercolor;
            ctl.bordersize = this.bordersize;
        }


        public void RemakeChartRect()
        {
            // A zero-size display area leaves Items as it was, possibly null.
            if (this.DisplayRectangle == Rectangle.Empty) return;
            double basex = 0;
            double y = 0;
            // A 400x100 area split 8 by 2 gives 50x50 cells, so cell (row 1, col 3) is placed at
            // (150, 50).
            double ItemWidth = this.DisplayRectangle.Width / ((double)ColumnCount);
            double ItemHeight = this.DisplayRectangle.Height / ((double)RowCount);

            // The cells are rebuilt only when the count changes. Rebuilding resets each cell's
            // enable state and alignment; otherwise the existing cells are only moved.
            if (Items == null || itemCount != this.Items.Length)
            {
                GridViewItem[] nItems = new GridViewItem[RowCount * ColumnCount];
                for (int i = 0; i < RowCount; i++)
                {
                    for (int j = 0; j < ColumnCount; j++)
                    {
                        int idx = i * ColumnCount + j;
                        nItems[idx] = new GridViewItem(idx, i, j);
                        // New cells start disabled, so they raise no ItemClick until enabled.
                        nItems[idx].Enable = false;
                        nItems[idx].Padding = new Padding(0, 0, 0, 0);
                        nItems[idx].TextAlign = ContentAlignment.MiddleCenter;
                        basex = j * ItemWidth;
                        y = i * ItemHeight;
                        nItems[idx].rect = new RectangleF((float)basex, (float)y, (float)ItemWidth, (float)ItemHeight);
                    }
                }
                this.Items = nItems;
            }
            else
            {
                for (int i = 0; i < RowCount; i++)
                {
                    for (int j = 0; j < ColumnCount; j++)
                    {
                        int idx = i * ColumnCount + j;
                        var nItem = this.Items[idx];
                        basex = j * ItemWidth;
                        y = i * ItemHeight;
                        // Each existing cell is flagged Dirty and its rectangle replaced to match
                        // the new size.
                        nItem.Dirty = true;
                        nItem.rect = new RectangleF((float)basex, (float)y, (float)ItemWidth, (float)ItemHeight);
                    }
                }
            }


            this.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
