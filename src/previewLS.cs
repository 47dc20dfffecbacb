/*
 * Shows a small borderless mockup of a phone lock screen and places it inside another window whose
 * handle is passed in. The designer code builds fixed picture boxes and labels. The constructor
 * then makes the form a child of that window and sizes it to the window's client area. It also
 * re-parents the time and date labels onto the header. shrinkElements can later scale several
 * controls by the ratio of a new size to an old one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using iPhoneLS.Properties;

namespace iPhoneLS
{
	public class previewLS : Form
	{
  
    /// <summary>
    /// These Win32 calls are used only by the constructor, to embed this form in the foreign window
    /// and read that window's client size.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
    [DllImport("user32.dll")]
    private static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
    [DllImport("user32.dll", SetLastError = true)]
    private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
    [DllImport("user32.dll")]
    private static extern bool GetClientRect(IntPtr hWnd, out Rectangle lpRect);
    
    private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox wifiSignal;
		private System.Windows.Forms.PictureBox connectedPic;
		private System.Windows.Forms.PictureBox connectionControl;
		private System.Windows.Forms.PictureBox lockImage;
		private System.Windows.Forms.PictureBox statusBar;
		private System.Windows.Forms.PictureBox header;
		private System.Windows.Forms.PictureBox footer;
		private System.Windows.Forms.PictureBox screen;
		private System.Windows.Forms.PictureBox arrow;
		private System.Windows.Forms.PictureBox emptyLockBox;
		private System.Windows.Forms.Label dateControl;
		private System.Windows.Forms.Label timeControl;
    private System.Windows.Forms.PictureBox batteryEmpty;
    private System.Windows.Forms.PictureBox batteryStatus;
    private System.Windows.Forms.Label version;
    
	protected override void Dispose(bool disposing) {
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}


		#region Windows Forms Designer generated code
	/// <summary>
	/// Controls added first sit on top in the z-order, so version is drawn over everything and
	/// screen is behind everything.
	/// </summary>
	private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(previewLS));
			this.wifiSignal = new System.Windows.Forms.PictureBox();
			this.connectedPic = new System.Windows.Forms.PictureBox();
			this.connectionControl = new System.Windows.Forms.PictureBox();
			this.lockImage = new System.Windows.Forms.PictureBox();
			this.statusBar = new System.Windows.Forms.PictureBox();
			this.header = new System.Windows.Forms.PictureBox();
			this.footer = new System.Windows.Forms.PictureBox();
			this.screen = new System.Windows.Forms.PictureBox();
			this.arrow = new System.Windows.Forms.PictureBox();
			this.emptyLockBox = new System.Windows.Forms.PictureBox();
			this.dateControl = new System.Windows.Forms.Label();
			this.timeControl = new System.Windows.Forms.Label();
			this.batteryEmpty = new System.Windows.Forms.PictureBox();
			this.batteryStatus = new System.Windows.Forms.PictureBox();
      this.version = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.wifiSignal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connectedPic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connectionControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lockImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.header)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.footer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.screen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.arrow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptyLockBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.batteryEmpty)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.batteryStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// wifiSignal
			// 
			this.wifiSignal.Image = global::iPhoneLS.Properties.Resources.signal;
			this.wifiSignal.Location = new System.Drawing.Point(31, 2);
			this.wifiSignal.Name = "wifiSignal";
			this.wifiSignal.Size = new System.Drawing.Size(16, 18);
			this.wifiSignal.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.wifiSignal.TabIndex = 31;
			this.wifiSignal.TabStop = false;
			this.wifiSignal.Visible = false;
			// 
			// connectedPic
			// 
			this.connectedPic.Image = global::iPhoneLS.Properties.Resources.connectedFlash;
			this.connectedPic.Location = new System.Drawing.Point(306, 2);
			this.connectedPic.Name = "connectedPic";
			this.connectedPic.Size = new System.Drawing.Size(10, 15);
			this.connectedPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.connectedPic.TabIndex = 29;
			this.connectedPic.TabStop = false;
			this.connectedPic.Visible = false;
			// 
			// connectionControl
			// 
			this.connectionControl.Image = global::iPhoneLS.Properties.Resources.connection;
			this.connectionControl.Location = new System.Drawing.Point(-1, 0);
			this.connectionControl.Name = "connectionControl";
			this.connectionControl.Size = new System.Drawing.Size(26, 20);
			this.connectionControl.TabIndex = 25;
			this.connectionControl.TabStop = false;
			// 
			// lockImage
			// 
			this.lockImage.Image = global::iPhoneLS.Properties.Resources.lockSafe;
			this.lockImage.Location = new System.Drawing.Point(72, -2);
			this.lockImage.Name = "lockImage";
			this.lockImage.Size = new System.Drawing.Size(10, 20);
			this.lockImage.TabIndex = 24;
			this.lockImage.TabStop = false;
			// 
			// statusBar
			// 
			this.statusBar.BackColor = System.Drawing.Color.Black;
			this.statusBar.Location = new System.Drawing.Point(-4, 0);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(157, 20);
			this.statusBar.TabIndex = 23;
			this.statusBar.TabStop = false;
			// 
			// header
			// 
			this.header.Image = global::iPhoneLS.Properties.Resources.header;
			this.header.Location = new System.Drawing.Point(-4, 21);
			this.header.Name = "header";
			this.header.Size = new System.Drawing.Size(157, 30);
			this.header.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.header.TabIndex = 22;
			this.header.TabStop = false;
			// 
			// footer
			// 
			this.footer.Image = global::iPhoneLS.Properties.Resources.footer;
			this.footer.Location = new System.Drawing.Point(-4, 85);
			this.footer.Name = "footer";
			this.footer.Size = new System.Drawing.Size(157, 26);
			this.footer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.footer.TabIndex = 21;
			this.footer.TabStop = false;
			// 
			// screen
			// 
			this.screen.BackColor = System.Drawing.Color.Black;
			this.screen.Location = new System.Drawing.Point(-4, 127);
			this.screen.Name = "screen";
			this.screen.Size = new System.Drawing.Size(398, 340);
			this.screen.TabIndex = 20;
			this.screen.TabStop = false;
			// 
			// arrow
			// 
			this.arrow.BackColor = System.Drawing.Color.Transparent;
			this.arrow.Image = global::iPhoneLS.Properties.Resources.thearrow;
			this.arrow.Location = new System.Drawing.Point(37, 91);
			this.arrow.Name = "arrow";
			this.arrow.Size = new System.Drawing.Size(25, 15);
			this.arrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.arrow.TabIndex = 33;
			this.arrow.TabStop = false;
			// 
			// emptyLockBox
			// 
			this.emptyLockBox.Image = global::iPhoneLS.Properties.Resources.emptySliderNoText;
			this.emptyLockBox.Location = new System.Drawing.Point(37, 85);
			this.emptyLockBox.Name = "emptyLockBox";
			this.emptyLockBox.Size = new System.Drawing.Size(76, 26);
			this.emptyLockBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.emptyLockBox.TabIndex = 32;
			this.emptyLockBox.TabStop = false;
			// 
			// dateControl
			// 
			this.dateControl.BackColor = System.Drawing.Color.Transparent;
			this.dateControl.Font = new System.Drawing.Font("Calibri", 4F);
			this.dateControl.ForeColor = System.Drawing.Color.White;
			this.dateControl.Location = new System.Drawing.Point(45, 36);
			this.dateControl.Name = "dateControl";
			this.dateControl.Size = new System.Drawing.Size(59, 15);
			this.dateControl.TabIndex = 35;
			this.dateControl.Text = "DDDDD, DD. MMMM";
			this.dateControl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// timeControl
			// 
			this.timeControl.BackColor = System.Drawing.Color.Transparent;
			this.timeControl.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.timeControl.ForeColor = System.Drawing.Color.White;
			this.timeControl.Location = new System.Drawing.Point(46, 21);
			this.timeControl.Name = "timeControl";
			this.timeControl.Size = new System.Drawing.Size(58, 30);
			this.timeControl.TabIndex = 34;
			this.timeControl.Text = "hh:mm";
			this.timeControl.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// batteryEmpty
			// 
			this.batteryEmpty.Image = ((System.Drawing.Image)(resources.GetObject("batteryEmpty.Image")));
			this.batteryEmpty.Location = new System.Drawing.Point(124, 0);
			this.batteryEmpty.Name = "batteryEmpty";
			this.batteryEmpty.Size = new System.Drawing.Size(26, 20);
			this.batteryEmpty.TabIndex = 36;
			this.batteryEmpty.TabStop = false;
			// 
			// batteryStatus
			// 
			this.batteryStatus.BackColor = System.Drawing.Color.Gainsboro;
			this.batteryStatus.Location = new System.Drawing.Point(126, 6);
			this.batteryStatus.Name = "batteryStatus";
			this.batteryStatus.Size = new System.Drawing.Size(20, 6);
			this.batteryStatus.TabIndex = 37;
			this.batteryStatus.TabStop = false;
			// 
			// version
			// 
			this.version.AutoSize = true;
			this.version.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.version.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.version.Location = new System.Drawing.Point(20, 58);
			this.version.Name = "version";
			this.version.Size = new System.Drawing.Size(69, 17);
			this.version.TabIndex = 38;
			this.version.Text = "iPhoneLS";
			// 
			// previewLS
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(152, 112);
			this.Controls.Add(this.version);
			this.Controls.Add(this.batteryStatus);
			this.Controls.Add(this.batteryEmpty);
			this.Controls.Add(this.arrow);
			this.Controls.Add(this.dateControl);
			this.Controls.Add(this.timeControl);
			this.Controls.Add(this.emptyLockBox);
			this.Controls.Add(this.wifiSignal);
			this.Controls.Add(this.connectedPic);
			this.Controls.Add(this.connectionControl);
			this.Controls.Add(this.lockImage);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.header);
			this.Controls.Add(this.footer);
			this.Controls.Add(this.screen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "previewLS";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "previewLS";
			((System.ComponentModel.ISupportInitialize)(this.wifiSignal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connectedPic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connectionControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lockImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.header)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.footer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.screen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.arrow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptyLockBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.batteryEmpty)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.batteryStatus)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	#endregion
    
    public previewLS(IntPtr parent)
		{
      InitializeComponent();

      SetParent(this.Handle, parent);
      // Index -16 is GWL_STYLE; the current style is read and OR-ed with WS_CHILD (0x40000000), so
      // the existing style bits are kept.
      SetWindowLong(this.Handle, -16, new IntPtr(GetWindowLong(this.Handle, -16) | 0x40000000));
      
      Rectangle parentRect;
      // GetClientRect returns a rectangle with its origin at 0,0, so its Size is the parent's
      // client width and height.
      GetClientRect(parent, out parentRect);
      version.Text = "iPhoneLS " + Application.ProductVersion;
      Size = parentRect.Size;
      
      // Labels with a transparent BackColor draw their parent's background, and their Locations
      // now count from the header's corner, so each is moved by the header's Location to stay put.
      dateControl.Parent = header;
      dateControl.Location = new Point(dateControl.Left - header.Left, dateControl.Top - header.Top);
      timeControl.Parent = header;
      timeControl.Location = new Point(timeControl.Left - header.Left, timeControl.Top - header.Top);
      // After SetParent, this Location counts from the parent's client corner, so the form fills
      // the parent exactly.
      Location = new Point(0, 0);
    }
    
    public void shrinkElements(Rectangle newSize, System.Drawing.Size oldSize)
    {
      System.Diagnostics.Debug.WriteLine("H:" + newSize.Height + " -- W: " + newSize.Width);
      // For example, old 152x112 and new 76x56 give 50 and 50, so statusBar goes from 157x20 to
      // 78x10, since the cast drops the .5.
      double heightPercent = (100.0 / oldSize.Height) * newSize.Height;
      double widthPercent = (100.0 / oldSize.Width) * newSize.Width;

      // Only sizes change, never Locations, and each call scales the current sizes, so repeated
      // calls compound.
      statusBar.Height = (int)((statusBar.Height / 100.0) * heightPercent);
      statusBar.Width = (int)((statusBar.Width / 100.0) * widthPercent);

      timeControl.Height = (int)((timeControl.Height / 100.0) * heightPercent);
      timeControl.Width = (int)((timeControl.Width / 100.0) * widthPercent);

      dateControl.Height = (int)((dateControl.Height / 100.0) * heightPercent);
      dateControl.Width = (int)((dateControl.Width / 100.0) * widthPercent);

      header.Height = (int)((header.Height / 100.0) * heightPercent);
      header.Width = (int)((header.Width / 100.0) * widthPercent);

      footer.Height = (int)((footer.Height / 100.0) * heightPercent);
      footer.Width = (int)((footer.Width / 100.0) * widthPercent);
    }
  }
}
