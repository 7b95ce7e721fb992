/*
 * Reads table and column metadata from a DM database's system catalog, using a connection string
 * taken once from the DM application setting in the constructor. Each override opens its own
 * DbCore with that string, runs one catalog query and returns the resulting DataSet. On any
 * exception it returns the ECGHelper base result instead, so callers get the base class's data
 * rather than an error.
 */
using System;
using System.Data;
using System.Configuration;
using System.Database;

namespace SelreVik.ECG.Custom.Demo
{
    /// <summary>
    /// Entity
    /// </summary>
    public class EntityDMHelper : ECGHelper
    {
        /// <summary>
        /// Set only in the constructor; both queries in this class connect with it.
        /// </summary>
        private string DBConnectStr;

        /// <summary>
        /// EntityDMHelper
        /// </summary>
        public EntityDMHelper()
        {
            // A missing DM key makes the indexer return null and ToString throw here, at
            // construction, rather than inside a query.
            DBConnectStr = ConfigurationSettings.AppSettings["DM"].ToString();
        }

        /// <summary>
        /// GetAllTableAndComment
        /// </summary>
        /// <returns>DataSet</returns>
        override public DataSet GetAllTableAndComment()
        {
            try
            {
                DbCore core = new DbCore(DatabaseType.DM, DBConnectStr);
                // Joins each table to its schema on SCHID, drops rows whose TYPE is 'S' and orders
                // by schema id descending, then name; the comments column repeats the table name,
                // and ID and SCHID are returned as extra columns.
                string strSQL =
                    @"SELECT t1.NAME AS table_name,t1.TYPE AS table_type,t1.NAME AS comments,t1.ID,t1.SCHID,t2.NAME AS table_schema 
                            FROM SYSDBA.SYSTABLES t1,SYSDBA.SYSSCHEMAS t2 
                            WHERE t1.SCHID=t2.SCHID AND t1.TYPE != 'S'
                            ORDER BY t1.SCHID DESC, t1.NAME";
                return core.ExecuteDataSet(strSQL);
            }
            catch (Exception)
            {
                // Reached on any failure, such as a bad connection or a query error.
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
                DbCore core = new DbCore(DatabaseType.DM, DBConnectStr);
                // The inner query lists every column of every table and marks it 'P' when a
                // primary-key constraint's index covers its COLID; the (+) outer joins keep
                // columns with no such match, giving ''. The outer WHERE then keeps one schema and
                // table. Example: a table whose key index covers COLID 1 yields 'P' on column 1
                // and '' on the others. comments repeats the column name, and data_length and
                // data_precision both come from LENGTH.
                string strSQL =
                    @"SELECT * FROM (
                                SELECT T2.NAME AS table_name,T1.NAME AS column_name,T1.NAME AS comments,
                                    T1.TYPE AS data_type,T1.NULLABLE AS nullable,
                                    T1.LENGTH AS data_length,T1.LENGTH AS data_precision,
                                    T1.SCALE AS data_scale,T1.COLID AS column_id,
                                    CASE 
                                        WHEN T3.COLID IS NULL THEN ''
                                        ELSE 'P'
                                    END AS constraint_type,T2.ID,
                                    (SELECT A1.NAME FROM SYSDBA.SYSSCHEMAS A1 WHERE A1.SCHID=T2.SCHID) AS table_schema  
                                FROM SYSDBA.SYSCOLUMNS T1,SYSDBA.SYSTABLES T2, 
                                    (SELECT C.COLID,A.TABLEID FROM SYSDBA.SYSCONSTRAINTS A,SYSDBA.SYSINDEXES 
                                    B,SYSDBA.SYSINDEXKEYS C
                                    WHERE A.TYPE='P' AND B.NAME=A.NAME AND C.ID=B.ID) T3
                                WHERE T1.ID=T2.ID AND T3.TABLEID(+)=T2.ID AND T1.COLID=T3.COLID(+) 
                                ORDER BY T1.ID,T1.COLID
                            ) 
                            WHERE table_schema=:table_schema AND table_name=:table_name";
                DBCommandWrapper cmd = core.GetSqlStringCommandWrapper(strSQL);
                // Names are given without the colon used by the :table_schema and :table_name
                // markers.
                cmd.AddInParameter("table_schema", DbType.AnsiString, tableSchema);
                cmd.AddInParameter("table_name", DbType.AnsiString, tableName);
                return core.ExecuteDataSet(cmd);
            }
            catch (Exception)
            {
                return base.GetAllColumnAndCommentFromTable(tableSchema, tableName);
            }
        }
    }
}
