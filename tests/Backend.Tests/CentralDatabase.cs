/*
 * Creates a uniquely named test database from a schema script, or opens an existing one by name,
 * and lets tests run SQL on it. Execute and Query each build a new context through Context and
 * bind their values through Parameters, so a statement refers to the nth value as @p(n-1).
 * Activate builds on both to seed a customer, a script and its activation in one call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Microsoft.EntityFrameworkCore;
using Persistence.TELNEREX.Entities;
using Persistence.Tools;

namespace Backend.Tests
{
    /// <summary>A new central database on the SQL Server stand-in, with the schema that ships with Persistence.</summary>
    public class CentralDatabase
    {
        /// <summary>The named database as it is, or a new one with the schema.</summary>
        public CentralDatabase(string name = null)
        {
            // Without a name, "Test" plus a 32-digit hex GUID (format N drops the dashes) gives
            // each instance its own database, so tests don't see each other's rows.
            Name = name ?? "Test" + Guid.NewGuid().ToString("N");
            ConnectionString = $"Data Source=localhost\\GALRALIA;database={Name};User Id=ScriptTool2018;Password=test";
            // Only a generated database gets the schema script, which is read from the test output
            // folder; a named database is used as it is.
            if (name == null)
            {
                Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GalraliaScriptTool.sql")));
            }
        }

        public string Name { get; }

        public string ConnectionString { get; }

        public GalraliaScriptToolContext Context()
        {
            return new GalraliaScriptToolContext(new DbContextOptionsBuilder<GalraliaScriptToolContext>().UseSqlServer(ConnectionString).Options);
        }

        public void Execute(string sql, params object[] values)
        {
            CustomSqlCommand.ExecuteCommand(Context(), sql, Parameters(values));
        }

        public DataTable Query(string sql, params object[] values)
        {
            return CustomSqlCommand.ExecuteDataSetCommand(Context(), sql, Parameters(values)).Tables[0];
        }

        /// <summary>A customer, a script and an activation of it; returns the activation's id.</summary>
        public int Activate(long customerNumber, int password, string scriptName, int maxRuns, bool isActive = false)
        {
            // The customer is inserted only when its number is missing, so several activations for
            // one number share one customer row.
            if (Query("select pk_CustomerID from TELNEREX_Customer_New where customerNumber = @p0", customerNumber).Rows.Count == 0)
            {
                Execute("insert into TELNEREX_Customer_New (customerNumber, customerName, customerPassword) values (@p0, @p1, @p2)", customerNumber, "Customer " + customerNumber, password);
            }
            Execute("insert into TELNEREX_Script (scriptName, script, customerNotes, scriptType, isPOSScript, createBy) values (@p0, @p1, @p2, @p3, @p4, @p5)",
                scriptName, "select 1", scriptName + " notes", true, true, "support");
            // max(pk_ScriptID) picks the script inserted just above, so no other script insert may
            // happen in between. isActive defaults to false, which is the state the script
            // listings treat as active.
            Execute(@"insert into TELNEREX_Activation (fk_ScriptID, fk_CustomerID, isActive, activatedDate, endActivatedDate, maxRuns, countRuns)
                      select max(pk_ScriptID), (select pk_CustomerID from TELNEREX_Customer_New where customerNumber = @p0), @p1, GETDATE(), @p2, @p3, 0 from TELNEREX_Script",
                customerNumber, isActive, new DateTime(2027, 3, 31), maxRuns);
            return (int)Query("select max(pk_ActivationID) from TELNEREX_Activation").Rows[0][0];
        }

        private static List<CustomQueryParameter> Parameters(object[] values)
        {
            var parameters = new List<CustomQueryParameter>();
            for (int i = 0; i < values.Length; i++)
            {
                // Example: values (4711, "x") yield @p0 = 4711 and @p1 = "x".
                parameters.Add(new CustomQueryParameter { ParamName = "@p" + i, Value = values[i] });
            }
            return parameters;
        }
    }
}
