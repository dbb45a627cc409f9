/*
 * Constants for global hotkey registration: a base hotkey id, the hotkey message number, and Win32
 * modifier bit flags.
 */
namespace MelreRo.FenneVex.Common
{
   public class HotKeysModifiers
    {
       /// <summary>
       /// HotKeysUtil adds the caller's offset to this base, so offset 2 registers as id 1002.
       /// </summary>
       public const int HotkeyId = 1000; // 热键ID
       public const int WmHotkey = 786; // 热键消息号   
       /// <summary>
       /// These are bit flags that combine with OR; for example, Ctrl+Shift is 0x0002 | 0x0004 =
       /// 0x0006.
       /// </summary>
       public const uint ModAlt = 0x0001;
       public const uint ModControl = 0x0002;
       public const uint ModShift = 0x0004;
       public const uint ModWin = 0x0008;
    }
}
