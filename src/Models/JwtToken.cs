namespace WebApi_Cfg.Models
{
    /// <summary>
    /// The answer of /login; UserAuthentication maps it into VarGlobals and saves it as the session.
    /// </summary>
    public class JwtToken
    {
        public string Access_token { get; set; }
        public string Refresh_token { get; set; }
        public string Token_type { get; set; }
        public int Expires_in { get; set; }
        public string Issued { get; set; }
        public string Jwtid { get; set; }
        public string User_name { get; set; }
        /// <summary>
        /// UTC expiry as text; DateToEpoch turns it into seconds since 1970.
        /// </summary>
        public string Expires { get; set; }
        public int User_id { get; set; }
    }
}
