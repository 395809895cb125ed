using Microsoft.EntityFrameworkCore;
using Persistence.TELNEREX.Entities;
using Persistence.Tools;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace TaltaLio
{
    public class Customers
    {
        /// <summary>
        /// One context per Customers instance, shared by every call made on it.
        /// </summary>
        private readonly GalraliaScriptToolContext _galraliaScriptToolContext;

        public Customers()
        {
            _galraliaScriptToolContext = new GalraliaScriptToolContext(ContextCreator.CreateContextOptions().Options);
        }

        /// <summary>
        /// Metode for å legge til en kunde i galraliaScript_Tools vår basen
        /// </summary>
        /// <param name="customerNumber">ScriptToolKundenummeret som brukeren får i scharderen sin</param>
        /// <param name="customerName">Kundenavnet som brukeren oppgir ved installasjon</param>
        /// <returns>Dataset fra metoden GetCustomer</returns>
        public DataSet MakeNewCustomer(long customerNumber, string customerName)
        {
            int customerPassword;
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] randomBytes = new byte[4];
                rng.GetBytes(randomBytes);
                // The range is 100000 plus 0..899998, which gives 100000 to 999998 and so always
                // six digits. For example, raw 1000000 % 899999 = 100001, which becomes 200001.
                customerPassword = 100000 + (int)(BitConverter.ToUInt32(randomBytes, 0) % 899999);
            }

            // Apostrophes become spaces before storing, so the stored name can differ from the
            // typed one. GetCustomer returns the stored form.
            if (customerName.Contains("'"))
            {

                customerName = customerName.Replace("'", " ");
            }

            string query = @"INSERT INTO telnerex_customer_new (customerNumber, customerName, customerPassword) VALUES
                            (@customerNumber, @customerName, @customerPassword)";

            List<CustomQueryParameter> customQueryParameters = new List<CustomQueryParameter>()
            {
                new CustomQueryParameter() { ParamName = "@customerNumber", Value = customerNumber },
                new CustomQueryParameter() { ParamName = "@customerName", Value = customerName},
                new CustomQueryParameter() { ParamName = "@customerPassword", Value = customerPassword }
            };
            CustomSqlCommand.ExecuteCommand(_galraliaScriptToolContext, query, customQueryParameters, false);

            // The row is read back so the caller gets the generated password and pk_CustomerID,
            // which are not otherwise returned.
            return GetCustomer(customerNumber);
        }

        /// <summary>
        /// Metode for å hente kunde fra databasen
        /// </summary>
        /// <param name="customerNumber">customerNumber (Kunden sitt script tool nummer, som de får i scharderen)</param>
        /// <returns>Returnere ett datasett med Custoemr-infoen til en gitt kunde</returns>
        public DataSet GetCustomer(long customerNumber)
        {
            //Default scriptSupport spørring for å hente ut kunde

            string query = "select pk_CustomerID, customerNumber, customerName, customerPassword from telnerex_customer_new where customerNumber = @customerNumber";


            // Looks up by customerNumber, not by pk_CustomerID.
            return CustomSqlCommand.ExecuteDataSetCommand(_galraliaScriptToolContext, query, new List<CustomQueryParameter>()
            {
                new CustomQueryParameter() { ParamName = "@customerNumber", Value = customerNumber }
            });

        }
    }
}
