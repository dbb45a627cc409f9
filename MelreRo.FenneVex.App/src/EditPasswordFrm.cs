/*
 * A borderless dialog that changes the current staff password. It checks that the old, new and
 * repeated new passwords are filled and that the two new entries match, then calls StaffEdit on a
 * background task and shows the outcome in lblNotify. The user service is created on Load, so a
 * save can only run after Load. Loading shows the main form's opaque layer, and CloseForm hides it
 * before disposing. Dragging the title panel moves the window, and theme colour changes recolour
 * the title and save button until the form is disposed.
 */
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.PluginApi;
using MelreRo.FenneVex.Resources;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Infrastructure.Repository;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using MelreRo.FenneVex.Module.MobilePay;

namespace MelreRo.FenneVex.App
{
  public partial class EditPasswordFrm : Form
  {
    /// <summary>
    /// Created in InitData during Load, not in the constructor.
    /// </summary>
    private IUserService _userService;
    private MainFrm _mainFrm;
    /// <summary>
    /// Pointer offset inside the title panel, captured on MouseDown and used by DragFormMove.
    /// </summary>
    private int _formX;
    private int _formY;
    public EditPasswordFrm(MainFrm mainFrm)
    {
      InitializeComponent();
      this._mainFrm = mainFrm;
      InitStyle();
      InitEvent();
      InitControlColor();
      ColorService.Instance.OnAppColorChanged += Instance_OnAppColorChanged;
      // Unsubscribing on dispose stops the shared ColorService from calling back into a disposed
      // form.
      this.Disposed += (s, e) => ColorService.Instance.OnAppColorChanged -= Instance_OnAppColorChanged;
    }

    private void InitStyle()
    {
      pbClose.Image = ImagesContainer.GetImage(string.Format(pbClose.Tag.ToString(), "normal"));
      lblSave.ForeColor = Color.White;
      Icon = Icon.FromHandle(new Bitmap(ImagesContainer.GetImage("48x48.ico")).GetHicon());
      plTitle.BackgroundImage = ImagesContainer.GetImage("login_bg.png");
    }

    private void InitEvent()
    {
      plTitle.MouseDown += DragFormDown;/*允许拖动窗体*/
      plTitle.MouseMove += DragFormMove;/*允许拖动窗体*/
      this.Load += EditPasswordFrm_Load;

      // 设置回车
      this.KeyUp += (sender, e) =>
      {
        // Key value 13 is Enter. These checks use the untrimmed text, while lblSave_Click trims
        // first, so whitespace-only input passes here but is rejected there. Only this path moves
        // focus to the offending box.
        if (e.KeyValue == 13)
        {
          if (string.IsNullOrEmpty(tbStore.Text))
          {
            lblNotify.Text = "提示：旧密码不能为空!";
            tbStore.Focus();
            return;
          }
          if (string.IsNullOrEmpty(tbNewPassword.Text))
          {
            lblNotify.Text = "提示：新密码不能为空!";
            tbNewPassword.Focus();
            return;
          }
          if (string.IsNullOrEmpty(tbLink.Text))
          {
            lblNotify.Text = "提示：确认新密码不能为空!";
            tbLink.Focus();
            return;
          }
          if(tbLink.Text != tbNewPassword.Text)
          {
            lblNotify.Text = "提示：确认新密码与新密码不一致!";
            tbLink.Focus();
            return;
          }
          // lblSave_Click does not read its sender or args, so nulls are passed.
          lblSave_Click(null, null);
        }
      };

      pbClose.Click += (sender, args) => CloseForm();
      pbClose.MouseEnter += NavigateStyleTool.MouseEnter;
      pbClose.MouseLeave += NavigateStyleTool.MouseLeave;
      pbClose.MouseDown += NavigateStyleTool.MouseDown;
      pbClose.MouseUp += NavigateStyleTool.MouseUp;

      lblSave.Click += lblSave_Click;
      lblSave.MouseEnter += ControlCommStyle.ControlMouseEnter;
      lblSave.MouseLeave += ControlCommStyle.ControlMouseLeave;
      lblSave.MouseDown += ControlCommStyle.ControlMouseDown;
      lblSave.MouseUp += ControlCommStyle.ControlMouseUp;

      plStore.Paint += PlControlPaint;
      pnlLink.Paint += PlControlPaint;
      pnlContent.Paint += PlControlPaint;
    }

