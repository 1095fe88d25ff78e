using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono keeps one display connection; the tests take it one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace arFrame.Control.Tests
{
    /// <summary>
    /// Subclasses that reach the protected click and paint handlers, as a form's message loop would.
    /// </summary>
    static class Testable
    {
        public static MouseEventArgs At(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        public static Bitmap Render(System.Windows.Forms.Control control, Action<PaintEventArgs> paint)
        {
            var bmp = new Bitmap(control.Width, control.Height);
            using (var g = Graphics.FromImage(bmp))
            {
                paint(new PaintEventArgs(g, control.ClientRectangle));
            }
            return bmp;
        }
    }

    class TestGridView : GridView
    {
        public void ClickAt(int x, int y) { OnMouseClick(Testable.At(x, y)); }
        public Bitmap Render() { return Testable.Render(this, OnPaint); }
    }

    class TestMenuControl : MenuControl
    {
        public void ClickAt(int x, int y) { OnMouseClick(Testable.At(x, y)); }
        public Bitmap Render() { return Testable.Render(this, OnPaint); }
    }

    class TestMotionDisplay : MotionDisplay
    {
        public Bitmap Render() { return Testable.Render(this, OnPaint); }
    }
}
