/*
 * Drives the client form through Client.Run the way a user types, clicks and selects, and checks
 * its messages, controls and grid against rows that the Sql helpers place in the central and
 * company databases. Each test first gets a customer with a known password and adds activations
 * for it, then logs in and acts. Several tests read the central tables back afterwards to check
 * run counts, error logs and active flags. Exports go to fresh temporary folders, so each run's
 * file can be found by a single-file check. One test swaps the process-wide default web proxy and
 * restores it before going on.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace LanraTix.Tests
{
    /// <summary>The client's jobs, run as a user runs them, against the back end and the SQL Server stand-in.</summary>
    public class ClientTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own customer number,
        /// and names built from it stay distinct between tests.
        /// </summary>
        private readonly int _customerNumber = Sql.NewNumber();
        private readonly int _customerId;

        public ClientTests()
        {
            // Registers the customer with password 123456, which every LogIn call in this class
            // uses; 654321 in the login test is the wrong one.
            _customerId = Sql.Customer(_customerNumber, 123456);
        }

        [Fact]
        public void StartLoadsTheCategories()
        {
            // The name carries the customer number, so the Contains check below finds this test's
            // row and not one left by another test.
            string category = "Category " + _customerNumber;
            Sql.Query(Sql.Central, "insert into TELNEREX_Category (categoryName, isMBS, isPOS) values (@p0, 0, 1)", category);

            Client.Run(client =>
            {
                // No message at start means loading the categories raised no error.
                Assert.Empty(client.Messages);
                Assert.True(client.Form.Visible);
                Assert.False(client.Form.sp.Visible);
                // The form's logon table holds the loaded categories, and its categoryName column
                // must include the one inserted above.
                Assert.Contains(category, client.Form.logon.Rows.Cast<DataRow>().Select(r => (string)r["categoryName"]));
            });
        }

        [Fact]
        public void LogInRefusesAWrongPasswordAndLogsInWithEnter()
        {
            Sql.Activate(_customerId, "Hello", "select 1 as One", true, 0);

            Client.Run(client =>
            {
                // A letter in the customer number box is refused at the key press; this is the
                // first of the three messages counted at the end.
                client.Type("txtCustomerNr", 'a');
                Assert.Equal("Only numeric (0-9) values for 'Customer #:'", client.Messages.Single());

                IWebProxy proxy = WebRequest.DefaultWebProxy;
                // From here every web request goes to a closed local port, so the login call
                // cannot reach the back end.
                WebRequest.DefaultWebProxy = new ClosedPortProxy();
                try
                {
                    client.LogIn(_customerNumber, 123456);
                }
                finally
                {
                    // Restored in finally, so the closed-port proxy never outlives this block,
                    // even if LogIn throws; the later logins in this test and other tests need the
                    // real proxy.
                    WebRequest.DefaultWebProxy = proxy;
                }
                // A failed connection is reported as a message and leaves the login button shown,
                // so the user can try again.
                Assert.StartsWith("Klarte ikke koble til eksternt API", client.Messages.Last());
                Assert.True(client.Find<Button>("btnLogIn").Visible);

                // 654321 differs from the registered password: the message is shown, the password
                // box is emptied and the script grid stays hidden.
                client.LogIn(_customerNumber, 654321);
                Assert.Equal("Logon failure unknown username or bad password, please try again", client.Messages.Last());
                Assert.Equal("", client.Find<TextBox>("txtPassword").Text);
                Assert.False(client.Grid.Visible);

                client.Find<TextBox>("txtPassword").Text = "123456";
                // Enter in the password box logs in like the button does; only three messages
                // exist afterwards, so a successful login adds none.
                client.Type("txtPassword", '\r');
                Assert.Equal(3, client.Messages.Count);
                Assert.False(client.Find<Button>("btnLogIn").Visible);
                Assert.Equal(new[] { "Hello" }, client.ScriptNames);
            });
        }

        /// <summary>Sends every request to a closed port of this machine, as when the back end cannot be reached.</summary>
        private class ClosedPortProxy : IWebProxy
        {
            public ICredentials Credentials { get; set; }

            /// <summary>
            /// Returns the same URI for every destination, and IsBypassed returning false keeps any
            /// host from going direct.
            /// </summary>
            public System.Uri GetProxy(System.Uri destination) => new System.Uri("http://127.0.0.1:9");

            public bool IsBypassed(System.Uri host) => false;
        }

        [Fact]
        public void GetScriptsShowsTheActiveScripts()
        {
            Sql.Activate(_customerId, "First", "select 1 as One", true, 0);
            // Marked isActive = 1 right after; the login list leaves it out, as it does the
            // used-up script in the run test.
            int used = Sql.Activate(_customerId, "Used up", "select 1 as One", true, 1);
            Sql.Query(Sql.Central, "update TELNEREX_Activation set isActive = 1 where pk_ActivationID = @p0", used);

            Client.Run(client =>
            {
                client.LogIn(_customerNumber, 123456);
                Assert.Equal(new[] { "First" }, client.ScriptNames);

                // Added after login, so the grid shows it only once btnGetScripts reloads the
                // list.
                Sql.Activate(_customerId, "Second", "select 2 as Two", true, 1);
                client.Click("btnGetScripts");

                // Sorted because these checks do not depend on grid row order.
                Assert.Equal(new[] { "First", "Second" }, client.ScriptNames.OrderBy(n => n));
                // Cells are read by position: 2 is the name, 6 and 7 hold text and 8 a long zero,
                // so reordering the grid columns or changing their types breaks these checks.
                DataGridViewRow second = client.Grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[2].Value == "Second");
                Assert.Equal("2027-06-30", second.Cells[6].Value);
                Assert.Equal("1", second.Cells[7].Value);
                Assert.Equal(0L, second.Cells[8].Value);
                Assert.Empty(client.Messages);
            });
        }

        private const string ExportScript = "DECLARE @SUPPORT_NAME VARCHAR(50)\r\nselect Name, Qty from Items where Name = @SUPPORT_NAME";

        [Fact]
        public void SelectingAScriptBuildsItsParametersAndPicksItsDatabases()
        {
            // Declares one parameter of each type the form builds a control for. Every export
            // script in this class is activated with false as the fourth argument, and this one
            // also shows the export folder box and format panel.
            Sql.Activate(_customerId, "All types", "DECLARE @SUPPORT_NAME VARCHAR(50)\r\nDECLARE @SUPPORT_COUNT INT\r\nDECLARE @SUPPORT_ACTIVE BIT\r\n" +
                "DECLARE @SUPPORT_DATE DATETIME\r\nDECLARE @SUPPORT_PRICE NUMERIC(6, 2)\r\nDECLARE @SUPPORT_KEY UNIQUEIDENTIFIER\r\nselect 1", false, 0);
            Sql.Activate(_customerId, "Point of sale", "select 1 as One", true, 0, pos: true);
            Sql.Activate(_customerId, "Business", "select 1 as One", true, 0, mbs: true);
            // Creates the company databases that the point-of-sale and business selections list.
            Sql.CompanyDatabases(Sql.TempFolder());

            Client.Run(client =>
            {
                client.LogIn(_customerNumber, 123456);
                client.Select("All types");

                var parameters = client.Parameters;
                // Keys drop the @SUPPORT_ prefix and keep only the first letter capital:
                // @SUPPORT_COUNT becomes Count.
                Assert.Equal(new[] { "Name", "Count", "Active", "Date", "Price", "Key" }, parameters.Keys);
                // Each control's Name holds the SQL type with its spaces removed and its closing
                // parenthesis cut: NUMERIC(6, 2) becomes NUMERIC(6,2.
                Assert.Equal(new[] { "VARCHAR", "INT", "BIT", "DATETIME", "NUMERIC(6,2", "UNIQUEIDENTIFIER" }, parameters.Values.Select(c => c.Name));
                Assert.Equal(50, ((TextBox)parameters["Name"]).MaxLength);
                Assert.IsType<ComboBox>(parameters["Active"]);
                Assert.IsType<DateTimePicker>(parameters["Date"]);
                Assert.Equal("000000.00", ((MaskedTextBox)parameters["Price"]).Mask);
                Assert.True(client.Find<TextBox>("txtFolderSaveFile").Visible);
                Assert.True(client.Find<Panel>("panelExportFormat").Visible);

                client.Select("Point of sale");
                // A script without DECLARE lines leaves the parameter panel empty, and this
                // activation hides the folder box.
                Assert.Empty(client.Form.ParamPanel.Controls);
                Assert.False(client.Find<TextBox>("txtFolderSaveFile").Visible);
                // The server, instance and system database labels and the database combo are all
                // filled for a point-of-sale script.
                Assert.Equal(new[] { "(local)", "Galralia", "MAMUTPOS" }, new[] { "lblServername", "lblInstansName", "lblSystemDbNumberDigit" }.Select(n => client.Find<Label>(n).Text));
                Assert.Equal("MAMUTPOS", client.Find<ComboBox>("cmbboxClientDatabase").Text);

                client.Select("Business");
                ComboBox databases = client.Find<ComboBox>("cmbboxClientDatabase");
                // A business script lists the company aliases instead, sets systemDatabase and
                // offers runs on several databases.
                Assert.Equal(new[] { "Company A", "Company B" }, databases.Items.Cast<DataRowView>().Select(r => (string)r["ClientAlias"]));
                Assert.StartsWith("SYS", client.Form.systemDatabase);
                Assert.True(client.Find<CheckBox>("chkboxMultiSelectBases").Visible);
                Assert.Empty(client.Messages);
            });
        }

        [Fact]
        public void RunExportsCountsLogsAndDeactivates()
        {
            int export = Sql.Activate(_customerId, "Stock export", ExportScript, false, 0, mbs: true);
            int once = Sql.Activate(_customerId, "Count up", "update Items set Qty = Qty + 1", true, 1, mbs: true);
            string[] companies = Sql.CompanyDatabases(Sql.TempFolder());
            Sql.Query(companies[0], "insert into Items values (@p0, @p1)", "Kari's blåbær", 2);
            // One folder per export run, so each check finds only its own file.
            string[] folders = Enumerable.Range(0, 4).Select(_ => Sql.TempFolder()).ToArray();

            Client.Run(client =>
            {
                client.LogIn(_customerNumber, 123456);
                // Selects the script, then fills its Name parameter and the folder, then clicks
                // Run; every export run below goes through these steps in this order.
                void Run(string name, string folder)
                {
                    client.Select("Stock export");
                    client.Parameters["Name"].Text = name;
                    client.Find<TextBox>("txtFolderSaveFile").Text = folder;
                    client.Click("btnRun");
                }

                client.Find<RadioButton>("radExportFormatCsvText").Checked = true;
                // First run: UTF-8 CSV from the first company, separated by semicolons and holding
                // the row inserted above with Qty 2; the file is named after the script plus a
                // suffix.
                Run("Kari's blåbær", folders[0]);
                Assert.Equal("Name;Qty" + System.Environment.NewLine + "Kari's blåbær;2" + System.Environment.NewLine,
                    File.ReadAllText(Directory.GetFiles(folders[0], "Stock export_*.csv").Single(), Encoding.UTF8));

                client.Find<CheckBox>("chkboxUseSQLlogin").Checked = true;
                client.Find<TextBox>("txtSqlLoginName").Text = "support";
                client.Find<TextBox>("txtSqlLoginPassword").Text = "secret";
                // Second company, reached under a SQL login; its 3 comes from that company's own
                // data, since the insert above went to the first company.
                client.Find<ComboBox>("cmbboxClientDatabase").SelectedIndex = 1;
                client.Find<RadioButton>("radAnsi").Checked = true;
                Run("Blåbær", folders[1]);
                // ANSI output is compared byte for byte with the Windows-1252 encoding of the
                // expected text.
                Assert.Equal(Encoding.GetEncoding(1252).GetBytes("Name;Qty" + System.Environment.NewLine + "Blåbær;3" + System.Environment.NewLine),
                    File.ReadAllBytes(Directory.GetFiles(folders[1], "*.csv").Single()));

                client.Find<RadioButton>("radExportFormatExcel").Checked = true;
                Run("Blåbær", folders[2]);
                // The Excel export reads back as tab-separated lines with a header.
                Assert.Equal(new[] { "Name\tQty", "Blåbær\t3" }, File.ReadAllLines(Directory.GetFiles(folders[2], "Stock export_*.xlsx").Single()));
                // Each of the three runs that wrote a file reported this message once.
                Assert.Equal(3, client.Messages.Count(m => m == "Script executed successfully"));

                Run("Nothing", folders[3]);
                // A query with no rows is reported to the user and logged as no rows against the
                // activation.
                Assert.Equal("No data found", client.Messages.Last());
                Assert.Equal("no rows", Sql.Value(Sql.Central, "select errorDescription from TELNEREX_ErrorLog where fk_ActivationID = @p0", export));
                // All four runs count, the empty one included.
                Assert.Equal(4, Sql.Value(Sql.Central, "select countRuns from TELNEREX_Activation where pk_ActivationID = @p0", export));

                // Back to Windows login and the first company for the script activated with 1 as
                // its last argument.
                client.Find<CheckBox>("chkboxUseSQLlogin").Checked = false;
                client.Select("Count up");
                client.Find<ComboBox>("cmbboxClientDatabase").SelectedIndex = 0;
                client.Click("btnRun");
                Assert.Equal("Script executed successfully", client.Messages.Last());
                Assert.Equal(4, Sql.Value(companies[0], "select Qty from Items"));
                // After that single run the activation's isActive is true, and the script drops
                // out of the list.
                Assert.Equal(true, Sql.Value(Sql.Central, "select isActive from TELNEREX_Activation where pk_ActivationID = @p0", once));
                Assert.Equal(new[] { "Stock export" }, client.ScriptNames);
            });
        }

        [Fact]
        public void RunRefusesAnEmptyParameterOrExportFolder()
        {
            int export = Sql.Activate(_customerId, "Stock export", ExportScript, false, 0, mbs: true);
            Sql.CompanyDatabases(Sql.TempFolder());
            string folder = Sql.TempFolder();

            Client.Run(client =>
            {
                client.LogIn(_customerNumber, 123456);
                // No script is picked by hand: after login the Name parameter already exists, and
                // Run checks it first.
                client.Find<TextBox>("txtFolderSaveFile").Text = folder;
                client.Click("btnRun");

                // The empty parameter stops the run before any file is written.
                Assert.Equal("The parameter: Name is Empty", client.Messages.Single());
                Assert.Empty(Directory.GetFiles(folder));

                client.Parameters["Name"].Text = "Blåbær";
                client.Find<TextBox>("txtFolderSaveFile").Text = "";
                client.Click("btnRun");
                // The missing folder is refused too, and the countRuns check shows that neither
                // refused attempt counted as a run.
                Assert.Equal("Please select a folder for the export file", client.Messages.Last());
                Assert.Equal(0, Sql.Value(Sql.Central, "select countRuns from TELNEREX_Activation where pk_ActivationID = @p0", export));
            });
        }

        [Fact]
        public void RunLogsAFailingScript()
        {
            int failing = Sql.Activate(_customerId, "Broken", "select * from NoSuchTable", false, 0, mbs: true);
            Sql.CompanyDatabases(Sql.TempFolder());

            Client.Run(client =>
            {
                client.LogIn(_customerNumber, 123456);
                client.Find<TextBox>("txtFolderSaveFile").Text = Sql.TempFolder();
                client.Click("btnRun");

                // The database's own error text is stored in the error log and repeated in the
                // user's message; the failed run still counts once.
                string logged = (string)Sql.Value(Sql.Central, "select errorDescription from TELNEREX_ErrorLog where fk_ActivationID = @p0", failing);
                Assert.Contains("no such table: NoSuchTable", logged);
                Assert.StartsWith($"Script execution failed! {logged}. The error is logged", client.Messages.Single());
                Assert.Equal(1, Sql.Value(Sql.Central, "select countRuns from TELNEREX_Activation where pk_ActivationID = @p0", failing));
            });
        }

        [Fact]
        public void RunOnSeveralDatabases()
        {
            int activation = Sql.Activate(_customerId, "Count up all", "DECLARE @SUPPORT_NAME VARCHAR(50)\r\nupdate Items set Qty = Qty + 1 where Name <> @SUPPORT_NAME", true, 0, mbs: true);
            int export = Sql.Activate(_customerId, "Stock export", ExportScript, false, 0, mbs: true);
            string[] companies = Sql.CompanyDatabases(Sql.TempFolder());

            Client.Run(client =>
            {
                // SQL login is ticked before logging in, with a name and no password.
                client.Find<CheckBox>("chkboxUseSQLlogin").Checked = true;
                client.Find<TextBox>("txtSqlLoginName").Text = "support";
                client.LogIn(_customerNumber, 123456);
                client.Find<CheckBox>("chkboxMultiSelectBases").Checked = true;
                ListBox list = client.Find<ListBox>("lstBoxMultiSelect");
                // The list shows each company as its id, a colon and its alias.
                Assert.Equal(new[] { "1: Company A", "2: Company B" }, list.Items.Cast<DataRowView>().Select(r => (string)r["IdAndAlias"]));
                list.SetSelected(0, true);
                list.SetSelected(1, true);
                client.Select("Count up all");
                client.Parameters["Name"].Text = "Kari's saft";
                // Runs the selected script on each selected database and reports Done once.
                client.Click("btnMultiSelect");

                Assert.Equal("Done", client.Messages.Single());
                Assert.All(companies, company => Assert.Equal(4, Sql.Value(company, "select Qty from Items")));
                // countRuns rises by one for each database, two here.
                Assert.Equal(2, Sql.Value(Sql.Central, "select countRuns from TELNEREX_Activation where pk_ActivationID = @p0", activation));

                client.Select("Stock export");
                client.Parameters["Name"].Text = "Blåbær";
                client.Find<TextBox>("txtFolderSaveFile").Text = Sql.TempFolder();
                // The same button refuses an export script before any run is counted.
                client.Click("btnMultiSelect");
                Assert.Equal("Export scripts can not be run on more than one database", client.Messages.Last());
                Assert.Equal(0, Sql.Value(Sql.Central, "select countRuns from TELNEREX_Activation where pk_ActivationID = @p0", export));
            });
        }
    }
}
