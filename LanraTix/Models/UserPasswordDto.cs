/*
 * Pairs a customer number with a numeric password, both ints.
 */
namespace LanraTix.Models
{
    public class UserPasswordDto
    {
        public int CustomerNo { get; set; }
        public int Password { get; set; }
    }
}
