/*
 * Holds the state of one item: its fixed index, text and alignment, its current and commanded
 * position with a display color, six state flags with six sub-rectangles, and a layout rectangle.
 * Items start enabled, dirty and centered, with position zero and an empty rectangle.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
namespace arFrame.Control
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MotITem
    {
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        public int idx { get; private set; }
        [Category("arFrame")]
        [DisplayName("Tag")]
        public string Tag { get; set; }
        [Category("arFrame")]
        [DisplayName("글자 정렬 방식")]
        public ContentAlignment TextAlign { get; set; }
        [Category("arFrame")]
        [DisplayName("글자 여백")]
        public Padding Padding { get; set; }
        [Category("arFrame")]
        [DisplayName("메뉴 사용여부")]
        [Description("활성화시 메뉴의 클릭이벤트가 발생하지 않습니다")]
        public bool Enable { get; set; }
        public string Text { get; set; }
        public bool Dirty { get; set; }
        public double Position { get; set; }
        public double PositionCmd { get; set; }
        public System.Drawing.Color PositionColor { get; set; }
        /// <summary>
        /// State and subRect each get six slots in the constructor and are paired by slot.
        /// </summary>
        public bool[] State;
        public Rectangle[] subRect = null;
        public RectangleF rect { get; set; }

        [Category("arFrame")]
        [DisplayName("번호")]
        public int No { get; set; }
        public MotITem(int idx_)
        {
            Dirty = true;
            PositionColor = Color.White;
            subRect = new Rectangle[6];
            // Stays empty until a layout assigns it.
            rect = RectangleF.Empty;
            Enable = true;
            idx = idx_;
            TextAlign = ContentAlignment.MiddleCenter;
            Padding = new Padding(0, 0, 0, 0);
            No = 0;
            Text = string.Empty;
            State = new bool[6];
            Position = 0;
            PositionCmd = 0;
        }
    }
    
}
