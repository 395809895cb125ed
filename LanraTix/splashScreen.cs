using System.Drawing;
using System.Windows.Forms;

namespace LanraTix
{
    /// <summary>
    /// Small borderless window that tells what the program is doing while it works.
    /// </summary>
    public class splashScreen : Form
    {
        private readonly Label lblText = new Label();

        public splashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(300, 60);
            lblText.Dock = DockStyle.Fill;
            lblText.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblText);
        }

        public void setText(string text)
        {
            lblText.Text = text;
        }
    }
}
