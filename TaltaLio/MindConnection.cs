using Galralia.Mind;
using System;

namespace TaltaLio
{
    public class MindConnection
    {
        public Client mindClient()
        {
            Client myClient = Client.Create();
            return myClient;
        }

        public ICaseService mindClientServices(Client mindC)
        {
            ICaseService service = mindC.GetService<ICaseService>();
            return service;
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
                throw;
            }
        }

        public string getCustomerNumberFromMindCase(ICase mindCase)
        {
            string customerNumber = mindCase.CustomerId.ToString();
            return customerNumber;
        }

    }
}
