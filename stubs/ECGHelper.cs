// Plain stand-in for the code generator host's base class ECGHelper: the host isn't to be had
// here, so its built-in lookups return only the empty tables whose columns the helpers fill.
using System.Data;

namespace SelreVik.ECG
{
    /// <summary>
    /// ECGHelper
    /// </summary>
    public class ECGHelper
    {
        /// <summary>
        /// GetAllTableAndComment
        /// </summary>
        /// <returns>DataSet</returns>
        public virtual DataSet GetAllTableAndComment()
        {
            return NewDataSet("table_name", "table_type", "comments", "table_schema");
        }

        /// <summary>
        /// GetAllColumnAndCommentFromTable
        /// </summary>
        /// <param name="tableSchema">tableSchema</param>
        /// <param name="tableName">tableName</param>
        /// <returns>DataSet</returns>
        public virtual DataSet GetAllColumnAndCommentFromTable(string tableSchema, string tableName)
        {
            return NewDataSet("table_name", "column_name", "comments", "data_type", "nullable", "data_length",
                "data_precision", "data_scale", "column_id", "constraint_type");
        }

        private static DataSet NewDataSet(params string[] columnNames)
        {
            DataSet dataSet = new DataSet();
            DataTable dataTable = dataSet.Tables.Add();
            foreach (string columnName in columnNames)
            {
                dataTable.Columns.Add(columnName, typeof(string));
            }
            return dataSet;
        }
    }
}
