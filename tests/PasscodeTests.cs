/*
 * Drives a shown passcodelock with simulated key presses and clicks, after storing the hash that
 * the sequence 2,5,8,0 is expected to unlock. The boxes num1 to num4 are read back in order to see
 * what was typed. Each test gets its own pad from the constructor, and Dispose releases it.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace iPhoneLS.Tests
{
    public class PasscodeTests : IDisposable
    {
        private readonly passcodelock pad;
        private readonly Control[] nums;

        public PasscodeTests()
        {
            // Store clears the key first, so the hash is the only setting present when the pad is
            // created.
            using (RegistryKey key = Settings.Store())
                key.SetValue("hashedSequence", Settings.PasscodeHash);
            pad = new passcodelock();
            pad.Show();
            nums = new[] { pad.Controls["num1"], pad.Controls["num2"], pad.Controls["num3"], pad.Controls["num4"] };
        }

        public void Dispose()
        {
            pad.Dispose();
        }

        private string boxes()
        {
            return nums[0].Text + nums[1].Text + nums[2].Text + nums[3].Text;
        }

        [Fact]
        public void TheStoredCodeTypedOnDigitAndNumPadKeysUnlocksAndCloses()
        {
            // Digit-row and numeric-pad keys are mixed, so both must count as digits; the fourth
            // digit completes the code and the pad disposes itself.
            Settings.Press(pad, Keys.D2, Keys.NumPad5, Keys.D8, Keys.NumPad0);

            Assert.True(pad.canClose);
            Assert.True(pad.IsDisposed);
        }

        [Fact]
        public void AWrongCodeClearsTheBoxesAndStaysLocked()
        {
            Settings.Press(pad, Keys.D2, Keys.D5, Keys.D8);
            Assert.Equal("258", boxes());

            // A fourth digit that makes a wrong code empties all the boxes instead of keeping
            // them.
            Settings.Press(pad, Keys.D1);

            Assert.False(pad.canClose);
            Assert.Equal("", boxes());
        }

        [Fact]
        public void ALetterKeyIsSwallowedAndFillsNoBox()
        {
            KeyEventArgs down = new KeyEventArgs(Keys.A);
            Settings.Raise(pad, "OnKeyDown", down);
            KeyPressEventArgs letter = new KeyPressEventArgs('a');
            Settings.Raise(pad, "OnKeyPress", letter);
            KeyPressEventArgs digit = new KeyPressEventArgs('5');
            Settings.Raise(pad, "OnKeyPress", digit);

            // The letter is stopped at both key-down and key-press, while the digit key-press
            // passes through unhandled; none of these raw events fills a box.
            Assert.True(down.SuppressKeyPress);
            Assert.True(letter.Handled);
            Assert.False(digit.Handled);
            Assert.Equal("", boxes());
        }

        [Fact]
        public void ClickedKeysFillTheBoxesInOrderAndCancelClosesLocked()
        {
            Settings.Click(pad.Controls["key7"]);
            Settings.Click(pad.Controls["key0"]);
            Settings.Click(pad.Controls["key3"]);
            Assert.Equal("703", boxes());

            Settings.Click(pad.Controls["keyCancel"]);

            Assert.True(pad.IsDisposed);
            Assert.False(pad.canClose);
        }
    }
}
