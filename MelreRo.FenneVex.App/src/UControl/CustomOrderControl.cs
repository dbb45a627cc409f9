/*
 * Lets the user reorder the Navigate entries passed to Init, one 25-pixel row each, and pick one
 * as the default. InitData builds parallel arrays of row controls. Clicking a name selects that
 * row, and the arrow pictures move it one slot up or down by swapping it with its neighbour.
 * Clicking the blue label marks that entry as the only Active one. Each row panel's Tag keeps its
 * original array index while its TabIndex tracks its current slot, and GetResult turns the
 * difference into Sort values and a changed flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelreRo.FenneVex.Domain.Config;
using MelreRo.FenneVex.Resources;

namespace MelreRo.FenneVex.App.UControl
{
    public partial class CustomOrderControl : System.Windows.Forms.UserControl
    {
        #region 成员
        /// <summary>
        /// Entries given to Init; SetDefault rewrites their Active flags and GetResult their Sort
        /// values.
        /// </summary>
        private Navigate[] _navigates;
        /// <summary>
        /// Row panels indexed by original position; the other three arrays hold each row's child
        /// controls at the same index.
        /// </summary>
        private Panel[] panels;
        private PictureBox[] defaultPics;
        private Label[] nameLables;
        private Label[] defaultLabels;
        /// <summary>
        /// Current slot (panel TabIndex) of the selected row, not its original index; -1 means
        /// nothing is selected, and then the arrows do nothing.
        /// </summary>
        private int _currentSelectIndex;
        #endregion

        public CustomOrderControl()
        {
            InitializeComponent();
            _currentSelectIndex = -1;
        }

        /// <summary>
        /// 初始化风格
        /// </summary>
        private void InitStyle()
        {
            pbDown.Image = ImagesContainer.GetImage("icon_arrowDown.png");
            pbUp.Image = ImagesContainer.GetImage("icon_arrowUp.png");
        }

        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEvent()
        {
            pbDown.Click += (object sender, EventArgs e) =>
                {
                    UpOrDown(false);
                };
            pbUp.Click += (object sender, EventArgs e) =>
                {
                    UpOrDown(true);
                };
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            int length = _navigates.Length;
            // One extra row of height leaves a margin: 4 entries give 125 pixels, and the arrow
            // panel is placed at Y = 125 / 2 - 10 = 52.
            this.Height = (length + 1) * 25;

            this.plUpOrDown.Location = new Point(183, this.Height / 2 - 10);
            panels = new Panel[length];
            defaultPics = new PictureBox[length];
            nameLables = new Label[length];
            defaultLabels = new Label[length];
            for (int i = 0; i < length; i++)
            {
                // Rows start at Y 13 and step by 25, so row i sits at 13 + 25 * i; its TabIndex
                // and Tag both start as i.
                panels[i] = new Panel()
                {
                    Name = "ItemContainer",
                    Location = new Point(0, 13 + 25 * i),
                    Size = new Size(178, 25),
                    TabIndex = i,
                    Tag = i
                };
                defaultPics[i] = new PictureBox()
                {
                    Name = "DefaultImage",
                    Location = new Point(2, 2),
                    Size = new Size(20, 20),
                    TabIndex = i,
                    Tag = i,
                    Image = _navigates[i].Active ? ImagesContainer.GetImage("icon_mo.png") : null
                };
                nameLables[i] = new Label()
                {
                    Name = "ItemName",
                    Text = _navigates[i].ShowName,
                    Cursor = Cursors.Hand,
                    Location = new Point(28, 5),
                    Size = new Size(86, 15),
                    TabIndex = i,
                    Tag = i,
                    TextAlign = ContentAlignment.MiddleCenter
                };
                nameLables[i].Click += new EventHandler(ItemClick);
                defaultLabels[i] = new Label()
                {
                    Name = "SetDefault",
                    AutoSize = true,
                    Cursor = Cursors.Hand,
                    ForeColor = Color.Blue,
                    Location = new Point(116, 4),
                    Size = new Size(56, 17),
                    Tag = i,
                    TabIndex = i,
                    Text = "设为默认",
                    Visible = !_navigates[i].Active
                };
                defaultLabels[i].Click += new EventHandler(SetDefault);

                // Rows for the value-added plugin entry are still built and kept in the arrays, so
                // GetResult still counts them, but they are never added to the control and so
                // cannot be seen or clicked.
                if((_navigates[i].ShowName=="增值插件")|| _navigates[i].Name == "PlugIn")
                {
                    //屏蔽增值插件排序
                }
                else
                {
                     panels[i].Controls.Add(defaultLabels[i]);
                    panels[i].Controls.Add(defaultPics[i]);
                    panels[i].Controls.Add(nameLables[i]);
                    this.Controls.Add(panels[i]);
                }

            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void Init(Navigate[] navigates)
        {
            // With no entries the control hides itself, and the row arrays are never created.
            if (navigates == null || navigates.Length == 0)
            {
                Hide();
                return;
            }
            _navigates = navigates;
            InitStyle();
            InitEvent();
            InitData();
        }

        /// <summary>
        /// 点击公式名称
        /// </summary>
        private void ItemClick(object sender, EventArgs e)
        {
            foreach (var item in nameLables)
            {
                item.BackColor = Color.White;
                item.ForeColor = Color.Black;
            }
            Control item_name = (Control)sender;
            item_name.BackColor = Color.CornflowerBlue;
            item_name.ForeColor = Color.White;
            // The parent panel's TabIndex is the row's current slot, which UpOrDown keeps in step
            // as rows move.
            _currentSelectIndex = Convert.ToInt32(item_name.Parent.TabIndex);
        }

        /// <summary>
        /// 将订单设为默认
        /// </summary>
        private void SetDefault(object sender, EventArgs e)
        {
            // Show every set-default link, then hide only the clicked one, so exactly one row
            // reads as the default.
            foreach (var item in defaultLabels)
            {
                item.Visible = true;
            }
            Control default_set = (Control)sender;
            default_set.Visible = false;
            foreach (var item in defaultPics)
            {
                item.Image = null;
            }
            // Search only the clicked row's own panel for its picture and give it the default
            // icon.
            Control[] arr = default_set.Parent.Controls.Find("DefaultImage", false);
            if (arr.Length == 1)
            {//重新绘制图片
                ((PictureBox)arr[0]).Image = ImagesContainer.GetImage("icon_mo.png");
            }
            // Tag holds the original index, so this matches the right Navigate entry even after
            // the row was moved.
            int index = Convert.ToInt32(default_set.Tag);
            for (int i = 0; i < _navigates.Length; i++)
            {
                _navigates[i].Active = (index == i);
            }
        }

        /// <summary>
        /// 上移或者下移
        /// </summary>
        /// <param name="isUp">是否上移</param>
        private void UpOrDown(bool isUp)
        {
            if (_currentSelectIndex == -1)
            {
                return;
            }
            Panel currentMoveItem = panels.FirstOrDefault((Panel item) =>
                {
                    return item.TabIndex == _currentSelectIndex;
                });
            if (currentMoveItem == null)
            {
                return;
            }

            if (isUp)
            {
                int nextTop = currentMoveItem.Location.Y - 25;
                // The top row sits at Y 13, so moving it up would give -12 and is refused; the
                // second row, at 38, moves to 13.
                if (nextTop > 0)
                {
                    currentMoveItem.Location = new Point(0, nextTop);
                    // The row whose slot is one above takes the place the selected row left, and
                    // the two TabIndex values swap.
                    Panel prevItem = panels.FirstOrDefault((Panel item) =>
                    {
                        return item.TabIndex == _currentSelectIndex - 1;
                    });
                    if (prevItem != null)
                    {
                        prevItem.Location = new Point(0, nextTop + 25);
                        prevItem.TabIndex += 1;
                    }
                    _currentSelectIndex--;
                    currentMoveItem.TabIndex -= 1;
                }
            }
            else
            {
                int nextTop = currentMoveItem.Location.Y + 25;
                // With 4 rows Height is 125: the last row, at 88, would go to 113, which is not
                // below 100, so it stays; the third row, at 63, moves to 88.
                if (nextTop < this.Height - 25)
                {
                    currentMoveItem.Location = new Point(0, nextTop);
                    Panel nextItem = panels.FirstOrDefault((Panel item) =>
                    {
                        return item.TabIndex == _currentSelectIndex + 1;
                    });
                    if (nextItem != null)
                    {
                        nextItem.Location = new Point(0, nextTop - 25);
                        nextItem.TabIndex -= 1;
                    }
                    _currentSelectIndex++;
                    currentMoveItem.TabIndex += 1;
                }
            }
        }

        /// <summary>
        /// 获取结果
        /// </summary>
        public List<Navigate> GetResult(out bool isUpdate)
        {
            isUpdate = false;
            foreach (var item in panels)
            {
                // Each entry's Sort becomes the slot its row ended in, found through the original
                // index in Tag; isUpdate becomes true once any row is out of its starting slot.
                _navigates[Convert.ToInt32(item.Tag)].Sort = item.TabIndex;
                if (item.TabIndex != Convert.ToInt32(item.Tag))
                {
                    isUpdate = true;
                }
            }
            // The list keeps the entries in their original array order, not sorted by Sort.
            return _navigates.ToList();
        }
    }
}
