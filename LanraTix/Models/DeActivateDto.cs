/*
 * Carries an activation id, a run count and customer credentials.
 */
namespace LanraTix.Models
{
    public class DeActivateDto
    {
        public int ActivationId { get; set; }

        public int Runs { get; set; }

        public UserPasswordDto UserPasswordDto { get; set; }
    }
}
