using System.Collections.Generic;
using MelreRo.FenneVex.Domain.Enum;

namespace MelreRo.FenneVex.Domain.Model
{
    /// <summary>
    /// 概述：客户端库仓储
    /// 创建时间：2015/6/29
    /// </summary>
    public interface IClientDBRepository
    {
        /// <summary>
        /// 创建表结构
        /// </summary>
        bool CreateTableInfo(string tableName, List<ColumnItem> listItem);

        /// <summary>
        /// 增加列结构
        /// </summary>
        bool AddColumnInfo(string tableName, List<ColumnItem> listItem);

        /// <summary>
        /// 清除数据
        /// </summary>
        bool ClearTableData(string tableName);
    }
}
