/*
 * Turns strings such as "Ctrl+Shift+F5" into a modifier mask and a Keys value, then registers or
 * unregisters them as global hotkeys on a window handle through user32. SetHotKey is the entry
 * point. A non-empty string parses and registers, and an empty one unregisters. The id used is the
 * base 1000 plus the caller's offset, so unregistering only works with the same handle and offset
 * that were used to register.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelreRo.FenneVex.Common
{
    public class HotKeysUtil
    {
        [DllImport("user32.dll")]
        protected static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll")]
        protected static extern bool UnregisterHotKey(IntPtr hWnd, int id);
        /// <summary>
        /// The offset lets one window hold several hotkeys; pass the same offset to UnregHotKey.
        /// </summary>
        public static bool RegHotKey(IntPtr hWnd, uint fsModifiers, uint vk, int hotkeyId = 0)
        {
            return RegisterHotKey(hWnd, HotKeysModifiers.HotkeyId + hotkeyId, fsModifiers, vk);
        }
        public static bool UnregHotKey(IntPtr hWnd, int hotkeyId = 0)
        {
            return UnregisterHotKey(hWnd, HotKeysModifiers.HotkeyId + hotkeyId);
        }

        public static string HotKeyToString(string hotKeyStr)
        {
            return string.Empty;
        }
        /// <summary>
        /// Returns {modifier mask, key code}. For "Ctrl + Shift + F5", spaces are removed, giving
        /// ["Ctrl","Shift","F5"]. The loop ORs 0x2|0x4 = 0x6, and the last part parses as Keys.F5.
        /// Without '+', the whole string is a key name and the mask is 0. Enum.Parse throws on an
        /// unknown key name.
        /// </summary>
        public static uint[] StringToHotKey(string hotKeyStr)
        {
            int iCon = hotKeyStr.IndexOf('+');
            uint Modifiers = 0;
            Keys keyEnum;
            if (iCon == -1)
            {
                keyEnum = (Keys)Enum.Parse(typeof(Keys), hotKeyStr);
            }
            else
            {
                string[] strs = hotKeyStr.Replace(" ", "").Split(new char[] { '+' });
                if (strs.Length == 2)
                {
                    Modifiers = StringToModifiers(strs[0]);
                    keyEnum = (Keys)Enum.Parse(typeof(Keys), strs[1]);
                }
                else
                {
                    for (int i = 0; i < strs.Length - 1; i++)
                    {
                        Modifiers |= StringToModifiers(strs[i]);
                    }
                    keyEnum = (Keys)Enum.Parse(typeof(Keys), strs[strs.Length - 1]);
                }
            }
            return new uint[] { Modifiers, (uint)keyEnum };
        }
        /// <summary>
        /// Matching is case-insensitive, and unrecognised names return 0, so they add no modifier
        /// bit.
        /// </summary>
        private static uint StringToModifiers(string modifiers)
        {
            uint Modifiers = 0;
            switch (modifiers.ToLower())
            {
                case "ctrl":
                    Modifiers = HotKeysModifiers.ModControl; break;
                case "alt":
                    Modifiers = HotKeysModifiers.ModAlt; break;
                case "shift":
                    Modifiers = HotKeysModifiers.ModShift; break;
                case "win":
                    Modifiers = HotKeysModifiers.ModWin; break;
            }
            return Modifiers;
        }

        /// <summary>
        /// Returns a conflict message when registration fails and an empty string otherwise.
        /// Exceptions, such as an unparsable key name, are caught and also yield an empty string.
        /// </summary>
        public static string SetHotKey(string key, IntPtr handle, int i)
        {
            uint[] modifiersAndkey = null;
            string registerHotKeyErrorMsg = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(key))
                {
                    modifiersAndkey = HotKeysUtil.StringToHotKey(key);
                    if (!(HotKeysUtil.RegHotKey(handle, modifiersAndkey[0], modifiersAndkey[1], i)))
                    {
                        registerHotKeyErrorMsg = string.Format("[{0}]软件快捷键冲突，可进入设置修改快捷键\r\n", key);
                    }
                }
                else
                {
                    // An empty key clears whatever hotkey is held at offset i.
                    HotKeysUtil.UnregHotKey(handle, i);
                }
                return registerHotKeyErrorMsg;
            }
            catch
            {
                return "";
            }
        }
    }
}
