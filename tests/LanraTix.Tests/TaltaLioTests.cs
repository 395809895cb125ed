/*
 * Calls TaltaLio's customer, activation, case lookup and Excel export code the way a caller does,
 * and checks the results through the back end's REST endpoints, the central database and files in
 * temporary folders. Post sends a customer number and password to an endpoint and reads the reply
 * as a DataSet, so the customer and scripts tests can confirm that rows written directly are
 * visible through the back end.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Galralia.Mind;
using LanraTix.Models;
using TaltaLio;
using TaltaLio.RestTools;
using Xunit;

namespace LanraTix.Tests
{
    /// <summary>TaltaLio's calls for a caller, against the stand-ins and the back end.</summary>
    public class TaltaLioTests
    {
        private readonly RestHttpClient _api = new RestHttpClient();

        /// <summary>
        /// Posts the number and password as a UserPasswordDto to the endpoint under
        /// ApiConstants.BaseUri and reads the reply as a DataSet.
        /// </summary>
        private DataSet Post(string endpoint, int customerNumber, int password)
        {
            return _api.PostPutRequest<DataSet, UserPasswordDto>(new UserPasswordDto { CustomerNo = customerNumber, Password = password }, ApiConstants.BaseUri + endpoint);
        }

        [Fact]
        public void NewCustomerGetsASixDigitPasswordAndLogsIn()
        {
            int number = Sql.NewNumber();

            DataRow customer = new Customers().MakeNewCustomer(number, "O'Brien AS").Tables[0].Rows.Cast<DataRow>().Single();

            // The apostrophe in the name is stored as a space.
            Assert.Equal("O Brien AS", customer["customerName"]);
            int password = (int)customer["customerPassword"];
            // The generated password has six digits.
            Assert.InRange(password, 100000, 999999);
            // GetCustomer returns the same row values as the creation call.
            Assert.Equal(customer.ItemArray, new Customers().GetCustomer(number).Tables[0].Rows[0].ItemArray);
            Assert.Equal(1, Post(ApiConstants.CustomersEndpoint, number, password).Tables[0].Rows.Count);
        }

        [Fact]
        public void ActivationIsListedForTheCustomer()
        {
            int number = Sql.NewNumber();
            DataRow customer = new Customers().MakeNewCustomer(number, "Activated AS").Tables[0].Rows[0];
            // The name carries the new customer number, so the lookup below finds a single script.
            Sql.Query(Sql.Central, "insert into TELNEREX_Script (scriptName, script, scriptType) values (@p0, @p1, 1)", "Activated " + number, "select 1");
            int script = (int)Sql.Value(Sql.Central, "select pk_ScriptID from TELNEREX_Script where scriptName = @p0", "Activated " + number);

            new Activation().makeActivation(script, (int)customer["pk_CustomerID"], 4242, new DateTime(2027, 1, 31), 1);

            DataRow row = Post(ApiConstants.ScriptsEndpoint, number, (int)customer["customerPassword"]).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Activated " + number, row["Name"]);
            // The end date comes back as year-month-day text, and the last makeActivation argument
            // comes back as the text 1 under Max runs.
            Assert.Equal("2027-01-31", row["End date"]);
            Assert.Equal("1", row["Max runs"]);
        }

        [Fact]
        public void MindCaseGivesItsCustomerAndAnUnknownCaseFails()
        {
            string cases = Path.Combine(Sql.TempFolder(), "cases.txt");
            // Each line pairs a case number with a customer number, separated by a semicolon; the
            // variable is set for the whole process before the connection and its service are
            // made.
            File.WriteAllLines(cases, new[] { "31337;4711", "2785269;1000" });
            Environment.SetEnvironmentVariable("GALRALIA_MIND_CASES", cases);
            var mind = new MindConnection();

            ICaseService service = mind.mindClientServices(mind.mindClient());

            // Case 31337 resolves to customer 4711, returned as text.
            Assert.Equal("4711", mind.getCustomerNumberFromMindCase(mind.getMindCaseByCaseNumber(31337, service)));
            // A case number missing from the file throws KeyNotFoundException.
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => mind.getMindCaseByCaseNumber(5, service));
        }

        [Fact]
        public void ExcelExportsWriteHeaderAndCells()
        {
            var data = new DataSet();
            DataTable table = data.Tables.Add();
            table.Columns.Add("Name");
            table.Columns.Add("Qty", typeof(int));
            table.Rows.Add("Blåbær", 3);
            // Clone copies the table layout without rows, for the empty cases.
            var empty = data.Clone();
            // Ends with a separator because the file paths checked below are built by plain
            // concatenation.
            string folder = Sql.TempFolder() + Path.DirectorySeparatorChar;
            var export = new ExportToExcel();

            MessageBoxes.Closed(() =>
            {
                // AllowUserToAddRows is off, so the grid has no blank new row; the grid export
                // writes only the data rows, without a header.
                var grid = new DataGridView { AllowUserToAddRows = false };
                grid.Columns.Add("Name", "Name");
                grid.Columns.Add("Qty", "Qty");
                grid.Rows.Add("Blåbær", 3);
                export.ExportToExcelFromDataGridView(grid, "grid", folder);

                Assert.True(export.DataSetToExcel(data, false, "shown", folder, true));
                // This overload returns an empty string on success and the text no rows for an
                // empty set, while the other two return true or false.
                Assert.Equal("", export.DataSetToExcel(data, "named", folder, true));
                Assert.True(export.DataSetToExcel(data, "sheet", folder, "Stock", true));

                Assert.False(export.DataSetToExcel(empty, false, folder + "none", folder, true));
                Assert.Equal("no rows", export.DataSetToExcel(empty, "none", folder, true));
                Assert.False(export.DataSetToExcel(empty, "none", folder, "Stock", true));
            });

            Assert.Equal(new[] { "Blåbær\t3" }, File.ReadAllLines(folder + "grid.xls"));
            foreach (string file in new[] { "shown", "named", "sheet" })
            {
                Assert.Equal(new[] { "Name\tQty", "Blåbær\t3" }, File.ReadAllLines(folder + file + ".xlsx"));
            }
            // None of the empty exports leaves a file.
            Assert.Empty(Directory.GetFiles(folder, "none*"));
        }
    }
}
