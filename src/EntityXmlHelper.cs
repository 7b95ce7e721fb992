/*
 * Serves table and column metadata from two XML files read with DataSet.ReadXml, falling back to
 * the base ECGHelper results when reading fails. The column file is read as a set of DataTables,
 * and the column method returns a copy of the first whose first row names the requested table.
 */
using System;
using System.Data;
using System.Database;

namespace SelreVik.ECG.Custom.Demo
{
    /// <summary>
    /// Entity
    /// </summary>
    public class EntityXmlHelper : ECGHelper
    {
        /// <summary>
        /// GetAllTableAndComment
        /// </summary>
        /// <returns>DataSet</returns>
        override public DataSet GetAllTableAndComment()
        {
            try
            {
                DataSet tableDataSet = new DataSet();
                // A relative path, so it resolves against the process's current working directory.
                tableDataSet.ReadXml("SelreVik.ECG.Custom.Demo.Table.xml");
                return tableDataSet;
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
                DataSet columnDataSet = new DataSet();
                columnDataSet.ReadXml("SelreVik.ECG.Custom.Demo.TableColumn.xml");
                DataSet returnDataSet = new DataSet();
                // The base result's first table is kept as the default when no XML table matches;
                // tableSchema is never compared.
                DataTable returnDataTable = base.GetAllColumnAndCommentFromTable(tableSchema, tableName).Tables[0];
                foreach (DataTable tempDataTable in columnDataSet.Tables)
                {
                    // An XML table with no rows makes Rows[0] throw, sending control to the catch
                    // and the base result.
                    if (tempDataTable.Rows[0]["table_name"].ToString() == tableName)
                    {
                        // A DataTable can belong to only one DataSet, so a copy is taken before
                        // adding it to returnDataSet.
                        returnDataTable = tempDataTable.Copy();
                        break;
                    }
                }
                returnDataSet.Tables.Clear();
                returnDataSet.Tables.Add(returnDataTable);
                return returnDataSet;
            }
            catch (Exception)
            {
                return base.GetAllColumnAndCommentFromTable(tableSchema, tableName);
            }
        }
    }
}
