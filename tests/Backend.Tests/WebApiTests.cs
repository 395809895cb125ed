/*
 * Drives the running web API over HTTP and checks both its answers and the rows it writes in the
 * shared, existing database. The tests seed and read that database directly through
 * CentralDatabase. Each test instance draws a random customer number, so its customer, scripts and
 * category don't collide with rows left by other runs. Post sends JSON bodies and waits for the
 * reply, and Read requires a success status before turning the JSON back into a DataSet.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using Newtonsoft.Json;
using Xunit;

namespace Backend.Tests
{
    /// <summary>The back end started by the test command on http://localhost:5000, over the stand-in's central database.</summary>
    public class WebApiTests
    {
        private static readonly HttpClient Http = new HttpClient { BaseAddress = new Uri("http://localhost:5000/") };
        /// <summary>
        /// Passing a name skips the schema script and works on the database the web API itself
        /// uses.
        /// </summary>
        private readonly CentralDatabase _db = new CentralDatabase("GalraliaScriptTool");
        /// <summary>
        /// The upper bound of Next is exclusive, so customer numbers run from 100000 to
        /// int.MaxValue - 1.
        /// </summary>
        private readonly int _customer = new Random().Next(100000, int.MaxValue);

        private HttpResponseMessage Post(string endpoint, object body)
        {
            // .Result blocks until the response arrives. The anonymous body is serialized with its
            // property names as written, for example CustomerNo and Password.
            return Http.PostAsync(endpoint, new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")).Result;
        }

        private static DataSet Read(HttpResponseMessage response)
        {
            // A non-success status throws here, so a test using Read fails instead of parsing an
            // error body.
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<DataSet>(response.Content.ReadAsStringAsync().Result);
        }

        private object User(int password = 123456) => new { CustomerNo = _customer, Password = password };

        [Fact]
        public void CategoriesAreListed()
        {
            string name = "Category " + _customer;
            _db.Execute("insert into TELNEREX_Category (categoryName, isMBS, isPOS) values (@p0, @p1, @p2)", name, false, true);

            // The category list is fetched without credentials. It may also hold categories from
            // other runs, so the row is found by this test's unique name.
            DataSet categories = JsonConvert.DeserializeObject<DataSet>(Http.GetStringAsync("api/scripts/categories").Result);

            DataRow row = categories.Tables[0].Rows.Cast<DataRow>().Single(r => (string)r["categoryName"] == name);
            Assert.Equal(true, row["isPOS"]);
        }

        [Fact]
        public void LoginCheckHasARowOnlyForTheRightPassword()
        {
            _db.Activate(_customer, 123456, "Login", 0);

            Assert.Equal(1, Read(Post("api/customers", User())).Tables[0].Rows.Count);
            // A wrong password still gets a success status with an empty table here, unlike the
            // scripts and error log endpoints, which answer 401.
            Assert.Equal(0, Read(Post("api/customers", User(654321))).Tables[0].Rows.Count);
        }

        [Fact]
        public void ScriptsAreTheCustomersActiveOnes()
        {
            _db.Activate(_customer, 123456, "Active", 5);
            _db.Activate(_customer, 123456, "Inactive", 5, isActive: true);

            DataTable scripts = Read(Post("api/scripts", User())).Tables[0];

            Assert.Equal("Active", scripts.Rows.Cast<DataRow>().Single()["Name"]);
            // Max runs arrives as text through the API as well.
            Assert.Equal("5", scripts.Rows[0]["Max runs"]);
            Assert.Equal(HttpStatusCode.Unauthorized, Post("api/scripts", User(1)).StatusCode);
        }

        [Fact]
        public void RunsAreUpdated()
        {
            int activation = _db.Activate(_customer, 123456, "Runs", 5);

            // Endpoints that change data take the credentials nested as UserPasswordDto, next to
            // the activation id.
            Assert.True(Post("api/scripts/runs", new { ActivationId = activation, Runs = 3, UserPasswordDto = User() }).IsSuccessStatusCode);

            Assert.Equal(3, _db.Query("select countRuns from TELNEREX_Activation where pk_ActivationID = @p0", activation).Rows[0][0]);
        }

        [Fact]
        public void ScriptIsDeactivated()
        {
            int activation = _db.Activate(_customer, 123456, "Deactivate", 1);

            Assert.True(Post("api/scripts/deactivate", new { ActivationId = activation, UserPasswordDto = User() }).IsSuccessStatusCode);

            // After deactivation, isActive reads true.
            Assert.Equal(true, _db.Query("select isActive from TELNEREX_Activation where pk_ActivationID = @p0", activation).Rows[0][0]);
        }

        [Fact]
        public void ErrorIsLoggedOnlyForTheRightPassword()
        {
            int activation = _db.Activate(_customer, 123456, "Errors", 0);

            Assert.Equal(HttpStatusCode.Unauthorized, Post("api/errorlog", new { ActivationId = activation, Error = "wrong", UserPasswordDto = User(1) }).StatusCode);
            Assert.True(Post("api/errorlog", new { ActivationId = activation, Error = "Division by zero", UserPasswordDto = User() }).IsSuccessStatusCode);

            DataTable log = _db.Query("select errorDescription from TELNEREX_ErrorLog where fk_ActivationID = @p0", activation);
            // Single shows that the request with the wrong password logged nothing.
            Assert.Equal("Division by zero", log.Rows.Cast<DataRow>().Single()[0]);
        }
    }
}
