/*
 * A TextBox subclass that can refuse line breaks and can inset the area its text is drawn in. When
 * AllowReturn is false, typed Enter keys are swallowed, and pasted text has CR and LF removed
 * through a temporary clipboard swap. Resizing, size changes, alignment changes, text changes and
 * assigning TextPadding all reapply the formatting rectangle through SetTextDispLayout.
 */
#define TRACE

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MelreRo.FenneVex.App.Controls
{
 public class TextBoxEx : TextBox
  {
  /// <summary>
  /// Both overloads bind the same ANSI SendMessage entry point; this one passes a string as lParam,
  /// the next marshals a Rectangle by reference so the edit control can read or fill it.
  /// </summary>
  [DllImport("user32.dll", EntryPoint = "SendMessageA")]
  private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, string lParam);

  [DllImport("user32.dll", EntryPoint = "SendMessageA")]
  private static extern int SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, ref Rectangle lParam);

  [Category("设定")]
  [DisplayName("允许回车")]
  [Description("配合内边使用")]
  public bool AllowReturn { get; set; }
  /// <summary>
  /// Defaults to 1 pixel on every side and is read only by SetTextDispLayout.
  /// </summary>
  private Padding _textpadding = new Padding(1);

  private const int EM_SETRECT = 0xB3;
  private const int EM_GETRECT = 0xB2;
  private const int WM_PASTE = 0x302;

  public TextBoxEx() : base()
  { 
  }
  protected override void OnResize(EventArgs e)
  {
    base.OnResize(e);
    this.SetTextDispLayout();
  }
  protected override void OnTextAlignChanged(EventArgs e)
  {
    base.OnTextAlignChanged(e);
    this.SetTextDispLayout();
  }
  protected override void OnKeyPress(KeyPressEventArgs e)
  {
    if (!this.AllowReturn)
    {
      if (e.KeyChar == '\r' || e.KeyChar == '\n')
      {
        e.Handled = true;
      }
    }
    base.OnKeyPress(e);
  }
  /// <summary>
  /// The clipboard is rewritten before base.WndProc performs the paste and restored after it, so
  /// this order must hold. For example, "a\r\nb" pastes as "ab". If the clipboard holds only line
  /// breaks, nothing is set after Clear, so nothing is pasted, yet the original text is still put
  /// back.
  /// </summary>
  protected override void WndProc(ref Message m)
  {
    //不允许回车时，粘贴的内容去掉换行
    string clipContent = "";
    bool needput = false;

    if (!this.AllowReturn)
    {
      if (m.Msg == WM_PASTE)
      {
        if (Clipboard.ContainsText())
        {
         // 粘贴后恢复剪切板原内容，避免剪切板被清空
          clipContent = Clipboard.GetText();
          Clipboard.Clear();
          string s = clipContent.Replace(Convert.ToChar(13).ToString(), "").Replace(Convert.ToChar(10).ToString(), "");
          if (s.Length > 0) { Clipboard.SetText(s); }
          if (clipContent.Length > 0) { needput = true; }
        }
      }
    }
    base.WndProc(ref m);
    if (needput)
    {
      needput = false;
      Clipboard.SetText(clipContent);
      clipContent = "";
    }
  }
  protected override void OnSizeChanged(EventArgs e)
  {
    base.OnSizeChanged(e);
    this.SetTextDispLayout();
  }

  /// <summary>
  /// Returns at once while Text is empty. Otherwise it reads the current rectangle, then sets X and
  /// Y from the left and top padding, Height to the full control height, and Width to the control
  /// width minus the left and right padding; width 200 with left 5 and right 3 gives 192.
  /// </summary>
  public void SetTextDispLayout()
  {
    if (this.Text == "")
    {
      return;
    }
    if (this.Multiline && !this.WordWrap) //多行且不弯曲时有效
    {
      Rectangle rect = new Rectangle();

      SendMessage(this.Handle, EM_GETRECT, (IntPtr)0, ref rect);
      var tmp = this.TextPadding;
      rect.Y = tmp.Top;
      tmp = this.TextPadding;
      rect.X = tmp.Left;
      rect.Height = this.Height;
      rect.Width = this.Width - this.TextPadding.Right - this.TextPadding.Left;
      SendMessage(this.Handle, EM_SETRECT, IntPtr.Zero, ref rect);
    }
  }
  [DisplayName("内边距")]
  [Description(" 当允许多行和禁止回车时，Padding有效")]
  [Category("设定")]
  public Padding TextPadding
    {
      get
      {
        return this._textpadding;
      }
      // Each assignment reapplies the layout immediately.
      set
      {
        this._textpadding = value;
        this.SetTextDispLayout();
      }
    }

  protected override void OnTextChanged(EventArgs e)
  {
    base.OnTextChanged(e);
    this.SetTextDispLayout();
  }
}
}
