/*
 * Pairs an activation id and an error text with customer credentials.
 */
namespace LanraTix.Models.WebApi.DTO
{
    public class ErrorLogDto
    {
        public int ActivationId { get; set; }
        
        public string Error { get; set; }

        public UserPasswordDto UserPasswordDto { get; set; }
    }
}
