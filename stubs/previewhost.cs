// Stand-in for the host of the screensaver preview (the small preview window of the screen saver
// settings dialog): a window whose client area is 152x112, which starts the screensaver given as
// the first argument with /p and its own handle in decimal.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

static class previewhost
{
    static void Main(string[] args)
    {
        Form host = new Form();
        host.Text = "preview host";
        host.FormBorderStyle = FormBorderStyle.None;
        host.ClientSize = new Size(152, 112);
        host.Shown += delegate { Process.Start("mono", "\"" + args[0] + "\" /p " + host.Handle.ToInt64()); };
        Application.Run(host);
    }
}
