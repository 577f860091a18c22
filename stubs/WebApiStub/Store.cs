// Stand-in of the statistics web API and update server of WebApi_Cfg, for testing here, not the real service.
// Models (names as in src/Models) and the in-memory data, loaded from seed.json at start.
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text.Json;

namespace WebApiStub;

public class Role { public int Id { get; set; } public string Name { get; set; } = ""; }

public class User
{
    public int Id { get; set; }
    public string Username { get; set; } = "";
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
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

public class UserStatisticsParametersPatch
{
    public string? Position { get; set; }
    public string? GroupName { get; set; }
    public int OnlyTodayData { get; set; }
    public int UseMinutesRange { get; set; }
    public int MinutesRange { get; set; }
    public int IsEditor { get; set; }
    public int GoalStatus { get; set; }
    public string? Picture64 { get; set; }
}

// The stored user: User fields + statistics parameters, terms, onboarding and old permissions.
public class UserRec : User
{
    public int? Su { get; set; }
    public int? Upload { get; set; }
    public string? Position { get; set; }
    public string? GroupName { get; set; }
    public int OnlyTodayData { get; set; }
    public int UseMinutesRange { get; set; }
    public int MinutesRange { get; set; }
    public int IsEditor { get; set; }
    public int GoalStatus { get; set; }
    public int TermsAccepted { get; set; }
    public DateTime? TermsAcceptedDate { get; set; }
    public int Onboard { get; set; }
    public string? Picture64 { get; set; }
}

// Standalone (not derived) so that its JSON property order is the one of src/Models.
public class UserComplete
{
    public int Id { get; set; }
    public string Username { get; set; } = "";
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public int Enabled { get; set; }
    public string? Email { get; set; }
    public int EmailConfirmed { get; set; }
    public string? Phone { get; set; }
    public string? Password { get; set; }
    public int RoleId { get; set; }
    public string? Role { get; set; }
    public DateTime? CreatedOn { get; set; }
    public DateTime? LastUpdateOn { get; set; }
    public DateTime? LastAccess { get; set; }
    public string? LastGuid { get; set; }
    public string? LastIp { get; set; }
    public int? LastStatus { get; set; }
    public string? LastMethod { get; set; }
    public string? LastPath { get; set; }
    public int? DeviceId { get; set; }
    public int? DeviceType { get; set; }
    public int? Su { get; set; }
    public int? Upload { get; set; }
    public string? Position { get; set; }
    public string? GroupName { get; set; }
    public int OnlyTodayData { get; set; }
    public int UseMinutesRange { get; set; }
    public int MinutesRange { get; set; }
    public int IsEditor { get; set; }
    public int GoalStatus { get; set; }
    public int TermsAccepted { get; set; }
    public DateTime? TermsAcceptedDate { get; set; }
    public int Onboard { get; set; }
    public string? Picture64 { get; set; }
}

public class UserSession
{
    public int Id { get; set; }
    public DateTime LastAccess { get; set; }
    public string? LastGuid { get; set; }
    public string? LastIp { get; set; }
    public int LastStatus { get; set; }
    public string? LastMethod { get; set; }
    public string? LastPath { get; set; }
    public int DeviceId { get; set; }
    public int DeviceType { get; set; }
}

public class JwtTokenRequest { public string? Username { get; set; } public string? Password { get; set; } public string? Grant_type { get; set; } public string? Refresh_token { get; set; } }

public class JwtToken
{
    public string Access_token { get; set; } = "";
    public string Refresh_token { get; set; } = "";
    public string Token_type { get; set; } = "bearer";
    public int Expires_in { get; set; }
    public string Issued { get; set; } = "";
    public string Jwtid { get; set; } = "";
    public string User_name { get; set; } = "";
    public string Expires { get; set; } = "";
    public int User_id { get; set; }
}

public class ChangePassword { public string? Username { get; set; } public string? Password { get; set; } public string? NewPassword { get; set; } public string? RepeatPassword { get; set; } }
public class Permissions { public int Su { get; set; } public int Upload { get; set; } }
public class ClientSites { public int Id { get; set; } public int User { get; set; } public int Client { get; set; } public string? Name { get; set; } public string? Sites { get; set; } }
public class ClientSitesPost { public int User { get; set; } public int Client { get; set; } public string? Sites { get; set; } }

public class Client
{
    public int ClientId { get; set; }
    public string FiscalName { get; set; } = "";
    public string Name { get; set; } = "";
    public string? Rfc { get; set; }
    public string? Zone { get; set; }
    public string? Office { get; set; }
    public int DebugMode { get; set; }
    public int Enabled { get; set; } = 1;
    public int EnableStats { get; set; } = 1;
    public int EnableDashboard { get; set; }
}

public class SiteInformation
{
    public int Id { get; set; }
    public int Site { get; set; }
    public string SiteName { get; set; } = "";
    public int Client { get; set; }
    public string ClientName { get; set; } = "";
    public int System { get; set; }
    public string SystemName { get; set; } = "";
    public int DaysHistory { get; set; }
    public int DailyOccupation { get; set; }
    public decimal DailySalesGoal { get; set; }
    public int WeeklyOccupation { get; set; }
    public decimal WeeklySalesGoal { get; set; }
    public int MonthlyOccupation { get; set; }
    public decimal MonthlySalesGoal { get; set; }
    public int AnnualOccupation { get; set; }
    public decimal AnnualSalesGoal { get; set; }
    public int DailyOccupationMax { get; set; }
    public decimal DailySalesGoalMax { get; set; }
    public int WeeklyOccupationMax { get; set; }
    public decimal WeeklySalesGoalMax { get; set; }
    public int MonthlyOccupationMax { get; set; }
    public decimal MonthlySalesGoalMax { get; set; }
    public int AnnualOccupationMax { get; set; }
    public decimal AnnualSalesGoalMax { get; set; }
    public int DailyOccupationAvg { get; set; }
    public decimal DailySalesGoalAvg { get; set; }
    public int WeeklyOccupationAvg { get; set; }
    public decimal WeeklySalesGoalAvg { get; set; }
    public int MonthlyOccupationAvg { get; set; }
    public decimal MonthlySalesGoalAvg { get; set; }
    public int AnnualOccupationAvg { get; set; }
    public decimal AnnualSalesGoalAvg { get; set; }
    public DateTime? LastUpdatedOn { get; set; }
    public DateTime? LastUpdatedOnAvgMax { get; set; }
    public int DebugMode { get; set; }
    public DateTime? LastSalesDate { get; set; }
    public int GoalStatus { get; set; }
}

public class Uploads
{
    public int Id { get; set; }
    public int Client { get; set; }
    public int Site { get; set; }
    public string? ClientName { get; set; }
    public string? SiteName { get; set; }
    public int System { get; set; }
    public int Now { get; set; }
    public DateTime LastUpdate { get; set; }
    public DateTime LastSalesDate { get; set; }
    public DateTime LastCreationDate { get; set; }
    public string? LastIp { get; set; }
    public string? LastGuid { get; set; }
    public string Version { get; set; } = "";
    public int ElapsedTime { get; set; }
    public string? TimeZoneOffset { get; set; }
    public string? OsVersion { get; set; }
    public string? NetVersion { get; set; }
    public string? PdvVersion { get; set; }
    public string? BackendPdvVersion { get; set; }
    public double TotalHashTime { get; set; }
    public long TotalDataByteSize { get; set; }
}

public class DataRecords { public string Status { get; set; } = "200"; public string Data { get; set; } = ""; public long DataSize { get; set; } public long DataSizeCompressed { get; set; } }

public class Feeds
{
    public int Client { get; set; }
    public string? ClientName { get; set; }
    public int Site { get; set; }
    public string? SiteName { get; set; }
    public DateTime SalesDate { get; set; }
    public DateTime UploadDate { get; set; }
    public int Status { get; set; }
    public decimal TotalSales { get; set; }
}

public class FileData
{
    public int Id { get; set; }
    public int System { get; set; }
    public string? FileName { get; set; }
    public string? Version { get; set; }
    public long Size { get; set; }
    public string? Description { get; set; }
    public DateTime LastUpdateOn { get; set; }
    public int Enabled { get; set; }
    public string? Url { get; set; }
}

public class ClientByUser { public int Client { get; set; } public string? ClientName { get; set; } public int Enabled { get; set; } }
public class ClientsGroupedByUser { public int Id { get; set; } public string UserName { get; set; } = ""; public string? FirstName { get; set; } public string? LastName { get; set; } public int Enabled { get; set; } public int SuperUser { get; set; } public List<ClientByUser> Clients { get; set; } = new(); }
public class UserByClient { public string UserName { get; set; } = ""; public string? FirstName { get; set; } public string? LastName { get; set; } public int Enabled { get; set; } public int SuperUser { get; set; } }
public class UserGroupedByClients { public int Client { get; set; } public string? Name { get; set; } public int Enabled { get; set; } public List<UserByClient> Users { get; set; } = new(); }

// Internal records (not models of the client).
public class SeedSite { public decimal SalesBase { get; set; } public int SalesDays { get; set; } public SiteInformation Info { get; set; } = new(); public Uploads Upload { get; set; } = new(); }
public class DailyRec { public int Client; public int Site; public DateTime SalesDate; public int DayOfWeek; public int Now; public int Status; public DateTime UploadDate; public decimal TotalSales; }
public class HistoryRec { public int Client; public int Site; public int Year; public DateTime LastUpdate; public decimal TotalSales; }
public class TokenRec { public string Jwtid = "", Access = "", Refresh = "", GrantType = ""; public int UserId; public string Username = ""; public DateTime Issued, Expires; public bool RefreshUsed; }
public class RequestRec { public int Id; public DateTime Date; public int UserId; public string Username = ""; public string? Ip; public string Method = ""; public string Path = ""; public int Status; public string? Jwtid; }

public class Seed
{
    public List<Role> Roles { get; set; } = new();
    public List<UserRec> Users { get; set; } = new();
    public List<Client> Clients { get; set; } = new();
    public List<SeedSite> Sites { get; set; } = new();
    public List<ClientSites> ClientSites { get; set; } = new();
    public List<FileData> Files { get; set; } = new();
}

public class Store
{
    public const string Anonymous = "anonymous@company.example";
    public const int TokenSeconds = 3600;
    public readonly DateTime StartedUtc = DateTime.UtcNow;
    public List<Role> Roles = new();
    public List<UserRec> Users = new();
    public List<Client> Clients = new();
    public List<SiteInformation> Sites = new();
    public List<Uploads> Uploads = new();
    public List<ClientSites> Links = new();
    public List<FileData> Files = new();
    public List<DailyRec> Daily = new();
    public List<HistoryRec> History = new();
    public List<TokenRec> Tokens = new();
    public List<RequestRec> Requests = new();
    // Ids are never reused, so tokens and records of a deleted user never pass to a new one.
    public int NextUserId;
    public readonly SemaphoreSlim Gate = new(1, 1);

