using System.Data;
using System.Data.Common;

namespace MODOEUPDTDC
{
    public static class DBFunctions
    {
        /// <summary>The ADO.NET provider's invariant name, such as System.Data.Odbc.</summary>
        public static string dsnCompType;
        /// <summary>The connection string for that provider.</summary>
        public static string dsnCompStr;

        /// <summary>
        /// Runs the query and returns its rows. Each value is passed as a positional ? parameter,
        /// in order.
        /// </summary>
        public static DataTable getdata(string type, string connstr, string query, params object[] values)
        {
            DbProviderFactory factory = DbProviderFactories.GetFactory(type);
            using (DbConnection conn = factory.CreateConnection())
            using (DbCommand cmd = conn.CreateCommand())
            {
                conn.ConnectionString = connstr;
                cmd.CommandText = query;
                foreach (object value in values)
                {
                    DbParameter param = cmd.CreateParameter();
                    param.Value = value;
                    cmd.Parameters.Add(param);
                }

                DataTable dt = new DataTable();
                conn.Open();
                using (DbDataReader reader = cmd.ExecuteReader())
                    dt.Load(reader);
                return dt;
            }
        }
    }
}
