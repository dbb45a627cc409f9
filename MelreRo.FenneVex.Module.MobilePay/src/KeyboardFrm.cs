/*
 * Provides a borderless on-screen number pad that builds an amount string by passing each key
 * press, whether clicked or typed, through ICashService.ComputeAmount. Clicks and physical key
 * events both go to KeyboardActionImplementation, which turns a key code into a digit or sign,
 * restyles the matching label through _keyboardDic, and then updates _resultMoney. Callers read
 * the amount with GetResult, may seed it with SetResult, and are told of changes through
 * KeyboardAction and ResultAction. The form can be dragged by its background panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelreRo.FenneVex.Application;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Infrastructure.Repository;
using MelreRo.FenneVex.Resources;

namespace MelreRo.FenneVex.Module.MobilePay
{
    public partial class KeyboardFrm : Form
    {
        public KeyboardFrm(string type = "")
        {
            InitializeComponent();
            _type = type;
            InitStyle();
            InitEvent();
            // Both repository arguments are separate instances built the same way.
            _cashService = new CashService(new OrderRepository(new CommonResultRepository()), new OrderRepository(new CommonResultRepository()), new WinformNotifyService());
            if (string.IsNullOrEmpty(_type))
            {
                // With no type the amount starts at "0"; otherwise it stays empty until SetResult
                // supplies a value.
                _resultMoney = "0";
            }
        }
        private string _resultMoney = string.Empty;
        private string _type = string.Empty;

        private Action _keyboardAction;
        /// <summary>
        /// The setter must be given a delegate before any digit or dot is processed, because that
        /// path calls it without a check.
        /// </summary>
        public Action KeyboardAction { set { _keyboardAction = value; } }

        public Action ResultAction;

        public string GetResult()
        {
            return _resultMoney;
        }

        public void SetResult(string enterKeyNumber)
        {
            _resultMoney = enterKeyNumber;
        }

        private void InitStyle()
        {
            BackgroundImage = ImagesContainer.GetImage("keyborder_bg.jpg");
        }

        private delegate void KeyboardStyleAction(int action);
        /// <summary>
        /// Maps a normalized key code (-1, 0–9, 8, 13, 27, 110) to the style change for its label,
        /// so key events and clicks highlight the same control.
        /// </summary>
        private Dictionary<int, KeyboardStyleAction> _keyboardDic;

        private ICashService _cashService;

        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEvent()
        {
            _keyboardDic = new Dictionary<int, KeyboardStyleAction>();
            // Unrecognized keys normalize to -1, so this empty entry lets the dictionary lookup
            // run for every key without a missing-key exception.
            _keyboardDic[-1] = action => { };
            Label[] numberControls = new[] { lblK0, lblK1, lblK2, lblK3, lblK4, lblK5, lblK6, lblK7, lblK8, lblK9 };

            for (int i = 0; i < numberControls.Length; i++)
            {
                // A for-loop variable is shared across iterations, so without this copy every
                // closure would read the final value 10 and index past the array.
                var i1 = i;
                Label numberControl = numberControls[i1];
                numberControl.Click += (sender, e) =>
            {
                // Digit label Tags hold numpad key codes (96–105), so a click on "7" sends 103 and
                // takes the same path as numpad 7.
                KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), (int)KeyStatus.Click);
            };
                // The key is the digit itself, matching the action_key that
                // KeyboardActionImplementation computes for that digit.
                _keyboardDic[i] = action =>
            {
                KeyboardStyleImplementation(numberControls[i1], action);
            };
            }
            lblEnter.Click += (sender, e) =>
            {
                KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), (int)KeyStatus.Click);
            };
            _keyboardDic[13] = action =>
            {
                KeyboardStyleImplementation(lblEnter, action);
            };
            lblClose.Click += (sender, e) =>
            {
                KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), (int)KeyStatus.Click);
            };
            _keyboardDic[27] = action =>
            {
                KeyboardStyleImplementation(lblClose, action);
            };
            lblKDot.Click += (sender, e) =>
            {
                KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), (int)KeyStatus.Click);
            };
            _keyboardDic[110] = action =>
            {
                KeyboardStyleImplementation(lblKDot, action);
            };
            lblBackSpace.Click += (sender, e) =>
            {
                KeyboardActionImplementation(Convert.ToInt32(((Control)sender).Tag), (int)KeyStatus.Click);
            };
            _keyboardDic[8] = action =>
            {
                KeyboardStyleImplementation(lblBackSpace, action);
            };

            // The "00" label has no Tag, so it sends the numpad-0 code twice; each call runs
            // ComputeAmount separately, adding two zeros.
            lblK00.Click += (sender, e) =>
            {
                KeyboardActionImplementation(96, (int)KeyStatus.Click);
                KeyboardActionImplementation(96, (int)KeyStatus.Click);
            };

            //监听键盘
            KeyDown += (sender, e) =>
            {
                // The form has KeyPreview set, so these handlers see keys before any child control
                // does.
                KeyboardActionImplementation(e.KeyValue, (int)KeyStatus.Keydown);
            };

            KeyUp += (sender, e) =>
            {
                KeyboardActionImplementation(e.KeyValue, (int)KeyStatus.Keyup);
            };

            // The panel fills the form at (0, 0) and the form has no border, so panel mouse
            // coordinates equal offsets from the form's top-left corner.
            plKeyborderContainer.MouseDown += DragFormDown;
            plKeyborderContainer.MouseMove += DragFormMove;

        }

        /// <summary>
        ///     按键事件实现
        /// </summary>
        /// <param name="ascii"></param>
        /// <param name="action"></param>
        private void KeyboardActionImplementation(int ascii, int action)
        {
            int action_key = -1;
            var action_sign = ComputeSignEnum.Number;
            // Numpad digits (96–105) and top-row digits (48–57) both reduce to 0–9; for example
            // KeyValue 53 gives action_key 5 with sign Number.
            if (ascii >= 96 && ascii <= 105)
            {
                action_key = ascii - 96;
            }
            if (ascii >= 48 && ascii <= 57)
            {
                action_key = ascii - 48;
            }

            switch (ascii)
            {
                case 13:
                    action_key = ascii;
                    action_sign = ComputeSignEnum.Enter;
                    break;

                case 27:
                    action_key = ascii;
                    action_sign = ComputeSignEnum.Close;
                    break;

                case 8:
                    action_key = ascii;
                    action_sign = ComputeSignEnum.Backspace;
                    break;

                case 110:
                // The main-keyboard period (190) is folded into the numpad decimal code 110, so
                // both restyle lblKDot and reach ComputeAmount as "110".
                case 190:
                    action_key = 110;
                    action_sign = ComputeSignEnum.Dot;
                    break;
            }
            // Styling runs for every status before the amount is computed, so a key press
            // highlights the label even when no amount change follows.
            _keyboardDic[action_key](action);

            // The amount changes only for a recognized key and a status value at least that of
            // KeyStatus.Keyup.
            if (action >= (int)KeyStatus.Keyup && action_key >= 0)
            {
                // For digits the value passed is the digit itself; for signs it is the key code,
                // such as "8" for Backspace.
                _resultMoney = _cashService.ComputeAmount(_resultMoney, action_sign, action_key.ToString(), _type);

                switch (action_sign)
                {
                    case ComputeSignEnum.Backspace:
                        if (ResultAction != null)
                        {
                            ResultAction();
                        }
                        // None leaves a modal dialog open after a backspace.
                        DialogResult = DialogResult.None;
                        break;

                    case ComputeSignEnum.Enter:
                        // Enter closes explicitly with DialogResult.No; the caller reads the
                        // amount through GetResult.
                        DialogResult = DialogResult.No;
                        Close();
                        break;

                    case ComputeSignEnum.Close:
                        // Setting DialogResult on a form shown with ShowDialog closes it, so Esc
                        // ends the dialog without calling Close.
                        DialogResult = DialogResult.No;
                        break;
                    default:
                        _keyboardAction();
                        break;
                }
            }
        }

        /// <summary>
        /// 控件样式实现
        /// </summary>
        /// <param name="control"></param>
        /// <param name="action"></param>
        private void KeyboardStyleImplementation(Control control, int action)
        {
            Color color = Color.FromArgb(49, 54, 42);
            switch (action)
            {
                case (int)KeyStatus.Keydown:
                    // Disabled controls keep their colours; statuses other than Keydown and Keyup
                    // leave the label unchanged.
                    if (control.Enabled)
                    {
                        control.BackColor = ColorService.Instance.ClickColor;
                        control.ForeColor = Color.White;
                    }
                    break;

                case (int)KeyStatus.Keyup:
                    if (control.Enabled)
                    {
                        control.BackColor = Color.White;
                        control.ForeColor = color;
                    }
                    break;
            }
        }

        private void ButtonMouseEnter(object sender, EventArgs e)
        {
            var ctrl = (Control)sender;
            ctrl.BackColor = Color.FromArgb(234, 234, 234);
        }

        private void ButtonMouseLeave(object sender, EventArgs e)
        {
            var ctrl = (Control)sender;
            ctrl.BackColor = Color.White;
            ctrl.ForeColor = Color.FromArgb(49, 54, 42);
        }

        private void ButtonMouseDown(object sender, MouseEventArgs e)
        {
            var ctrl = (Control)sender;
            ctrl.BackColor = ColorService.Instance.ClickColor;
            ctrl.ForeColor = Color.White;
        }

        private void ButtonMouseUp(object sender, MouseEventArgs e)
        {
            var ctrl = (Control)sender;
            ctrl.BackColor = Color.White;
            ctrl.ForeColor = Color.FromArgb(49, 54, 42);
        }

        private int _formX;
        private int _formY;


        private void DragFormDown(object sender, MouseEventArgs e)
        {

            // Stores where the press landed inside the panel, less one pixel; a press at (30, 20)
            // stores (29, 19).
            _formX = e.X -1;
            _formY = e.Y -1;
        }

        private void DragFormMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // With that stored offset, a cursor at screen (500, 400) moves the form to Left
                // 471, Top 381, keeping the grabbed point near the cursor.
                Left = Cursor.Position.X - _formX;
                Top = Cursor.Position.Y - _formY;
            }
        }
    }
}
