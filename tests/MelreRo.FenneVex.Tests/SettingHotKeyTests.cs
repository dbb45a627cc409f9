/*
 * Calls private handlers of SettingFrm and MainFrm on instances made with GetUninitializedObject,
 * so no constructor or designer code runs and every field starts at its default. One test feeds
 * key events into a hotkey text box. The other checks that the pay hotkey leaves single-voucher
 * use switched on while a payment window is open.
 */
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using MelreRo.FenneVex.App;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Domain.Model;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    /// <summary>
    /// 设置窗口的快捷键框：按下的组合键经 SettingFrm 的按键处理写成 "Ctrl + R" 这样的文字
    /// </summary>
    public class SettingHotKeyTests
    {
        [Fact]
        public void HotkeyBoxWritesModifierCombinationsAndDropsBareLettersAndLoneModifiers()
        {
            object frm = FormatterServices.GetUninitializedObject(typeof(SettingFrm));
            MethodInfo down = typeof(SettingFrm).GetMethod("QuickKeyKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo up = typeof(SettingFrm).GetMethod("QuickKeyKeyUp", BindingFlags.NonPublic | BindingFlags.Instance);
            using (TextBox box = new TextBox())
            {
                // Sends key-down for each key in order and key-up in reverse order, like a real
                // key chord, then returns the box text.
                System.Func<Keys[], string> press = keys =>
                {
                    foreach (Keys key in keys)
                        down.Invoke(frm, new object[] { box, new KeyEventArgs(key) });
                    for (int i = keys.Length - 1; i >= 0; i--)
                        up.Invoke(frm, new object[] { box, new KeyEventArgs(keys[i]) });
                    return box.Text;
                };
                // Each event carries the modifier flag, as KeyData does while the modifier is
                // held, and the modifier key itself is pressed first.
                Assert.Equal("Ctrl + R", press(new[] { Keys.ControlKey | Keys.Control, Keys.R | Keys.Control }));
                Assert.Equal("Alt + Z", press(new[] { Keys.Menu | Keys.Alt, Keys.Z | Keys.Alt }));
                Assert.Equal("Ctrl + F8", press(new[] { Keys.ControlKey | Keys.Control, Keys.F8 | Keys.Control }));
                Assert.Equal("F8", press(new[] { Keys.F8 }));
                // A bare letter or a lone modifier leaves the box empty, while a bare function key
                // such as F8 is kept.
                Assert.Equal("", press(new[] { Keys.R }));
                Assert.Equal("", press(new[] { Keys.ControlKey | Keys.Control }));
            }
        }

        /// <summary>
        /// 收款快捷键：已有付款窗口时不再开窗，开着的单品券核销照旧开着
        /// </summary>
        [Fact]
        public void SmartPayWhileAPaymentWindowIsOpenKeepsSingleVoucherOn()
        {
            // Single-voucher use is switched on before the call, so the later assertion shows
            // smartPay did not turn it off.
            GlobalCacheService.Instance.ProgramConfig = new ProgramConfig { UseSingleVoucher = true, DistinguishMode = DistinguishMode.ScanCom };
            GlobalCacheService.Instance.Session = new UserEntity { rule_id = "1" };
            using (Form open = new Form { Text = "PayTypeFrm" })
            {
                open.Show();
                ((MainFrm)FormatterServices.GetUninitializedObject(typeof(MainFrm))).smartPay();
                Assert.True(GlobalCacheService.Instance.ProgramConfig.UseSingleVoucher);
            }
        }
    }
}
