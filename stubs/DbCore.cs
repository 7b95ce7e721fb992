// Small working replacement for the outside data-access library (namespace System.Database) that
// the helpers use: it runs their SQL through ADO.NET. Odbc hands on to System.Data.Odbc; DM takes
// the provider factory registered as "Dm", and throws where none is registered.
using System.Data;
using System.Data.Common;
using System.Data.Odbc;

namespace System.Database
{
    /// <summary>
    /// DatabaseType
    /// </summary>
    public enum DatabaseType
    {
        DM,
        Odbc
    }

    /// <summary>
    /// DbCore
    /// </summary>
    public class DbCore
    {
        private DbProviderFactory Factory;
        private string ConnectStr;

        /// <summary>
        /// DbCore
        /// </summary>
        /// <param name="databaseType">databaseType</param>
        /// <param name="connectionString">connectionString</param>
        public DbCore(DatabaseType databaseType, string connectionString)
        {
            Factory = databaseType == DatabaseType.Odbc ? OdbcFactory.Instance : DbProviderFactories.GetFactory("Dm");
            ConnectStr = connectionString;
        }

        /// <summary>
        /// GetSqlStringCommandWrapper
        /// </summary>
        /// <param name="sql">sql</param>
        /// <returns>DBCommandWrapper</returns>
        public DBCommandWrapper GetSqlStringCommandWrapper(string sql)
        {
            DbCommand command = Factory.CreateCommand();
            command.CommandText = sql;
            return new DBCommandWrapper(command);
        }

        /// <summary>
        /// ExecuteDataSet
        /// </summary>
        /// <param name="sql">sql</param>
        /// <returns>DataSet</returns>
        public DataSet ExecuteDataSet(string sql)
        {
            return ExecuteDataSet(GetSqlStringCommandWrapper(sql));
        }

        /// <summary>
        /// ExecuteDataSet
        /// </summary>
        /// <param name="cmd">cmd</param>
        /// <returns>DataSet</returns>
        public DataSet ExecuteDataSet(DBCommandWrapper cmd)
        {
            using (DbConnection connection = Factory.CreateConnection())
            {
                connection.ConnectionString = ConnectStr;
                cmd.Command.Connection = connection;
                DbDataAdapter adapter = Factory.CreateDataAdapter();
                adapter.SelectCommand = cmd.Command;
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }
    }

    /// <summary>
    /// DBCommandWrapper
    /// </summary>
    public class DBCommandWrapper
    {
        internal DbCommand Command;

        internal DBCommandWrapper(DbCommand command)
        {
            Command = command;
        }

        /// <summary>
        /// AddInParameter
        /// </summary>
        /// <param name="name">name</param>
        /// <param name="dbType">dbType</param>
        /// <param name="value">value</param>
        public void AddInParameter(string name, DbType dbType, object value)
        {
            DbParameter parameter = Command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Value = value;
            Command.Parameters.Add(parameter);
        }
    }
}
