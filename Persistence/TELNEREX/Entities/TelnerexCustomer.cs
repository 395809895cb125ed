namespace Persistence.TELNEREX.Entities
{
    public class TelnerexCustomer
    {
        public int PkCustomerId { get; set; }
        public int CustomerNumber { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPassword { get; set; }

    }

    public class TelnerexCustomerNew
    {
        /// <summary>
        /// Same shape as TelnerexCustomer except the customer number is a long, so values above
        /// int.MaxValue fit.
        /// </summary>
        public int PkCustomerId { get; set; }
        public long CustomerNumber { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPassword { get; set; }
    }
}
