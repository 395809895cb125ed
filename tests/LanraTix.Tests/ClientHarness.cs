/*
 * Gives the UI tests three helpers. Sql seeds the central and company databases and the ini file
 * on disk. MessageBoxes runs code on an STA thread that closes and records the message boxes it
 * finds. Client shows the real form inside that thread and drives its controls. A test calls
 * Client.Run with a callback, all control access in the callback happens on that STA thread, and
 * the texts collected there are in Messages once Run returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The UI tests share one process's message boxes: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanraTix.Tests
{
    /// <summary>Puts data into the SQL Server stand-in that the test command started.</summary>
    public static class Sql
    {
        public const string Central = "GalraliaScriptTool";
        private static readonly Random Numbers = new Random();

        public static int NewNumber() => Numbers.Next(100000, int.MaxValue);

        public static DataTable Query(string database, string sql, params object[] values)
        {
            using (var connection = new SqlConnection($"Data Source=localhost\\GALRALIA;database={database};User Id=test;Password=test"))
            using (var command = new SqlCommand(sql, connection))
            {
                // Values bind by position as @p0, @p1 and so on, and AddWithValue infers their
                // types.
                for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("@p" + i, values[i]);
                var result = new DataSet();
                // Fill opens and closes the connection itself.
                new SqlDataAdapter(command).Fill(result);
                // Inserts and create table statements return no result set, so they yield null,
                // which callers ignore.
                return result.Tables.Count > 0 ? result.Tables[0] : null;
            }
        }

        /// <summary>
        /// Throws when no rows or no result set come back.
        /// </summary>
        public static object Value(string database, string sql, params object[] values) => Query(database, sql, values).Rows[0][0];

        public static int Customer(int customerNumber, int password)
        {
            Query(Central, "insert into TELNEREX_Customer_New (customerNumber, customerName, customerPassword) values (@p0, @p1, @p2)", customerNumber, "Customer", password);
            // Returns the new primary key, not the customer number; Activate expects this id.
            return (int)Value(Central, "select pk_CustomerID from TELNEREX_Customer_New where customerNumber = @p0", customerNumber);
        }

        /// <summary>A script activated for the customer; returns the activation's id.</summary>
        public static int Activate(int customerId, string name, string script, bool scriptType, int maxRuns, bool pos = false, bool mbs = false)
        {
            Query(Central, "insert into TELNEREX_Script (scriptName, script, customerNotes, scriptType, isPOSScript, isMBSScript) values (@p0, @p1, @p2, @p3, @p4, @p5)",
                name, script, name + " notes", scriptType, pos, mbs);
            // Unlike the Backend helper, this takes the customer's primary key and always stores
            // isActive 0, the active state. The script is again the one with the highest id.
            Query(Central, @"insert into TELNEREX_Activation (fk_ScriptID, fk_CustomerID, isActive, activatedDate, endActivatedDate, maxRuns, countRuns)
                             select max(pk_ScriptID), @p0, 0, GETDATE(), @p1, @p2, 0 from TELNEREX_Script", customerId, new DateTime(2027, 6, 30), maxRuns);
            return (int)Value(Central, "select max(pk_ActivationID) from TELNEREX_Activation");
        }

        /// <summary>A system database whose g_Client lists two company databases, each with an Items table, and the Galralia.ini that names it.</summary>
        public static string[] CompanyDatabases(string publicFolder)
        {
            // Example: if NewNumber gives 123456, the system database is SYS123456 and the company
            // databases are SYS123456A and SYS123456B.
            string system = "SYS" + NewNumber();
            var companies = new[] { system + "A", system + "B" };
            Query(system, "create table g_Client (ClientId int, ClientAlias varchar(max), [Database] varchar(max))");
            for (int i = 0; i < companies.Length; i++)
            {
                // The rows are (1, "Company A", first database) and (2, "Company B", second
                // database); (char)('A' + i) supplies the letter.
                Query(system, "insert into g_Client values (@p0, @p1, @p2)", i + 1, "Company " + (char)('A' + i), companies[i]);
                Query(companies[i], "create table Items (Name varchar(max), Qty int)");
                // Each company's Items table holds one row, with a non-ASCII name and quantity 3.
                Query(companies[i], "insert into Items values (@p0, @p1)", "Blåbær", 3);
            }
            string ini = Path.Combine(publicFolder, "Public Galralia", "Galralia");
            Directory.CreateDirectory(ini);
            // The ini names the server, the instance and the system database created above.
            File.WriteAllLines(Path.Combine(ini, "Galralia.ini"), new[] { "[Galralia]", "Server=localhost", "Instans=GALRALIA", "SystemDatabase=" + system });
            // Setting Public affects only this process and points it at the folder that holds the
            // ini.
            Environment.SetEnvironmentVariable("Public", publicFolder);
            return companies;
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lanratix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }

    /// <summary>
    /// Runs UI code on its own STA thread, where a WinForms timer closes every message box that
    /// opens and keeps its text.
    /// </summary>
    public static class MessageBoxes
    {
        /// <summary>
        /// Reads the text of the private dialog form by reflection; if the nested type is not
        /// found, MessageText is null.
        /// </summary>
        private static readonly FieldInfo MessageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            ?.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        public static List<string> Closed(Action body, List<string> messages = null)
        {
            messages = messages ?? new List<string>();
            Exception failure = null;
            var thread = new Thread(() =>
            {
                // A WinForms timer ticks only while this thread pumps messages, which a modal
                // MessageBox.Show does. A box opened by body is therefore closed from inside its
                // own loop, and Show then returns.
                var closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (s, e) =>
                {
                    // The open boxes are copied to a list first, because closing one changes
                    // Application.OpenForms during the loop.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        messages.Add((string)MessageText.GetValue(box));
                        box.Close();
                    }
                };
                closer.Start();
                try
                {
                    // Exceptions are caught so the thread ends normally and the failure can be
                    // rethrown on the caller's thread.
                    body();
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                closer.Stop();
            });
            // WinForms controls need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // ExceptionDispatchInfo keeps the original stack trace, so xUnit reports where the
            // failure really happened.
            if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
            return messages;
        }
    }

    /// <summary>The real client form, shown as the program shows it, its message boxes closed and kept.</summary>
    public class Client
    {
        public frmGalraliaScript Form { get; private set; }

        public List<string> Messages { get; } = new List<string>();

        public static void Run(Action<Client> test)
        {
            var client = new Client();
            MessageBoxes.Closed(() =>
            {
                try
                {
                    client.Form = new frmGalraliaScript();
                    client.Form.Show();
                    // Processes queued messages, such as those raised by showing the form, before
                    // the test starts.
                    Application.DoEvents();
                    test(client);
                }
                finally
                {
                    // If the constructor threw, Form is null and both closes are skipped.
                    client.Form?.Close();
                    client.Form?.sp.Close();
                }
            }, client.Messages);
        }

        public T Find<T>(string name) where T : Control => (T)Form.Controls.Find(name, true).First();

        public void Click(string button) => Find<Button>(button).PerformClick();

        public void Type(string textBox, char key)
        {
            // Calls the protected OnKeyPress directly, so KeyPress handlers see the key, but the
            // box's text does not change.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<TextBox>(textBox), new object[] { new KeyPressEventArgs(key) });
        }

        public void LogIn(int customerNumber, int password)
        {
            Find<TextBox>("txtCustomerNr").Text = customerNumber.ToString();
            Find<TextBox>("txtPassword").Text = password.ToString();
            Click("btnLogIn");
        }

        public DataGridView Grid => Find<DataGridView>("dataGridView1");

        /// <summary>
        /// Cell 2 is Name, the third column of the repository's result; a hidden grid counts as
        /// having no scripts.
        /// </summary>
        public IEnumerable<string> ScriptNames => Grid.Visible ? Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[2].Value) : Enumerable.Empty<string>();

        /// <summary>Clicks the script's row in the grid.</summary>
        public void Select(string script)
        {
            DataGridViewRow row = Grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[2].Value == script);
            // Setting the current cell moves the selection as a click would, and DoEvents
            // processes the messages that change raises.
            Grid.CurrentCell = row.Cells[2];
            Application.DoEvents();
        }

        /// <summary>The value controls of the script's parameters, by parameter name.</summary>
        public Dictionary<string, Control> Parameters
        {
            get
            {
                Control panel = Form.ParamPanel;
                var values = new Dictionary<string, Control>();
                // The panel holds controls in groups of three: a label, one skipped control, then
                // the value. With six controls, n = 2 maps the text of control 0 to control 2 and
                // n = 5 maps control 3 to control 5. A trailing partial group is ignored, and a
                // repeated name keeps the later control.
                for (int n = 2; n < panel.Controls.Count; n += 3) values[panel.Controls[n - 2].Text] = panel.Controls[n];
                return values;
            }
        }
    }
}
