/*
 * Runs SQL scripts that a web API allows a customer to run against local SQL Server databases, all
 * from one Windows form. A login with a numeric customer number and password leads to getScripts,
 * which fills the grid. checkScript reacts to each selection: it reads the script's flags and
 * builds one row of input controls per script parameter. For isMBSScript scripts it also lists
 * client databases read from the system database named in an ini file. The Run handlers turn the
 * inputs into script text or SqlParameters. runScript or runScriptOnSelectedDatabases then execute
 * the script, export the result, and report run counts, errors and deactivation back to the API.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using LanraTix.Models.WebApi.DTO;
using LanraTix.Models;
using TaltaLio;
using TaltaLio.RestTools;
using Microsoft.Win32;
using System.Globalization;
using System.Threading;
using System.Drawing;

namespace LanraTix
{
    public partial class frmGalraliaScript : Form
    {
        //Parameter grid variables
        public Label lblParamIntroText = new Label();
        /// <summary>
        /// Header labels and the panel of the parameter grid are created once and reused;
        /// checkScript clears ParamPanel and adds these labels to the form again each time a script
        /// is selected.
        /// </summary>
        public Label lblParamNameHeader = new Label();
        public Label lblParamDataTypeHeader = new Label();
        public Label lblParamValueHeader = new Label();
        public Panel ParamPanel = new Panel();
        public string inputErrorText = "Error Detected in Input!";

        /// <summary>
        /// Helper objects used throughout; the validator calls return an empty string for valid
        /// input and a message otherwise, and every caller tests the result with != "".
        /// </summary>
        public ValidateInput mtbfValidateInput = new ValidateInput();
        public ConnectToSQLServer mtbfConnectToSQLServer = new ConnectToSQLServer();
        public getSystemDatabase mtbfgetSystemDatabase = new getSystemDatabase();
        public ExportToExcel mtbfExportToExcel = new ExportToExcel();

        /// <summary>
        /// logon first receives the table from the category request in the Load handler and is then
        /// replaced by the customer table in btnLogIn_Click, where a non-empty table means the
        /// login succeeded.
        /// </summary>
        public DataTable logon = new DataTable();
        /// <summary>
        /// Source of the grid. Other methods read its columns by position: 0 activation id, 2 name,
        /// 3 script text, 5 export flag, 7 max runs, 8 run count, 9 and 10 kind flags. The
        /// response's column order therefore has to stay fixed.
        /// </summary>
        public DataTable scriptsTheCustomerCanRun = new DataTable();
        public DataTable scriptId = new DataTable();
        public splashScreen sp = new splashScreen();

        /// <summary>
        /// ds is shared. getScripts stores the scripts response here, and checkScript overwrites it
        /// with the client list for isMBSScript scripts. chkboxMultiSelectBases_CheckedChanged
        /// binds its first table, so the list box shows clients only after such a script has been
        /// checked.
        /// </summary>
        public DataSet ds = new DataSet();

        /// <summary>
        /// Values read from the ini file in checkScript; btnLogIn_Click and checkScript copy them
        /// into the server, instance and system database labels that the connection calls later
        /// read.
        /// </summary>
        public string systemDatabase;
        public string server;
        public string instans;
        /// <summary>
        /// Stays null until the ini dialog's FileOk handler sets it or checkScript fills in the
        /// default location.
        /// </summary>
        public string pathToGalraliaIni;
        public string pathToBRANELIAAssc;

        /// <summary>
        /// isExportScript comes from grid column 5, and false means the script's result is written
        /// to a file. exportToFile, getScripts and checkScript set it back to true while hiding the
        /// export controls.
        /// </summary>
        public bool isExportScript;
        /// <summary>
        /// Kind flags from grid columns 9 and 10 choose which database column and login method
        /// runScript uses; checkScript sets isAvendoScript to false on every selection.
        /// </summary>
        public bool isPOSScript;
        public bool isAvendoScript;
        public bool isMBSScript;
        /// <summary>
        /// Parsed login credentials, kept after login and sent in every UserPasswordDto to the API.
        /// </summary>
        private int _userNo;
        private int _password;

        public CheckForUpdates mtbfCheckForUpdate = new CheckForUpdates();
        public CompareVersions mtbfCompareVersion = new CompareVersions();
        /// <summary>
        /// One HTTP client serves every API call: the category GET, the customer and scripts POSTs,
        /// and the run count, error log and deactivation posts.
        /// </summary>
        private readonly RestHttpClient _restHttpClient = new RestHttpClient();
        /// <summary>
        /// Shows the splash screen and checks for a newer version before InitializeComponent builds
        /// the controls, so the splash stays visible during the network round trip.
        /// </summary>
        public frmGalraliaScript()
        {
            sp.Show();
            sp.Update();

            // The returned object array holds the online Version at index 0 and the download base
            // address at index 1, as the casts below read them.
            var allParameterValues = mtbfCheckForUpdate.checkForUpdate("https://cdl.example/BIN/Support/GalraliaScriptTool/Update.xml");

            Version onlineVersion = (Version)allParameterValues[0];
            string downloadLink = (string)allParameterValues[1];

            // A true result means the running assembly version and the online version call for an
            // upgrade, which leads to the prompt.
            bool compareVersions = mtbfCompareVersion.compareVersion(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version, onlineVersion);
            if (compareVersions == true)
            {
                string text = "New Version detected!";
                string caption = "Click OK to upgrade?";
                // The box offers only an OK button, so closing it in any way returns OK and starts
                // the installer.
                if (DialogResult.OK == MessageBox.Show(this, caption, text, MessageBoxButtons.OK, MessageBoxIcon.Question))
                {
                    // The installer file name is appended directly, so downloadLink has to end
                    // with a path separator.
                    System.Diagnostics.Process.Start(downloadLink + "SetupGalraliaScriptTool.msi");
                    // Asks the form to close as soon as it loads. This handler is attached before
                    // InitializeComponent attaches frmGalraliaScript_Load, so it runs first, and
                    // that handler still runs after it.
                    this.Load += (s, e) => this.Close();
                }
            }
            InitializeComponent();

            // These labels are not on the form yet; hiding them keeps them hidden until
            // checkScript adds and shows them for a script with parameters.
            lblParamNameHeader.Hide();
            lblParamDataTypeHeader.Hide();
            lblParamValueHeader.Hide();
            ParamPanel.Hide();
        }
        /// <summary>
        /// Fetches the script category data from the API when the form loads, then hides the splash
        /// screen. Any failure, including a response without tables, is shown as the full exception
        /// text.
        /// </summary>
        private void frmGalraliaScript_Load(object sender, EventArgs e)
        {
            try
            {
                sp.setText("Connecting to the server...");
                sp.Update();
                DataSet strSQL = _restHttpClient.GetDeleteRequest<DataSet>(
                                                $"{ApiConstants.BaseUri}{ApiConstants.ScriptsCategoryEndpoint}");
                logon = strSQL.Tables[0];

                sp.Hide();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Enables the field separator and the encoding choice only for CSV output. Both format
        /// buttons sit in panelExportFormat, so choosing Excel unchecks CSV and raises this handler
        /// too, covering both directions.
        /// </summary>
        private void radExportFormatCsvText_CheckedChanged(object sender, EventArgs e)
        {
            if (radExportFormatCsvText.Checked == true)
            {
                txtFieldSeperator.Enabled = true;
                radUTF8.Enabled = true;
                radAnsi.Enabled = true;
                radUTF8.Show();
                radAnsi.Show();
            }
            else
            {
                txtFieldSeperator.Enabled = false;
                radUTF8.Enabled = false;
                radAnsi.Enabled = false;
                radUTF8.Hide();
                radAnsi.Hide();
            }
        }
        /// <summary>
        /// Mirror image of the CSV handler, keyed on the Excel button.
        /// </summary>
        private void radExportFormatExcel_CheckedChanged(object sender, EventArgs e)
        {
            if (radExportFormatExcel.Checked == true)
            {
                txtFieldSeperator.Enabled = false;
                radUTF8.Enabled = false;
                radAnsi.Enabled = false;
                radUTF8.Hide();
                radAnsi.Hide();
            }
            else
            {
                txtFieldSeperator.Enabled = true;
                radUTF8.Enabled = true;
                radAnsi.Enabled = true;
                radUTF8.Show();
                radAnsi.Show();
            }
        }
        /// <summary>
        /// The dialog result is not checked, so cancelling copies whatever SelectedPath the dialog
        /// already holds, which is empty on first use.
        /// </summary>
        private void btnFileExportBrowse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.ShowDialog();
            txtFolderSaveFile.Text = folderBrowserDialog1.SelectedPath;
        }

        private void txtCustomerNr_KeyPress(object sender, KeyPressEventArgs e)
        {
            // An empty result accepts the key; any other text is an error message, and Handled =
            // true drops the key before it reaches the box.
            string temp = mtbfValidateInput.inputKeyValidator(e.KeyChar, "int", "Customer #:");
            if (temp != "")
            {
                e.Handled = true;
                MessageBox.Show(temp, inputErrorText, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The Enter check runs whatever the validation result was; it moves focus to the
            // password box, whose own handler then triggers login.
            if (e.KeyChar.CompareTo((char)Keys.Return) == 0)
            {
                txtPassword.Focus();
            }
        }
        /// <summary>
        /// Checks the parameter values entered, rewrites the selected script's text with them and
        /// hands it to runScript. Each failed parameter shows its own message and sets
        /// scriptFailed, so every problem is reported before the run is skipped.
        /// </summary>
        private void btnRun_Click(object sender, EventArgs e)
        {
            // The combo's display text stands for a chosen database; with nothing chosen only a
            // message is shown.
            if (cmbboxClientDatabase.Text != "")
            {
                sp.setText("Script is running...");
                sp.Show();
                int n = 2;
                bool scriptFailed = false;
                List<SqlParameter> parameters = new List<SqlParameter>();
                // Column 3 of the selected row holds the raw script text.
                string execScript = dataGridView1.SelectedRows[0].Cells[3].Value.ToString();

                // For this kind, the database prefix of the script's first dotted object reference
                // is replaced by the selected client name in brackets.
                if (isAvendoScript)
                {
                    // The client name comes from the bound row's DisplayMember column, so this
                    // branch needs the combo bound to a table that has such a column.
                    string avendoClientNoName = (cmbboxClientDatabase.SelectedItem as DataRowView)["DisplayMember"].ToString();
                    // Parentheses are swapped for placeholder tokens so the regex below, which
                    // drops every character except letters, digits, underscore and dot, keeps
                    // them. Example: "Firma (AS) 1" becomes "FirmaAAAABBBBASCCCCDDDD1" after
                    // stripping and "Firma(AS)1" after restoring.
                    avendoClientNoName = avendoClientNoName.Replace("(", "AAAABBBB");
                    avendoClientNoName = avendoClientNoName.Replace(")", "CCCCDDDD");
                    avendoClientNoName = Regex.Replace(avendoClientNoName, "[^a-zA-Z0-9_.]+", "", RegexOptions.IgnoreCase);
                    avendoClientNoName = avendoClientNoName.Replace("AAAABBBB", "(");
                    avendoClientNoName = avendoClientNoName.Replace("CCCCDDDD", ")");
                    // Keeps the text up to and including the first dot, then takes its last
                    // space-separated word as the prefix. Example: "select * from C0001.dbo.T"
                    // gives "select * from C0001." and the prefix "C0001.".
                    string tempClientNo = execScript.Remove(execScript.IndexOf(".") + 1);
                    string Companyid = tempClientNo.Substring(tempClientNo.LastIndexOf(" ") + 1);
                    // Every occurrence of the prefix is replaced, so in the example "C0001.dbo.T"
                    // becomes "[Firma(AS)1].dbo.T".
                    execScript = execScript.Replace(Companyid, "[" + avendoClientNoName + "].");
                }
                // Comments out the script's own declare of each @support_ variable. A value sent
                // as an SqlParameter would clash with a second declaration, and a value spliced in
                // place of the name would leave an invalid declare. Only the rest of that line is
                // commented, so each declare has to sit on a line of its own.
                execScript = Regex.Replace(execScript, "declare @support_", "--declare @support_", RegexOptions.IgnoreCase);
                if (ParamPanel.Controls.Count > 0)
                {
                    // checkScript adds three controls per parameter: name label, type label, value
                    // control. The value control is therefore at index 2, 5, 8 and so on, with its
                    // parameter name at n - 2 and its type label at n - 1.
                    for (n = 2; ParamPanel.Controls.Count > n; n = n + 3)
                    {
                        // Value controls are told apart by their Name, which checkScript sets to a
                        // type tag; CHAR parameters are tagged VARCHAR as well.
                        if (ParamPanel.Controls[n].Name.ToString() == "VARCHAR")
                        {
                            // An empty VARCHAR is allowed only when the parameter name contains a
                            // lowercase x, and its variable is then replaced by the literal 'X'.
                            // Such a name also reaches the else branch below, which adds an
                            // SqlParameter with an empty value.
                            if ((ParamPanel.Controls[n].Text.ToString().Count()) == 0 & ParamPanel.Controls[n - 2].Text.ToString().IndexOf("x") > -1)
                            {
                                execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), "'X'", RegexOptions.IgnoreCase);
                            }
                            // An empty value with no x in the name fails the run.
                            if (((ParamPanel.Controls[n].Text.ToString().Count()) == 0 & ParamPanel.Controls[n - 2].Text.ToString().IndexOf("x") == -1))
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                // Replacing the name with itself leaves the text unchanged. The
                                // value travels as a VarChar SqlParameter named like the script
                                // variable, so it is not spliced into the SQL text.
                                execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), RegexOptions.IgnoreCase);
                                parameters.Add(new SqlParameter("@support_" + ParamPanel.Controls[n - 2].Text.ToString(), SqlDbType.VarChar) { Value = ParamPanel.Controls[n].Text.ToString() });
                            }
                        }
                        // This test is not chained to the VARCHAR one; it starts a separate
                        // else-if chain that a VARCHAR control passes through without a match.
                        if (ParamPanel.Controls[n].Name.ToString() == "INTVARCHAR")
                        {
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                // The value is spliced into the script text as typed, without
                                // quotes or validation, so the script itself has to supply any
                                // quoting around the variable.
                                execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), ParamPanel.Controls[n].Text.ToString(), RegexOptions.IgnoreCase);
                            }
                        }
                        else if (ParamPanel.Controls[n].Name.ToString() == "INT")
                        {
                            // Empty range bounds get defaults: a name containing "from" becomes
                            // -1000000000 and one containing "to" becomes 1000000000, so an empty
                            // pair covers nearly the whole int range. Example: an empty
                            // "custno_from" is replaced by -1000000000.
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0 & ParamPanel.Controls[n - 2].Text.ToString().IndexOf("from") > -1)
                            {
                                execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), "-1000000000", RegexOptions.IgnoreCase);
                            }
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0 & ParamPanel.Controls[n - 2].Text.ToString().IndexOf("to") > -1)
                            {
                                execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), "1000000000", RegexOptions.IgnoreCase);
                            }
                            // An empty value whose name contains neither word fails the run.
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0 & ParamPanel.Controls[n - 2].Text.ToString().IndexOf("from") == -1 & ParamPanel.Controls[n - 2].Text.ToString().IndexOf("to") == -1)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            // Non-empty input has to pass the "int" rule of inputValidator before
                            // it is spliced in as a bare number.
                            if (ParamPanel.Controls[n].Text.ToString().Count() > 0)
                            {
                                string temp = mtbfValidateInput.inputValidator(ParamPanel.Controls[n].Text.ToString(), "int", ParamPanel.Controls[n - 2].Text.ToString());
                                if (temp != "")
                                {
                                    scriptFailed = true;
                                    MessageBox.Show(temp);
                                }
                                else
                                {
                                    execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), ParamPanel.Controls[n].Text.ToString(), RegexOptions.IgnoreCase);
                                }
                            }
                        }
                        else if (ParamPanel.Controls[n].Name.ToString() == "BIT")
                        {
                            // The BIT combo's text, "True" or "False", is spliced in unquoted.
                            if ((ParamPanel.Controls[n].Text.ToString().Count()) == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), ParamPanel.Controls[n].Text.ToString(), RegexOptions.IgnoreCase);
                            }
                        }
                        else if (ParamPanel.Controls[n].Name.ToString() == "DATETIME")
                        {
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                // Builds a format from en-US whose short pattern is yyyy/MM/dd,
                                // where each slash prints as the separator "-". The "d" format
                                // therefore gives a four-digit year, month and day joined by
                                // hyphens, wrapped in single quotes for SQL.
                                var dateFormat = CultureInfo.CreateSpecificCulture("en-US").DateTimeFormat;
                                dateFormat.DateSeparator = "-";
                                dateFormat.ShortDatePattern = "yyyy/MM/dd";
                                // The picker's text is parsed back with the current culture before
                                // it is formatted.
                                execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), "'" + Convert.ToDateTime(ParamPanel.Controls[n].Text.ToString()).ToString("d", dateFormat) + "'", RegexOptions.IgnoreCase);
                            }
                        }
                        else if (ParamPanel.Controls[n].Name.ToString().StartsWith("NUMERIC"))
                        {
                            if ((ParamPanel.Controls[n].Text.ToString().Count()) == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                // NUMERIC controls are named "NUMERIC(p,s" without the closing
                                // parenthesis, so they are matched by prefix. The type label at n
                                // - 1, such as "NUMERIC(5,2)", is passed as the validation rule.
                                string temp = mtbfValidateInput.inputValidator(ParamPanel.Controls[n].Text.ToString(), ParamPanel.Controls[n - 1].Text.ToString(), ParamPanel.Controls[n - 2].Text.ToString());
                                if (temp != "")
                                {
                                    scriptFailed = true;
                                    MessageBox.Show(temp);
                                }
                                else
                                {
                                    execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), ParamPanel.Controls[n].Text.ToString(), RegexOptions.IgnoreCase);
                                }
                            }
                        }
                        else if (ParamPanel.Controls[n].Name.ToString() == "UNIQUEIDENTIFIER")
                        {
                            if ((ParamPanel.Controls[n].Text.ToString().Count()) == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                // A UNIQUEIDENTIFIER is validated first, then passed like VARCHAR
                                // as a VarChar SqlParameter instead of being spliced in.
                                string temp = mtbfValidateInput.inputValidator(ParamPanel.Controls[n].Text.ToString(), "uniqueidentifier", ParamPanel.Controls[n - 2].Text.ToString());
                                if (temp != "")
                                {
                                    scriptFailed = true;
                                    MessageBox.Show(temp);
                                }
                                else
                                {
                                    execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), RegexOptions.IgnoreCase);
                                    parameters.Add(new SqlParameter("@support_" + ParamPanel.Controls[n - 2].Text.ToString(), SqlDbType.VarChar) { Value = ParamPanel.Controls[n].Text.ToString() });
                                }
                            }
                        }
                    }
                }
                // A script with isExportScript false writes its result to a file, so it needs a
                // target folder first.
                if (!isExportScript & txtFolderSaveFile.Text == "")
                {
                    scriptFailed = true;
                    MessageBox.Show("Please select a folder for the export file");
                }
                if (scriptFailed != true)
                {
                    // Activation id, max runs and run count come from grid columns 0, 7 and 8; max
                    // runs stays a string because an empty value means no limit.
                    int ActivationID = Convert.ToInt32(dataGridView1.SelectedRows[0].Cells[0].Value);
                    string maxRuns = dataGridView1.SelectedRows[0].Cells[7].Value.ToString();
                    int Runs = Convert.ToInt32(dataGridView1.SelectedRows[0].Cells[8].Value);

                    runScript(execScript, ActivationID, maxRuns, Runs, parameters);
                }
                // The splash is hidden after both a failed check and a completed run.
                sp.Hide();
            }
            else
            {
                MessageBox.Show("Please select a company database");
            }
        }
        /// <summary>
        /// Opens a connection to the selected database, runs the script and counts the run through
        /// the API. It then either exports the result and reports success, or logs the error.
        /// Finally it deactivates the script once its limit is reached and reloads the script list.
        /// API failures are shown to the user but do not stop the later steps.
        /// </summary>
        public void runScript(string script, int ActivationID, string maxRuns, int runs, List<SqlParameter> parameters)
        {
            string ErrorMsg = "";
            SqlConnection conn;
            // Connection choice by flags. POS-only uses the combo's plain string item, and MBS
            // uses column 2 of the bound client row. The isAvendoScript case and scripts with
            // neither flag use column 1. Server and instance come from the labels in every branch.
            if (isPOSScript | isMBSScript)
            {
                if (!isAvendoScript)
                {
                    // POS only: checkScript bound the combo to a string array, so
                    // SelectedItem.ToString() is the database name.
                    if (isPOSScript & !isMBSScript)
                    {
                        string sqlLoginName = txtSqlLoginName.Text;
                        string sqlLoginPassword = txtSqlLoginPassword.Text;
                        if (chkboxUseWinLogin.Checked)
                        {
                            conn = mtbfConnectToSQLServer.connectToSQLServerWithWindowsAuthentication(lblServername.Text, lblInstansName.Text, (cmbboxClientDatabase.SelectedItem.ToString()), ref ErrorMsg);
                        }
                        else if (chkboxUseSQLlogin.Checked)
                        {
                            conn = mtbfConnectToSQLServer.connectToSQLServerWithOutWindowsAuthentication(lblServername.Text, lblInstansName.Text, (cmbboxClientDatabase.SelectedItem.ToString()), sqlLoginName, sqlLoginPassword, ref ErrorMsg);
                        }
                        else
                        {
                            // With neither login box ticked, the third method,
                            // connectToSQLServerWithGalraliaAuthentication, is used.
                            conn = mtbfConnectToSQLServer.connectToSQLServerWithGalraliaAuthentication(lblServername.Text, lblInstansName.Text, (cmbboxClientDatabase.SelectedItem.ToString()), ref ErrorMsg);
                        }
                    }
                    else
                    {
                        // The combo is bound to rows of the client query (ClientId, ClientAlias,
                        // Database, IdAndAlias), so ItemArray[2] is the Database column.
                        DataRowView temp = (DataRowView)cmbboxClientDatabase.SelectedItem;
                        string sqlLoginName = txtSqlLoginName.Text;
                        string sqlLoginPassword = txtSqlLoginPassword.Text;
                        if (chkboxUseWinLogin.Checked)
                        {
                            conn = mtbfConnectToSQLServer.connectToSQLServerWithWindowsAuthentication(lblServername.Text, lblInstansName.Text, (temp.Row.ItemArray[2].ToString()), ref ErrorMsg);
                        }
                        else if (chkboxUseSQLlogin.Checked)
                        {
                            conn = mtbfConnectToSQLServer.connectToSQLServerWithOutWindowsAuthentication(lblServername.Text, lblInstansName.Text, (temp.Row.ItemArray[2].ToString()), sqlLoginName, sqlLoginPassword, ref ErrorMsg);
                        }
                        else
                        {
                            conn = mtbfConnectToSQLServer.connectToSQLServerWithGalraliaAuthentication(lblServername.Text, lblInstansName.Text, (temp.Row.ItemArray[2].ToString()), ref ErrorMsg);
                        }
                    }
                }
                else
                {
                    // With isAvendoScript set, only Windows or SQL login is offered, and the
                    // database name is read from column 1 of the bound row.
                    DataRowView temp = (DataRowView)cmbboxClientDatabase.SelectedItem;
                    string sqlLoginName = txtSqlLoginName.Text;
                    string sqlLoginPassword = txtSqlLoginPassword.Text;
                    if (chkboxUseSQLlogin.Checked)
                    {
                        conn = mtbfConnectToSQLServer.connectToSQLServerWithOutWindowsAuthentication(lblServername.Text, lblInstansName.Text, (temp.Row.ItemArray[1].ToString()), sqlLoginName, sqlLoginPassword, ref ErrorMsg);
                    }
                    else
                    {
                        conn = mtbfConnectToSQLServer.connectToSQLServerWithWindowsAuthentication(lblServername.Text, lblInstansName.Text, (temp.Row.ItemArray[1].ToString()), ref ErrorMsg);
                    }
                }
            }
            else
            {
                // Scripts with neither flag use Windows login unless SQL login is ticked, and read
                // the database from column 1.
                DataRowView temp = (DataRowView)cmbboxClientDatabase.SelectedItem;
                string sqlLoginName = txtSqlLoginName.Text;
                string sqlLoginPassword = txtSqlLoginPassword.Text;
                if (!chkboxUseSQLlogin.Checked)
                {
                    conn = mtbfConnectToSQLServer.connectToSQLServerWithWindowsAuthentication(lblServername.Text, lblInstansName.Text, (temp.Row.ItemArray[1].ToString()), ref ErrorMsg);
                }
                else
                {
                    conn = mtbfConnectToSQLServer.connectToSQLServerWithOutWindowsAuthentication(lblServername.Text, lblInstansName.Text, (temp.Row.ItemArray[1].ToString()), sqlLoginName, sqlLoginPassword, ref ErrorMsg);
                }
            }
            // The SqlParameters collected by btnRun_Click are passed here; ErrorMsg goes by
            // reference through the connect and run calls but is not read afterwards in this
            // method.
            DataSet result = mtbfConnectToSQLServer.runSelectScriptLocal(script, conn, ref ErrorMsg, parameters.ToArray());

            // runs is the grid's count plus this run; it is posted as the new total and compared
            // with maxRuns below.
            runs = runs + 1;
            try
            {
                // The run count update reuses DeActivateDto with Runs set and sends it to
                // UpdateRunsEndpoint; the deactivation further down sends the same type without
                // Runs.
                var deActivateDto = new DeActivateDto
                {
                    ActivationId = ActivationID,
                    Runs = runs,
                    UserPasswordDto = new UserPasswordDto()
                    {
                        CustomerNo = _userNo,
                        Password = _password
                    }
                };

                _restHttpClient.PostPutRequest<DeActivateDto>(deActivateDto,
                                $"{ApiConstants.BaseUri}{ApiConstants.UpdateRunsEndpoint}");
            }
            catch (Exception ex)
            {
                MessageBox.Show($"Could not update runcount on script through external API {ex}");
            }
            Boolean deActivateScript = false;
            // An empty maxRuns means unlimited. "1" deactivates after any run; otherwise
            // deactivation starts once the new total reaches the limit. Example: maxRuns "3" and a
            // grid count of 2 give runs 3, and 3 >= 3 deactivates.
            if (maxRuns != "")
            {
                if (maxRuns == "1" || runs >= Convert.ToInt32(maxRuns))
                {
                    deActivateScript = true;
                }
            }
            string retString = "";
            // Success means no table at all, or a first table with the default name "Table". Any
            // other first-table name is treated as the error text from the run.
            if (result.Tables.Count == 0 || (result.Tables[0].TableName == "Table"))
            {
                if (!isExportScript)
                {
                    // The returned text is empty on success, "no rows" when there is no data, or
                    // an error message. Any non-empty value, "no rows" included, is posted to the
                    // error log.
                    retString = exportToFile(result);

                    if (retString != "")
                    {
                        var errorLogDto = new ErrorLogDto
                        {
                            ActivationId = ActivationID,
                            Error = retString,
                            UserPasswordDto = new UserPasswordDto()
                            {
                                CustomerNo = _userNo,
                                Password = _password
                            }
                        };

                        try
                        {
                            _restHttpClient.PostPutRequest<ErrorLogDto>(errorLogDto,
                                                           $"{ApiConstants.BaseUri}{ApiConstants.ErrorLogEndpoint}");
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Failed to log error after execution");
                        }
                    }
                }
                // The Run button is hidden after every attempt; checkScript shows it again when a
                // script is selected.
                btnRun.Hide();
                if (retString == "")
                {
                    MessageBox.Show("Script executed successfully", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (retString == "no rows")
                {
                    MessageBox.Show("No data found", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(retString + ", Please contact Galralia Support", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                // Single quotes are stripped from the error text before it is posted.
                retString = result.Tables[0].TableName;
                retString = Regex.Replace(retString, "'", "");
                bool failed = false;
                var result2 = "";

                var errorLogDto = new ErrorLogDto
                {
                    ActivationId = ActivationID,
                    Error = retString,
                    UserPasswordDto = new UserPasswordDto()
                    {
                        CustomerNo = _userNo,
                        Password = _password
                    }
                };

                try
                {
                    _restHttpClient.PostPutRequest<ErrorLogDto>(errorLogDto,
                                                   $"{ApiConstants.BaseUri}{ApiConstants.ErrorLogEndpoint}");

                    // failed becomes true only when the error log post succeeds, which selects
                    // "The error is logged"; otherwise result2 carries the exception message of
                    // the post.
                    failed = true;
                }
                catch (Exception ex)
                {
                    result2 = ex.Message;
                    failed = false;
                }
                finally
                {
                    btnRun.Hide();

                    var message = failed ? "The error is logged" : "The error is not logged";

                    MessageBox.Show($"Script execution failed! {retString}. {message}\n: {result2} ", "",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Error);
                }
            }
            // Deactivation is posted after the outcome has been shown, so the user sees the result
            // even if this call fails.
            if (deActivateScript == true)
            {
                try
                {
                    var deActivateDto = new DeActivateDto
                    {
                        ActivationId = ActivationID,
                        UserPasswordDto = new UserPasswordDto()
                        {
                            CustomerNo = _userNo,
                            Password = _password
                        }
                    };

                    _restHttpClient.PostPutRequest<DeActivateDto>(deActivateDto,
                                                   $"{ApiConstants.BaseUri}{ApiConstants.DeactivateEndpoint}");
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"$Could not inactivate script {ex}");
                }
            }
            // Reloads the list so run counts and deactivated scripts are up to date. An emptied
            // list shows the no-scripts message only when more than one row was listed before.
            // Example: running the only listed script up to its limit passes RowCount 1, and the
            // grid simply hides.
            getScripts(dataGridView1.RowCount);
        }
        /// <summary>
        /// Runs one script against each client database selected in the list box, opening one
        /// connection per database. For each it repeats the run counting, error logging and
        /// deactivation steps of runScript. Only isMBSScript scripts enter the loop, and the final
        /// Done message appears in every case.
        /// </summary>
        public void runScriptOnSelectedDatabases(string script, int ActivationID, string maxRuns, int runs, List<SqlParameter> parameters)
        {
            string ErrorMsg = "";
            SqlConnection conn;
            Boolean deActivateScript = false;
            if (isMBSScript)
            {
                // Scripts whose name in column 2, upper-cased, contains the marker word tested
                // here skip the loop entirely.
                if (!dataGridView1.SelectedRows[0].Cells[2].Value.ToString().ToUpper().Contains("AVENDO"))
                {
                    foreach (var Row in lstBoxMultiSelect.SelectedItems)
                    {
                        var temp = (DataRowView)Row;
                        // Each selected item is a row of the client query, and its Database column
                        // names the database to connect to.
                        string ClientAlias = temp["Database"].ToString();
                        string sqlLoginName = txtSqlLoginName.Text;
                        string sqlLoginPassword = txtSqlLoginPassword.Text;
                        if (!chkboxUseSQLlogin.Checked)
                        {
                            conn = mtbfConnectToSQLServer.connectToSQLServerWithWindowsAuthentication(lblServername.Text, lblInstansName.Text, ClientAlias, ref ErrorMsg);
                        }
                        else
                        {
                            conn = mtbfConnectToSQLServer.connectToSQLServerWithOutWindowsAuthentication(lblServername.Text, lblInstansName.Text, ClientAlias, sqlLoginName, sqlLoginPassword, ref ErrorMsg);
                        }

                        DataSet result = mtbfConnectToSQLServer.runSelectScriptLocal(script, conn, ref ErrorMsg, parameters.ToArray());

                        // runs grows by one per database, so a run over three databases starting
                        // from a count of 2 posts 3, 4 and 5.
                        runs = runs + 1;
                        try
                        {
                            var deActivateDto = new DeActivateDto
                            {
                                ActivationId = ActivationID,
                                Runs = runs,
                                UserPasswordDto = new UserPasswordDto()
                                {
                                    CustomerNo = _userNo,
                                    Password = _password
                                }
                            };

                            _restHttpClient.PostPutRequest<DeActivateDto>(deActivateDto,
                                            $"{ApiConstants.BaseUri}{ApiConstants.UpdateRunsEndpoint}");
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show($"Could not update runcount on script through external API {ex}");
                        }
                        // Once the limit is reached deActivateScript stays true, so every later
                        // database in the loop also posts a deactivation after its run.
                        if (maxRuns != "")
                        {
                            if ((maxRuns == "1" || (runs >= Convert.ToInt32(maxRuns))))
                            {
                                deActivateScript = true;
                            }
                        }
                        // btnMultiSelect_Click refuses scripts that write files, so no export
                        // happens here. retString stays empty in this branch, and success only
                        // resets the export controls without a message.
                        string retString = "";
                        if (result.Tables.Count == 0 || (result.Tables[0].TableName == "Table"))
                        {
                            if (!isExportScript)
                            {
                                if (retString != "")
                                {
                                    var errorLogDto = new ErrorLogDto
                                    {
                                        ActivationId = ActivationID,
                                        Error = retString,
                                        UserPasswordDto = new UserPasswordDto()
                                        {
                                            CustomerNo = _userNo,
                                            Password = _password
                                        }
                                    };
                                    try
                                    {
                                        _restHttpClient.PostPutRequest<ErrorLogDto>(errorLogDto, $"{ApiConstants.BaseUri}{ApiConstants.ErrorLogEndpoint}");
                                    }
                                    catch (Exception ex)
                                    {
                                        MessageBox.Show($"Error not logged : {ex}");
                                    }
                                }
                            }
                            btnRun.Hide();
                            if (retString == "")
                            {
                                isExportScript = true;
                                lblFolderSaveFile.Hide();
                                txtFolderSaveFile.Hide();
                                btnFileExportBrowse.Hide();
                                lblExportFormat.Hide();
                                panelExportFormat.Hide();
                                lblFieldSeperator.Hide();
                                txtFieldSeperator.Hide();
                                radUTF8.Hide();
                                radAnsi.Hide();
                            }
                            else if (retString == "no rows")
                            {
                                MessageBox.Show("No data found", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show(retString + ", Please contact Galralia Support", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        else
                        {
                            // The failure text is the first table's name with single quotes
                            // removed, as in runScript. The user gets a generic message, and the
                            // loop continues with the next database.
                            retString = result.Tables[0].TableName;
                            retString = Regex.Replace(retString, "'", "");

                            var errorLogDto = new ErrorLogDto
                            {
                                ActivationId = ActivationID,
                                Error = retString,
                                UserPasswordDto = new UserPasswordDto()
                                {
                                    CustomerNo = _userNo,
                                    Password = _password
                                }
                            };

                            try
                            {
                                _restHttpClient.PostPutRequest<ErrorLogDto>(errorLogDto,
                                                               $"{ApiConstants.BaseUri}{ApiConstants.ErrorLogEndpoint}");
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show($"Failed to log the error {ex}");
                            }

                            btnRun.Hide();
                            MessageBox.Show("Script execution failed! Please contact Galralia Support", "",
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Error);
                        }
                        if (deActivateScript == true)
                        {
                            var deActivateDto = new DeActivateDto
                            {
                                ActivationId = ActivationID,
                                UserPasswordDto = new UserPasswordDto()
                                {
                                    CustomerNo = _userNo,
                                    Password = _password
                                }
                            };

                            try
                            {
                                _restHttpClient.PostPutRequest<DeActivateDto>(deActivateDto,
                                                               $"{ApiConstants.BaseUri}{ApiConstants.DeactivateEndpoint}");
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show($"Failed deactivating scripts through external API:\\n{ex}");
                            }
                        }
                    }
                }
            }
            // Shown after the loop, and also when the flags kept the loop from running.
            MessageBox.Show("Done", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Writes the result DataSet into the chosen folder in the chosen format and returns either
        /// an empty string or a message; exceptions are caught and their message returned. Before
        /// returning it always sets isExportScript to true and hides the export controls.
        /// </summary>
        public string exportToFile(DataSet result)
        {
            string returnString = "";
            try
            {
                // With no folder nothing is written and an empty string is returned.
                if (txtFolderSaveFile.Text != "")
                {
                    if (radExportFormatExcel.Checked == true)
                    {
                        // The file name is the script name from column 2, an underscore and a
                        // timestamp. The Excel name uses a two-digit day (MM-dd-yyyy_HH.mm.ss),
                        // and the CSV names use an unpadded day (MM-d-yyyy_HH.mm.ss).
                        returnString = mtbfExportToExcel.DataSetToExcel(result, dataGridView1.SelectedRows[0].Cells[2].Value.ToString() + "_" + DateTime.Now.ToString("MM-dd-yyyy_HH.mm.ss"), txtFolderSaveFile.Text, true);
                    }
                    // CSV output passes the user's field separator and an encoding tag, "UTF" or
                    // "ANSI", chosen by the two encoding buttons; with neither button checked no
                    // CSV is written.
                    if (radExportFormatCsvText.Checked == true & radUTF8.Checked == true)
                    {
                        returnString = mtbfExportToExcel.DataSetToCSV(result, dataGridView1.SelectedRows[0].Cells[2].Value.ToString() + "_" + DateTime.Now.ToString("MM-d-yyyy_HH.mm.ss"), txtFolderSaveFile.Text, txtFieldSeperator.Text, "UTF");
                    }
                    if (radExportFormatCsvText.Checked == true & radAnsi.Checked == true)
                    {
                        returnString = mtbfExportToExcel.DataSetToCSV(result, dataGridView1.SelectedRows[0].Cells[2].Value.ToString() + "_" + DateTime.Now.ToString("MM-d-yyyy_HH.mm.ss"), txtFolderSaveFile.Text, txtFieldSeperator.Text, "ANSI");
                    }
                }
            }
            catch (Exception ex)
            {
                returnString = ex.Message;
            }

            isExportScript = true;
            lblFolderSaveFile.Hide();
            txtFolderSaveFile.Hide();
            btnFileExportBrowse.Hide();
            lblExportFormat.Hide();
            panelExportFormat.Hide();
            lblFieldSeperator.Hide();
            txtFieldSeperator.Hide();
            radUTF8.Hide();
            radAnsi.Hide();
            return returnString;
        }

        /// <summary>
        /// Resets the export controls, asks the API for the customer's scripts and binds them to
        /// the grid. It hides helper columns and selects the first row so checkScript prepares that
        /// script. The rows argument only decides whether an empty result shows a message.
        /// </summary>
        public void getScripts(int rows)
        {
            isExportScript = true;
            lblFolderSaveFile.Hide();
            txtFolderSaveFile.Hide();
            btnFileExportBrowse.Hide();
            lblExportFormat.Hide();
            panelExportFormat.Hide();
            lblFieldSeperator.Hide();
            txtFieldSeperator.Hide();
            radUTF8.Hide();
            radAnsi.Hide();

            // The response is stored in the shared ds, and its first table becomes the grid
            // source.
            ds = _restHttpClient.PostPutRequest<DataSet, UserPasswordDto>(
            new UserPasswordDto()
            {
                CustomerNo = _userNo,
                Password = _password
            },
                                $"{ApiConstants.BaseUri}{ApiConstants.ScriptsEndpoint}");

            scriptsTheCustomerCanRun = ds.Tables[0];
            if (scriptsTheCustomerCanRun.Rows.Count > 0)
            {
                dataGridView1.DataSource = scriptsTheCustomerCanRun;
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(231, 239, 255);
                dataGridView1.EnableHeadersVisualStyles = false;
                // Hidden columns still hold data read by position elsewhere, such as 0 activation
                // id, 3 script text, 5 export flag, and 9 and 10 kind flags.
                dataGridView1.Columns[0].Visible = false;
                dataGridView1.Columns[1].Visible = false;
                dataGridView1.Columns[3].Visible = false;
                dataGridView1.Columns[5].Visible = false;
                dataGridView1.Columns[6].Visible = false;
                // Column 8, the run count, stays visible.
                dataGridView1.Columns[8].Visible = true;
                dataGridView1.Columns[9].Visible = false;
                dataGridView1.Columns[10].Visible = false;
                dataGridView1.Columns[11].Visible = false;
                dataGridView1.Columns[2].Width = 400;
                dataGridView1.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dataGridView1.Columns[5].Width = 85;
                dataGridView1.Columns[6].Width = 85;
                dataGridView1.Columns[7].Width = 85;
                dataGridView1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridView1.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridView1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dataGridView1.Visible = true;
                dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                dataGridView1.ColumnHeadersHeight = 35;
                dataGridView1.RowHeadersVisible = false;

                cmbboxClientDatabase.Focus();
                // Selecting the first row and calling checkScript makes the parameter and run
                // controls match the top script right after loading.
                dataGridView1.Rows[0].Selected = true;
                checkScript();
            }
            else
            {
                dataGridView1.Hide();
                // Callers pass 10 on login, 15 from the button and the previous row count after a
                // run; only values above 1 show the message.
                if (rows > 1)
                {
                    MessageBox.Show("No scripts found, please contact Galralia Support", "", System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
        }
        /// <summary>
        /// Parses the customer number and password as integers into _userNo and _password and
        /// checks them with the API. On success it swaps the login controls for the server and
        /// database controls and loads the scripts. Non-numeric input or input shorter than four
        /// characters is ignored without a message.
        /// </summary>
        private void btnLogIn_Click(object sender, EventArgs e)
        {
            // The non-short-circuit & runs both TryParse calls, so both fields are assigned even
            // when the first parse fails. Example: "0042" parses to 42 and has length 4, so it
            // passes the length check below.
            bool isNumeric = Int32.TryParse(txtCustomerNr.Text, out _userNo) & Int32.TryParse(txtPassword.Text, out _password);

            if (isNumeric && txtCustomerNr.Text.Length > 3 && txtPassword.Text.Length > 3)
            {
                DataSet result = new DataSet();
                try
                {
                    result = _restHttpClient.PostPutRequest<DataSet, UserPasswordDto>(
                                         new UserPasswordDto()
                                         {
                                             CustomerNo = _userNo,
                                             Password = _password
                                         },
                                         $"{ApiConstants.BaseUri}{ApiConstants.CustomersEndpoint}");
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Klarte ikke koble til eksternt API:\n {ex}");
                    return;
                }

                Thread.Sleep(50);
                // A non-empty first table means the credentials were accepted.
                logon = result.Tables[0];

                if (logon.Rows.Count > 0)
                {
                    btnLogIn.Hide();
                    txtCustomerNr.Hide();
                    txtPassword.Hide();
                    lblCustomerNr.Hide();
                    lblPassword.Hide();
                    lblServer.Show();
                    lblInstans.Show();
                    lblServername.Show();
                    lblInstansName.Show();
                    cmbboxClientDatabase.Show();
                    lblSelectCompanyDb.Show();
                    lblSystemDbNumberText.Show();
                    lblSystemDbNumberDigit.Show();
                    // These fields stay null until checkScript has read the ini file, so the
                    // labels may show empty text at this point.
                    lblServername.Text = server;
                    lblInstansName.Text = instans;
                    lblSystemDbNumberDigit.Text = systemDatabase;
                    btnGetScripts.Show();
                    // Loading the scripts here also runs checkScript for the first row.
                    getScripts(10);
                }
                else
                {
                    MessageBox.Show("Logon failure unknown username or bad password, please try again");
                    txtPassword.Text = "";
                }
            }
        }

        /// <summary>
        /// FileOk handler of the ini dialog; stores the chosen path for the ini reads in
        /// checkScript.
        /// </summary>
        private void openGalraliaIni(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string fileToOpen = ofdGalraliaIni.FileName.ToString();
            pathToGalraliaIni = fileToOpen;
        }

        private void CellClickCheckScript(object sender, DataGridViewCellEventArgs e)
        {
            checkScript();
        }
        /// <summary>
        /// Brings the form in line with the selected grid row. It resets the flags, hides every
        /// optional control, reads the script text and kind flags, and builds one row of input
        /// controls per parameter in ParamPanel. It then shows the export controls for file-writing
        /// scripts and sets up the database choice for POS or MBS scripts. Selection change, cell
        /// click and getScripts all call it, so everything is rebuilt on each call.
        /// </summary>
        public void checkScript()
        {
            // true is the no-export default until the selected row says otherwise.
            isExportScript = true;
            isPOSScript = false;
            lblServername.Text = server;
            lblInstansName.Text = instans;
            lblSystemDbNumberDigit.Text = systemDatabase;
            lblParamIntroText.Hide();
            lblParamNameHeader.Hide();
            lblParamDataTypeHeader.Hide();
            lblParamValueHeader.Hide();
            ParamPanel.Hide();
            lblFolderSaveFile.Hide();
            txtFolderSaveFile.Hide();
            btnFileExportBrowse.Hide();
            chkboxOpenFile.Hide();
            lblExportFormat.Hide();
            panelExportFormat.Hide();
            lblFieldSeperator.Hide();
            txtFieldSeperator.Hide();
            radUTF8.Hide();
            radAnsi.Hide();
            // The old parameter controls have to go, because btnRun_Click walks
            // ParamPanel.Controls by position.
            ParamPanel.Controls.Clear();
            lblParamIntroText.Text = "";
            string execScript = "";
            btnRun.Enabled = true;
            btnRun.Show();

            // With no selected row the script text stays empty and the flags keep their reset or
            // earlier values.
            if (dataGridView1.SelectedRows.Count > 0)
            {
                execScript = dataGridView1.SelectedRows[0].Cells[3].Value.ToString();
                // Column 5 is converted from its text, while columns 9 and 10 are unboxed directly
                // and so have to hold booleans.
                isExportScript = System.Convert.ToBoolean(dataGridView1.SelectedRows[0].Cells[5].Value.ToString());
                isPOSScript = (bool)dataGridView1.SelectedRows[0].Cells[9].Value;
                isAvendoScript = false;
                isMBSScript = (bool)dataGridView1.SelectedRows[0].Cells[10].Value;
            }
            GetParametersFromScript mtbfGetParams = new GetParametersFromScript();
            // Each parameter row holds the name at [n,0], the type at [n,1] and the size at [n,2];
            // the code treats Length / 3 as the parameter count.
            string[,] scriptParameters = mtbfGetParams.getParametersFromScript(execScript);
            if (scriptParameters.Length > 0)
            {
                lblParamNameHeader.Name = "lblParamNameHeader";
                lblParamNameHeader.Text = "Parameter name";
                lblParamNameHeader.Location = new Point(30, 444);
                lblParamNameHeader.Width = 100;
                this.Controls.Add(lblParamNameHeader);
                lblParamNameHeader.Show();

                lblParamDataTypeHeader.Name = "lblParamDataTypeHeader";
                lblParamDataTypeHeader.Text = "Data type";
                lblParamDataTypeHeader.Location = new Point(230, 444);
                lblParamDataTypeHeader.Width = 100;
                this.Controls.Add(lblParamDataTypeHeader);
                lblParamDataTypeHeader.Show();

                lblParamValueHeader.Name = "lblParamValueHeader";
                lblParamValueHeader.Text = "Value";
                lblParamValueHeader.Location = new Point(370, 444);
                lblParamValueHeader.Width = 100;
                this.Controls.Add(lblParamValueHeader);
                lblParamValueHeader.Show();

                lblParamIntroText.Show();
                lblParamIntroText.Name = "lblParamIntroText";
                // Example: two parameters give Length 6 and the text "This script requires the
                // following 2 parameters:".
                lblParamIntroText.Text = "This script requires the following " + scriptParameters.Length / 3 + " parameters:";
                lblParamIntroText.Location = new Point(30, 414);
                lblParamIntroText.Width = 300;
                this.Controls.Add(lblParamIntroText);

                ParamPanel.Show();
                ParamPanel.Location = new Point(30, 474);
                // The panel height is the form height minus 530, and the bottom anchor keeps it
                // growing with the form. At the designer's minimum height of 694 this gives 164
                // pixels, room for five 30-pixel rows before scrolling.
                ParamPanel.Size = new Size(496, this.Height - 530);
                ParamPanel.Anchor = (AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom);
                this.Controls.Add(ParamPanel);

                //Sett scrollbar
                ParamPanel.AutoScroll = true;
                // n counts parameters, and yPosition steps 30 pixels per row.
                int n = 0;
                int yPosition = 0;
                while (scriptParameters.Length / 3 > n)
                {
                    //Parameter Name
                    Label lblParamName = new Label();
                    lblParamName.Name = "lblParamName" + n;
                    lblParamName.Text = scriptParameters[n, 0];
                    lblParamName.Location = new Point(0, yPosition);
                    lblParamName.Width = 200;
                    ParamPanel.Controls.Add(lblParamName);

                    //Data type
                    Label lblDataType = new Label();
                    lblDataType.Name = "lblDataType" + n;
                    // The type label reads type(size), e.g. "VARCHAR(50)" or "NUMERIC(5,2)"; the
                    // branches below compare the part before the parenthesis in upper case.
                    lblDataType.Text = scriptParameters[n, 1] + "(" + scriptParameters[n, 2] + ")";
                    lblDataType.Location = new Point(200, yPosition);
                    lblDataType.Width = 120;
                    ParamPanel.Controls.Add(lblDataType);

                    // All three candidate controls are created on each pass, and only the one
                    // matching the type is added. Each gets TabIndex n + 100, so tabbing follows
                    // parameter order.
                    TextBox txtParamValue = new TextBox();
                    txtParamValue.TabIndex = n + 100;
                    txtParamValue.Width = 130;

                    ComboBox cmbParamBit = new ComboBox();
                    cmbParamBit.TabIndex = n + 100;

                    DateTimePicker dtpickerDatetime = new DateTimePicker();
                    dtpickerDatetime.TabIndex = n + 100;
                    //Value
                    int valueLoc = 340;
                    // The Name holds the type tag read by btnRun_Click. A size of MAX leaves
                    // MaxLength at its default; otherwise the size caps the input, e.g. 50
                    // characters for VARCHAR(50).
                    if (lblDataType.Text.Split('(')[0].ToUpper() == "VARCHAR" || (lblDataType.Text.Split('(')[0].ToUpper() == "CHAR"))
                    {
                        txtParamValue.Location = new Point(valueLoc, yPosition);
                        if (scriptParameters[n, 2].ToUpper() != "MAX")
                        {
                            txtParamValue.MaxLength = Convert.ToInt32(scriptParameters[n, 2]);
                        }
                        txtParamValue.Name = "VARCHAR";
                        ParamPanel.Controls.Add(txtParamValue);
                    }

                    else if (lblDataType.Text.Split('(')[0].ToUpper() == "INTVARCHAR")
                    {
                        txtParamValue.Location = new Point(valueLoc, yPosition);
                        if (scriptParameters[n, 2].ToUpper() != "MAX")
                        {
                            txtParamValue.MaxLength = Convert.ToInt32(scriptParameters[n, 2]);
                        }
                        txtParamValue.Name = "INTVARCHAR";
                        ParamPanel.Controls.Add(txtParamValue);
                    }

                    else if (lblDataType.Text.Split('(')[0].ToUpper() == "INT")
                    {
                        txtParamValue.Location = new Point(valueLoc, yPosition);
                        // Ten characters fit the ten digits of the largest int.
                        txtParamValue.MaxLength = 10;
                        txtParamValue.Name = "INT";

                        ParamPanel.Controls.Add(txtParamValue);
                    }
                    else if (lblDataType.Text.Split('(')[0].ToUpper() == "BIT")
                    {
                        cmbParamBit.Location = new Point(valueLoc, yPosition);
                        // A drop-down list bound to these two texts, so a BIT value can only be
                        // True or False.
                        string[] bitchoice = { "True", "False" };
                        cmbParamBit.Name = "BIT";
                        cmbParamBit.DropDownStyle = ComboBoxStyle.DropDownList;
                        cmbParamBit.DataSource = bitchoice;
                        cmbParamBit.Width = 70;
                        ParamPanel.Controls.Add(cmbParamBit);
                    }
                    else if (lblDataType.Text.Split('(')[0].ToUpper() == "DATETIME")
                    {
                        dtpickerDatetime.Location = new Point(valueLoc, yPosition);
                        // The short format shows the date in the current culture; btnRun_Click
                        // parses that text back with Convert.ToDateTime.
                        dtpickerDatetime.Format = DateTimePickerFormat.Short;
                        dtpickerDatetime.Width = 100;
                        dtpickerDatetime.Name = "DATETIME";
                        ParamPanel.Controls.Add(dtpickerDatetime);
                    }
                    else if (lblDataType.Text.Split('(')[0].ToUpper() == "NUMERIC")
                    {
                        // Builds a mask of p zeros, a dot and s zeros from the size text "p,s",
                        // where each 0 in a MaskedTextBox mask is a required digit. Example:
                        // NUMERIC(5,2) gives the mask "00000.00" and MaxLength 5 + 2 + 1 = 8.
                        var n_chars = "0123456789";
                        MaskedTextBox maskTxtParamValue = new MaskedTextBox();

                        maskTxtParamValue.Location = new Point(valueLoc, yPosition);
                        //Get all parameters
                        string[] arrayParams = scriptParameters[n, 2].Split(',');
                        string s = "";
                        string ss = "";
                        int j = 0;
                        while (Convert.ToInt32(arrayParams[0]) > j)
                        {
                            s += n_chars[0];
                            j++;
                        }
                        j = 0;
                        while (Convert.ToInt32(arrayParams[1]) > j)
                        {
                            ss += n_chars[0];
                            j++;
                        }

                        string mask = s + "." + ss;
                        maskTxtParamValue.Mask = mask;
                        // SkipLiterals lets typing move past the dot without entering it.
                        maskTxtParamValue.SkipLiterals = true;

                        int length = Convert.ToInt32(arrayParams[0]) + Convert.ToInt32(arrayParams[1]) + 1;
                        maskTxtParamValue.MaxLength = length;
                        // The name has no closing parenthesis, so btnRun_Click and
                        // btnMultiSelect_Click match it with StartsWith.
                        maskTxtParamValue.Name = "NUMERIC(" + arrayParams[0] + "," + arrayParams[1];
                        maskTxtParamValue.Width = 100;

                        ParamPanel.Controls.Add(maskTxtParamValue);
                    }
                    else if (lblDataType.Text.Split('(')[0].ToUpper() == "UNIQUEIDENTIFIER")
                    {
                        txtParamValue.Location = new Point(valueLoc, yPosition);
                        txtParamValue.Name = "UNIQUEIDENTIFIER";

                        ParamPanel.Controls.Add(txtParamValue);
                    }
                    n++;
                    yPosition = yPosition + 30;
                }
            }
            // Scripts that write their result to a file get the folder, format and encoding
            // controls.
            if (!isExportScript)
            {
                lblFolderSaveFile.Show();
                txtFolderSaveFile.Show();
                btnFileExportBrowse.Show();
                lblExportFormat.Show();
                panelExportFormat.Show();
                lblFieldSeperator.Show();
                txtFieldSeperator.Show();
                radUTF8.Show();
                radAnsi.Show();
            }

            // POS scripts get fixed labels and a one-item database list. Binding a string array
            // makes SelectedItem a plain string, which runScript's POS branch reads. The
            // multi-database controls are hidden and unticked.
            if (isPOSScript)
            {
                lblServername.Text = "(local)";
                lblInstansName.Text = "Galralia";
                lblSystemDbNumberDigit.Text = "MAMUTPOS";
                string[] choice = { "MAMUTPOS" };
                cmbboxClientDatabase.DataSource = choice;
                lblMultiSelectDescription.Visible = false;
                lstBoxMultiSelect.Visible = false;
                btnMultiSelect.Visible = false;
                chkboxMultiSelectBases.Visible = false;
                chkboxMultiSelectBases.Checked = false;

            }

            // MBS scripts read server, instance and system database from the ini file, then list
            // the clients stored in that system database.
            if(isMBSScript)
            {
                String ErrorMsg = "";
                sp.setText("Connecting to the server...");
                sp.Update();
                // The default ini location is built from the Public environment variable when no
                // path has been chosen yet.
                var appDatafolder = Environment.GetEnvironmentVariable("Public");
                if (pathToGalraliaIni == null)
                {
                    pathToGalraliaIni = appDatafolder + @"\Public Galralia\Galralia\Galralia.ini";
                }
                if (!File.Exists(pathToGalraliaIni))
                {
                    MessageBox.Show("No Galralia.ini found, please select the Galralia.ini file!", "", MessageBoxButtons.OK);
                    // The dialog's FileOk handler replaces pathToGalraliaIni; cancelling leaves
                    // the missing path for the reads below.
                    ofdGalraliaIni.ShowDialog();
                }
                // The system database name is upper-cased; a blank value only produces a message,
                // and processing continues.
                systemDatabase = mtbfgetSystemDatabase.getDataFromGalraliaIni("SYSTEMDATABASE", (pathToGalraliaIni)).ToUpper();
                if (String.IsNullOrWhiteSpace(systemDatabase))
                {
                    MessageBox.Show("Could not get Systemdatabase from Galralia.ini");
                }
                server = mtbfgetSystemDatabase.getDataFromGalraliaIni("Server", pathToGalraliaIni);
                if (String.IsNullOrWhiteSpace(server))
                {
                    MessageBox.Show("Could not get Server from Galralia.ini");
                }
                instans = mtbfgetSystemDatabase.getDataFromGalraliaIni("Instans", (pathToGalraliaIni));
                try
                {
                    // The client query runs against the system database with the login chosen by
                    // the two check boxes. Its columns are ClientId, ClientAlias, Database and
                    // IdAndAlias, the id, a colon and the alias such as "7: Demo". runScript and
                    // the multi-select list read these columns.
                    if(chkboxUseSQLlogin.Checked)
                    {
                        string sqlLoginName = txtSqlLoginName.Text;
                        string sqlLoginPassword = txtSqlLoginPassword.Text;
                        ds = mtbfConnectToSQLServer.runSelectScriptLocal("select ClientId, ClientAlias, [Database], convert(varchar(max), Clientid)+': '+ClientAlias IdAndAlias from g_Client", mtbfConnectToSQLServer.connectToSQLServerWithOutWindowsAuthentication(server, instans, systemDatabase, sqlLoginName, sqlLoginPassword, ref ErrorMsg), ref ErrorMsg);
                    }
                    else if (chkboxUseWinLogin.Checked)
                    {
                        ds = mtbfConnectToSQLServer.runSelectScriptLocal("select ClientId, ClientAlias, [Database], convert(varchar(max), Clientid)+': '+ClientAlias IdAndAlias from g_Client", mtbfConnectToSQLServer.connectToSQLServerWithWindowsAuthentication(server, instans, systemDatabase, ref ErrorMsg), ref ErrorMsg);
                    }
                    else
                    {
                        // The default method falls back to Windows authentication when it throws.
                        try
                        {
                            ds = mtbfConnectToSQLServer.runSelectScriptLocal("select ClientId, ClientAlias, [Database], convert(varchar(max), Clientid)+': '+ClientAlias IdAndAlias from g_Client", mtbfConnectToSQLServer.connectToSQLServerWithGalraliaAuthentication(server, instans, systemDatabase, ref ErrorMsg), ref ErrorMsg);
                        }
                        catch (Exception)
                        {
                            ds = mtbfConnectToSQLServer.runSelectScriptLocal("select ClientId, ClientAlias, [Database], convert(varchar(max), Clientid)+': '+ClientAlias IdAndAlias from g_Client", mtbfConnectToSQLServer.connectToSQLServerWithWindowsAuthentication(server, instans, systemDatabase, ref ErrorMsg), ref ErrorMsg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show($"Could not connect to SQL Server {ex.ToString().Replace("SQL_PASSWORD_PLACEHOLDER", "**********")}");
                    // An empty DataSet with one empty table keeps ds.Tables[0] valid for the
                    // binding below and for the multi-select list.
                    ds = new DataSet();
                    ds.Tables.Add();
                }
            
                // Rebinding resets the selection, so the old index is saved and restored when the
                // new list has items.
                int index = cmbboxClientDatabase.SelectedIndex;
                cmbboxClientDatabase.DataSource = ds.Tables[0].DefaultView;
                cmbboxClientDatabase.DisplayMember = "ClientAlias";
                if (cmbboxClientDatabase.Items.Count > 0 && index > -1)
                {
                    cmbboxClientDatabase.SelectedIndex = index;
                }
                // Multi-database runs are offered only for MBS scripts.
                chkboxMultiSelectBases.Visible = true;
            }

        }
        /// <summary>
        /// Enter in the password box submits the login, passing the key event on as the EventArgs.
        /// </summary>
        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.CompareTo((char)Keys.Return) == 0)
            {
                btnLogIn_Click(sender, e);
            }
        }

        private void btnGetScripts_Click(object sender, EventArgs e)
        {
            // 15 is above 1, so an empty result reports that no scripts were found.
            getScripts(15);
        }

        /// <summary>
        /// Each grid selection change rebuilds the parameter and export controls.
        /// </summary>
        private void SelectionChanged(object sender, EventArgs e)
        {
            checkScript();
        }

        /// <summary>
        /// Shows the SQL login fields while ticked and unticks Windows login, so at most one login
        /// box is checked; with neither ticked the connection code uses its third method.
        /// </summary>
        private void chkboxUseSQLlogin_CheckedChanged(object sender, EventArgs e)
        {
            if (chkboxUseSQLlogin.Checked)
            {
                lblSqlLoginName.Visible = true;
                lblSqlLoginPassword.Visible = true;
                txtSqlLoginName.Visible = true;
                txtSqlLoginPassword.Visible = true;
                chkboxUseWinLogin.Checked = false;
            }
            else
            {
                lblSqlLoginName.Visible = false;
                lblSqlLoginPassword.Visible = false;
                txtSqlLoginName.Visible = false;
                txtSqlLoginPassword.Visible = false;
            }

        }

        /// <summary>
        /// Handles parameters like btnRun_Click but with stricter rules. There is no isAvendoScript
        /// prefix rewrite, and an empty VARCHAR or INT always fails, with no 'X' or range defaults.
        /// Export scripts are refused; otherwise runScriptOnSelectedDatabases runs the text on each
        /// selected database.
        /// </summary>
        private void btnMultiSelect_Click(object sender, EventArgs e)
        {
            // The test reads the combo's text, which still holds the last selection while the
            // combo is hidden in multi-select mode.
            if (cmbboxClientDatabase.Text != "")
            {
                sp.setText("Script is running...");
                sp.Show();
                int n = 2;
                bool scriptFailed = false;
                List<SqlParameter> parameters = new List<SqlParameter>();
                string execScript = dataGridView1.SelectedRows[0].Cells[3].Value.ToString();
                execScript = Regex.Replace(execScript, "declare @support_", "--declare @support_", RegexOptions.IgnoreCase);
                if (ParamPanel.Controls.Count > 0)
                {
                    for (n = 2; ParamPanel.Controls.Count > n; n = n + 3)
                    {
                        if (ParamPanel.Controls[n].Name.ToString() == "VARCHAR")
                        {
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), RegexOptions.IgnoreCase);
                                parameters.Add(new SqlParameter("@support_" + ParamPanel.Controls[n - 2].Text.ToString(), SqlDbType.VarChar) { Value = ParamPanel.Controls[n].Text.ToString() });
                            }
                        }
                        if (ParamPanel.Controls[n].Name.ToString() == "INTVARCHAR")
                        {
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), ParamPanel.Controls[n].Text.ToString(), RegexOptions.IgnoreCase);
                            }
                        }
                        else if (ParamPanel.Controls[n].Name.ToString() == "INT")
                        {
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                string temp = mtbfValidateInput.inputValidator(ParamPanel.Controls[n].Text.ToString(), "int", ParamPanel.Controls[n - 2].Text.ToString());
                                if (temp != "")
                                {
                                    scriptFailed = true;
                                    MessageBox.Show(temp);
                                }
                                else
                                {
                                    execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), ParamPanel.Controls[n].Text.ToString(), RegexOptions.IgnoreCase);
                                }
                            }
                        }
                        else if (ParamPanel.Controls[n].Name.ToString() == "BIT")
                        {
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), ParamPanel.Controls[n].Text.ToString(), RegexOptions.IgnoreCase);
                            }
                        }
                        else if (ParamPanel.Controls[n].Name.ToString() == "DATETIME")
                        {
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                var dateFormat = CultureInfo.CreateSpecificCulture("en-US").DateTimeFormat;
                                dateFormat.DateSeparator = "-";
                                dateFormat.ShortDatePattern = "yyyy/MM/dd";
                                execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), "'" + Convert.ToDateTime(ParamPanel.Controls[n].Text.ToString()).ToString("d", dateFormat) + "'", RegexOptions.IgnoreCase);
                            }
                        }
                        else if (ParamPanel.Controls[n].Name.ToString().StartsWith("NUMERIC"))
                        {
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                string temp = mtbfValidateInput.inputValidator(ParamPanel.Controls[n].Text.ToString(), ParamPanel.Controls[n - 1].Text.ToString(), ParamPanel.Controls[n - 2].Text.ToString());
                                if (temp != "")
                                {
                                    scriptFailed = true;
                                    MessageBox.Show(temp);
                                }
                                else
                                {
                                    execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), ParamPanel.Controls[n].Text.ToString(), RegexOptions.IgnoreCase);
                                }
                            }
                        }
                        else if (ParamPanel.Controls[n].Name.ToString() == "UNIQUEIDENTIFIER")
                        {
                            if (ParamPanel.Controls[n].Text.ToString().Count() == 0)
                            {
                                scriptFailed = true;
                                MessageBox.Show("The parameter: " + ParamPanel.Controls[n - 2].Text.ToString() + " is Empty");
                            }
                            else
                            {
                                string temp = mtbfValidateInput.inputValidator(ParamPanel.Controls[n].Text.ToString(), "uniqueidentifier", ParamPanel.Controls[n - 2].Text.ToString());
                                if (temp != "")
                                {
                                    scriptFailed = true;
                                    MessageBox.Show(temp);
                                }
                                else
                                {
                                    execScript = Regex.Replace(execScript, "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), "@support_" + ParamPanel.Controls[n - 2].Text.ToString(), RegexOptions.IgnoreCase);
                                    parameters.Add(new SqlParameter("@support_" + ParamPanel.Controls[n - 2].Text.ToString(), SqlDbType.VarChar) { Value = ParamPanel.Controls[n].Text.ToString() });
                                }
                            }
                        }
                    }
                }
                // A script that writes a file cannot be run on several databases.
                if (!isExportScript)
                {
                    scriptFailed = true;
                    MessageBox.Show("Export scripts can not be run on more than one database");
                }
                if (scriptFailed != true)
                {
                    int ActivationID = Convert.ToInt32(dataGridView1.SelectedRows[0].Cells[0].Value);
                    string maxRuns = dataGridView1.SelectedRows[0].Cells[7].Value.ToString();
                    int Runs = Convert.ToInt32(dataGridView1.SelectedRows[0].Cells[8].Value);

                    runScriptOnSelectedDatabases(execScript, ActivationID, maxRuns, Runs, parameters);
                }
                sp.Hide();
            }
            else
            {
                MessageBox.Show("Please select a company database");
            }
        }

        /// <summary>
        /// Swaps the single-database combo and Run button for the multi-select list and its button.
        /// The list binds ds.Tables[0], which for MBS scripts is the client table left by
        /// checkScript.
        /// </summary>
        private void chkboxMultiSelectBases_CheckedChanged(object sender, EventArgs e)
        {
            if (chkboxMultiSelectBases.Checked)
            {
                lblMultiSelectDescription.Show();
                lstBoxMultiSelect.Show();
                btnRun.Hide();
                cmbboxClientDatabase.Hide();
                btnMultiSelect.Show();
                lstBoxMultiSelect.DataSource = ds.Tables[0].DefaultView;
                lstBoxMultiSelect.DisplayMember = "ClientAlias";
                // The second assignment wins, so items show IdAndAlias, e.g. "7: Demo".
                lstBoxMultiSelect.DisplayMember = "IdAndAlias";
            }
            else
            {
                lblMultiSelectDescription.Hide();
                lstBoxMultiSelect.Hide();
                btnRun.Show();
                cmbboxClientDatabase.Show();
                btnMultiSelect.Hide();
            }
        }

        private void cmbboxClientDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cmbboxClientDatabase_SelectionChangeCommitted(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The two encoding buttons clear each other explicitly: checking one unchecks the other.
        /// </summary>
        private void radUTF8_CheckedChanged(object sender, EventArgs e)
        {
            if (radUTF8.Checked)
            {
                radAnsi.Checked = false;
            }
        }

        private void radAnsi_CheckedChanged(object sender, EventArgs e)
        {
            if (radAnsi.Checked)
            {
                radUTF8.Checked = false;
            }
        }

        /// <summary>
        /// Ticking Windows login unticks SQL login, whose handler then hides the SQL fields.
        /// Unticking does nothing here, so the two handlers cannot call each other in a loop.
        /// </summary>
        private void chkboxUseWinLogin_CheckedChanged(object sender, EventArgs e)
        {
            if(chkboxUseWinLogin.Checked)
            {
                chkboxUseSQLlogin.Checked = false;
            }
        }
    }
}
