/*
 * A NumericUpDown that carries a MotionIndex number, set to -1 by the constructor until a caller
 * assigns an index.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace arFrame.Control
{
    public class MotValueNumericUpDown : NumericUpDown
    {
        private System.ComponentModel.IContainer components = null;

        public int MotionIndex { get; set; }

        public MotValueNumericUpDown()
        {
            InitializeComponent();
            MotionIndex = -1;
        }

        /// <summary>
        /// Frees the designer container only on an explicit dispose, then lets NumericUpDown clean
        /// up.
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
