/*
 * Lets the client create and extend local SQLite tables from lists of column descriptions, and
 * empty a table. CreateTableInfo and AddColumnInfo first check what already exists, then build DDL
 * in which GetDbTypeInfo turns each ColumnItem into a type clause with primary-key, autoincrement,
 * null and default parts. Each public method and each private check opens its own connection
 * through Conn. Any exception is logged and reported as false, the same value these methods return
 * when there is nothing to do.
 */
using Dapper;
using MelreRo.FenneVex.Common;
using MelreRo.FenneVex.Domain;
using MelreRo.FenneVex.Domain.Enum;
using MelreRo.FenneVex.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    /// <summary>
    /// 客户端存数据库的操作
    /// </summary>
    public class ClientDBRepository : SqliteCommon, IClientDBRepository
    {
        /// <summary>
        /// 创建表并指定列
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="listItem"></param>
        /// <returns></returns>
        public bool CreateTableInfo(string tableName, List<ColumnItem> listItem)
        {
            try
            {
                using (var conn = Conn())
                {
                    // An existing table is left untouched and false is returned; new columns on an
                    // existing table go through AddColumnInfo. The check runs on a separate
                    // connection.
                    if (!ExistsTableInfo(tableName))
                    {
                        StringBuilder sb = new StringBuilder();
                        // Square brackets quote the table and column names, so a name that is a
                        // keyword or contains spaces is still accepted.
                        sb.AppendFormat("CREATE TABLE [{0}] ", tableName);
                        if (listItem != null && listItem.Count > 0)
                        {
                            sb.Append("(");
                            StringBuilder columnb = new StringBuilder();
                            foreach (var item in listItem)
                            {
                                string type = GetDbTypeInfo(item);
                                // Example: Name "Amount", Type Decimal, IsNull true and no default
                                // gives "[Amount] DECIMAL  NULL ,"; the extra spaces come from the
                                // empty primary-key and default parts.
                                columnb.AppendFormat("[{0}] {1},", item.Name, type);
                            }
                            // Removes the comma after the last column only; the commas between
                            // columns stay.
                            sb.Append(columnb.ToString().TrimEnd(','));
                            sb.Append(");");
                        }
                        conn.Execute(sb.ToString());
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception exc)
            {
                LogUtil.ErrorLog("操作本地库sql语句异常",exc);
                return false;
            }
        }
        /// <summary>
        /// 在某个表里添加列出，如果存在就不添加了
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="listItem"></param>
        /// <returns></returns>
        public bool AddColumnInfo(string tableName, List<ColumnItem> listItem)
        {
            try
            {
                using (var conn = Conn())
                {
                    StringBuilder sb = new StringBuilder();
                    // A null listItem throws here; the catch then logs it and returns false.
                    foreach (var item in listItem)
                    {
                        // Columns reported as already present are skipped, so a call can add some
                        // columns of the list and not others.
                        if (!ExistsFieldInfo(tableName, item.Name))
                        {
                            string type = GetDbTypeInfo(item);
                            // SQLite refuses to add a NOT NULL column without a default to a table that has rows, so such a column is added as nullable.
                            if (!item.IsNull && string.IsNullOrWhiteSpace(item.DefValue))
                            {
                                // Example: "INTEGER  NOT NULL " becomes "INTEGER  NULL "; a NOT
                                // NULL column with a default keeps its clause, because SQLite can
                                // fill existing rows with the default.
                                type = type.Replace("NOT NULL", "NULL");
                            }
                            // All the ALTER statements go into one semicolon-separated batch that
                            // a single Execute runs.
                            sb.AppendFormat("ALTER TABLE [{0}] ADD [{1}] {2};", tableName, item.Name, type);
                        }
                    }
                    // An empty batch means every column already exists; false then means "nothing
                    // added", not an error.
                    if (string.IsNullOrWhiteSpace(sb.ToString()))
                    {
                        return false;
                    }
                    conn.Execute(sb.ToString());
                    return true;
                }
            }
            catch (Exception exc)
            {
                LogUtil.ErrorLog("操作本地库sql语句异常",exc);
                return false;
            }
        }

        #region 私有方法

        /// <summary>
        /// 验证表是否存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private bool ExistsTableInfo(string tableName = "")
        {
            try
            {
                using (var conn = Conn())
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("SELECT * FROM sqlite_master where type='table' and name=@tableName");
                    var obj = conn.Query(sb.ToString(), new { tableName });
                    // A failed lookup also returns false, so CreateTableInfo then attempts the
                    // CREATE anyway.
                    return obj.Count() > 0;
                }
            }
            catch (Exception exc)
            {
                LogUtil.ErrorLog("操作本地库sql语句异常", exc);
                return false;
            }
        }
        /// <summary>
        /// 验证表里某个属性是否存在
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        private bool ExistsFieldInfo(string tableName = "", string fieldName = "")
        {
            try
            {
                using (var conn = Conn())
                {
                    StringBuilder sb = new StringBuilder();
                    // Probe query: it succeeds only if both the table and the column resolve; an
                    // unknown name throws, and the catch returns false.
                    sb.AppendFormat("SELECT count({0}) FROM {1}", fieldName, tableName);
                    var obj = conn.Query(sb.ToString());
                    // Count() is never negative, so the result depends only on whether the query
                    // runs without throwing.
                    return obj.Count() >= 0;
                }
            }
            catch (Exception ex)
            {
                LogUtil.ErrorLog(string.Empty, ex);
                return false;
            }
        }
        /// <summary>
        /// 得到数据库类型
        /// </summary>
        /// <param name="columnItem"></param>
        /// <returns></returns>
        private string GetDbTypeInfo(ColumnItem columnItem)
        {
            // Each flag maps to a SQL fragment or an empty string; example: IsNull false with
            // DefValue "0" gives "NOT NULL" and "DEFAULT 0", with DefValue inserted as given.
            string isNull = columnItem.IsNull ? "NULL" : "NOT NULL";
            string isPrimaryKey = columnItem.IsPrimaryKey ? "PRIMARY KEY" : string.Empty;
            string autoIncrement = columnItem.AutoIncrement ? "AUTOINCREMENT" : string.Empty;
            string defStr = !string.IsNullOrWhiteSpace(columnItem.DefValue) ? ("DEFAULT " + columnItem.DefValue) : string.Empty;
            // Length is used only by the VARCHAR and NVARCHAR forms; the other types ignore it.
            int len = columnItem.Len;
            SqlDbTypeEnum dbType = columnItem.Type;
            switch (dbType)
            {
                case SqlDbTypeEnum.VarChar:
                    // Only VarChar and Integer carry a primary key option; Integer also takes
                    // AUTOINCREMENT, which SQLite allows only on an INTEGER PRIMARY KEY.
                    return string.Format("{0}({1}) {2} {3} {4}", SqlDbTypeEnum.VarChar.ToString().ToUpper(), len, isPrimaryKey, isNull, defStr);
                case SqlDbTypeEnum.Text:
                case SqlDbTypeEnum.NText:
                    return string.Format("{0} {1} {2} {3}", SqlDbTypeEnum.Text.ToString().ToUpper(), isPrimaryKey, isNull, defStr);
                case SqlDbTypeEnum.DateTime:
                    return string.Format("{0} {1} {2} {3}", SqlDbTypeEnum.DateTime.ToString().ToUpper(), isPrimaryKey, isNull, defStr);
                case SqlDbTypeEnum.Int:
                case SqlDbTypeEnum.Integer:
                    return string.Format("{0} {1} {2} {3} {4}", SqlDbTypeEnum.Integer.ToString().ToUpper(), isPrimaryKey, autoIncrement, isNull, defStr);
                case SqlDbTypeEnum.Decimal:
                    return string.Format("{0} {1} {2} {3}", SqlDbTypeEnum.Decimal.ToString().ToUpper(), isPrimaryKey, isNull, defStr);
                case SqlDbTypeEnum.NVarChar:
                case SqlDbTypeEnum.Char:
                    // NVarChar and Char both become NVARCHAR(len) and ignore IsPrimaryKey.
                    return string.Format("{0}({1}) {2} {3}", SqlDbTypeEnum.NVarChar.ToString().ToUpper(), len, isNull, defStr);
                default:
                    // An unlisted type gives an empty clause, so the column is declared by name
                    // alone, with no type and no null or default part.
                    return string.Empty;
            }
        }
        /// <summary>
        /// 根据表名清空数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool ClearTableData(string tableName)
        {
            try
            {
                using (var conn = Conn())
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("delete FROM '{0}';", tableName);
                    // Resets this table's AUTOINCREMENT counter; both statements run as one batch
                    // in the same Execute.
                    sb.AppendFormat("update sqlite_sequence SET seq = 0 where name ='{0}'", tableName);
                    //删除后在添加数据，id则从1开始了，如果不执行第二句则从上一次基础上加1开始。数据库默认是从1开始。
                    var obj = conn.Execute(sb.ToString());
                    // The count covers both statements, so an empty table with no sequence entry
                    // returns false even though nothing failed.
                    return obj > 0;
                }
            }
            catch (Exception exc)
            {
                LogUtil.ErrorLog(string.Empty, exc);
                return false;
            }
        }
        #endregion
    }
}
