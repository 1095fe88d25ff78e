/*
 * A LinkLabel drawn in chartreuse that carries a reference to a MotValueNumericUpDown, so code
 * holding the label can reach its paired numeric control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace arFrame.Control
{
	public class MotLinkLabel : LinkLabel
	{
		/// <summary>
		/// Null until assigned; this class does not check it.
		/// </summary>
		public MotValueNumericUpDown motValueControl { get; set; }

		private System.ComponentModel.IContainer components = null;

		public MotLinkLabel()
		{
			InitializeComponent();
			LinkColor = System.Drawing.Color.Chartreuse;
		}

		/// <summary>
		/// Frees the designer container only on an explicit dispose, then lets LinkLabel release
		/// its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 컴포넌트 디자이너에서 생성한 코드

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
