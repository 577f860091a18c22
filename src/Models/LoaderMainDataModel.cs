/*
 * Declares plain data classes for users, sessions, clients, sites, uploads and site sales history;
 * they hold no logic and only carry values between whatever code reads or writes them. Several
 * classes repeat fields: UserSession shares its names with the session members of UserComplete,
 * though UserComplete makes LastStatus, DeviceId and DeviceType nullable.
 * UserStatisticsParametersPatch matches the statistics block of UserComplete, minus TermsAccepted,
 * TermsAcceptedDate and Onboard. Flags are int rather than bool, and non-nullable strings have no
 * initial value, so they stay null until set.
 */
namespace WebApi_Cfg.Models
{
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

    public class BuildVersionData
    {
        /// <summary>
        /// null! only silences the nullable warning; Version is still null until something assigns
        /// it.
        /// </summary>
        public string Version { get; set; } = null!;
        public DateTime BuildDateUtc { get; set; } 
    }

    public class Client
    {
        /// <summary>
        /// The attribute maps this column to the database type "integer"; EnableStats, between the
        /// two mapped flags, carries no such attribute.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "integer")]
        public int ClientId { get; set; }
        public string FiscalName { get; set; }
        public string Name { get; set; }
        public string? Rfc { get; set; }
        public string? Zone { get; set; }
        public string? Office { get; set; }
        public int DebugMode { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "integer")]
        public int Enabled { get; set; } = 1;
        public int EnableStats { get; set; } = 1;
        [System.ComponentModel.DataAnnotations.Schema.Column(TypeName = "integer")]
        public int EnableDashboard { get; set; }
    }

    /// <summary>
    /// Holds one site's identifiers plus three sets of occupation and sales-goal figures for day,
    /// week, month and year: the last values, the maxima and the averages. Occupations are int and
    /// goals are decimal, and LastUpdatedOnAvgMax is kept apart from LastUpdatedOn.
    /// </summary>
    public class SiteInformation
    {
        public int Id { get; set; }
        public int Site { get; set; } 
        public string SiteName { get; set; }
        public int Client { get; set; }
        public string ClientName { get; set; }
        public int System { get; set; }
        public string SystemName { get; set; }
        public int DaysHistory { get; set; }

        //LAST DEFINITION
        public int DailyOccupation { get; set; }
        public decimal DailySalesGoal { get; set; }
        public int WeeklyOccupation { get; set; }
        public decimal WeeklySalesGoal { get; set; }
        public int MonthlyOccupation { get; set; }
        public decimal MonthlySalesGoal { get; set; }
        public int AnnualOccupation { get; set; }
        public decimal AnnualSalesGoal { get; set; }
        //LAST MAX DEFINITION
        public int DailyOccupationMax { get; set; }
        public decimal DailySalesGoalMax { get; set; }
        public int WeeklyOccupationMax { get; set; }
        public decimal WeeklySalesGoalMax { get; set; }
        public int MonthlyOccupationMax { get; set; }
        public decimal MonthlySalesGoalMax { get; set; }
        public int AnnualOccupationMax { get; set; }
        public decimal AnnualSalesGoalMax { get; set; }

        //AVERAGE DEFINITION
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

    /// <summary>
    /// Describes a site's latest upload: component versions, timing and data size.
    /// TotalDataByteSize is long, so sizes past the int range (about 2.1 GB) still fit, and
    /// TotalHashTime is a double.
    /// </summary>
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
        public string Version { get; set; }
        public int ElapsedTime { get; set; }
        public string? TimeZoneOffset { get; set; }
        public string? OsVersion { get; set; }
        public string? NetVersion { get; set; }
        public string? PdvVersion { get; set; }
        public string? BackendPdvVersion { get; set; }
        public double TotalHashTime { get; set; }
        public long TotalDataByteSize { get; set; }
    }

    /// <summary>
    /// Combines account, session, permission and statistics settings for one user in one object.
    /// </summary>
    public class UserComplete
    {       
        public int Id { get; set; }
        public string Username { get; set; }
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
        //OLD Permissions system
        public int? Su { get; set; }
        public int? Upload { get; set; }
        // END OLD Permissions system

        //STATISTICS PARAMETERS

        public string? Position { get; set; }

        public string? GroupName { get; set; }
        public int OnlyTodayData { get; set; }
        public int UseMinutesRange { get; set; }
        public int MinutesRange { get; set; } // Número de minutos en el intervalo anterior
        public int IsEditor { get; set; }
        public int GoalStatus { get; set; }
        public int TermsAccepted { get; set; }
        public DateTime? TermsAcceptedDate { get; set; }
        public int Onboard { get; set; } // EN qué estado del onboading está el usuario (0: no aceptado, 1: aceptado, 2: comité, 3: SI)
        public string? Picture64 { get; set; }
    }

    /// <summary>
    /// Same shape as SiteDataCardexRecords: a status, the payload as a string, and two sizes kept
    /// as long.
    /// </summary>
    public class AccessListData
    {
        public string Status { get; set; }
        public string Data { get; set; }
        public long DataSize { get; set; }
        public long DataSizeCompressed { get; set; }
    }

    public class Permissions
    {
        public int Su { get; set; }
        public int Upload { get; set; }
    }

    public class UserStatisticsParametersPatch
    {
        public string? Position { get; set; }
        public string? GroupName { get; set; }
        public int OnlyTodayData { get; set; }
        public int UseMinutesRange { get; set; }
        public int MinutesRange { get; set; } // Número de minutos en el intervalo anterior
        public int IsEditor { get; set; }
        public int GoalStatus { get; set; }
        public string? Picture64 { get; set; }
    }

    /// <summary>
    /// Sites is a single nullable string rather than a list; ClientSitesPost carries the same User,
    /// Client and Sites without Id or Name, with Sites non-nullable.
    /// </summary>
    public class ClientSites
    {
        public int Id { get; set; }
        public int User { get; set; }
        public int Client { get; set; }
        public string? Name { get; set; }
        public string? Sites { get; set; }
    }

    public class ClientSitesPost
    {
        public int User { get; set; }
        public int Client { get; set; }
        public string Sites { get; set; }
    }

    /// <summary>
    /// Groups a site's daily Cardex rows and yearly History rows under its client and site; both
    /// lists start null.
    /// </summary>
    public class SiteDataCardex
    {
        public int Client { get; set; }
        public string ClientName { get; set; }
        public int Site { get; set; }
        public string SiteName { get; set; }

        public List<SiteDataCardexCardex> Cardex { get; set; }

        public List<SiteDataCardexHistory> History { get; set; }
    }

    public class SiteDataCardexCardex
    {
        public DateTime SalesDate { get; set; }
        /// <summary>
        /// An int rather than System.DayOfWeek, so its numbering depends on whoever fills it.
        /// </summary>
        public int DayOfWeek { get; set; }
        public int Now { get; set; }
        public int Status { get; set; }
        public DateTime UploadDate { get; set; }
        public decimal TotalSales { get; set; }
    }

    public class SiteDataCardexHistory
    {
        public int Year { get; set; }
        public DateTime LastUpdate { get; set; }
        public decimal TotalSales { get; set; }
    }

    public class SiteDataCardexRecords
    {
        public string Status { get; set; }
        public long DataSize { get; set; }
        public long DataSizeCompressed { get; set; }
        public string Data { get; set; }
    }

    public class ClientByUser
    {
        public int Client { get; set; }
        public string? ClientName { get; set; }
        public int Enabled { get; set; }
    }

    /// <summary>
    /// Users stays null until assigned, like the other list properties here.
    /// </summary>
    public class UserGroupedByClients
    {
        public int Client { get; set; }
        public string? Name { get; set; }
        public int Enabled { get; set; }
        public List<UserByClient> Users { get; set; }
    }
}
