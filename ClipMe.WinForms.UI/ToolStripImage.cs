/*
 * A menu item that shows an image but can never be selected, so it only displays.
 */
namespace ClipMe.WinForms.UI
{
    using System.Drawing;
    using System.Windows.Forms;


    public class ToolStripImage : ToolStripMenuItem
    {
        public ToolStripImage()
        {
        }

        public ToolStripImage(Image image) : base(image)
        {
        }


        public override bool CanSelect => false;
    }
}
