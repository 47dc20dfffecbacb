/*
 * A fixed 68 by 44 user control that paints the bundled arrow image on black itself, with double
 * buffering and one extra extended window style.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace iPhoneLS
{
    public class arrow : UserControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // arrow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::iPhoneLS.Properties.Resources.thearrow;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.DoubleBuffered = true;
            this.Name = "arrow";
            this.Size = new System.Drawing.Size(68, 44);
            this.ResumeLayout(false);

        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Keeps every style bit the base class supplies and only adds this one extended
                // style bit.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        
        }

        #endregion


       public arrow()
        {            
            this.InitializeComponent();
            // Turns on user painting, transparent back colours and buffered painting once the
            // designer settings are in place.
            this.SetStyle(ControlStyles.UserPaint|ControlStyles.SupportsTransparentBackColor|
                ControlStyles.AllPaintingInWmPaint|ControlStyles.OptimizedDoubleBuffer,true);           
        }
    }
}
