/*
 * Carries a token request's fields; Grant_type starts as "password" unless the caller sets it.
 */
namespace WebApi_Cfg.Models
{
    public class JwtTokenRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Grant_type { get; set; } = "password";
        public string Refresh_token { get; set; }
    }
}