    public static Store Load(string path, JsonSerializerOptions opts)
    {
        var seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(path), opts) ?? throw new InvalidOperationException("empty seed " + path);
        var s = new Store { Roles = seed.Roles, Users = seed.Users, Clients = seed.Clients, Links = seed.ClientSites, Files = seed.Files, NextUserId = seed.Users.Count == 0 ? 1 : seed.Users.Max(u => u.Id) + 1 };
        var yesterday = s.StartedUtc.Date.AddDays(-1);
        foreach (var ss in seed.Sites)
        {
            var si = ss.Info;
            si.ClientName = s.ClientName(si.Client);
            s.Sites.Add(si);
            for (int d = ss.SalesDays - 1; d >= 0; d--)
            {
                var date = DateTime.SpecifyKind(yesterday.AddDays(-d), DateTimeKind.Utc);
                // Deterministic amount: base scaled by a weekday factor and a day-number wave, in cents.
                int dayNo = (int)(date.Ticks / TimeSpan.TicksPerDay);
                decimal factor = 1m + ((int)date.DayOfWeek is 5 or 6 ? 0.25m : 0m) + ((dayNo * 37 + si.Id * 11) % 41 - 20) / 100m;
                decimal amount = Money(ss.SalesBase * factor + (dayNo % 97) / 100m);
                s.Daily.Add(new DailyRec
                {
                    Client = si.Client, Site = si.Site, SalesDate = date, DayOfWeek = (int)date.DayOfWeek + 1, Now = d == 0 ? 1 : 0, Status = 1,
                    UploadDate = date.AddHours(22).AddMinutes(si.Id * 7), TotalSales = amount
                });
            }
            var recs = s.Daily.Where(r => r.Client == si.Client && r.Site == si.Site).ToList();
            foreach (var g in recs.GroupBy(r => r.SalesDate.Year))
                s.History.Add(new HistoryRec { Client = si.Client, Site = si.Site, Year = g.Key, LastUpdate = s.StartedUtc, TotalSales = Money(g.Sum(r => r.TotalSales)) });
            var u = ss.Upload;
            u.Id = si.Id; u.Client = si.Client; u.Site = si.Site; u.System = si.System;
            if (recs.Count > 0)
            {
                var last = recs.MaxBy(r => r.SalesDate)!;
                u.LastSalesDate = last.SalesDate; u.Now = last.Now;
                u.LastUpdate = recs.Max(r => r.UploadDate); u.LastCreationDate = u.LastUpdate;
            }
            s.Uploads.Add(u);
        }
        return s;
    }

