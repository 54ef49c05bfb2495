/*
 * Opens the registration form, checks that its machine code is 40 characters and enters a
 * 40-character code that does not check, expecting the refusal message. It then expects no
 * RegCode.txt beside the program, with frmRegSoft and LicenseHelper both still reporting the
 * program unregistered.
 */
using System.IO;
using System.Windows.Forms;
using Faster.GameBLL;
using Faster.WinPvZ;
using Xunit;

namespace WinPvZ.Tests
{
    public class RegistrationTests
    {
        [Fact]
        public void CodeThatDoesNotCheckLeavesTheProgramUnregistered()
        {
            using (frmRegSoft form = new frmRegSoft())
            {
                form.Show();
                Assert.Equal(40, Dialogs.Find<TextBox>(form, "txtMachineCode").Text.Length);
                Dialogs.Find<TextBox>(form, "txtRegCode").Text = new string('a', 40);
                Assert.Equal(new[] { "注册码不正确!" }, Dialogs.Answer(Dialogs.Find<Button>(form, "btnReg").PerformClick));
            }
            Assert.False(File.Exists(Path.Combine(Application.StartupPath, "RegCode.txt")));
            Assert.False(frmRegSoft.IsSoftReg());
            Assert.False(LicenseHelper.Instance.IsReg);
            Assert.False(LicenseHelper.Instance.CanUSeStone);
        }
    }
}
