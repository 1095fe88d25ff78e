/*
 * Palette entry for GridView: a cell whose value equals this entry's index gets a vertical
 * gradient from BackColor1 to BackColor2.
 */
using System.ComponentModel;
using System.Drawing;
namespace arFrame.Control
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ColorListItem
    {
        public ColorListItem()
        {
            BackColor1 = Color.Transparent;
            BackColor2 = Color.Transparent;
            // Remark is the name that GridView.setValue(idx, string) matches, ignoring case.
            Remark = string.Empty;
        }

        public Color BackColor1 { get; set; }
        public Color BackColor2 { get; set; }
        public string Remark { get; set; }
    }
}