    public string ClientName(int id) => Clients.FirstOrDefault(c => c.ClientId == id)?.Name ?? "";
    public string SiteName(int client, int site) => Sites.FirstOrDefault(x => x.Client == client && x.Site == site)?.SiteName ?? "";
    public string RoleName(int id) => Roles.FirstOrDefault(r => r.Id == id)?.Name ?? "";
    public UserRec? UserById(int id) => Users.FirstOrDefault(u => u.Id == id);

    public User ToUser(UserRec u, bool withPassword = false) => new()
    {
        Id = u.Id, Username = u.Username, FirstName = u.FirstName, LastName = u.LastName, Enabled = u.Enabled, Email = u.Email, EmailConfirmed = u.EmailConfirmed,
        Phone = u.Phone, Password = withPassword ? u.Password : null, RoleId = u.RoleId, Role = RoleName(u.RoleId), CreatedOn = u.CreatedOn, LastUpdateOn = u.LastUpdateOn
    };

    public UserComplete ToComplete(UserRec u)
    {
        var last = Requests.LastOrDefault(r => r.UserId == u.Id);
        return new UserComplete
        {
            Id = u.Id, Username = u.Username, FirstName = u.FirstName, LastName = u.LastName, Enabled = u.Enabled, Email = u.Email, EmailConfirmed = u.EmailConfirmed,
            Phone = u.Phone, Password = null, RoleId = u.RoleId, Role = RoleName(u.RoleId), CreatedOn = u.CreatedOn, LastUpdateOn = u.LastUpdateOn,
            LastAccess = last?.Date, LastGuid = last?.Jwtid, LastIp = last?.Ip, LastStatus = last?.Status, LastMethod = last?.Method, LastPath = last?.Path,
            DeviceId = last == null ? null : 0, DeviceType = last == null ? null : 0,
            Su = u.Su, Upload = u.Upload, Position = u.Position, GroupName = u.GroupName, OnlyTodayData = u.OnlyTodayData, UseMinutesRange = u.UseMinutesRange,
            MinutesRange = u.MinutesRange, IsEditor = u.IsEditor, GoalStatus = u.GoalStatus, TermsAccepted = u.TermsAccepted, TermsAcceptedDate = u.TermsAcceptedDate,
            Onboard = u.Onboard, Picture64 = u.Picture64
        };
    }

