using System.Data;
using System.Data.SQLite;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    /// <summary>
    /// 本地Sqlite连接基类
    /// </summary>
    public class SqliteCommon
    {
        /// <summary>
        /// 获取并打开本地库连接
        /// </summary>
        /// <returns></returns>
        protected SQLiteConnection Conn()
        {
            // The caller owns the returned connection and must dispose it; every repository method
            // here wraps it in a using block.
            SQLiteConnection conn = new SQLiteConnection("Data Source=|DataDirectory|\\Data\\data.db3;Version=3;");
            if (conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            return conn;
        }
    }
}
