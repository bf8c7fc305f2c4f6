/*
 * Runs parameterised SQL against the SQLite database named by the OfficialWap connection string.
 * Query and GetSingle each open a fresh connection, build their command through CreateCommand, and
 * dispose the connection before returning.
 */
using System;
using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace SolroMex.Common
{
    /// <summary>
    /// 数据库访问（SQLite，连接串 OfficialWap）
    /// </summary>
    public static class DbHelperSQLite
    {
        private static SqliteCommand CreateCommand(SqliteConnection conn, string sql, object[] nameValues)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            // nameValues alternates name and value, for example ("@id", 3). An odd count throws
            // IndexOutOfRangeException on the missing value, and a null value is bound as DBNull
            // so SQL sees NULL.
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
            }
            return cmd;
        }

        private static SqliteConnection Open()
        {
            // If OfficialWap is absent from configuration, the indexer returns null and this line
            // throws NullReferenceException.
            SqliteConnection conn = new SqliteConnection(ConfigurationManager.ConnectionStrings["OfficialWap"].ConnectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// 查询，参数为名称、值交替
        /// </summary>
        public static DataSet Query(string sql, params object[] nameValues)
        {
            using (SqliteConnection conn = Open())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(CreateCommand(conn, sql, nameValues)))
            {
                DataSet ds = new DataSet();
                // Fill adds one DataTable for each result set; a query with no rows still gives an
                // empty table.
                adapter.Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 返回第一行第一列，无结果时为 null
        /// </summary>
        public static object GetSingle(string sql, params object[] nameValues)
        {
            using (SqliteConnection conn = Open())
            {
                object obj = CreateCommand(conn, sql, nameValues).ExecuteScalar();
                // ExecuteScalar gives null when there are no rows and DBNull for a NULL column.
                // Both become null, so callers cannot tell the two cases apart.
                return obj == DBNull.Value ? null : obj;
            }
        }
    }
}
