/*
 * Covers two utilities: turning hotkey text into a modifier-mask and key-code pair, and copying a
 * folder tree. The copy test builds its own tree under a random temp folder and always deletes it
 * in finally.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MelreRo.FenneVex.Common;
using Xunit;

namespace MelreRo.FenneVex.Tests
{
    public class CommonUtilityTests
    {
        [Fact]
        public void HotkeyTextGivesModifierMaskAndKey()
        {
            // Modifiers are ORed into element 0 and the key code goes in element 1. Spaces around
            // '+' and letter case do not matter, so "SHIFT+F2" gives ModShift and F2, and a bare
            // "F9" gives 0 and F9.
            Assert.Equal(new uint[] { HotKeysModifiers.ModControl | HotKeysModifiers.ModAlt, (uint)Keys.A }, HotKeysUtil.StringToHotKey("Ctrl + Alt + A"));
            Assert.Equal(new uint[] { HotKeysModifiers.ModShift, (uint)Keys.F2 }, HotKeysUtil.StringToHotKey("SHIFT+F2"));
            Assert.Equal(new uint[] { 0, (uint)Keys.F9 }, HotKeysUtil.StringToHotKey("F9"));
            // An unknown key name throws ArgumentException instead of returning a partial pair.
            Assert.Throws<ArgumentException>(() => HotKeysUtil.StringToHotKey("Ctrl+NoSuchKey"));
        }

        [Fact]
        public void FolderCopyCopiesTreeAndSkipsEmptyFiles()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string src = Path.Combine(root, "Config");
            string dst = Path.Combine(root, "Config_bak");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "ProgramConfig.xml"), "<ProgramConfig />");
            File.WriteAllText(Path.Combine(src, "sub", "a.txt"), "a");
            File.WriteAllText(Path.Combine(src, "empty.xml"), "");
            try
            {
                // Copy takes the destination first and the source second. Zero-length files are
                // not copied, and a missing source makes it return false.
                Assert.True(KDirCopy.Copy(dst, src));
                Assert.Equal("<ProgramConfig />", File.ReadAllText(Path.Combine(dst, "ProgramConfig.xml")));
                Assert.Equal("a", File.ReadAllText(Path.Combine(dst, "sub", "a.txt")));
                Assert.False(File.Exists(Path.Combine(dst, "empty.xml")));
                Assert.False(KDirCopy.Copy(dst, Path.Combine(root, "missing")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
