/*
 * Checks the helpers behind the client's forms with plain inputs: DECLARE parsing, typed input and
 * key checks, update version comparison, ini lookup, CSV export and search query building. Each
 * test calls one helper directly and compares exact strings, arrays or file bytes, writing files
 * only into temporary folders.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using TaltaLio;
using Xunit;

namespace LanraTix.Tests
{
    public class ToolTests
    {
        [Fact]
        public void ParametersComeFromTheDeclareLines()
        {
            // Each DECLARE line with the @support_ prefix, in any case, becomes a row of name,
            // type and size.
            var p = new GetParametersFromScript().getParametersFromScript(
                "declare @support_customer_name varchar(50)\r\nDECLARE @SUPPORT_AMOUNT NUMERIC(6, 2)\r\nDECLARE @SUPPORT_FROM INT\r\nselect 1");

            Assert.Equal(3, p.GetLength(0));
            // The prefix is dropped, the first letter becomes capital and the rest stays as
            // written; the type is upper-cased.
            Assert.Equal(new[] { "Customer_name", "VARCHAR", "50" }, new[] { p[0, 0], p[0, 1], p[0, 2] });
            // The size loses the space between precision and scale, so 6, 2 gives 6,2; a type
            // without a size gives an empty string.
            Assert.Equal(new[] { "Amount", "NUMERIC", "6,2" }, new[] { p[1, 0], p[1, 1], p[1, 2] });
            Assert.Equal(new[] { "From", "INT", "" }, new[] { p[2, 0], p[2, 1], p[2, 2] });
            // A script with no DECLARE lines gives an empty array.
            Assert.Empty(new GetParametersFromScript().getParametersFromScript("select 1\nselect 2"));
        }

        [Fact]
        public void InputIsCheckedAgainstItsType()
        {
            var v = new ValidateInput();
            Assert.Equal("", v.inputValidator("42", "INT", "Id"));
            Assert.Equal("Only numeric (0-9) values for 'Id'", v.inputValidator("4x", "INT", "Id"));

            // NUMERIC(6,2) leaves 6 - 2 = 4 digits before the point and 2 after it: 1234.5 and
            // 1234 pass, 12345 and 12345.6 have five whole digits, and 12.345 has three decimals.
            Assert.Equal("", v.inputValidator("1234.5", "NUMERIC(6,2)", "Amount"));
            Assert.Equal("", v.inputValidator("1234", "NUMERIC(6,2)", "Amount"));
            Assert.Equal("Only decimal values for 'Amount'", v.inputValidator("abc", "NUMERIC(6,2)", "Amount"));
            Assert.Equal("To many character!", v.inputValidator("12345.6", "NUMERIC(6,2)", "Amount"));
            Assert.Equal("To many character!", v.inputValidator("12345", "NUMERIC(6,2)", "Amount"));
            Assert.Equal("To many character!", v.inputValidator("12.345", "NUMERIC(6,2)", "Amount"));

            // 37 and 35 characters give the length messages; the last value is 36 characters long
            // but groups its digits differently, which gives the format message.
            Assert.Equal("", v.inputValidator("12345678-1234-1234-1234-123456789012", "uniqueidentifier", "Key"));
            Assert.Equal("Too many characters in 'Key'", v.inputValidator("12345678-1234-1234-1234-1234567890123", "uniqueidentifier", "Key"));
            Assert.Equal("Too few characters in 'Key'", v.inputValidator("12345678-1234-1234-1234-12345678901", "uniqueidentifier", "Key"));
            Assert.StartsWith("Worng format in 'Key'", v.inputValidator("123456781234-1234-1234-1234567890123", "uniqueidentifier", "Key"));
        }

        [Fact]
        public void KeyFilterLetsDigitsAndEditingKeysThrough()
        {
            var v = new ValidateInput();
            // For int, digits, backspace and Enter pass, and any other key gets the numeric-only
            // message.
            Assert.Equal("", v.inputKeyValidator('7', "int", "Customer #:"));
            Assert.Equal("", v.inputKeyValidator('\b', "int", "Customer #:"));
            Assert.Equal("", v.inputKeyValidator('\r', "int", "Customer #:"));
            Assert.Equal("Only numeric (0-9) values for 'Customer #:'", v.inputKeyValidator('a', "int", "Customer #:"));
            // For dec, the current culture's decimal separator also passes, so the accepted key
            // depends on the machine's culture.
            Assert.Equal("", v.inputKeyValidator(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0], "dec", "Amount"));
            Assert.Equal("Only numeric (0-9) values for 'Amount'", v.inputKeyValidator('a', "dec", "Amount"));
        }

        [Fact]
        public void UpdateCheckComparesTheVersionInUpdateXml()
        {
            string xml = Path.Combine(Sql.TempFolder(), "Update.xml");
            File.WriteAllText(xml, "<app><version>2.1.0.0</version><url>http://localhost/setup/</url></app>");
            // Returns the version and the url read from the file, in that order.
            object[] versions = new CheckForUpdates().checkForUpdate(xml);

            Assert.Equal(new Version(2, 1, 0, 0), versions[0]);
            Assert.Equal("http://localhost/setup/", versions[1]);
            var compare = new CompareVersions();
            // compareVersion is true when the second version is newer; equal versions give false.
            Assert.True(compare.compareVersion(new Version(2, 0, 9, 0), (Version)versions[0]));
            Assert.False(compare.compareVersion(new Version(2, 1, 0, 0), (Version)versions[0]));

            // A missing file gives a null version, and comparing against null gives false.
            object[] none = new CheckForUpdates().checkForUpdate(Path.Combine(Sql.TempFolder(), "missing.xml"));
            Assert.Null(none[0]);
            Assert.False(compare.compareVersion(new Version(1, 0), (Version)none[0]));
        }

        [Fact]
        public void GalraliaIniValuesAreReadByTag()
        {
            string ini = Path.Combine(Sql.TempFolder(), "Galralia.ini");
            File.WriteAllLines(ini, new[] { "[Galralia]", "Server=myServer", "Instans=Galralia", "SystemDatabase=sys01", "Connection=Data Source=x;database=y" });
            var reader = new getSystemDatabase();

            Assert.Equal("myServer", reader.getDataFromGalraliaIni("Server", ini));
            // Tags match regardless of case.
            Assert.Equal("sys01", reader.getDataFromGalraliaIni("SYSTEMDATABASE", ini));
            // The value is everything after the first equals sign, so a value that contains =
            // survives whole.
            Assert.Equal("Data Source=x;database=y", reader.getDataFromGalraliaIni("Connection", ini));
            // An unknown tag gives an empty string.
            Assert.Equal("", reader.getDataFromGalraliaIni("Missing", ini));
        }

        [Fact]
        public void DataSetIsExportedAsCsvInUtf8AndAnsi()
        {
            var ds = new DataSet();
            DataTable table = ds.Tables.Add();
            table.Columns.Add("Name");
            table.Columns.Add("Count", typeof(int));
            table.Rows.Add("Blåbær", 3);
            string folder = Sql.TempFolder();
            var export = new ExportToExcel();

            // An empty separator falls back to a semicolon, UTF gives UTF-8, and an empty string
            // return means success; the file is the second argument plus .csv in the folder.
            Assert.Equal("", export.DataSetToCSV(ds, "utf", folder, "", "UTF"));
            Assert.Equal("Name;Count\r\nBlåbær;3\r\n".Replace("\r\n", Environment.NewLine), File.ReadAllText(Path.Combine(folder, "utf.csv"), Encoding.UTF8));

            // ANSI writes Windows-1252 bytes, compared byte for byte, here with a comma separator.
            Assert.Equal("", export.DataSetToCSV(ds, "ansi", folder, ",", "ANSI"));
            byte[] ansi = File.ReadAllBytes(Path.Combine(folder, "ansi.csv"));
            Assert.Equal(Encoding.GetEncoding(1252).GetBytes("Name,Count" + Environment.NewLine + "Blåbær,3" + Environment.NewLine), ansi);
        }

        [Fact]
        public void SearchQueryFollowsThePrecision()
        {
            var filter = new SearchFilter();
            // Exact phraze keeps the whole text as one term and doubles its quote; the trailing
            // comma in the column list adds no column.
            Assert.Equal("select * from T where (a like '%it''s x%' or b like '%it''s x%')",
                filter.SearchQuery("T", "a,b,", "it's x", "Exact phraze"));
            Assert.Equal("select * from T where (a like '%x%' or b like '%x%' or a like '%y%' or b like '%y%')",
                filter.SearchQuery("T", "a,b", "x y", "Any words"));
            // Commas and repeated spaces also split words, and no empty term is produced.
            Assert.Equal("select * from T where (a like '%x%' or b like '%x%' or a like '%y%' or b like '%y%')",
                filter.SearchQuery("T", "a,b", "x,  y", "Any words"));
            // All words joins one group per word with AND, and each group ORs the columns.
            Assert.Equal("select * from T where (a like '%x%' or b like '%x%') and (a like '%y%' or b like '%y%')",
                filter.SearchQuery("T", "a,b", "x y", "All words"));
        }
    }
}
