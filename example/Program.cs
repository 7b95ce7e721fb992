using System;
using System.Data;
using System.IO;

namespace SelreVik.ECG.Custom.Demo
{
    /// <summary>
    /// Does the host's part: creates the helper named by the argument, lists its tables, then
    /// each table's columns.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Main
        /// </summary>
        /// <param name="args">a helper's class name, such as EntityXmlHelper</param>
        public static void Main(string[] args)
        {
            // EntityXmlHelper reads its data files from the working directory.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            Type type = typeof(EntityHelper).Assembly.GetType("SelreVik.ECG.Custom.Demo." + args[0], true);
            ECGHelper helper = (ECGHelper)Activator.CreateInstance(type);
            foreach (DataRow table in helper.GetAllTableAndComment().Tables[0].Rows)
            {
                Console.WriteLine(string.Join(" | ", table.ItemArray));
                DataSet columns = helper.GetAllColumnAndCommentFromTable(table["table_schema"].ToString(), table["table_name"].ToString());
                foreach (DataRow column in columns.Tables[0].Rows)
                {
                    Console.WriteLine("    " + string.Join(" | ", column.ItemArray));
                }
            }
        }
    }
}