    /// <summary>
    /// Validates trimmed inputs in order (old, new, confirm, then equality) and stops at the first
    /// failure, formatting the message through the "提示：{0}" pattern held in lblNotify.Tag. For
    /// example, a new password "abc " and a confirmation "abc" match after trimming.
    /// </summary>
    private void lblSave_Click(object sender, EventArgs e)
    {
      string lblStore = tbStore.Text.Trim();
      var newpassword = tbNewPassword.Text.Trim();
      string lblLink = tbLink.Text.Trim();
      if (lblStore.Length == 0)
      {
        lblNotify.Text = string.Format(lblNotify.Tag.ToString(), "旧密码不能为空!");
        return;
      }
      if (newpassword.Length == 0)
      {
        lblNotify.Text = string.Format(lblNotify.Tag.ToString(), "新密码不能为空!");
        return;
      }
      if (lblLink.Length == 0)
      {
        lblNotify.Text = string.Format(lblNotify.Tag.ToString(), "确认新密码不能为空!");
        return;
      }
      if (newpassword != lblLink)
      {
        lblNotify.Text = string.Format(lblNotify.Tag.ToString(), "确认新密码与新密码不一致！");
        return;
      }
      // StaffEdit runs off the UI thread, so every label update and the close go back through
      // Invoke. On success, the message stays for 500 ms before the form closes.
      Task.Factory.StartNew(() =>
      {
        var resultModel = _userService.StaffEdit(lblStore,newpassword);
        // The form may have been closed while the call ran.
        if (this == null || this.IsDisposed) return;
        if (resultModel.Result == ResultCode.Success)
        {
          this.Invoke(new Action(() => { lblNotify.Text = String.Format(lblNotify.Tag.ToString(), "修改成功"); }));
          System.Threading.Thread.Sleep(500);
          this.Invoke(new Action(() => { CloseForm(); }));
        }
        else
        {
          this.Invoke(new Action(() => { lblNotify.Text = String.Format(lblNotify.Tag.ToString(), resultModel.Message); }));
        }
      }).ContinueWith(t =>
      {
        // This continuation runs only when the task faulted and shows the innermost exception's
        // message. The final continuation disposes it.
        var exception = t.Exception;
        if (this.IsDisposed) return;
        this.Invoke(new Action(() => { lblNotify.Text = String.Format(lblNotify.Tag.ToString(), exception.GetBaseException().Message); }));
      }, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => t.Dispose());
    }

    private void EditPasswordFrm_Load(object sender, EventArgs e)
    {
      tbStore.Focus();
      InitData();
    }

    private void InitData()
    {
      // Builds the service chain on every Load, then shows the main form's overlay, which
      // CloseForm hides again.
      _userService = new UserService(new UserRepository(new CommonResultRepository()));
      this._mainFrm.SetOpaqueLayerFrmShow();
    }

    private void PlControlPaint(object sender, PaintEventArgs e)
    {
      // Draws a 1-pixel solid border in one grey on all four sides of the panel around each
      // password box.
      ControlPaint.DrawBorder(e.Graphics, (sender as Panel).ClientRectangle,
        Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid, Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid,
        Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid, Color.FromArgb(141, 149, 171), 1, ButtonBorderStyle.Solid);
    }

    private void DragFormDown(object sender, MouseEventArgs e)
    {
      // Subtracting this from the screen cursor keeps the same offset under the pointer. For
      // example, a click at (50,10) with the cursor at (500,300) puts the form at Left 451, Top
      // 291.
      _formX = e.X - 1;
      _formY = e.Y - 1;
    }

    private void DragFormMove(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        this.Left = Cursor.Position.X - _formX;
        this.Top = Cursor.Position.Y - _formY;
      }
    }

    private void CloseForm()
    {
      // The overlay is hidden before disposing, and disposing also detaches the colour handler.
      _mainFrm.SetOpaqueLayerFrmHide();
      this.Dispose();
    }

    private void InitControlColor()
    {
      this.plTitle.BackColor = ColorService.Instance.NormalColor;
      this.lblSave.BackColor = ColorService.Instance.NormalColor;
    }

    void Instance_OnAppColorChanged(object sender, EventArgs e)
    {
      InitControlColor();
    }
  }
}
