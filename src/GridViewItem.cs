using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace arFrame.Control
{
    /// <summary>
    /// GridView Cell Value를 가지는 class
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GridViewItem
    {
        /// <summary>
        /// 0 based row index; fixed at construction.
        /// </summary>
        public int row { get; private set; }

        /// <summary>
        /// 0 based column index
        /// </summary>
        public int col { get; private set; }

        /// <summary>
        /// Array Index
        /// </summary>
        public int idx { get; private set; }

        [Category("arFrame")]
        [DisplayName("Tag")]
        public string Tag
        {
            get;
            set;
        }

        [Category("arFrame")]
        [DisplayName("글자 정렬 방식")]
        public ContentAlignment TextAlign
        {
            get;
            set;
        }


        /// <summary>
        /// 글자 여백
        /// </summary>
        [Category("arFrame")]
        [DisplayName("글자 여백")]
        public Padding Padding
        {
            get;
            set;
        }

        /// <summary>
        /// 사용 여부로 선택불가하게 만듬
        /// </summary>
        [Category("arFrame")]
        [DisplayName("메뉴 사용여부")]
        [Description("활성화시 메뉴의 클릭이벤트가 발생하지 않습니다")]
        public bool Enable
        {
            get;
            set;
        }

        /// <summary>
        /// 첫번째 배경색
        /// </summary>
        public Color BackColor1
        {
            // Transparent by default. This is the first of the two background colours for the
            // cell.
            get;
            set;
        }

        /// <summary>
        /// 두번째 배경색
        /// </summary>
        public Color BackColor2
        {
            get;
            set;
        }

        /// <summary>
        /// 정보가 변경되었다는 걸 Control에 알림
        /// </summary>
        public bool Dirty
        {
            // Set to true at construction so the first layout or paint picks up the item.
            get;
            set;
        }

        /// <summary>
        /// Ctl.OnResize 이벤트 또는 Paint에서 재정의합니다
        /// </summary>
        public RectangleF rect
        {
            // Empty until the owning control computes the cell bounds.
            get;
            set;
        }

        /// <summary>
        /// 메뉴의 배열 순서 번호 (display 시 우선순위)
        /// </summary>
        [Category("arFrame")]
        [DisplayName("번호")]
        public int No
        {
            // Ordering key; duplicate values are allowed and keep no defined relative order.
            get;
            set;
        }


        /// <summary>
        /// GridViewItem constructor 
        /// </summary>
        /// <param name="idx_">Array index</param>
        /// <param name="_r">row를 0 based로 지정</param>
        /// <param name="_c">0 Based 열 번호</param>
        public GridViewItem(int idx_, int _r, int _c)
        {
            this.row = _r;
            this.col = _c;
            BackColor1 = Color.Transparent;
            BackColor2 = Color.Transparent;
            rect = RectangleF.Empty;
            Enable = true;
            idx = idx_;
            TextAlign = ContentAlignment.MiddleCenter;
            Padding = new Padding(0, 0, 0, 0);
            No = 0;
            Dirty = true;
        }
    }

}
