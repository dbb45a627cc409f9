/*
 * Holds a list of print templates, each a title and a content string. Templets is null until
 * assigned, and nothing here renders the content.
 */
using System.Collections.Generic;

namespace MelreRo.FenneVex.Domain.Config
{
    public class PrintTempletConfig
    {
        public List<PrintTemplet> Templets { get; set; }
    }

    public class PrintTemplet
    {
        /// <summary>
        /// 打印模版标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 模版内容
        /// </summary>
        public string Content { get; set; }
    }
}
