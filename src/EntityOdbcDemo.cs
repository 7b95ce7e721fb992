/*
 * Reads table and column metadata through ODBC. Each override builds a DbCore of type Odbc with
 * ConnectStr, runs one query and returns its DataSet, and returns the base ECGHelper result if
 * anything throws.
 */
using System;
using System.Data;
using System.Database;

namespace SelreVik.ECG.Custom.Demo
{
    /// <summary>
    /// Entity
    /// </summary>
    public class EntityOdbcDemo : ECGHelper
    {
        private string ConnectStr;

        /// <summary>
        /// EntityOdbcDemo
        /// </summary>
        public EntityOdbcDemo()
        {
            // The literal is assigned as is, not read from configuration; connecting with it is
            // only attempted when a method runs.
            ConnectStr = "OdbcConnectString"; 
        }

        /// <summary>
        /// GetAllTableAndComment
        /// </summary>
        /// <returns>DataSet</returns>
        override public DataSet GetAllTableAndComment()
        {
            try
            {
                DbCore core = new DbCore(DatabaseType.Odbc, ConnectStr);
                // Selects table_name, table_type, comments and table_schema by name.
                string strSQL = "select table_name, table_type, comments, table_schema from ...";
                return core.ExecuteDataSet(strSQL);
            }
            catch (Exception)
            {
                return base.GetAllTableAndComment();
            }
        }

        /// <summary>
        /// GetAllColumnAndCommentFromTable
        /// </summary>
        /// <param name="tableSchema">tableSchema</param>
        /// <param name="tableName">tableName</param>
        /// <returns>DataSet</returns>
        override public DataSet GetAllColumnAndCommentFromTable(string tableSchema, string tableName)
        {
            try
            {
                DbCore core = new DbCore(DatabaseType.Odbc, ConnectStr);
                // ODBC uses positional ? markers, so the parameters below bind in the order they
                // are added, schema first, and their names are not matched against the text.
                string strSQL = @"select table_name, column_name, comments, data_type, nullable, data_length, 
                                         data_precision, data_scale, column_id, constraint_type 
                                  from ...
                                  where table_schema=? and table_name=?";
                DBCommandWrapper cmd = core.GetSqlStringCommandWrapper(strSQL);
                cmd.AddInParameter("table_schema", DbType.AnsiString, tableSchema);
                cmd.AddInParameter("table_name", DbType.AnsiString, tableName);
                return core.ExecuteDataSet(cmd);
            }
            catch (Exception)
            {
                // Reached on any failure, including connection or query errors.
                return base.GetAllColumnAndCommentFromTable(tableSchema, tableName);
            }
        }
    }
}
