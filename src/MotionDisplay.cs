/*
 * Draws a grid of ColumnCount × RowCount motion cells, each backed by one MotITem. RemakeChartRect
 * keeps Items sized to the grid, gives each cell its rectangle inside the padded display area, and
 * marks it Dirty. While painting, drawItem splits each dirty cell into five header boxes and one
 * body box, then fills and labels them. Layout properties go through RemakeChartRect, and
 * appearance properties only repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace arFrame.Control
{
	public class MotionDisplay : System.Windows.Forms.Control
	{
		#region 인터페이스
		/// <summary>
		/// Replaced whenever its length stops matching the grid size; a matching array keeps its
		/// items and only their rectangles change.
		/// </summary>
		public MotITem[] Items = null;

		/// <summary>
		/// For example, 3 columns by 2 rows gives 6 cells.
		/// </summary>
		private int itemCount => _colcount * _rowcount;
		public new Font Font { get => base.Font; set { base.Font = value; Invalidate(); } }
		public Font HeaderFont { get => _headerfont; set { _headerfont = value; Invalidate(); } }
		public int HeaderHeight { get => _headerHeight; set { _headerHeight = value; RemakeChartRect(); Invalidate(); } }
		private Padding _padding;
		public new Padding Padding
		{
			get { return _padding; }
			set
			{
				_padding = value;
				RemakeChartRect();
				Invalidate();
			}
		}
		/// <summary>
		/// RemakeChartRect ends with Invalidate, so a change to the grid size also repaints.
		/// </summary>
		public int ColumnCount { get => _colcount; set { _colcount = value; ResetArray(); RemakeChartRect(); } }
		public int RowCount { get => _rowcount; set { _rowcount = value; ResetArray(); RemakeChartRect(); } }
		public int BorderSize { get => _bordersize; set { _bordersize = value; Invalidate(); } }
		public Color BorderColor { get => _bordercolor; set { _bordercolor = value; Invalidate(); } }
		public string PositionDisplayFormat { get => _postionformat; set { _postionformat = value; Invalidate(); } }
		public Color GridColor { get => _gridcolor; set { _gridcolor = value; Invalidate(); } }
		public new bool Enabled { get => base.Enabled; set { base.Enabled = value; Invalidate(); } }
		#endregion
		/// <summary>
		/// The index is the sub-box index: 0–4 are the header boxes, named in IndiName, and 5 is
		/// the body. colorB1 is the top of each vertical gradient and colorB2 the bottom.
		/// </summary>
		Color[] colorB1 = new Color[] { Color.MediumSeaGreen, Color.DeepSkyBlue, Color.Tomato, Color.Purple, Color.Tomato, Color.FromArgb(40, 40, 40) };
		Color[] colorB2 = new Color[] { Color.SeaGreen, Color.SteelBlue, Color.Red, Color.Indigo, Color.Red, Color.FromArgb(30, 30, 30) };
		/// <summary>
		/// Shared by every draw call, so drawItem resets both alignments before each DrawString.
		/// </summary>
		StringFormat sf = new StringFormat();
		string[] IndiName = new string[] { "INP", "ORG", "LIM", "HST", "ALM", "" };

		int _colcount = 3;
		int _rowcount = 2;
		Color _bordercolor = Color.Black;
		Color _gridcolor = Color.FromArgb(50, 50, 50);
		int _bordersize = 1;
		string _postionformat = "";
		int _headerHeight = 16;
		Font _headerfont = new Font("Consolas", 7);

		public MotionDisplay()
		{
			InitializeComponent();

			// Together these paint through OnPaint alone, off a back buffer, and repaint the whole
			// control on every resize.
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);


			sf.LineAlignment = StringAlignment.Center;
			sf.Alignment = StringAlignment.Center;
			ResetArray();
			// Applies a 100×50 floor only when a minimum size is not already set in both
			// dimensions.
			if (MinimumSize.Width == 0 || MinimumSize.Height == 0) MinimumSize = new Size(100, 50);
		}

		void ResetArray()
		{
		}

		//컨트롤 크기변경시
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			RemakeChartRect();
		}


		//크기값 리셋
		public void RemakeChartRect()
		{
			// Without a display area there is nothing to lay out.
			if (DisplayRectangle == Rectangle.Empty) return;
			Rectangle displayRect = new Rectangle(DisplayRectangle.Left + _padding.Left, DisplayRectangle.Top + _padding.Top,
				DisplayRectangle.Width - _padding.Left - _padding.Right, DisplayRectangle.Height - _padding.Top - _padding.Bottom);

			double l = 0;
			double t = 0;
			double w = 0;
			double h = 0;

			// For example, a 300×100 area with 3 columns and 2 rows gives w=100 and h=50, so cell
			// 5 (x=2, y=1) lands at (200, 50, 100, 50).
			w = displayRect.Width / (_colcount * 1d);
			h = displayRect.Height / (_rowcount * 1d);

			//Items 배열을 unit 수 설정
			if (Items == null || itemCount != Items.Length)
			{
				MotITem[] temp = new MotITem[RowCount * ColumnCount];
				for (int y = 0; y < RowCount; y++)
				{
					for (int x = 0; x < ColumnCount; x++)
					{
						// Index cells row by row: row y starts at y × ColumnCount.
						int idx = y * ColumnCount + x;

						temp[idx] = new MotITem(idx);
						// New cells start disabled, with zero padding and centered text.
						temp[idx].Enable = false;
						temp[idx].Padding = new Padding(0);
						temp[idx].TextAlign = ContentAlignment.MiddleCenter;

						l = displayRect.Left + x * w;
						t = displayRect.Top + y * h;
						temp[idx].rect = new RectangleF((float)l, (float)t, (float)w, (float)h);
						// Dirty makes drawItem rebuild the cell's sub-boxes from the new rectangle
						// on the next paint.
						temp[idx].Dirty = true;
					}
				}
				Items = temp;
			}
			else
			{
				for (int y = 0; y < RowCount; y++)
				{
					for (int x = 0; x < ColumnCount; x++)
					{
						int idx = y * ColumnCount + x;
						var curItem = Items[idx];

						l = displayRect.Left + x * w;
						t = displayRect.Top + y * h;
						curItem.rect = new RectangleF((float)l, (float)t, (float)w, (float)h);
						// Cells that already exist keep their settings but must rebuild their
						// sub-boxes after the size change.
						curItem.Dirty = true;
					}

				}
			}
			Invalidate();
		}

		//컨트롤 그리기
		protected override void OnPaint(PaintEventArgs pe)
		{
			using (var brush = new SolidBrush(BackColor))
			{
				pe.Graphics.FillRectangle(brush, DisplayRectangle);
			}

			if (Items == null)
			{
				pe.Graphics.DrawString("no items", Font, Brushes.Red, new PointF(100, 100));
				return;
			}

			// Ordering by No sets the paint order; cells with equal No keep their array order.
			var m = from t in Items orderby t.No select t;
			foreach (var j in m)
			{
				drawItem(j.idx, pe.Graphics);
			}

			if (BorderSize > 0)
			{
				using (var pen = new Pen(BorderColor, BorderSize))
				{
					// Subtracting 1 keeps the right and bottom edges of the border inside the
					// client area.
					pe.Graphics.DrawRectangle(pen,
						DisplayRectangle.Left, DisplayRectangle.Top,
						DisplayRectangle.Width - 1, DisplayRectangle.Height - 1);
				}
			}
		}


		//개별 차트를 컨트롤 그래픽에 그리기(차트인덱스)
		void drawItem(int itemIndex, Graphics g = null)
		{
			// With no Graphics passed in, a new one is created for the control; OnPaint always
			// supplies its own.
			if (g == null) g = CreateGraphics();
			//파라메터 확인
			MotITem chart = Items[itemIndex];
			// A cell with no rectangle, such as before the first layout, is skipped.
			if (chart.rect == Rectangle.Empty) return;

			RectangleF chartRect = chart.rect;

			string text = chart.Text;

			if (chart.Dirty)
			{
				// The header is split into five equal boxes HeaderHeight tall. For example, a
				// 100×50 cell gives 20-pixel boxes and a body 34 pixels tall when HeaderHeight is
				// 16. The int casts truncate fractional widths.
				double w = chartRect.Width / 5d;
				for (int i = 0; i < 5; i++)
				{
					chart.subRect[i] = new Rectangle((int)(i * w + chart.rect.Left), (int)chart.rect.Top, (int)w, HeaderHeight);
				}
				chart.Dirty = false;

				//나머지
				chart.subRect[5] = new Rectangle((int)chart.rect.Left, (int)(chart.rect.Top + HeaderHeight), (int)chartRect.Width, (int)chartRect.Height - HeaderHeight);
			}

			for (int i = 0; i < chart.subRect.Length; i++)
			{
				Color color1 = colorB1[i];
				Color color2 = colorB2[i];
				if (i < chart.subRect.Length - 1)
				{
					// A header box goes dark when the control is disabled, or when that item's
					// State flag is off outside the designer.
					if (!Enabled || (!chart.State[i] && !DesignMode))
					{
						color1 = Color.FromArgb(20, 20, 20);
						color2 = Color.FromArgb(50, 50, 50);
					}
				}
				Rectangle r = chart.subRect[i];
				using (LinearGradientBrush brush = new LinearGradientBrush(r, color1, color2, LinearGradientMode.Vertical))
				{
					g.FillRectangle(brush, r);
				}

				if (i < chart.subRect.Length - 1)
				{
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Center;
					g.DrawString(IndiName[i], HeaderFont, Brushes.White, r, sf);
				}
				else
				{
					sf.LineAlignment = StringAlignment.Center;
					// The body shows the position and, in brackets, the commanded position, both
					// with PositionDisplayFormat and right-aligned.
					sf.Alignment = StringAlignment.Far;
					using (var brush = new SolidBrush(chart.PositionColor))
					{
						g.DrawString($"{chart.Position.ToString(PositionDisplayFormat)} [{chart.PositionCmd.ToString(PositionDisplayFormat)}] ", Font, brush, r, sf);
					}
				}
			}
			// Draws a grid-colored divider along the right edge of every box.
			for (int i = 0; i < chart.subRect.Length; i++)
			{
				var cRect = chart.subRect[i];
				//다음 사각형들의 선굿기(구분선)
				int x1 = cRect.Right;
				int y1 = cRect.Top;
				int x2 = cRect.Right;
				int y2 = cRect.Bottom;
				using (var pen = new Pen(GridColor))
				{
					g.DrawLine(pen, x1, y1, x2, y2);
				}
			}
			//마지막 사각형 선긋기
			Rectangle groupRect = chart.subRect[chart.subRect.Length - 1];
			using (var pen = new Pen(Color.Black, 1))
			{
				// A black line separates the header row from the body.
				g.DrawLine(pen, groupRect.Left, groupRect.Top, groupRect.Right, groupRect.Top);
			}

			if (text != "")
			{
				using (var brush = new SolidBrush(ForeColor))
				{
					// The caption is drawn 3 pixels in from the cell's top-left corner, prefixed
					// with the cell index.
					g.DrawString($"[{chart.idx}] {text}", Font, brush, chart.rect.Left + 3, chart.rect.Top + 3);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Frees the designer container only on an explicit dispose.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 컴포넌트 디자이너 생성 코드
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
