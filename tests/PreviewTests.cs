/*
 * Hosts a previewLS inside a borderless 200x150 form, standing in for the preview window, and
 * checks its size, version label, header layout and shrinkElements. The host is shown first so
 * that it has a handle to pass in, and the preview is disposed before the host.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace iPhoneLS.Tests
{
    public class PreviewTests : IDisposable
    {
        private readonly Form host = new Form();
        private readonly previewLS preview;

        public PreviewTests()
        {
            host.FormBorderStyle = FormBorderStyle.None;
            host.ClientSize = new Size(200, 150);
            host.Show();
            preview = new previewLS(host.Handle);
        }

        public void Dispose()
        {
            preview.Dispose();
            host.Dispose();
        }

        [Fact]
        public void ItTakesTheHostsClientSizeAndShowsTheVersion()
        {
            string version = typeof(previewLS).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;

            Assert.Equal(host.ClientSize, preview.Size);
            Assert.Equal("iPhoneLS " + version, preview.Controls["version"].Text);
        }

        [Fact]
        public void TheTimeAndTheDateBelowItLieInsideTheHeader()
        {
            Control header = preview.Controls["header"];
            Control date = header.Controls["dateControl"], time = header.Controls["timeControl"];

            Assert.True(header.ClientRectangle.Contains(date.Bounds) && header.ClientRectangle.Contains(time.Bounds));
            // A smaller Top is higher up, so the time must sit above the date.
            Assert.True(time.Top < date.Top);
        }

        [Fact]
        public void ShrinkElementsGivesEachElementTheNewSizesShareWithNoDialog()
        {
            string[] names = { "statusBar", "timeControl", "dateControl", "header", "footer" };
            Control[] elements = Array.ConvertAll(names, name => preview.Controls.Find(name, true)[0]);
            Size[] before = Array.ConvertAll(elements, element => element.Size);
            bool dialogShown = false;
            // A Forms timer ticks only while messages are pumped, so it catches any modal dialog
            // opened inside shrinkElements, closes it and records that it appeared.
            Timer closeDialog = new Timer();
            closeDialog.Tick += delegate
            {
                closeDialog.Stop();
                // OpenForms is copied first because closing a form during enumeration would change
                // the collection.
                Form[] open = new Form[Application.OpenForms.Count];
                ((System.Collections.ICollection)Application.OpenForms).CopyTo(open, 0);
                foreach (Form form in open)
                    if (form != host && form != preview)
                    {
                        dialogShown = true;
                        form.Close();
                    }
            };
            closeDialog.Start();

            // 38x56 inside 152x112 is a quarter of the width and half of the height, so each
            // element should scale by those factors, allowing one pixel less for rounding.
            preview.shrinkElements(new Rectangle(0, 0, 38, 56), new Size(152, 112));
            closeDialog.Stop();

            Assert.False(dialogShown);
            for (int i = 0; i < elements.Length; i++)
            {
                Assert.InRange(elements[i].Height, before[i].Height / 2.0 - 1, before[i].Height / 2.0);
                Assert.InRange(elements[i].Width, before[i].Width / 4.0 - 1, before[i].Width / 4.0);
            }
        }
    }
}
