/*
 * Runs the whole /s path: lockScreens with stored settings, the arrow on the primary footer, then
 * the passcode.
 */
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace iPhoneLS.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheRightCodeAfterTheArrowEndsTheLockScreen()
        {
            using (RegistryKey key = Settings.Store())
            {
                key.SetValue("opacity", 80);
                key.SetValue("bgPath", "default");
                key.SetValue("hashedSequence", Settings.PasscodeHash);
            }
            blank primary = Program.lockScreens();
            Control slider = primary.Controls["footer"].Controls[0];
            Assert.IsType<arrow>(slider);
            // At this point the only open forms should be one blank per monitor.
            Assert.Equal(Screen.AllScreens.Length, Application.OpenForms.Count);

            // The click opens the passcode modally and blocks, so the code is typed from a timer
            // that ticks inside that dialog's message loop.
            Timer typeCode = new Timer();
            typeCode.Tick += delegate
            {
                typeCode.Stop();
                foreach (Form form in Application.OpenForms)
                    if (form is passcodelock)
                    {
                        Settings.Press(form, Keys.D2, Keys.D5, Keys.D8, Keys.D0);
                        break;
                    }
            };
            typeCode.Start();
            Settings.Raise(slider, "OnClick", System.EventArgs.Empty);

            // A disposed primary blank shows that the right code ended the lock screen.
            Assert.True(primary.IsDisposed);
        }
    }
}
