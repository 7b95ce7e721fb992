/*
 * Tests check each helper's two lookups against either fixed expected rows or the empty result of
 * the base ECGHelper, which serves as the fallback when the database can't be reached, the setting
 * is missing or the data files aren't found. Lookup supplies the shared checks. The DM tests
 * rewrite the test program's own config file before constructing the helper. The XML test changes
 * the process-wide working directory and puts it back afterwards.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace SelreVik.ECG.Custom.Demo.Tests
{
    public static class Lookup
    {
        public static string Row(DataSet dataSet, int index)
        {
            DataRowCollection rows = dataSet.Tables[0].Rows;
            // A negative index counts from the end: with five rows, -1 reads row 4 and -3 reads
            // row 2. Null or DBNull cells join as empty text.
            return string.Join("|", rows[index < 0 ? rows.Count + index : index].ItemArray);
        }

        // The host's built-in lookup: the same columns and, in the stand-in, no rows.
        public static void AssertBuiltIn(DataSet expected, DataSet actual)
        {
            // The column names must match in the same order.
            Assert.Equal(Names(expected), Names(actual));
            Assert.Empty(actual.Tables[0].Rows);
        }

        // Both of the helper's lookups give the built-in ones.
        public static void AssertBuiltInLookups(ECGHelper helper, string tableName)
        {
            // The base class defines the expected column layout, so the tests don't repeat the
            // column names.
            ECGHelper host = new ECGHelper();
            AssertBuiltIn(host.GetAllTableAndComment(), helper.GetAllTableAndComment());
            AssertBuiltIn(host.GetAllColumnAndCommentFromTable("DEMO", tableName),
                helper.GetAllColumnAndCommentFromTable("DEMO", tableName));
        }

        private static string[] Names(DataSet dataSet)
        {
            return dataSet.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
        }
    }

    public class EntityHelperTests
    {
        [Fact]
        public void AddsTheSampleTableAndItsColumns()
        {
            ECGHelper helper = new EntityHelper();
            Assert.Equal("T_DEMO|TABLE|表注释信息|SCHEMA", Lookup.Row(helper.GetAllTableAndComment(), -1));
            DataSet columns = helper.GetAllColumnAndCommentFromTable("SCHEMA", "T_DEMO");
            // Reading from the end means this check doesn't depend on how many rows come before
            // the sample ones. The empty cells are C_A's blank precision and scale.
            Assert.Equal("T_DEMO|C_A|列C_A的注释|VARCHAR2|N|30|||1|P", Lookup.Row(columns, -3));
            Assert.Equal("T_DEMO|C_B|列C_B的注释|NUMBER|Y|22|10|2|2|", Lookup.Row(columns, -2));
            Assert.Equal("T_DEMO|C_C|列C_C的注释|VARCHAR2|Y|50|||3|", Lookup.Row(columns, -1));
        }
    }

    public class EntityOdbcDemoTests
    {
        [Fact]
        public void PlaceholderConnectionFallsBackToTheBuiltInLookup()
        {
            Lookup.AssertBuiltInLookups(new EntityOdbcDemo(), "T");
        }
    }

    public class EntityDMHelperTests
    {
        private static void SetDM(string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Removing first means the key ends up holding only the new value, and a null value
            // leaves the key absent.
            config.AppSettings.Settings.Remove("DM");
            if (value != null)
            {
                config.AppSettings.Settings.Add("DM", value);
            }
            config.Save();
            // Without this refresh, ConfigurationManager.AppSettings would keep returning its
            // cached values instead of the saved ones.
            ConfigurationManager.RefreshSection("appSettings");
        }

        [Fact]
        public void UnreachableDatabaseFallsBackToTheBuiltInLookup()
        {
            SetDM("Server=localhost;Port=5236;User Id=SYSDBA");
            Lookup.AssertBuiltInLookups(new EntityDMHelper(), "T");
        }

        [Fact]
        public void MissingSettingThrowsInTheConstructor()
        {
            SetDM(null);
            Assert.Throws<NullReferenceException>(() => new EntityDMHelper());
        }
    }

    public class EntityXmlHelperTests
    {
        [Fact]
        public void TablesAndColumnsComeFromTheFiles()
        {
            ECGHelper helper = new EntityXmlHelper();
            DataSet tables = helper.GetAllTableAndComment();
            Assert.Equal(new[] { "T_USER|TABLE|用户|DEMO", "T_ORDER|TABLE|订单|DEMO" },
                new[] { Lookup.Row(tables, 0), Lookup.Row(tables, 1) });
            DataSet columns = helper.GetAllColumnAndCommentFromTable("DEMO", "T_ORDER");
            Assert.Equal(2, columns.Tables[0].Rows.Count);
            Assert.Equal("T_ORDER|AMOUNT|金额|NUMBER|Y|22|12|2|2|", Lookup.Row(columns, 1));
        }

        [Fact]
        public void UnknownTableOrMissingFilesGiveTheBuiltInLookup()
        {
            ECGHelper helper = new EntityXmlHelper();
            Lookup.AssertBuiltIn(new ECGHelper().GetAllColumnAndCommentFromTable("DEMO", "T_NONE"),
                helper.GetAllColumnAndCommentFromTable("DEMO", "T_NONE"));
            string directory = Directory.GetCurrentDirectory();
            // The helper reads its files relative to the working directory, so from the temp
            // directory it finds none of them.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            try
            {
                Lookup.AssertBuiltInLookups(helper, "T_USER");
            }
            finally
            {
                // Restoring the directory in finally lets later tests find the data files even if
                // this assertion fails.
                Directory.SetCurrentDirectory(directory);
            }
        }
    }
}
