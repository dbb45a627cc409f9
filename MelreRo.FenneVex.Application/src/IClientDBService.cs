/*
 * Declares schema upkeep for the client-side database: creating a table from column definitions,
 * adding columns to an existing table and clearing a table's rows, each reporting success as a
 * bool.
 */
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Model;
using MelreRo.FenneVex.Infrastructure.Repository;
using System.Collections.Generic;

namespace MelreRo.FenneVex.Application
{
    /// <summary>
    /// Unlike the other service interfaces here, it does not inherit IService.
    /// </summary>
    public interface IClientDBService
    {
        /// <summary>
        /// 建新表
        /// </summary>
        bool CreateTableInfo(string tableName, List<ColumnItem> listItem);

        /// <summary>
        /// 增加新字段
        /// </summary>
        bool AddColumnInfo(string tableName, List<ColumnItem> listItem);

        /// <summary>
        /// 清Table数据
        /// </summary>
        bool ClearTableData(string tableName);

    }
}
