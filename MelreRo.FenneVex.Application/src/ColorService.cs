/*
 * Keeps the application's button colors in one lazily created instance. The constructor starts
 * from built-in defaults and then overrides them from an XML file in the startup folder. SetColor
 * changes the three adjustable colors, writes them back to that file and raises OnAppColorChanged.
 * ColorType maps the current normal color to a preset name. Load and save failures are swallowed,
 * so the in-memory colors stay usable even when the file is missing, unreadable or cannot be
 * written.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// 颜色管理服务
    /// </summary>
    public class ColorService
    {
        #region 单例
        private static object locker = new object();
        private static ColorService instance = null;
        #endregion

        /// <summary>
        /// 颜色管理服务单例
        /// </summary>
        public static ColorService Instance
        {
            get 
            {
                // Double-checked lock: the outer test skips locking once the instance exists, and
                // the inner test stops two threads that both saw null from each building one.
                if (instance == null)
                {
                    lock (locker)
                    {
                        if (instance == null)
                        {
                            instance = new ColorService();
                        }
                    }
                }
                return instance; 
            }
        }

        /// <summary>
        /// 系统颜色改变事件    
        /// </summary>
        public event EventHandler OnAppColorChanged;

        /// <summary>
        /// 颜色配置路径    
        /// </summary>
        string colorConfigPath = Path.Combine(System.Windows.Forms.Application.StartupPath, @"Config\ColorConfig.xml");

        /// <summary>
        /// 正常颜色    
        /// </summary>
        private Color normalColor = Color.FromArgb(58, 170, 36);
        /// <summary>
        /// 正常颜色    
        /// </summary>
        public Color NormalColor
        {
            get { return normalColor; }
        }

        /// <summary>
        /// 悬停颜色    
        /// </summary>
        private Color hoverColor = Color.FromArgb(77, 178, 57);
        /// <summary>
        /// 悬停颜色    
        /// </summary>
        public Color HoverColor
        {
            get { return hoverColor; }
        }

        /// <summary>
        /// 点击颜色    
        /// </summary>
        private Color clickColor = Color.FromArgb(69, 161, 51);
        /// <summary>
        /// 点击颜色    
        /// </summary>
        public Color ClickColor
        {
            get { return clickColor; }
        }

        /// <summary>
        /// 灰色按钮颜色    
        /// </summary>
        private Color disableColor = Color.FromArgb(186, 186, 186);
        /// <summary>
        /// 灰色按钮颜色    
        /// </summary>
        public Color DisableColor
        {
            get { return disableColor; }
        }

        /// <summary>
        /// Private, so Instance is the only way to get the service; field initializers set the
        /// defaults before LoadColorConfig may replace them.
        /// </summary>
        ColorService()
        {
            LoadColorConfig();
        }

        /// <summary>
        /// 设置颜色    
        /// </summary>
        /// <param name="normalColor"></param>
        /// <param name="hoverColor"></param>
        /// <param name="clickColor"></param>
        public void SetColor(Color normalColor, Color hoverColor, Color clickColor)
        {
            // Nothing is saved or announced when all three colors equal the current ones; the
            // disabled color cannot be changed here.
            if (this.normalColor != normalColor || this.hoverColor != hoverColor || this.clickColor != clickColor)
            {
                this.normalColor = normalColor;
                this.hoverColor = hoverColor;
                this.clickColor = clickColor;
                // Saving happens before the event, and because save errors are swallowed, handlers
                // are still notified even if the file could not be written.
                SaveColorConfig();
                if (OnAppColorChanged != null)
                { OnAppColorChanged(this, EventArgs.Empty); }
            }
        }

        /// <summary>
        /// 加载颜色配置    
        /// </summary>
        private void LoadColorConfig()
        {
            // Any exception, such as a malformed color string, ends loading; colors read before it
            // keep their new values and the rest keep their defaults.
            try
            {
                if (File.Exists(colorConfigPath))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // Turns off resolving any external resources referenced from the file.
                    xmlDoc.XmlResolver = null;
                    xmlDoc.Load(colorConfigPath);

                    // Expects the root element as the first child, which is how SaveColorConfig
                    // writes it; unknown child elements are ignored.
                    XmlElement xmlRoot = xmlDoc.ChildNodes[0] as XmlElement;
                    foreach (XmlNode xmlNode in xmlRoot.ChildNodes)
                    {
                        var xmlElement = xmlNode as XmlElement;
                        string strValue = string.Empty;
                        if (xmlElement.Name == "NormalColor")
                        {
                            strValue = xmlElement.InnerText;
                            this.normalColor = ReadColorString(strValue);
                        }
                        else if (xmlElement.Name == "HoverColor")
                        {
                            strValue = xmlElement.InnerText;
                            this.hoverColor = ReadColorString(strValue);
                        }
                        else if (xmlElement.Name == "ClickColor")
                        {
                            strValue = xmlElement.InnerText;
                            this.clickColor = ReadColorString(strValue);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 读取颜色
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private Color ReadColorString(string strValue)
        {
            // For example "58,170,36" gives 58, 170 and 36 as red, green and blue; parts after the
            // third are ignored, fewer than three parts or a non-number throws, and values outside
            // 0–255 are rejected by Color.FromArgb.
            string[] colors = strValue.Split(new string[] { "," }, StringSplitOptions.None);
            return Color.FromArgb(int.Parse(colors[0]), int.Parse(colors[1]), int.Parse(colors[2]));
        }

        /// <summary>
        /// 写入颜色
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        private string WriteColorString(Color color)
        {
            // Writes only red, green and blue, matching what ReadColorString reads; alpha is
            // dropped, so a loaded color is always opaque.
            string strColor = string.Format("{0},{1},{2}", color.R, color.G, color.B);
            return strColor;
        }

        /// <summary>
        /// 保存颜色配置
        /// </summary>
        private void SaveColorConfig()
        {
            try
            {
                // Builds a new document each time and overwrites the file, storing only the three
                // adjustable colors.
                XmlDocument xmlDoc = new XmlDocument();
                //创建xml的虚拟根结点
                XmlElement node = xmlDoc.CreateElement("Root");

                XmlElement elem = xmlDoc.CreateElement("NormalColor");
                elem.InnerText = WriteColorString(this.NormalColor);
                node.AppendChild(elem);

                elem = xmlDoc.CreateElement("HoverColor");
                elem.InnerText = WriteColorString(this.HoverColor);
                node.AppendChild(elem);

                elem = xmlDoc.CreateElement("ClickColor");
                elem.InnerText = WriteColorString(this.ClickColor);
                node.AppendChild(elem);

                //把根结点添加到Xml中
                xmlDoc.AppendChild(node);
                xmlDoc.Save(colorConfigPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 系统颜色类型  
        /// </summary>
        public ColorType ColorType
        {
            get
            {
                // Only an exact match with a preset normal color picks that type, for example
                // (15,125,212) gives blue; any other color, custom ones included, falls back to
                // green.
                if (this.NormalColor == Color.FromArgb(15, 125, 212))
                {
                    return ColorType.blue;
                }
                else if (this.NormalColor == Color.FromArgb(253, 125, 41))
                {
                    return ColorType.orange;
                }
                else if (this.NormalColor == Color.FromArgb(58, 170, 36))
                {
                    return ColorType.green;
                }
                return ColorType.green;
            }
        }
    }
}
