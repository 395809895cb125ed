/*
 * Tests the repositories against a fresh database for each test: xUnit builds a new class instance
 * per test, so the field initializer creates a new CentralDatabase every time. Each test seeds
 * rows through Activate or raw SQL and passes a repository a context on the same database. It then
 * checks the repository's result sets or reads the tables back directly.
 */
using System.Data;
using System.Linq;
using Persistence.TELNEREX.Repositories;
using Xunit;

namespace Backend.Tests
{
    public class RepositoryTests
    {
        private readonly CentralDatabase _db = new CentralDatabase();

        [Fact]
        public void CustomerNumberAndPasswordMustMatch()
        {
            _db.Activate(4711, 123456, "Stock list", 0);
            var customers = new CustomerRepository(_db.Context());

            Assert.True(customers.CustomerNoPasswordCombinationExists(4711, 123456));
            // The right number with another password, and the right password with another number,
            // must both fail.
            Assert.False(customers.CustomerNoPasswordCombinationExists(4711, 654321));
            Assert.False(customers.CustomerNoPasswordCombinationExists(4712, 123456));
        }

        [Fact]
        public void ScriptsForACustomerAreItsActiveActivations()
        {
            // Of the four activations, only "Once" and "Unlimited" should be listed. "Used up" has
            // isActive set, which the listing treats as inactive, and "Other customer" belongs to
            // customer 5000.
            int once = _db.Activate(4711, 123456, "Once", 1);
            _db.Activate(4711, 123456, "Unlimited", 0);
            _db.Activate(4711, 123456, "Used up", 1, isActive: true);
            _db.Activate(5000, 111111, "Other customer", 0);

            DataTable scripts = new ScriptRepository(_db.Context()).GetScriptForCustomer(4711).Tables[0];

            // Column names and their order are checked exactly, so renaming or reordering columns
            // in the repository query fails here. The client harness also reads the name from the
            // third column.
            Assert.Equal(new[] { "pk_ActivationID", "pk_ScriptID", "Name", "script", "Description", "scriptType", "End date", "Max runs", "Runs", "isPOSScript", "isMBSScript", "isAvendoScript" },
                scripts.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "Once", "Unlimited" }, scripts.Rows.Cast<DataRow>().Select(r => (string)r["Name"]).OrderBy(n => n));
            DataRow row = scripts.Select("Name = 'Once'")[0];
            Assert.Equal(once, row["pk_ActivationID"]);
            // End date and Max runs come back as text rather than as a date and an int, while Runs
            // stays an int.
            Assert.Equal("2027-03-31", row["End date"]);
            Assert.Equal("1", row["Max runs"]);
            Assert.Equal(0, row["Runs"]);
            Assert.Equal(true, row["isPOSScript"]);
            Assert.Equal(false, row["isMBSScript"]);
            DataRow unlimited = scripts.Select("Name = 'Unlimited'")[0];
            // With maxRuns 0, both End date and Max runs come back as empty strings; this is how
            // an unlimited activation shows.
            Assert.Equal("", unlimited["End date"]);
            Assert.Equal("", unlimited["Max runs"]);
        }

        [Fact]
        public void RunsAreCountedAndADeactivatedScriptLeavesTheList()
        {
            int activation = _db.Activate(4711, 123456, "Twice", 2);
            var scripts = new ScriptRepository(_db.Context());

            scripts.UpdateScriptRuns(activation, 1);
            // Rows[0] is the "Twice" activation, the only one for this customer; after one counted
            // run, Runs reads 1.
            Assert.Equal(1, scripts.GetScriptForCustomer(4711).Tables[0].Rows[0]["Runs"]);

            scripts.DeactivateScript(activation);
            Assert.Equal(0, scripts.GetScriptForCustomer(4711).Tables[0].Rows.Count);
            // Deactivating sets isActive to true, and that alone removes the row from the
            // customer's list.
            Assert.Equal(true, _db.Query("select isActive from TELNEREX_Activation where pk_ActivationID = @p0", activation).Rows[0][0]);
        }

        [Fact]
        public void AnErrorEntryIsWritten()
        {
            int activation = _db.Activate(4711, 123456, "Failing", 0);

            new ErrorlogRepository(_db.Context()).AddErrorEntry(activation, "Invalid column name 'x'");

            DataRow entry = _db.Query("select * from TELNEREX_ErrorLog").Rows.Cast<DataRow>().Single();
            Assert.Equal(activation, entry["fk_ActivationID"]);
            Assert.Equal("Invalid column name 'x'", entry["errorDescription"]);
            Assert.IsType<System.DateTime>(entry["date"]);

            // A null description is stored as database NULL; Single proves that exactly one such
            // row was written.
            new ErrorlogRepository(_db.Context()).AddErrorEntry(activation, null);
            Assert.Equal(System.DBNull.Value, _db.Query("select errorDescription from TELNEREX_ErrorLog where errorDescription is null").Rows.Cast<DataRow>().Single()[0]);
        }

        [Fact]
        public void CategoriesScriptsAndAuthorsAreRead()
        {
            _db.Execute("insert into TELNEREX_Category (categoryName, isMBS, isPOS) values (@p0, @p1, @p2)", "Stock", true, false);
            _db.Activate(4711, 123456, "One", 0);
            _db.Activate(4711, 123456, "Two", 0);

            DataTable categories = new CategoryRepository(_db.Context()).GetAllCategories().Tables[0];
            Assert.Equal("Stock", categories.Rows.Cast<DataRow>().Single()["categoryName"]);
            Assert.Equal(true, categories.Rows[0]["isMBS"]);
            // The script repository's category list must have as many rows as the category
            // repository's, which is one here.
            Assert.Equal(categories.Rows.Count, new ScriptRepository(_db.Context()).GetAllScriptCategories().Tables[0].Rows.Count);

            var scripts = new ScriptRepository(_db.Context());
            Assert.Equal(2, scripts.GetAll().Tables[0].Rows.Count);
            // Both scripts were created by "support", yet Single expects one row, so duplicate
            // authors are merged into one.
            Assert.Equal("support", scripts.GetCreateBys().Tables[0].Rows.Cast<DataRow>().Single()[0]);
        }
    }
}
