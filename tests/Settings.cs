using System;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iPhoneLS.Tests
{
    /// <summary>
    /// The settings key that blank and passcodelock read, stored anew for each test (the README's
    /// test command gives the test host a HOME of its own), and the events a person would raise.
    /// </summary>
    static class Settings
    {
        /// <summary>The MD5 of the code 2580, in upper-case hex.</summary>
        public const string PasscodeHash = "17B3C7061788DBE82DE5ABE9F6FE22B3";

        public static RegistryKey Store()
        {
            Clear();
            return Registry.CurrentUser.CreateSubKey("SOFTWARE\\iPhoneLS");
        }

        public static void Clear()
        {
            Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\iPhoneLS", false);
        }

        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public static void Press(Control control, params Keys[] keys)
        {
            foreach (Keys key in keys)
                Raise(control, "OnKeyDown", new KeyEventArgs(key));
        }

        public static void Click(Control control)
        {
            Raise(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
        }
    }
}
