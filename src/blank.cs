/*
 * Covers one monitor with a borderless, topmost form that stays out of the taskbar: a full-size
 * picture area under a status bar, a header and a footer. The constructor stores which entry of
 * Screen.AllScreens to use. On Load, alignElements sizes the form to that screen's bounds, places
 * the bars and the picture, and last applies opacity and an optional background image read from
 * the current user's registry.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

#endregion

namespace iPhoneLS
{
    public class blank : Form
    {
       
        /// <summary>
        /// Index into Screen.AllScreens; a value at or past the number of screens makes
        /// alignElements throw.
        /// </summary>
        private int monitorNr;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox statusBar;
        private System.Windows.Forms.PictureBox header;
        private System.Windows.Forms.PictureBox footer;
        private System.Windows.Forms.PictureBox screen;

        public blank(int monitor)
        {
            this.monitorNr = monitor;
            InitializeComponent();
        }

        private void blank_Load(object sender, EventArgs e)
        {           
            alignElements();            
        }

        /// <summary>
        /// The form takes the monitor's size first because footerPos and screenBounds read
        /// this.Height and this.Width; loadProperties runs last so size mode 2 can move the picture
        /// after screenBounds put it at (0,0).
        /// </summary>
        public void alignElements()
        {
            Screen[] allScreens = Screen.AllScreens;

            this.Location = allScreens[monitorNr].Bounds.Location;
            this.Width= allScreens[monitorNr].Bounds.Width;
            this.Height = allScreens[monitorNr].Bounds.Height;

            footerPos();
            statusBarPos();
            headerPos();
            screenBounds();
            loadProperties();
        }

        public void loadProperties()
        {     
            RegistryKey hKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\iPhoneLS");
            if (hKey == null)
            {
                // With no settings key the form is fully transparent.
                this.Opacity=0;                                
            }
            else
            {              
                // Opacity is stored as a percent, so 75 gives 0.75; a missing value converts to 0
                // and also hides the form.
                this.Opacity = Convert.ToInt32(hKey.GetValue("opacity")) / 100d;
                // The word default leaves the picture area without an image, so only its black
                // back colour shows.
                if (Convert.ToString(hKey.GetValue("bgPath")) == "default")
                {
                }
                else
                {
                    Bitmap bg= new System.Drawing.Bitmap(Convert.ToString(hKey.GetValue("bgPath")));
                    int mode = Convert.ToInt32(hKey.GetValue("sizemode"));
                    // A missing sizemode converts to 0, so stretching is the fallback for no value
                    // and centring is the fallback for unknown numbers.
                    switch(mode)
                    {
                        case 0:
                            this.screen.SizeMode = PictureBoxSizeMode.StretchImage;
                            break;
                        case 1:
                            this.screen.SizeMode = PictureBoxSizeMode.CenterImage;
                            break;
                        case 2:
                            this.screen.SizeMode = PictureBoxSizeMode.Normal;
                            this.screen.Location = new Point(0, 115);
                            break;
                        default:
                            this.screen.SizeMode = PictureBoxSizeMode.CenterImage;
                            break;
                    }

                    this.screen.Image = bg;  
                }                
                hKey.Close();
            }
        }

        public void screenBounds()
        {
            this.screen.Height = this.Height;
            this.screen.Width = this.Width;
            this.screen.Location = new Point(0, 0);
        }

        public void statusBarPos()
        {
            statusBar.Width = getScreenWidth();
            statusBar.Location = new Point(0, 0);
        }

        public void headerPos()
        {       
            header.Width = getScreenWidth();
            // Sits directly under the status bar, whose height keeps its designer value of 20.
            header.Location = new Point(0, statusBar.Height);
        }

        public void footerPos()
        {
            footer.Width = getScreenWidth();
            // Puts the footer's bottom edge on the form's bottom: on a 1080 high monitor with the
            // 95 high footer, Y is 985.
            footer.Location = new Point(0, this.getScreenHeight() - footer.Height);                        
        }
       
        public int getScreenWidth()
        {
            return this.Width;
        }

        public int getScreenHeight()
        {
            return this.Height;
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }  
       
        #endregion
       
        #region Component Designer generated code


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(blank));
            this.statusBar = new System.Windows.Forms.PictureBox();
            this.header = new System.Windows.Forms.PictureBox();
            this.footer = new System.Windows.Forms.PictureBox();
            this.screen = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.header)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.screen)).BeginInit();
            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.BackColor = System.Drawing.Color.Black;
            this.statusBar.Location = new System.Drawing.Point(-4, 0);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(398, 20);
            this.statusBar.TabIndex = 7;
            this.statusBar.TabStop = false;
            // 
            // header
            // 
            this.header.BackgroundImage = global::iPhoneLS.Properties.Resources.header;
            this.header.Location = new System.Drawing.Point(-4, 26);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(398, 95);
            this.header.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.header.TabIndex = 6;
            this.header.TabStop = false;
            // 
            // footer
            // 
            this.footer.BackgroundImage = global::iPhoneLS.Properties.Resources.footer;
            this.footer.Location = new System.Drawing.Point(-6, 473);
            this.footer.Name = "footer";
            this.footer.Size = new System.Drawing.Size(400, 95);
            this.footer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.footer.TabIndex = 5;
            this.footer.TabStop = false;
            // 
            // screen
            // 
            this.screen.BackColor = System.Drawing.Color.Black;
            this.screen.Location = new System.Drawing.Point(-4, 127);
            this.screen.Name = "screen";
            this.screen.Size = new System.Drawing.Size(398, 340);
            this.screen.TabIndex = 4;
            this.screen.TabStop = false;
            // 
            // blank
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(388, 568);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.header);
            this.Controls.Add(this.footer);
            this.Controls.Add(this.screen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "blank";
            this.ShowInTaskbar = false;
            this.Text = "blank";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.blank_Load);
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.header)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.screen)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
