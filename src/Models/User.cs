/*
 * Plain data classes for users, roles, password changes, user–client groupings and site feeds.
 * They hold settable properties and no logic beyond one constructor. Nullable string and date
 * members mark values that may be absent.
 */
namespace WebApi_Cfg.Models
{
    /// <summary>
    /// The user columns of the users list; Password is filled only by the create call.
    /// </summary>
    public class User
    {
        public int Id { get; set; }
        public string Username { get; set; }
        public string? FirstName { get; set; }
        public string? LastName { get; set; }
        /// <summary>
        /// Enabled, like EmailConfirmed, is an int flag rather than a bool, and this class does not
        /// restrict its values.
        /// </summary>
        public int Enabled { get; set; }
        public string? Email { get; set; }
        public int EmailConfirmed { get; set; }
        public string? Phone { get; set; }
        public string? Password { get; set; }
        public int RoleId { get; set; }
        public string? Role { get; set; }
        public DateTime? CreatedOn { get; set; }
        public DateTime? LastUpdateOn { get; set; }
    }

    public class Role
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public class ChangePassword
    {
        /// <summary>
        /// Copies the four arguments into the properties in order. It does not check that
        /// NewPassword equals RepeatPassword or that any value is non-null.
        /// </summary>
        public ChangePassword(string username, string password, string newPassword, string repeatPassword)
        {
            Username = username;
            Password = password;
            NewPassword = newPassword;
            RepeatPassword = repeatPassword;
        }

        public string Username { get; set; }
        public string Password { get; set; }
        public string NewPassword { get; set; }
        public string RepeatPassword { get; set; }
    }

    public class ClientsGroupedByUser
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int Enabled { get; set; }
        public int SuperUser { get; set; }
        /// <summary>
        /// Clients stays null unless the deserializer or a caller sets it, since the class creates
        /// no list itself.
        /// </summary>
        public List<ClientByUser> Clients { get; set; }
    }

    public class UserByClient
    {
        public string UserName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int Enabled { get; set; }
        public int SuperUser { get; set; }
    }

    /// <summary>
    /// One data delivery of a site, as the Feeds tab lists them.
    /// </summary>
    public class Feeds
    {
        public int Client { get; set; }
        public string? ClientName { get; set; }
        public int Site { get; set; }
        public string? SiteName { get; set; }
        /// <summary>
        /// SalesDate and UploadDate are non-nullable, so an unset value reads as DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime SalesDate { get; set; }
        public DateTime UploadDate { get; set; }
        public int Status { get; set; }
        public decimal TotalSales { get; set; }
    }
}
