/*
 * Builds padding strings for fixed-width text layout: AddDataEmptySplit measures content in UTF-16
 * bytes, adds full-width spaces for half the remaining width, then one ASCII space per dot or per
 * character that IsNum accepts.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using Newtonsoft.Json;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Common.PrintHelper;
using System.Data;
using System.Net.Sockets;
using System.Text;

namespace MelreRo.FenneVex.Application
{
    public partial class CashService : ICashService, ICashWaterService, IService
    {

        /// <summary>
        /// True when the string contains at least one ASCII letter, digit or underscore anywhere,
        /// since the match is unanchored.
        /// </summary>
        private bool IsNum(string content)
        {
            System.Text.RegularExpressions.Regex expression1 = new System.Text.RegularExpressions.Regex("[a-z0-9A-Z_]+");
            System.Text.RegularExpressions.Match robj = expression1.Match(content);
            return robj.Success;
        }
        private string AddDataEmptySplit(int len = 22, string content = "")
        {
            StringBuilder linesTemp = new StringBuilder();

            byte[] lasl = System.Text.Encoding.Unicode.GetBytes(content);
            var PrintWidth = len;//22
            // Each char counts as 2 bytes, so len 22 with "ab" (4 bytes) gives 9 full-width
            // spaces; content longer than len gives a negative count and no spaces.
            int repeatcount = PrintWidth == lasl.Length ? 0 : (PrintWidth - lasl.Length) / 2;
            for (int i = 1; i <= repeatcount; i++)
            {
                linesTemp.Append("　");
            }
            try
            {
                if (!string.IsNullOrWhiteSpace(content.Trim()))
                {
                    for (int i = 0; i < content.Length; i++)
                    {
                        if (content[i].ToString() == "." || IsNum(content[i].ToString()))
                        {
                            linesTemp.Append(" ");
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return linesTemp.ToString();
        }

        /// <summary>
        /// Static, so one lock object is shared by every CashService instance.
        /// </summary>
        static readonly object SyncDatalock = new object();
    }
}