    public UserSession? Session(int userId)
    {
        var r = Requests.LastOrDefault(x => x.UserId == userId);
        return r == null ? null : new UserSession { Id = userId, LastAccess = r.Date, LastGuid = r.Jwtid, LastIp = r.Ip, LastStatus = r.Status, LastMethod = r.Method, LastPath = r.Path };
    }

    public ClientSites ToLink(ClientSites l) => new() { Id = l.Id, User = l.User, Client = l.Client, Name = ClientName(l.Client), Sites = l.Sites };

    public JwtToken Issue(UserRec u, string grant)
    {
        var now = DateTime.UtcNow;
        now = new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc);
        var t = new TokenRec
        {
            Jwtid = Guid.NewGuid().ToString(), Access = "stub." + Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N"),
            Refresh = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N"), GrantType = grant, UserId = u.Id, Username = u.Username,
            Issued = now, Expires = now.AddSeconds(TokenSeconds)
        };
        Tokens.Add(t);
        return new JwtToken
        {
            Access_token = t.Access, Refresh_token = t.Refresh, Expires_in = TokenSeconds, Issued = Iso(t.Issued), Jwtid = t.Jwtid,
            User_name = u.Username, Expires = Iso(t.Expires), User_id = u.Id
        };
    }

    // Two decimals always ("123.40"), so a reader that types columns from the first row sees a fraction.
    public static decimal Money(decimal d) => Math.Round(d * 1.00m, 2);

    public static string Iso(DateTime d) => d.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", System.Globalization.CultureInfo.InvariantCulture);

    public static string NewPassword(int length = 12)
    {
        const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";
        while (true)
        {
            var p = RandomNumberGenerator.GetString(chars, length);
            if (p.Any(char.IsUpper) && p.Any(char.IsLower) && p.Any(char.IsDigit)) return p;
        }
    }

    // JSON -> UTF-8 -> GZip -> Base64, with the sizes before and after compression.
    public static DataRecords Pack(object data)
    {
        var raw = JsonSerializer.SerializeToUtf8Bytes(data, new JsonSerializerOptions { PropertyNamingPolicy = null });
        using var ms = new MemoryStream();
        using (var gz = new GZipStream(ms, CompressionLevel.Optimal, leaveOpen: true)) gz.Write(raw);
        var packed = ms.ToArray();
        return new DataRecords { Status = "200", Data = Convert.ToBase64String(packed), DataSize = raw.Length, DataSizeCompressed = packed.Length };
    }
}
