/*
 * Serves the client's HTTP calls by handing them to the script, customer and error-log
 * repositories, with the routes taken from ApiConstants. Every action except GetCategories and
 * CheckLogin first runs LoggedIn, which asks the customer repository whether the posted customer
 * number and password match, and answers 401 when they don't. The write actions carry their
 * credentials inside the DTO, next to the activation id. The read actions return DataSets, which
 * the JSON settings in Program send out with their column names unchanged.
 */
using System.Data;
using LanraTix.Models;
using LanraTix.Models.WebApi.DTO;
using Microsoft.AspNetCore.Mvc;
using Persistence.TELNEREX.Repositories;
using TaltaLio.RestTools;

namespace WebApi.Controllers
{
    [ApiController]
    public class ScriptToolController : ControllerBase
    {
        private readonly IScriptRepository _scripts;
        private readonly ICustomerRepository _customers;
        private readonly IErrorlogRepository _errorlog;

        public ScriptToolController(IScriptRepository scripts, ICustomerRepository customers, IErrorlogRepository errorlog)
        {
            _scripts = scripts;
            _customers = customers;
            _errorlog = errorlog;
        }

        [HttpGet(ApiConstants.ScriptsCategoryEndpoint)]
        public DataSet GetCategories()
        {
            return _scripts.GetAllScriptCategories();
        }

        /// <summary>The login check: the first table has a row when the customer number and password match.</summary>
        [HttpPost(ApiConstants.CustomersEndpoint)]
        public DataSet CheckLogin(UserPasswordDto user)
        {
            var result = new DataSet();
            // CheckLogin answers 200 either way, so the caller has to look at the row count: a
            // match gives one row holding the customer number, and a failed login gives an empty
            // Customer table.
            DataTable table = result.Tables.Add("Customer");
            table.Columns.Add("CustomerNo", typeof(int));
            if (LoggedIn(user))
            {
                table.Rows.Add(user.CustomerNo);
            }
            return result;
        }

        [HttpPost(ApiConstants.ScriptsEndpoint)]
        public ActionResult<DataSet> GetScripts(UserPasswordDto user)
        {
            if (!LoggedIn(user)) return Unauthorized();
            return _scripts.GetScriptForCustomer(user.CustomerNo);
        }

        [HttpPost(ApiConstants.UpdateRunsEndpoint)]
        public IActionResult UpdateRuns(DeActivateDto activation)
        {
            if (!LoggedIn(activation.UserPasswordDto)) return Unauthorized();
            _scripts.UpdateScriptRuns(activation.ActivationId, activation.Runs);
            return Ok();
        }

        [HttpPost(ApiConstants.DeactivateEndpoint)]
        public IActionResult Deactivate(DeActivateDto activation)
        {
            if (!LoggedIn(activation.UserPasswordDto)) return Unauthorized();
            _scripts.DeactivateScript(activation.ActivationId);
            return Ok();
        }

        [HttpPost(ApiConstants.ErrorLogEndpoint)]
        public IActionResult LogError(ErrorLogDto error)
        {
            if (!LoggedIn(error.UserPasswordDto)) return Unauthorized();
            _errorlog.AddErrorEntry(error.ActivationId, error.Error);
            return Ok();
        }

        private bool LoggedIn(UserPasswordDto user)
        {
            // A missing credentials object counts as not logged in, so the repository is never
            // asked with null.
            return user != null && _customers.CustomerNoPasswordCombinationExists(user.CustomerNo, user.Password);
        }
    }
}
