/*
 * A Button that records which motion command it stands for (absolute move, relative move or accept
 * position), along with up to three MotValueNumericUpDown controls for the value, acceleration and
 * speed. It only stores these and adds no behavior beyond Button.
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace arFrame.Control
{
    public class MotCommandButton : Button
    {
        private IContainer components = null;

        public MotCommandButton()
        {
            InitializeComponent();
            // By default the button issues an absolute move and has no linked controls.
            this.motCommand = eCommand.AbsoluteMove;
            motValueControl = null;
            motAccControl = null;
            motSpdControl = null;
        }

        public MotValueNumericUpDown motValueControl { get; set; }
        public MotValueNumericUpDown motAccControl { get; set; }
        public MotValueNumericUpDown motSpdControl { get; set; }
        public eCommand motCommand { get; set; }
        public enum eCommand
        {
            AbsoluteMove, RelativeMove, AcceptPosition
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
