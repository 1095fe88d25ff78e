/*
 * Holds the settings for one menu entry: caption, border and two background colors, text color,
 * separator and right-side flags, a command string, an icon with its alignment, padding and size,
 * a width and an ordinal. The class only stores values and has no behavior of its own. The
 * ExpandableObjectConverter lets a property grid open an item in place and edit its fields,
 * grouped under "arFrame". The constructor gives every property a starting value, so a new item is
 * complete before anything is assigned.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace arFrame.Control
{
	//---------------------------------------------------------------------------
	// MenuItem
	//---------------------------------------------------------------------------
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MenuItem
	{
		//메뉴이름
		[Category("arFrame"), DisplayName("메뉴이름")]
		public string Text { get; set; }

		//테두리 색상
		[Category("arFrame"), DisplayName("색상-테두리")]
		[Description("메뉴속성의 테두리 기능이 켜져야 합니다")]
		public Color BorderColor { get; set; }

		//배경 색상 1,2(브러쉬 그라데이션)
		[Category("arFrame"), DisplayName("색상-배경1")]
		[Description("메뉴속성의 배경 기능이 켜져야 합니다")]
		public Color BackColor { get; set; }

		/// <summary>
		/// Second background color; it is paired with BackColor as the other end of the gradient.
		/// </summary>
		[Category("arFrame"), DisplayName("색상-배경2")]
		[Description("메뉴속성의 배경 기능이 켜져야 합니다")]
		public Color BackColor2 { get; set; }

		//글자 색상
		[Category("arFrame"), DisplayName("색상-글자")]
		public Color ForeColor { get; set; }

		//구분 메뉴
		[Category("arFrame"), DisplayName("메뉴 구분자로 사용합니다")]
		public bool isSeparate { get; set; }

		//오른쪽 붙임
		[Category("arFrame"), DisplayName("오른쪽 붙임")]
		public bool isRightMenu { get; set; }

		//명령어 - 예약어가 있음
		[Category("arFrame"), DisplayName("실행 명령")]
		public string Command { get; set; }

		//이미지
		[Category("arFrame"), DisplayName("아이콘 이미지")]
		public Bitmap Image { get; set; }

		//정렬
		[Category("arFrame"), DisplayName("글자 정렬 방식")]
		public ContentAlignment TextAlign { get; set; }

		//정렬
		[Category("arFrame"), DisplayName("이미지 정렬 방식")]
		public ContentAlignment ImageAlign { get; set; }

		//글자 여백
		[Category("arFrame"), DisplayName("글자 여백")]
		public Padding Padding { get; set; }

		//메뉴 사용여부 - 활성화 되면 동작 이벤트가 발생하지 않게
		[Category("arFrame"), DisplayName("메뉴 사용여부")]
		[Description("활성화시 메뉴의 클릭이벤트가 발생하지 않습니다")]
		public bool Enable { get; set; }

		//이미지 여백
		[Category("arFrame"), DisplayName("이미지 표시 여백(좌,상)")]
		public Point ImagePadding { get; set; }

		/// <summary>
		/// Width and height used to draw the icon.
		/// </summary>
		[Category("arFrame"), DisplayName("이미지 표시 크기(너비,높이)")]
		public Size ImageSize { get; set; }

		[Category("arFrame"), DisplayName("메뉴 간격")]
		public int MenuWidth { get; set; }

		/// <summary>
		/// Plain ordinal, starting at 0 for every new item.
		/// </summary>
		[Category("arFrame"), DisplayName("번호")]
		public int No { get; set; }


		/// <summary>
		/// Starts as a dark gray, left-icon, centered-text item captioned "Menu".
		/// </summary>
		public MenuItem()
		{
			Enable = true;
			BorderColor = Color.FromArgb(20, 20, 20);
			BackColor = Color.DimGray;
			BackColor2 = Color.FromArgb(100, 100, 100);
			ForeColor = Color.Black;
			Text = "Menu";
			isRightMenu = false;
			// Text and Command start as non-null strings, while Image stays null until one is
			// assigned.
			Command = string.Empty;
			Image = null;
			isSeparate = false;

			TextAlign = ContentAlignment.MiddleCenter;
			ImageAlign = ContentAlignment.MiddleLeft;
			// Padding(0) sets all four sides to zero.
			Padding = new Padding(0);

			// Offset of the icon from the left and top edges, starting at the origin.
			ImagePadding = new Point(0, 0);
			// A zero image size is the default; MenuControl then draws the image at its own ImageSize.
			ImageSize = new Size(0, 0);

			// MenuWidth and No both start at zero.
			MenuWidth = 0;
			No = 0;
		}
	}

}
