/*
 * Thin wrappers over the Mind client: create a client, get its case service, fetch a case by
 * number and read its customer id as text. The calls chain in that order.
 */
using Galralia.Mind;
using System;

namespace TaltaLio
{
    public class MindConnection
    {
        public Client mindClient()
        {
            return Client.Create();
        }

        public ICaseService mindClientServices(Client mindC)
        {
            return mindC.GetService<ICaseService>();
        }

        public ICase getMindCaseByCaseNumber(int caseNumber, ICaseService mindService)
        {
            try
            {
                return mindService.GetItem(caseNumber);
            }
            catch(Exception ex)
            {
                Console.WriteLine("{0} Exception caught.", ex);
                // A failed lookup is written to the console and rethrown unchanged.
                throw;
            }
        }

        public string getCustomerNumberFromMindCase(ICase mindCase)
        {
            return mindCase.CustomerId.ToString();
        }

    }
}
