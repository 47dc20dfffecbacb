using System;
using System.Drawing;
using System.Windows.Forms;

namespace iPhoneLS
{
    static class Program
    {
        /// <summary>
        /// The screensaver's arguments: /s shows the lock screen on every monitor, /p with the host
        /// window's handle in decimal draws the preview inside that window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string mode = args.Length > 0 ? args[0].ToLower() : "";

            if (mode == "/p")
                Application.Run(new previewLS(new IntPtr(long.Parse(args[1]))));
            else if (mode == "/s")
                Application.Run(lockScreens());
        }

        /// <summary>
        /// Shows a blank on each monitor and puts the arrow on the primary one's footer; pressing
        /// the arrow asks for the passcode, and the right one ends the program.
        /// </summary>
        public static blank lockScreens()
        {
            Screen[] allScreens = Screen.AllScreens;
            blank primary = null;
            for (int i = 0; i < allScreens.Length; i++)
            {
                blank lockScreen = new blank(i);
                lockScreen.Show();
                if (allScreens[i].Primary)
                    primary = lockScreen;
            }

            Control footer = primary.Controls["footer"];
            arrow slider = new arrow();
            slider.Location = new Point(footer.Width / 4, (footer.Height - slider.Height) / 2);
            footer.Controls.Add(slider);
            slider.Click += delegate
            {
                using (passcodelock passcode = new passcodelock())
                {
                    passcode.ShowDialog(primary);
                    if (passcode.canClose)
                        Application.Exit();
                }
            };
            return primary;
        }
    }
}
