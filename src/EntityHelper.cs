/*
 * Extends the base ECGHelper results with a fixed demo table. The table list gets one extra row
 * for T_DEMO, and the column list gets three fixed rows appended whatever table was requested.
 * Both methods edit the first DataTable of the base DataSet and then call AcceptChanges.
 */
using System.Data;
using System.Database;

namespace SelreVik.ECG.Custom.Demo
{
    /// <summary>
    /// 通用Entity代码生成器
    /// </summary>
    public class EntityHelper : ECGHelper
    {
        /// <summary>
        /// GetAllTableAndComment
        /// </summary>
        /// <returns>DataSet</returns>
        override public DataSet GetAllTableAndComment()
        {
            // The base DataSet must contain at least one table with the columns assigned below, or
            // those assignments throw; nothing here catches that.
            DataSet dataSet = base.GetAllTableAndComment();

            // 追加自定义内容
            DataRow dataRow = dataSet.Tables[0].NewRow();
            dataRow["table_name"] = "T_DEMO";
            dataRow["table_type"] = "TABLE";
            dataRow["comments"] = "表注释信息";
            dataRow["table_schema"] = "SCHEMA";
            // NewRow only creates a row with the table's schema; the row becomes part of the table
            // at this Add.
            dataSet.Tables[0].Rows.Add(dataRow);
            // AcceptChanges marks every row Unchanged, so the added rows no longer report RowState
            // Added.
            dataSet.AcceptChanges();

            return dataSet;
        }

        /// <summary>
        /// GetAllColumnAndCommentFromTable
        /// </summary>
        /// <param name="tableSchema">tableSchema</param>
        /// <param name="tableName">tableName</param>
        /// <returns>DataSet</returns>
        override public DataSet GetAllColumnAndCommentFromTable(string tableSchema, string tableName)
        {
            // tableSchema and tableName are only passed to the base; the three rows below are
            // added for any table requested.
            DataSet dataSet = base.GetAllColumnAndCommentFromTable(tableSchema, tableName);

            // 追加自定义内容
            DataRow dataRow1 = dataSet.Tables[0].NewRow();
            DataRow dataRow2 = dataSet.Tables[0].NewRow();
            DataRow dataRow3 = dataSet.Tables[0].NewRow();
            // All values are given as strings: C_A is a non-nullable 30-long VARCHAR2 primary key
            // ('P'), C_B is NUMBER with precision 10 and scale 2, and C_C is a nullable 50-long
            // VARCHAR2.
            dataRow1["table_name"] = "T_DEMO";
            dataRow1["column_name"] = "C_A";
            dataRow1["comments"] = "列C_A的注释";
            dataRow1["data_type"] = "VARCHAR2";
            dataRow1["nullable"] = "N";
            dataRow1["data_length"] = "30";
            dataRow1["data_precision"] = "";
            dataRow1["data_scale"] = "";
            dataRow1["column_id"] = "1";
            dataRow1["constraint_type"] = "P";
            dataRow2["table_name"] = "T_DEMO";
            dataRow2["column_name"] = "C_B";
            dataRow2["comments"] = "列C_B的注释";
            dataRow2["data_type"] = "NUMBER";
            dataRow2["nullable"] = "Y";
            dataRow2["data_length"] = "22";
            dataRow2["data_precision"] = "10";
            dataRow2["data_scale"] = "2";
            dataRow2["column_id"] = "2";
            dataRow2["constraint_type"] = "";
            dataRow3["table_name"] = "T_DEMO";
            dataRow3["column_name"] = "C_C";
            dataRow3["comments"] = "列C_C的注释";
            dataRow3["data_type"] = "VARCHAR2";
            dataRow3["nullable"] = "Y";
            dataRow3["data_length"] = "50";
            dataRow3["data_precision"] = "";
            dataRow3["data_scale"] = "";
            dataRow3["column_id"] = "3";
            dataRow3["constraint_type"] = "";
            // Rows are appended after the base rows in column_id order 1, 2, 3.
            dataSet.Tables[0].Rows.Add(dataRow1);
            dataSet.Tables[0].Rows.Add(dataRow2);
            dataSet.Tables[0].Rows.Add(dataRow3);
            dataSet.AcceptChanges();

            return dataSet;
        }
    }
}
