using System.Data;
using System.Data.SQLite;

namespace MelreRo.FenneVex.Infrastructure.Repository
{
    /// <summary>
    /// 本地Sqlite连接基类
    /// </summary>
    public class SqliteCommon
    {
        static SqliteCommon()
        {
            // The SQL names parameters in another case than the models' properties (@Vcode for
            // VCode); System.Data.SQLite matches them only when told to ignore case.
            SQLiteConnection.Changed += (sender, e) =>
            {
                if (e.EventType == SQLiteConnectionEventType.NewCommand)
                {
                    ((SQLiteCommand)e.Command).Parameters.NoCase = true;
                }
            };
        }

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
