using System.Data;
using System.Data.SqlClient;
using Sytavex.Conn.SQLServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sytavex.Tests
{
    /// <summary>
    /// Reads the test database directly, to check what the code under test wrote.
    /// </summary>
    public static class Db
    {
        public static DataTable Query(string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCms, CommandType.Text, sql, parameters);
        }

        public static void Run(string sql)
        {
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCms, CommandType.Text, sql);
        }
    }
}
