/*
 * Shows a four-digit keypad form, clipped to its background image, that takes digits from clicks
 * on transparent picture boxes or from the keyboard. keyNumber_MouseClick fills four masked,
 * read-only boxes left to right, and the fourth digit starts passwordParse. passwordParse hashes
 * the code with MD5 and compares it with a hex string stored under the current user's registry
 * key. Either way the form then closes, and canClose tells the caller whether the code matched.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;

#endregion

namespace iPhoneLS
{
    public class passcodelock : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox num1;
        private System.Windows.Forms.TextBox num2;
        private System.Windows.Forms.TextBox num3;
        private System.Windows.Forms.TextBox num4;
        private System.Windows.Forms.PictureBox key1;
        private System.Windows.Forms.PictureBox key2;
        private System.Windows.Forms.PictureBox key3;
        private System.Windows.Forms.PictureBox key4;
        private System.Windows.Forms.PictureBox key5;
        private System.Windows.Forms.PictureBox key6;
        private System.Windows.Forms.PictureBox key7;
        private System.Windows.Forms.PictureBox key8;
        private System.Windows.Forms.PictureBox key9;
        private System.Windows.Forms.PictureBox keyLogoff;
        private System.Windows.Forms.PictureBox key0;
        private System.Windows.Forms.PictureBox keyCancel;

        #region References to libs
        
        //causes the text cursor (the caret) in the specified window to be displayed at the current caret position.
        //Once a window has access to a caret, the system automatically hides the caret when the window is inactive 
        //and shows the caret when the window becomes active. 
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern long ShowCaret(IntPtr hwnd);

        //removes the caret from the screen.Hiding a caret does not destroy its current shape
        //or invalidate the insertion point
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        public static extern long HideCaret(IntPtr hwnd);

        /// <summary>
        /// Marks the process DPI aware so Windows does not scale the form's pixel-sized layout;
        /// reached only through SetDPIAware.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool SetProcessDPIAware();

        #endregion
        
        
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
            this.num1 = new System.Windows.Forms.TextBox();
            this.num2 = new System.Windows.Forms.TextBox();
            this.num3 = new System.Windows.Forms.TextBox();
            this.num4 = new System.Windows.Forms.TextBox();
            this.key1 = new System.Windows.Forms.PictureBox();
            this.key2 = new System.Windows.Forms.PictureBox();
            this.key3 = new System.Windows.Forms.PictureBox();
            this.key4 = new System.Windows.Forms.PictureBox();
            this.key5 = new System.Windows.Forms.PictureBox();
            this.key6 = new System.Windows.Forms.PictureBox();
            this.key7 = new System.Windows.Forms.PictureBox();
            this.key8 = new System.Windows.Forms.PictureBox();
            this.key9 = new System.Windows.Forms.PictureBox();
            this.keyLogoff = new System.Windows.Forms.PictureBox();
            this.key0 = new System.Windows.Forms.PictureBox();
            this.keyCancel = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.key1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.key2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.key3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.key4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.key5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.key6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.key7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.key8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.key9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyLogoff)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.key0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyCancel)).BeginInit();
            this.SuspendLayout();
            // 
            // num1
            // 
            this.num1.BackColor = System.Drawing.Color.White;
            this.num1.Font = new System.Drawing.Font("Calibri", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num1.Location = new System.Drawing.Point(23, 19);
            this.num1.MaxLength = 1;
            this.num1.Multiline = true;
            this.num1.Name = "num1";
            this.num1.PasswordChar = '*';
            this.num1.ReadOnly = true;
            this.num1.ShortcutsEnabled = false;
            this.num1.Size = new System.Drawing.Size(61, 53);
            this.num1.TabIndex = 0;
            this.num1.TabStop = false;
            this.num1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.passcodelock_KeyDown);
            // 
            // num2
            // 
            this.num2.BackColor = System.Drawing.Color.White;
            this.num2.Font = new System.Drawing.Font("Calibri", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num2.Location = new System.Drawing.Point(94, 19);
            this.num2.MaxLength = 1;
            this.num2.Multiline = true;
            this.num2.Name = "num2";
            this.num2.PasswordChar = '*';
            this.num2.ReadOnly = true;
            this.num2.ShortcutsEnabled = false;
            this.num2.Size = new System.Drawing.Size(61, 53);
            this.num2.TabIndex = 1;
            this.num2.TabStop = false;
            this.num2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.passcodelock_KeyDown);
            // 
            // num3
            // 
            this.num3.BackColor = System.Drawing.Color.White;
            this.num3.Font = new System.Drawing.Font("Calibri", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num3.Location = new System.Drawing.Point(165, 19);
            this.num3.MaxLength = 1;
            this.num3.Multiline = true;
            this.num3.Name = "num3";
            this.num3.PasswordChar = '*';
            this.num3.ReadOnly = true;
            this.num3.ShortcutsEnabled = false;
            this.num3.Size = new System.Drawing.Size(61, 53);
            this.num3.TabIndex = 2;
            this.num3.TabStop = false;
            this.num3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.passcodelock_KeyDown);
            // 
            // num4
            // 
            this.num4.BackColor = System.Drawing.Color.White;
            this.num4.Font = new System.Drawing.Font("Calibri", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.num4.Location = new System.Drawing.Point(236, 19);
            this.num4.MaxLength = 1;
            this.num4.Multiline = true;
            this.num4.Name = "num4";
            this.num4.PasswordChar = '*';
            this.num4.ReadOnly = true;
            this.num4.ShortcutsEnabled = false;
            this.num4.Size = new System.Drawing.Size(61, 53);
            this.num4.TabIndex = 3;
            this.num4.TabStop = false;
            this.num4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.num4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.passcodelock_KeyDown);
            // 
            // key1
            // 
            this.key1.BackColor = System.Drawing.Color.Transparent;
            this.key1.Location = new System.Drawing.Point(0, 95);
            this.key1.Name = "key1";
            this.key1.Size = new System.Drawing.Size(106, 54);
            this.key1.TabIndex = 4;
            this.key1.TabStop = false;
            this.key1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyNumber_MouseClick);
            // 
            // key2
            // 
            this.key2.BackColor = System.Drawing.Color.Transparent;
            this.key2.Location = new System.Drawing.Point(107, 95);
            this.key2.Name = "key2";
            this.key2.Size = new System.Drawing.Size(106, 54);
            this.key2.TabIndex = 5;
            this.key2.TabStop = false;
            this.key2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyNumber_MouseClick);
            // 
            // key3
            // 
            this.key3.BackColor = System.Drawing.Color.Transparent;
            this.key3.Location = new System.Drawing.Point(214, 95);
            this.key3.Name = "key3";
            this.key3.Size = new System.Drawing.Size(106, 54);
            this.key3.TabIndex = 6;
            this.key3.TabStop = false;
            this.key3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyNumber_MouseClick);
            // 
            // key4
            // 
            this.key4.BackColor = System.Drawing.Color.Transparent;
            this.key4.Location = new System.Drawing.Point(0, 148);
            this.key4.Name = "key4";
            this.key4.Size = new System.Drawing.Size(106, 54);
            this.key4.TabIndex = 7;
            this.key4.TabStop = false;
            this.key4.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyNumber_MouseClick);
            // 
            // key5
            // 
            this.key5.BackColor = System.Drawing.Color.Transparent;
            this.key5.Location = new System.Drawing.Point(107, 148);
            this.key5.Name = "key5";
            this.key5.Size = new System.Drawing.Size(106, 54);
            this.key5.TabIndex = 8;
            this.key5.TabStop = false;
            this.key5.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyNumber_MouseClick);
            // 
            // key6
            // 
            this.key6.BackColor = System.Drawing.Color.Transparent;
            this.key6.Location = new System.Drawing.Point(214, 148);
            this.key6.Name = "key6";
            this.key6.Size = new System.Drawing.Size(106, 54);
            this.key6.TabIndex = 9;
            this.key6.TabStop = false;
            this.key6.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyNumber_MouseClick);
            // 
            // key7
            // 
            this.key7.BackColor = System.Drawing.Color.Transparent;
            this.key7.Location = new System.Drawing.Point(0, 202);
            this.key7.Name = "key7";
            this.key7.Size = new System.Drawing.Size(106, 54);
            this.key7.TabIndex = 10;
            this.key7.TabStop = false;
            this.key7.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyNumber_MouseClick);
            // 
            // key8
            // 
            this.key8.BackColor = System.Drawing.Color.Transparent;
            this.key8.Location = new System.Drawing.Point(107, 202);
            this.key8.Name = "key8";
            this.key8.Size = new System.Drawing.Size(106, 54);
            this.key8.TabIndex = 11;
            this.key8.TabStop = false;
            this.key8.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyNumber_MouseClick);
            // 
            // key9
            // 
            this.key9.BackColor = System.Drawing.Color.Transparent;
            this.key9.Location = new System.Drawing.Point(214, 202);
            this.key9.Name = "key9";
            this.key9.Size = new System.Drawing.Size(106, 54);
            this.key9.TabIndex = 12;
            this.key9.TabStop = false;
            this.key9.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyNumber_MouseClick);
            // 
            // keyLogoff
            // 
            this.keyLogoff.BackColor = System.Drawing.Color.Transparent;
            this.keyLogoff.Location = new System.Drawing.Point(0, 256);
            this.keyLogoff.Name = "keyLogoff";
            this.keyLogoff.Size = new System.Drawing.Size(106, 54);
            this.keyLogoff.TabIndex = 13;
            this.keyLogoff.TabStop = false;
            this.keyLogoff.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyLogoff_MouseClick);
            // 
            // key0
            // 
            this.key0.BackColor = System.Drawing.Color.Transparent;
            this.key0.Location = new System.Drawing.Point(107, 256);
            this.key0.Name = "key0";
            this.key0.Size = new System.Drawing.Size(106, 54);
            this.key0.TabIndex = 14;
            this.key0.TabStop = false;
            this.key0.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyNumber_MouseClick);
            // 
            // keyCancel
            // 
            this.keyCancel.BackColor = System.Drawing.Color.Transparent;
            this.keyCancel.Location = new System.Drawing.Point(214, 256);
            this.keyCancel.Name = "keyCancel";
            this.keyCancel.Size = new System.Drawing.Size(106, 54);
            this.keyCancel.TabIndex = 15;
            this.keyCancel.TabStop = false;
            this.keyCancel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.keyCancel_MouseClick);
            // 
            // passcodelock
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = global::iPhoneLS.Properties.Resources.passcode;
            this.ClientSize = new System.Drawing.Size(320, 320);
            this.Controls.Add(this.keyCancel);
            this.Controls.Add(this.key0);
            this.Controls.Add(this.keyLogoff);
            this.Controls.Add(this.key9);
            this.Controls.Add(this.key8);
            this.Controls.Add(this.key7);
            this.Controls.Add(this.key6);
            this.Controls.Add(this.key5);
            this.Controls.Add(this.key4);
            this.Controls.Add(this.key3);
            this.Controls.Add(this.key2);
            this.Controls.Add(this.key1);
            this.Controls.Add(this.num4);
            this.Controls.Add(this.num3);
            this.Controls.Add(this.num2);
            this.Controls.Add(this.num1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "passcodelock";
            this.Opacity = 0.9;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "passcodelock";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.passcodelock_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.passcodelock_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.passcodelock_KeyPress);
            ((System.ComponentModel.ISupportInitialize)(this.key1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.key2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.key3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.key4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.key5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.key6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.key7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.key8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.key9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyLogoff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.key0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
         private void SetDPIAware()
            {
                // SetProcessDPIAware exists in user32 only from Windows version 6 onward, so older
                // systems skip the call.
                if (System.Environment.OSVersion.Version.Major >= 6) 
                    SetProcessDPIAware();
            }

        #endregion


        public passcodelock()
        {
            SetDPIAware();            
            InitializeComponent();
            
            // Clips the form to a region computed from its background bitmap, with pure green and
            // 100 as arguments; the cast requires the background image to be a Bitmap.
            this.Region = BitmapToRegion.getRegionFast((Bitmap)BackgroundImage, Color.FromArgb(0, 255, 0), 100);

            // The boxes are read-only and only display digits, so the caret is hidden each time
            // one gains focus.
            num1.GotFocus += new EventHandler(num_GotFocus);
            num2.GotFocus += new EventHandler(num_GotFocus);
            num3.GotFocus += new EventHandler(num_GotFocus);
            num4.GotFocus += new EventHandler(num_GotFocus);
        }

        private void num_GotFocus(object sender, EventArgs e)
        {
            TextBox textBox = (TextBox)sender;
            HideCaret(textBox.Handle);
        }

        private void keyNumber_MouseClick(object sender, MouseEventArgs e)
        {           
            PictureBox keyButton = (PictureBox)sender;
            // Takes the character at index 3 of the sender's name, so key7 gives "7"; every digit
            // box must keep that naming, and keyboard input reuses it by passing the matching box.
            string numchosen = keyButton.Name.Substring(3, 1);

            // Fills the first empty box only, so digits always land left to right.
            if (num1.Text == "")
            {
                num1.Text = numchosen;
                return;
            }
            else if (num2.Text == "")
            {
                num2.Text = numchosen;
                return;
            }
            else if (num3.Text == "")
            {
                num3.Text = numchosen;
                return;
            }
            else if (num4.Text == "")
            {
                num4.Text = numchosen;
                // Only the fourth digit triggers the check, so the compared code is four
                // characters such as "1234".
                passwordParse();
                return;
            }
        }

        public void resetKeyNums()
        {
            num1.Text = "";
            num2.Text = "";
            num3.Text = "";
            num4.Text = "";
        }

        private void passwordParse()
        { 
            RegistryKey hKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\iPhoneLS");
            string hashSecurityCode = Convert.ToString(hKey.GetValue("hashedSequence"));
            hKey.Close();
            string userCode = num1.Text + num2.Text + num3.Text + num4.Text;                        
            string userHash = passHash(userCode);
            
            // The comparison is case-sensitive, so the stored value must be uppercase hex as
            // passHash produces it.
            if (userHash == hashSecurityCode)
            {
                passwordCorrect = true;
                this.Close();
            }
            else
            {
                // A wrong code clears the boxes and still closes the form, with canClose reporting
                // false.
                resetKeyNums();
                passwordCorrect = false;
                this.Close();
            }
        }
        
        private string passHash(string pass)
        {
            //Implements a CryptoServiceProvider that uses the Message-Digest Algorithm 5 (MD5) hash algorithm
            MD5CryptoServiceProvider tryHasher = new MD5CryptoServiceProvider();

            //this method turns a string into an array of ASCII chars            
            byte[] binaryHash = System.Text.Encoding.ASCII.GetBytes(pass);

            //hashes the string          
            binaryHash = tryHasher.ComputeHash(binaryHash);

            //Convert string to uppercase hex           
            StringBuilder hexBuilder = new StringBuilder();

            // MD5 yields 16 bytes, so the result is 32 uppercase hex characters.
            for (int i = 0; i < binaryHash.Length; i++)
            {
                //"X2" gives uppercase hex, "x2" gives lower case hex
                hexBuilder.Append(binaryHash[i].ToString("X2"));
            }

            return hexBuilder.ToString();
        }
        
        private void keyLogoff_MouseClick(object sender, MouseEventArgs e)
        {
            // Runs the shutdown tool with /l, which logs off the current user.
            Process.Start("shutdown", "/l");
        }

        private void keyCancel_MouseClick(object sender, MouseEventArgs e)
        {
            // Closes without any check, so canClose keeps its previous value, false if no code has
            // matched.
            this.Close();
        }       
        
        public int getScreenWidth()
        {
            return SystemInformation.PrimaryMonitorSize.Width;
        }

        public int getScreenHeight()
        {
            return SystemInformation.PrimaryMonitorSize.Height;
        }

        private void passcodelock_Load(object sender, EventArgs e)
        {
            this.Hide();
            // Keeps the centred X and lifts the bottom edge 85 pixels above the primary monitor's
            // bottom: on a 1080 high screen, 1080 − 320 − 85 gives Y 675.
            Location = new Point(Location.X, getScreenHeight() - this.Height - 85);
            this.Focus();
        }

        /// <summary>
        /// Set only by passwordParse and false until a matching code is entered.
        /// </summary>
        bool passwordCorrect;
        public bool canClose
        {
            get { return passwordCorrect; }
        }

        private void passcodelock_KeyDown(object sender, KeyEventArgs e)
        {
            switch(e.KeyCode)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Left:
                case Keys.Prior:
                case Keys.Next:
                    // Arrow and page keys pass through unchanged and enter no digit.
                    e.SuppressKeyPress = false;
                    return;
                default:                    
                    break;
            }

            // Cast to char, key codes A to Z read as letters, and NumPad1 to NumPad9 read as 'a'
            // to 'i', which is why those numpad keys are kept out of the suppression below.
            char inputkey = (char)e.KeyCode;
            bool grabKeysCombination = e.Control || e.Alt || e.Shift || e.KeyCode >= Keys.NumPad1 && e.KeyCode <= Keys.NumPad9; //we allow numpad
            bool grabKeysChars = char.IsLetter(inputkey) || char.IsSymbol(inputkey) || char.IsWhiteSpace(inputkey) || char.IsPunctuation(inputkey);
            
            // Suppresses the key press for letter, symbol, whitespace and punctuation keys pressed
            // without Ctrl, Alt or Shift; digit keys still reach the switch either way.
            if (!grabKeysCombination)
                if (grabKeysChars)
                    e.SuppressKeyPress = true;

            // Maps top-row and numpad digits to the matching on-screen box; keyNumber_MouseClick
            // never reads the null mouse arguments.
            switch(e.KeyCode)
            {
                case Keys.D0:
                case Keys.NumPad0:
                    keyNumber_MouseClick(key0, null);
                    break;
                
                case Keys.D1:
                case Keys.NumPad1:
                    keyNumber_MouseClick(key1, null);
                    break;
                
                case Keys.D2:
                case Keys.NumPad2:
                    keyNumber_MouseClick(key2, null);
                    break;
                
                case Keys.D3:
                case Keys.NumPad3:
                    keyNumber_MouseClick(key3, null);
                    break;
                
                case Keys.D4:
                case Keys.NumPad4:
                    keyNumber_MouseClick(key4, null);
                    break;
                
                case Keys.D5:
                case Keys.NumPad5:
                    keyNumber_MouseClick(key5, null);
                    break;
                
                case Keys.D6:
                case Keys.NumPad6:
                    keyNumber_MouseClick(key6, null);
                    break;
                
                case Keys.D7:
                case Keys.NumPad7:
                    keyNumber_MouseClick(key7, null);
                    break;
                
                case Keys.D8:
                case Keys.NumPad8:
                    keyNumber_MouseClick(key8, null);
                    break;
                
                case Keys.D9:
                case Keys.NumPad9:
                    keyNumber_MouseClick(key9, null);
                    break;
            }
        }

        private void passcodelock_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Drops the same character classes at key press time, catching characters KeyDown let
            // through, such as Shift combinations.
            if (char.IsLetter(e.KeyChar) || 
                char.IsSymbol(e.KeyChar) ||
                char.IsWhiteSpace(e.KeyChar) ||
                char.IsPunctuation(e.KeyChar))
            {
                e.Handled = true;
            }                        
        }
    }
}
