/*
 * Draws a horizontal strip of menu items over a vertical gradient background, highlights the item
 * under the mouse and raises ItemClick with the clicked item's Command. RemakeChartRect turns the
 * menus array, sorted by No, into one Rectangle per item, placing each item either from the left
 * edge or from the right edge. That rects array is shared state: OnPaint, OnMouseMove and
 * OnMouseClick all index it by position in the same No-sorted order, so it must be rebuilt
 * whenever the items, their widths, the gap, the padding or the size change. Save uses reflection
 * to write every public property in the "arFrame" category, plus every getter of each item, into
 * an XML file. Load reads the file back into this control's own arFrame properties that have a
 * setter, converting the text with getValueFromString.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace arFrame.Control
{
    /// <summary>
    /// Geometry, colors and hover state live in private fields. Most property setters call
    /// Invalidate. The setters that change item size or spacing call RemakeChartRect first, so the
    /// next paint uses the new layout.
    /// </summary>
    public class MenuControl : System.Windows.Forms.Control
    {
        /// <summary>
        /// 사각형의 그려지는 넓이
        /// </summary>
        int bordersize = 0;

        /// <summary>
        /// 내부에 표시되는 메뉴의 테두리 굵기
        /// </summary>
        int menubordersize = 1;
        /// <summary>
        /// 메뉴 넓이
        /// </summary>
        int menuwidth = 100;

        /// <summary>
        /// 메뉴 사이 여백
        /// </summary>
        int menugap = 5;

        /// <summary>
        /// 내부 여백
        /// </summary>
        Padding padding = new Padding(3, 3, 3, 3);

        /// <summary>
        /// 배경색
        /// </summary>
        Color backcolor = Color.White;

        /// <summary>
        /// 배경색2
        /// </summary>
        Color backcolor2 = Color.Gainsboro;

        /// <summary>
        /// 테두리색
        /// </summary>
        Color bordercolor = Color.Black;

        /// <summary>
        /// 메뉴 배경색 사용여부
        /// </summary>
        bool enablemenubakcolor = false;

        /// <summary>
        /// 메뉴 테두리 사용여부
        /// </summary>
        bool enablemenuborder = false;

        /// <summary>
        /// When true and an item has an image, its text is drawn just right of the image and
        /// vertically centred on it, and the item's TextAlign is ignored.
        /// </summary>
        bool textattachtoimage = true;

        /// <summary>
        /// 각 메뉴가 배치된 크기
        /// </summary>
        Rectangle[] rects = null;

        /// <summary>
        /// 마우스 오버로 표시될 메뉴 번호(idx)
        /// </summary>
        int mouseOverItemIndex = -1;

        /// <summary>
        /// Only created by InitializeComponent and released in Dispose; nothing is added to it in
        /// this control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 메뉴 목록
        /// </summary>
        [Category("arFrame")]
        [DisplayName("메뉴")]
        public MenuItem[] menus { get; set; }

        /// <summary>
        /// 그려지는 사각형의 굵기를 정합니다
        /// </summary>
        [Category("arFrame")]
        [DisplayName("테두리 굵기")]
        public int BorderSize
        {
            get
            {
                return bordersize;
            }

            set
            {
                bordersize = value;
                // Invalidate only queues a repaint. OnPaint reads BorderSize to decide whether to
                // draw the outer frame at all, and a value of 0 or less skips the frame.
                Invalidate();
            }
        }

        /// <summary>
        /// 내부에 표시되는 메뉴 각각의 테두리 굵기를 정합니다
        /// </summary>
        [Category("arFrame")]
        [DisplayName("메뉴 테두리 굵기")]
        public int MenuBorderSize
        {
            get
            {
                return menubordersize;
            }

            set
            {
                menubordersize = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 표시할 개별 메뉴의 넓이(height 고정)
        /// </summary>
        [Category("arFrame")]
        [DisplayName("메뉴 너비")]
        public int MenuWidth
        {
            get
            {
                return menuwidth;
            }

            set
            {
                // The control-wide width applies only to items whose own MenuWidth is not
                // positive. The rectangles are rebuilt before invalidating so the queued paint
                // sees the new widths.
                menuwidth = value;
                RemakeChartRect();
                Invalidate();
            }
        }

        /// <summary>
        /// 메뉴 각각의 여백
        /// </summary>
        [Category("arFrame")]
        [DisplayName("메뉴 간격")]
        public int MenuGap
        {
            get
            {
                return menugap;
            }

            set
            {
                // The gap is added once per earlier item on the same side. With a gap of 5, the
                // third left item is shifted 10 pixels beyond the sum of the two widths before it.
                menugap = value;
                RemakeChartRect();
                Invalidate();
            }
        }

        /// <summary>
        /// 메뉴 별 배경색 사용 여부
        /// </summary>
        [Category("arFrame")]
        [DisplayName("기능-메뉴별 배경색")]
        public bool EnableMenuBackColor
        {
            get
            {
                return enablemenubakcolor;
            }

            set
            {
                enablemenubakcolor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 메뉴 별 테두리 사용 여부
        /// </summary>
        [Category("arFrame")]
        [DisplayName("기능-메뉴별 테두리")]
        public bool EnableMenuBorder
        {
            get
            {
                return enablemenuborder;
            }

            set
            {
                enablemenuborder = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 이미지를 그린 후 글자를 그릴지 or 이미지<>설정된 위치에 글자를 그릴지
        /// </summary>
        [Category("arFrame")]
        [DisplayName("글자를 이미지 다음에 표시")]
        [Description("이미지가 있는 경우 해당 이미지 옆에 글자를 붙입니다")]
        public bool TextAttachToImage
        {
            get
            {
                return textattachtoimage;
            }

            set
            {
                textattachtoimage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 개별 메뉴의 이미지(값은 MenuItem class에서 지정되지만 원활한 사용을 위해 여기서 다시 정의 최우선)
        /// </summary>
        [Category("arFrame")]
        [DisplayName("이미지 표시 여백(좌,상)")]
        public Point ImagePadding
        {
            // Used for an item only when that item's own ImagePadding is (0,0). There is no
            // Invalidate here, so a change shows on the next repaint.
            get; set;
        }

        /// <summary>
        /// 개별 메뉴의 이미지(값은 MenuItem class에서 지정되지만 원활한 사용을 위해 여기서 다시 정의 최우선)
        /// </summary>
        [Category("arFrame")]
        [DisplayName("이미지 표시 크기(너비,높이)")]
        public Size ImageSize
        {
            // The default is 24x24 from the constructor. It is replaced per item only when both of
            // that item's ImageSize dimensions are nonzero, and it is also the size used for the
            // alignment offsets in OnPaint.
            get; set;
        }
        [Category("arFrame")]
        [DisplayName("색상-테두리")]
        public Color BorderColor
        {
            get
            {
                return bordercolor;
            }

            set
            {
                bordercolor = value;
                Invalidate();
            }
        }


        #region 외형

        /// <summary>
        /// 내부 여백
        /// </summary>
        [Category("arFrame")]
        [DisplayName("내부 여백")]
        public new Padding Padding
        {
            get
            {
                return padding;
            }

            // Padding shrinks the item height and shifts every x, so the rects are rebuilt. This
            // property hides Control.Padding, so the base value is never used for layout.
            set
            {
                padding = value;
                RemakeChartRect();
                Invalidate();
            }
        }

        /// <summary>
        /// The value is kept in the backcolor field rather than passed to the base control. It
        /// serves as the top colour of the background gradient in OnPaint.
        /// </summary>
        [Category("arFrame")]
        [DisplayName("색상-배경1")]
        public override Color BackColor
        {
            get
            {
                return backcolor;
            }

            set
            {
                backcolor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The bottom colour of the vertical background gradient.
        /// </summary>
        [Category("arFrame")]
        [DisplayName("색상-배경2")]
        public Color BackColor2
        {
            get
            {
                return backcolor2;
            }

            set
            {
                backcolor2 = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The value passes straight through to the base control. The override exists so the
        /// property carries the arFrame category, which makes Save write it and Load restore it.
        /// </summary>
        [Category("arFrame")]
        [DisplayName("색상-글자")]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }

            set
            {
                base.ForeColor = value;
            }
        }
        #endregion 외형

        public MenuControl()
        {
            InitializeComponent();
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together make OnPaint the
            // only drawing path and buffer it, and ResizeRedraw repaints on every resize. A
            // MinimumSize with a zero width or height is replaced by 100x50 below.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            // These are the control-wide image defaults that items fall back to when their own
            // padding is (0,0) or their size is incomplete.
            this.ImagePadding = new Point(0, 0);
            this.ImageSize = new Size(24, 24);
            //minimum size .. 
            if (MinimumSize.Width == 0 || MinimumSize.Height == 0) MinimumSize = new Size(100, 50);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Item heights and right-side positions depend on DisplayRectangle, so every size
            // change rebuilds the rectangles.
            RemakeChartRect();
        }

        /// <summary>
        /// 메뉴 아이템 클릭 시 발생
        /// </summary>
        public event EventHandler<MenuEventArgs> ItemClick;

        /// <summary>
        /// Hit-tests the click against rects. The rectangle's position is then mapped back to the
        /// item, because rects follow the No-sorted order rather than the order of the menus array.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // With no items there are no rectangles, so there is nothing to test.
            if (menus == null || menus.Length < 1) return;
            for (int m = 0; m < menus.Length; m++)
            {
                // rects[m] is the m-th item after sorting by No, so m here is a sorted position
                // and not an index into menus.
                Rectangle r1 = rects[m];
                if (r1.Contains(e.Location))
                {
                    // OrderBy is stable, so items with equal No keep their array order, exactly as
                    // in RemakeChartRect and OnPaint. ElementAt(m) therefore returns the item that
                    // owns rects[m].
                    var menu = (from t in menus orderby t.No select t).ElementAt(m);
                    // A disabled item, or a control with no handler, produces no event. The loop
                    // still stops at the first rectangle hit.
                    if (menu.Enable && ItemClick != null)
                        ItemClick(this, new MenuEventArgs(menu.Command, m));
                    return;
                }
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // -1 means no item is hovered, which clears the highlight and turns the cursor back to
            // an arrow on the next paint.
            mouseOverItemIndex = -1;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (menus == null || menus.Length < 1)
            {
                mouseOverItemIndex = -1;
            }
            else
            {
                for (int m = 0; m < menus.Length; m++)
                {
                    Rectangle r1 = rects[m];
                    if (r1.Contains(e.Location))
                    {
                        // The control repaints only when the hovered position changes, not on
                        // every mouse move inside the same item.
                        if (m != mouseOverItemIndex)
                        {
                            mouseOverItemIndex = m;
                            Invalidate();
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Paints in layers: the background gradient, the optional frame, and then for each item in
        /// No order its fill, image, border and text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            //배경 바탕색 및 테두리
            using (var bi = new LinearGradientBrush(this.DisplayRectangle
                , this.BackColor
                , this.BackColor2
                , LinearGradientMode.Vertical))
            {
                // The gradient runs from BackColor at the top to BackColor2 at the bottom.
                pe.Graphics.FillRectangle(bi, this.DisplayRectangle);
            }
            if (this.BorderSize > 0)
            {
                using (Pen p0 = new Pen(this.BorderColor, this.BorderSize))
                {
                    // The width and height are reduced by 1 because DrawRectangle includes the
                    // right and bottom edge pixels, which would otherwise fall outside the client
                    // area.
                    pe.Graphics.DrawRectangle(p0
                        , DisplayRectangle.Left
                        , DisplayRectangle.Top
                        , DisplayRectangle.Width - 1
                        , DisplayRectangle.Height - 1);
                }
            }
            // The cursor is chosen during painting, so it changes only after a hover change has
            // triggered Invalidate.
            if (mouseOverItemIndex == -1)
                Cursor = Cursors.Arrow;
            else
                Cursor = Cursors.Hand;

            // The layout is built lazily on the first paint, or after RemakeChartRect found no
            // items.
            if (rects == null) RemakeChartRect();
            if (rects != null && rects.Length > 0)
            {
                // One StringFormat is reused for every item. Its alignments are overwritten per
                // item in the non-attached branch, and it is disposed after the loop.
                StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
                //numbers 순으로 정렬한다
                var sortedMenus = from t in menus orderby t.No select t;
                // i is the sorted position. It indexes rects and is compared with
                // mouseOverItemIndex, so it must advance exactly once per item.
                int i = 0;
                foreach (var m in sortedMenus)
                {
                    Rectangle r1 = rects[i];

                    //background color or gradient
                    if (mouseOverItemIndex == i)
                    {
                        // The hovered item gets a fixed, semi-transparent blue gradient (alpha
                        // 100) instead of its own colours.
                        using (var b1 = new LinearGradientBrush(r1
                            , Color.FromArgb(100, Color.LightSkyBlue)
                            , Color.FromArgb(100, Color.DeepSkyBlue)
                            , LinearGradientMode.Vertical))
                        {
                            pe.Graphics.FillRectangle(b1, r1);
                        }
                    }
                    else
                    {
                        // An item's own gradient is drawn only when the feature is on and neither
                        // of its colours is Color.Transparent. Otherwise the control background
                        // shows through.
                        if (this.EnableMenuBackColor && m.BackColor != Color.Transparent && m.BackColor2 != Color.Transparent)
                        {
                            using (var b1 = new LinearGradientBrush(r1, m.BackColor, m.BackColor2
                                , LinearGradientMode.Vertical))
                            {
                                pe.Graphics.FillRectangle(b1, r1);
                            }
                        }
                    }
                    //초기화
                    int imgX = 0, imgY = 0, imgW = 0, imgH = 0;
                    //이미지 먼저 그리자
                    if (m.Image != null)
                    {
                        // Image placement starts at the item's top-left corner. The alignment
                        // branches below then add DisplayRectangle offsets. Example: with
                        // r1=(3,3,100,44), a 24x24 image, MiddleCenter and a DisplayRectangle at
                        // (0,0), imgY=3+(44-24)/2=13 and imgX=3+(100-24)/2=41.
                        imgX = r1.Left;
                        imgY = r1.Top;
                        imgW = ImageSize.Width;
                        imgH = ImageSize.Height;
                        //세로정렬 방식
                        if (m.ImageAlign == ContentAlignment.BottomCenter
                            || m.ImageAlign == ContentAlignment.BottomLeft
                            || m.ImageAlign == ContentAlignment.BottomRight) imgY += this.DisplayRectangle.Top + r1.Height - imgH;
                        else if (m.ImageAlign == ContentAlignment.MiddleCenter
                            || m.ImageAlign == ContentAlignment.MiddleLeft
                            || m.ImageAlign == ContentAlignment.MiddleRight) imgY += (int)(this.DisplayRectangle.Top + (r1.Height - imgH) / 2.0);
                        else if (m.ImageAlign == ContentAlignment.TopCenter
                            || m.ImageAlign == ContentAlignment.TopLeft
                            || m.ImageAlign == ContentAlignment.TopRight) imgY += this.DisplayRectangle.Top;
                        ///가로정렬
                        if (m.ImageAlign == ContentAlignment.BottomCenter
                            || m.ImageAlign == ContentAlignment.MiddleCenter
                            || m.ImageAlign == ContentAlignment.TopCenter) imgX += (int)(this.DisplayRectangle.Left + (r1.Width - imgW) / 2.0);
                        else if (m.ImageAlign == ContentAlignment.BottomLeft
                            || m.ImageAlign == ContentAlignment.MiddleLeft
                            || m.ImageAlign == ContentAlignment.TopLeft) imgX += this.DisplayRectangle.Left;
                        else if (m.ImageAlign == ContentAlignment.BottomRight
                            || m.ImageAlign == ContentAlignment.MiddleRight
                            || m.ImageAlign == ContentAlignment.TopRight) imgX += this.DisplayRectangle.Left + r1.Width - imgW;
                        //이미지 여백, 기본 이미지 여백(control)
                        if (m.ImagePadding.X != 0 || m.ImagePadding.Y != 0)
                        {
                            // Item padding wins whenever either of its coordinates is nonzero. For
                            // example, an item padding of (2,0) is used as is, while (0,0) falls
                            // back to the control's ImagePadding.
                            imgX += m.ImagePadding.X;
                            imgY += m.ImagePadding.Y;
                        }
                        else
                        {
                            imgX += this.ImagePadding.X;
                            imgY += this.ImagePadding.Y;
                        }
                        //이미지 크기가 정해져있지 않은 경우 기본 이미지 크기(control)
                        if (m.ImageSize.Width != 0 && m.ImageSize.Height != 0)
                        {
                            // Both dimensions must be nonzero for the item size to apply. For
                            // example, a size of (32,0) keeps the control's ImageSize.
                            imgW = m.ImageSize.Width;
                            imgH = m.ImageSize.Height;
                        }
                        // The image is stretched to the chosen width and height, whatever its own
                        // pixel size.
                        pe.Graphics.DrawImage(m.Image, new Rectangle(imgX, imgY, imgW, imgH));
                    }
                    //border
                    if (mouseOverItemIndex == i)
                    {
                        // The hover border is a 1-pixel DeepSkyBlue rectangle and takes the place
                        // of the item border.
                        using (Pen p1 = new Pen(Color.DeepSkyBlue))
                        {
                            pe.Graphics.DrawRectangle(p1, r1);
                        }
                    }
                    else
                    {
                        // An item border needs both the feature flag and a positive
                        // MenuBorderSize. Its colour comes from the item, and its width comes from
                        // the control.
                        if (this.EnableMenuBorder && this.MenuBorderSize > 0)
                        {
                            using (Pen p1 = new Pen(m.BorderColor, this.MenuBorderSize))
                            {
                                pe.Graphics.DrawRectangle(p1, r1);
                            }
                        }
                    }

                    // Attached text depends on imgX, imgY, imgW and imgH computed above. Without
                    // an image those stay 0, which is why this branch also requires m.Image.
                    if (m.Image != null && this.TextAttachToImage)
                    {//text
                        // The text height is measured so the text can be centred on the image
                        // height.
                        var msz = pe.Graphics.MeasureString(m.Text, this.Font);
                        using (var b2 = new SolidBrush(m.ForeColor))
                        {
                            // The text is placed one pixel right of the image and centred on it.
                            // Example: with imgX=41, imgW=24, imgY=13, imgH=24 and a text height
                            // of 15, the text is drawn at (66, 17.5).
                            pe.Graphics.DrawString(m.Text, this.Font, b2
                                , imgX + imgW + 1
                                , imgY + (float)(imgH - msz.Height) / 2);
                        }
                    }
                    else
                    {
                        //text
                        if (m.TextAlign == ContentAlignment.BottomCenter
                        || m.TextAlign == ContentAlignment.BottomLeft
                        || m.TextAlign == ContentAlignment.BottomRight) sf.LineAlignment = StringAlignment.Far;
                        else if (m.TextAlign == ContentAlignment.MiddleCenter
                            || m.TextAlign == ContentAlignment.MiddleLeft
                            || m.TextAlign == ContentAlignment.MiddleRight) sf.LineAlignment = StringAlignment.Center;
                        else if (m.TextAlign == ContentAlignment.TopCenter
                            || m.TextAlign == ContentAlignment.TopLeft
                            || m.TextAlign == ContentAlignment.TopRight) sf.LineAlignment = StringAlignment.Near;
                        ///가로정렬
                        if (m.TextAlign == ContentAlignment.BottomCenter
                            || m.TextAlign == ContentAlignment.MiddleCenter
                            || m.TextAlign == ContentAlignment.TopCenter) sf.Alignment = StringAlignment.Center;
                        else if (m.TextAlign == ContentAlignment.BottomLeft
                            || m.TextAlign == ContentAlignment.MiddleLeft
                            || m.TextAlign == ContentAlignment.TopLeft) sf.Alignment = StringAlignment.Near;
                        else if (m.TextAlign == ContentAlignment.BottomRight
                            || m.TextAlign == ContentAlignment.MiddleRight
                            || m.TextAlign == ContentAlignment.TopRight) sf.Alignment = StringAlignment.Far;
                        // The text is drawn inside the item rectangle with the alignment set
                        // above. NoClip lets text longer than the rectangle spill past its edges.
                        using (var b2 = new SolidBrush(m.ForeColor))
                        {
                            pe.Graphics.DrawString(m.Text, this.Font, b2, r1, sf);
                        }
                    }
                    // This keeps i aligned with rects and with the hover index for the next item.
                    i++;
                }//각 메뉴 표시
                // Releases the StringFormat shared by every item in the loop above.
                sf.Dispose();
            }
        }//end of OnPaint

        /// <summary>
        /// Copies appearance and the menus reference, so both controls share the same MenuItem
        /// objects. Some fields are assigned directly; Padding is set through its property after
        /// the menus, width and gap, so the target's layout is rebuilt from all of them.
        /// </summary>
        public void copyTo(MenuControl ctl)
        {
            ctl.backcolor = this.backcolor;
            ctl.backcolor2 = this.BackColor2;
            ctl.menuwidth = this.menuwidth;
            ctl.menugap = this.menugap;
            // Only the array reference is copied, so items added to or changed in one control's
            // array appear in the other too.
            ctl.menus = this.menus;
            ctl.menubordersize = this.menubordersize;
            ctl.Padding = this.padding;
            ctl.ForeColor = this.ForeColor;
            ctl.Font = this.Font;
            ctl.EnableMenuBackColor = this.EnableMenuBackColor;
            ctl.EnableMenuBorder = this.EnableMenuBorder;
            ctl.ImagePadding = this.ImagePadding;
            ctl.ImageSize = this.ImageSize;
            ctl.TextAttachToImage = this.TextAttachToImage;

            // These two fields are assigned without Invalidate. The earlier property setters on
            // the target have already queued a repaint, and that paint reads these values.
            ctl.bordercolor = this.bordercolor;
            ctl.bordersize = this.bordersize;
        }

        /// <summary>
        /// Library XML 파일을 생성하고 파일로 저장 .. List 설정은 Category가 arFrame인 것을 지원\n
        /// TypeConverter를 상속받은 특정 객체들은 해당 타입 생성자에서 문자열로 만들고 Convert class로 다시 변환\n
        /// image는 base64 문자열로 저장
        /// </summary>
        /// <param name="File"></param>
        public void Save(string File)
        {
            // Builds a minimal document, an XML declaration and an empty root element stamped with
            // the current time, which is then written to disk and reloaded so XmlDocument has a
            // root to append to.
            StringBuilder st = new StringBuilder();
            st.AppendLine(@"<?xml version='1.0' encoding='UTF-8'?>");
            st.AppendLine("<zenvimex create='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'> ");
            st.AppendLine(@"</zenvimex>");

            // Any existing file is replaced. The single quotes in the template become double
            // quotes, so the declaration is written as version="1.0".
            if (System.IO.File.Exists(File)) System.IO.File.Delete(File);
            System.IO.File.WriteAllText(File,
                st.ToString().Replace('\'', '\"'),
                Encoding.UTF8);

            //to xml
            XmlDocument doc = new XmlDocument();
            // The skeleton is loaded back from disk, so its declaration and root attribute stay in
            // the saved output.
            doc.Load(File);
            XmlElement root = doc.DocumentElement;
            #region 기본 정보
            //추가 정보를 모두 가져옵니다
            foreach (MethodInfo m in this.GetType().GetMethods())
            {
                // Every public getter, inherited ones included, is considered. Only those whose
                // property is in the arFrame category survive the category filter below.
                string name = m.Name.ToLower();
                if (!name.StartsWith("get_")) continue;
                if (name == "get_menus") continue;//별도 저장
                // Substring(4) strips the "get_" prefix but keeps the original casing, so the
                // element name matches the property name that Load looks up.
                PropertyInfo p = this.GetType().GetProperty(m.Name.Substring(4));
                if (p != null)
                {
                    string category = this.GetCategoryName(p);
                    // GetCategoryName returns "" when there is no attribute, so the comparison
                    // never sees null. The match is case-insensitive.
                    if (category.ToLower() != "arframe") continue;
                    var value = m.Invoke(this, null);
                    //xml 만들기
                    XmlElement attr_ = doc.CreateElement(p.Name);
                    // Each value becomes the text of a child element of the root named after the
                    // property, for example <MenuGap>5</MenuGap>.
                    attr_.InnerText = this.getValueString(m, value);
                    root.AppendChild(attr_);
                }
            }
            #endregion
            #region 번호, 이미지, 타이틀 클래스 구분
            // Items are written in No order and need menus to be non-null here. Unlike the
            // control, every public getter of an item is saved, with no category filter.
            foreach (MenuItem w in menus.OrderBy(t => t.No))
            {
                //기본 XML 생성
                XmlElement node = doc.CreateElement("Item");
                // No is stored as an attribute of the Item element rather than as a child element,
                // which is why get_no is skipped below.
                XmlAttribute ID = doc.CreateAttribute("No");
                ID.Value = w.No.ToString();
                node.Attributes.Append(ID);
                //추가 정보를 모두 가져옵니다
                foreach (MethodInfo m in w.GetType().GetMethods())
                {
                    string name = m.Name.ToLower();
                    if (!name.StartsWith("get_")) continue;
                    if (name == "get_no") continue;//별도 생성한 내용
                    var value = m.Invoke(w, null);                
                    //xml 생성하기
                    XmlElement attr_ = doc.CreateElement(m.Name.Substring(4));
                    attr_.InnerText = this.getValueString(m, value);
                    node.AppendChild(attr_);
                }
                root.AppendChild(node);
            }
            #endregion
            // Overwrites the skeleton file with the full document.
            doc.Save(File);
        }//end of Save

        public void Load(string File)
        {
            // A missing file leaves the control unchanged.
            if (!System.IO.File.Exists(File)) return;
            XmlDocument doc = new XmlDocument();
            // With no resolver, any DTDs or external entities referenced in the file are not
            // fetched during Load.
            doc.XmlResolver = null;
            doc.Load(File);
            XmlElement root = doc.DocumentElement;
            #region 기본 속성 불러오기
            //추가 정보를 모두 가져옵니다
            foreach (MethodInfo m in this.GetType().GetMethods())
            {
                string name = m.Name.ToLower();
                if (!name.StartsWith("get_")) continue;
                if (name == "get_menus") continue;//별도 저장
                // This name is used both to find the setter and to find the matching child element
                // written by Save.
                string tag = m.Name.Substring(4);
                PropertyInfo p = this.GetType().GetProperty(tag);
                if (p != null)
                {
                    string category = this.GetCategoryName(p);
                    if (category.ToLower() != "arframe") continue;
                    // Read-only properties are skipped even if the file holds a value for them.
                    MethodInfo n = this.GetType().GetMethod("set_" + tag);
                    if (n == null) continue;//set property가 없는 경우
                    // SelectSingleNode(tag) matches only a direct child of the root with that
                    // exact name. A property absent from the file keeps its current value.
                    XmlNode node = root.SelectSingleNode(tag);
                    if (node != null)
                    {
                        string str = node.InnerText;
                        // The target type is the getter's return type, which is the same type that
                        // getValueString used when writing.
                        object value = getValueFromString(m.ReturnType, str);
                        // Going through the setter runs its side effects, so Invalidate and
                        // RemakeChartRect fire as each value is applied.
                        n.Invoke(this, new object[] { value });//값 적용
                    }
                }
            }
            #endregion
        }//end of Load

        //쓰기 - get xml string from object
        private string getValueString(MethodInfo m, object value)
        {
            // A null value is written as an empty element.
            string itemValue = "";
            if (value == null) return itemValue;
            // Colours are stored as a signed ARGB integer. For example, opaque white (0xFFFFFFFF)
            // is written as "-1".
            if (m.ReturnType == typeof(Color))
                itemValue = ((Color)value).ToArgb().ToString();
            else if (m.ReturnType == typeof(Rectangle))
            {
                var rc = (Rectangle)value;
                // The Rectangle, RectangleF, Point, PointF, Size and SizeF formats all join their
                // components with ';', which getValueFromString splits again.
                itemValue = string.Format("{0};{1};{2};{3}", rc.Left, rc.Top, rc.Width, rc.Height);
            }
            else if (m.ReturnType == typeof(RectangleF))
            {
                var rc = (RectangleF)value;
                itemValue = string.Format("{0};{1};{2};{3}", rc.Left, rc.Top, rc.Width, rc.Height);
            }
            else if (m.ReturnType == typeof(bool))
                itemValue = ((bool)value) ? "1" : "0";
            else if (m.ReturnType == typeof(Point))
            {
                var pt = (Point)value;
                itemValue = string.Format("{0};{1}", pt.X, pt.Y);
            }
            else if (m.ReturnType == typeof(PointF))
            {
                var pt = (PointF)value;
                itemValue = string.Format("{0};{1}", pt.X, pt.Y);
            }
            else if (m.ReturnType == typeof(Size))
            {
                var sz = (Size)value;
                itemValue = string.Format("{0};{1}", sz.Width, sz.Height);
            }
            else if (m.ReturnType == typeof(SizeF))
            {
                var sz = (SizeF)value;
                itemValue = string.Format("{0};{1}", sz.Width, sz.Height);
            }
            else if (m.ReturnType == typeof(Bitmap))
            {
                // Bitmaps are encoded as BMP bytes, then Base64, so they fit in an element's text.
                // The match is on the exact Bitmap type only.
                var img_ = (Bitmap)value;
                MemoryStream ms = new MemoryStream();
                img_.Save(ms, ImageFormat.Bmp);
                byte[] imgBytes = ms.ToArray();
                itemValue = Convert.ToBase64String(imgBytes);
            }
            else if (m.ReturnType == typeof(Padding))
            {
                // The order is Left;Top;Right;Bottom, which is the same order the Padding
                // constructor takes when the value is read back.
                var p = (Padding)value;
                itemValue = string.Format("{0};{1};{2};{3}", p.Left, p.Top, p.Right, p.Bottom);
            }
            else
                itemValue = value.ToString();
            return itemValue;
        }//end of getValueString

        /// <summary>
        /// 저장된 XML 문자열로부터 Object 불러오기 (Only Property)
        /// </summary>
        /// <param name="ReturnType"></param>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private object getValueFromString(Type ReturnType, string strValue)
        {
            // Mirrors getValueString type by type. Malformed text makes the corresponding Parse
            // call throw.
            if (ReturnType == typeof(Color))
            {
                // This reverses ToArgb. For example, "-1" becomes opaque white.
                int cid = int.Parse(strValue);
                return Color.FromArgb(cid);
            }
            else if (ReturnType == typeof(Rectangle))
            {
                string[] ans = strValue.Split(';');
                int x = int.Parse(ans[0]);
                int y = int.Parse(ans[1]);
                int w = int.Parse(ans[2]);
                int h = int.Parse(ans[3]);
                return new Rectangle(x, y, w, h);
            }
            else if (ReturnType == typeof(RectangleF))
            {
                string[] ans = strValue.Split(';');
                float x = float.Parse(ans[0]);
                float y = float.Parse(ans[1]);
                float w = float.Parse(ans[2]);
                float h = float.Parse(ans[3]);
                return new RectangleF(x, y, w, h);
            }
            else if (ReturnType == typeof(bool))
            {
                // Only the exact text "1" is true. Anything else, including "true", reads as
                // false.
                return strValue == "1";
            }
            else if (ReturnType == typeof(Point))
            {
                string[] ans = strValue.Split(';');
                int x = int.Parse(ans[0]);
                int y = int.Parse(ans[1]);
                return new Point(x, y);
            }
            else if (ReturnType == typeof(PointF))
            {
                string[] ans = strValue.Split(';');
                float x = float.Parse(ans[0]);
                float y = float.Parse(ans[1]);
                return new PointF(x, y);
            }
            else if (ReturnType == typeof(Size))
            {
                string[] ans = strValue.Split(';');
                int x = int.Parse(ans[0]);
                int y = int.Parse(ans[1]);
                return new Size(x, y);
            }
            else if (ReturnType == typeof(SizeF))
            {
                string[] ans = strValue.Split(';');
                float x = float.Parse(ans[0]);
                float y = float.Parse(ans[1]);
                return new SizeF(x, y);
            }
            else if (ReturnType == typeof(Bitmap))
            {
                // The Base64 text is decoded back into the BMP bytes written by getValueString.
                byte[] data = Convert.FromBase64String(strValue);
                Bitmap bm = null;
                using (MemoryStream ms = new MemoryStream(data))
                {
                    bm = new Bitmap(ms);
                }
                return bm;
            }
            else if (ReturnType == typeof(Padding))
            {
                string[] ans = strValue.Split(';');
                int x = int.Parse(ans[0]);
                int y = int.Parse(ans[1]);
                int z = int.Parse(ans[2]);
                int w = int.Parse(ans[3]);
                // The arguments are left, top, right and bottom, matching the order written by
                // getValueString.
                return new Padding(x, y, z, w);
            }
            //numbers
            else if (ReturnType == typeof(short))
                return short.Parse(strValue);
            else if (ReturnType == typeof(int))
                return int.Parse(strValue);
            else if (ReturnType == typeof(long))
                return long.Parse(strValue);
            else if (ReturnType == typeof(ushort))
                return ushort.Parse(strValue);
            else if (ReturnType == typeof(uint))
                return uint.Parse(strValue);
            // Any other type, such as string, gets the raw text back unchanged.
            return strValue;
        }//end of getValueFromString

        public string GetCategoryName(PropertyInfo m)
        {
            // Inherited attributes are included. The first CategoryAttribute found wins, and a
            // property without one gets "".
            CategoryAttribute cAttr = m.GetCustomAttributes(typeof(CategoryAttribute), true).FirstOrDefault() as CategoryAttribute;
            if (cAttr != null)
            {
                return cAttr.Category;
            }
            return "";
        }
        public string GetDisplayName(MethodInfo m)
        {
            // Returns the first DisplayNameAttribute on the given method, or "" when there is
            // none.
            DisplayNameAttribute cAttr = m.GetCustomAttributes(typeof(DisplayNameAttribute), true).FirstOrDefault() as DisplayNameAttribute;
            if (cAttr != null)
            {
                return cAttr.DisplayName;
            }
            return "";
        }

        /// <summary>
        /// 메뉴 이벤트 인수
        /// </summary>
        public class MenuEventArgs : EventArgs
        {
            /// <summary>
            /// 배정된 명령
            /// </summary>
            public string Command { get; set; }

            /// <summary>
            /// 이 메뉴의 index
            /// </summary>
            public int idx { get; set; }

            /// <summary>
            /// idx is the item's position in No-sorted order, as passed by OnMouseClick, not its
            /// index in the menus array.
            /// </summary>
            public MenuEventArgs(string cmd_, int idx_)
            {
                Command = cmd_;
                idx = idx_;
            }
        }

        /// <summary>
        /// Rect 재정의 - 클릭 및 Paint 에서 사용됨
        /// </summary>
        public void RemakeChartRect()
        {
            // Assigning menus does not call this method. rects must be rebuilt, or left null for
            // OnPaint to rebuild, before the new items are painted or hit-tested.
            rects = null;
            if (menus == null || menus.Length < 1) return;
            rects = new Rectangle[menus.Length];
            //각 메뉴별 정렬
            int cntLeft = 0, cntRight = 0, widthL = 0, widthR = 0, i = 0;
            // This is the same stable sort by No used in painting and clicking, so rects[i]
            // belongs to the i-th item in that order.
            MenuItem[] sortedMenus = (from t in menus orderby t.No select t).ToArray();
            foreach (MenuItem m in sortedMenus)
            {
                int x, y, w, h;
                int mw = this.MenuWidth;
                // A positive per-item width overrides MenuWidth.
                if (m.MenuWidth > 0) mw = m.MenuWidth;
                w = mw;
                // Every item fills the height between the top and bottom padding. For example, a
                // height of 50 with padding 3 gives 44.
                h = DisplayRectangle.Height - Padding.Top - Padding.Bottom;
                if (m.isRightMenu)
                {
                    // Right items stack leftward from the right edge, with the first sorted item
                    // outermost. Example: Right=300, padding 3, widths 100 and gap 5 give x=197
                    // for the first and 300-3-100-100-5=92 for the second.
                    x = DisplayRectangle.Right - Padding.Right - widthR - mw - MenuGap * cntRight;
                    y = DisplayRectangle.Top + Padding.Top;
                    widthR += mw;
                    cntRight++;
                }
                else
                {
                    // Left items stack rightward. Example: Left=0, padding 3, widths 100 and gap 5
                    // give x=3 for the first and 3+100+5=108 for the second.
                    x = DisplayRectangle.Left + Padding.Left + widthL + MenuGap * cntLeft;
                    y = DisplayRectangle.Top + Padding.Top;
                    widthL += mw;
                    cntLeft++;
                }
                // The i-th slot is filled in sorted order, and nothing here stops left and right
                // items from overlapping in a narrow control.
                rects[i] = new Rectangle(x, y, w, h);
                i++;
            }//end of foreach menus
        }//end of RemakeChartRect
    }//end of MenuControl
}
