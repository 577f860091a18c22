/*
 * Checks the program's base rules: how GlobalJsonSerializerSettings types DataTable columns read
 * from JSON, how HttpRequestsClient renews an expired session token and saves it DPAPI-protected,
 * how a session that cannot be saved ends in a single message box, and how the client turns HTTP
 * failures into null or false while leaving the status in VarGlobals.GlobalHttpErrorCode. Tests
 * that use App.Reset or App.StartLoggedIn share the global state those helpers reset.
 */
using System.Data;
using Newtonsoft.Json;
using WebApi_Cfg.Classes;

namespace WebApi_Cfg.Tests;

/// <summary>The rules under every job: JSON tables, the session token and the API client's errors.</summary>
public class RulesTests
{
    [Fact]
    public void JsonTables_TypeEachColumnByItsFirstValue_AndAddLateColumns()
    {
        // Row one holds null for LastAccess and Total and has no Extra; row two holds 5000000000,
        // too large for an int, and adds Extra. The asserts expect Size as long, non-null types
        // for the null-first columns, and DBNull for Extra in row one.
        const string json = "[{\"Id\":1,\"Size\":1,\"LastAccess\":null,\"Total\":null},{\"Id\":2,\"Size\":5000000000,\"LastAccess\":\"2026-01-02T03:04:05Z\",\"Total\":12.5,\"Extra\":\"x\"}]";

        var table = JsonConvert.DeserializeObject<DataTable>(json, VarGlobals.GlobalJsonSerializerSettings)!;

        Assert.Equal(typeof(int), table.Columns["Id"]!.DataType);
        Assert.Equal(typeof(long), table.Columns["Size"]!.DataType);
        Assert.Equal(typeof(DateTime), table.Columns["LastAccess"]!.DataType);
        Assert.Equal(typeof(double), table.Columns["Total"]!.DataType);
        Assert.Equal(DBNull.Value, table.Rows[0]["LastAccess"]);
        Assert.Equal(DBNull.Value, table.Rows[0]["Extra"]);
        Assert.Equal("x", table.Rows[1]["Extra"]);
    }

    [Fact]
    public void ExpiredToken_IsRefreshedAndSaved_BeforeTheNextCall()
    {
        App.StartLoggedIn();
        var oldToken = VarGlobals.GlobalAppTokenAccessToken;
        // An expiry one minute in the past, written in the UTC format that DateToEpoch reads,
        // makes the next call renew the token first.
        VarGlobals.GlobalAppTokenExpires = DateTime.UtcNow.AddMinutes(-1).ToString("yyyy-MM-ddTHH:mm:ssZ");

        var clients = new HttpRequestsClient().GetClientsListAsync().GetAwaiter().GetResult();

        Assert.NotEmpty(clients!);
        Assert.NotEqual(oldToken, VarGlobals.GlobalAppTokenAccessToken);
        Assert.True(VarGlobals.GlobalAppTokenExpires.DateToEpoch() > DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        // The token file holds Base64 DPAPI-protected text, so it is unprotected before the new
        // token is searched for in it.
        Assert.Contains(VarGlobals.GlobalAppTokenAccessToken, Dpapi.UnprotectFromBase64(File.ReadAllText(VarGlobals.GlobalAppTokenFilePath)));
    }

    [Fact]
    public void MissingSession_ThatCannotBeSaved_IsReportedOnce()
    {
        App.Reset(App.ClosedUrl);
        var path = VarGlobals.GlobalAppTokenFilePath;
        // The file sits in a directory that is never created, so saving the session fails.
        VarGlobals.GlobalAppTokenFilePath = Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N"), "session.dat");
        try
        {
            Task<bool>? read = null;
            // Posted rather than invoked so the test thread stays free to answer the message box
            // the read raises.
            Ui.Post(() => read = new UserAuthentication().ReadTokenDataAsync());
            Ui.AnswerMessageBox("Error grabando datos de token");
            Ui.WaitFor(() => read is { IsCompleted: true }, "read ended after one message");
            Assert.False(read!.Result);
        }
        finally
        {
            VarGlobals.GlobalAppTokenFilePath = path;
        }
    }

    [Fact]
    public void ApiClient_GivesNullOrFalseOnErrors_AndKeepsTheAnswerInTheGlobals()
    {
        App.StartLoggedIn();
        var client = new HttpRequestsClient();

        Assert.False(client.DeleteUserAsync("99999").GetAwaiter().GetResult());
        Assert.Equal(404, VarGlobals.GlobalHttpErrorCode);

        VarGlobals.GlobalAppTokenAccessToken = "not-a-token";
        Assert.Null(client.GetClientsListAsync().GetAwaiter().GetResult());
        Assert.Equal(401, VarGlobals.GlobalHttpErrorCode);

        // A closed port yields no HTTP answer at all, which the client records as code 0, unlike
        // the 404 and 401 above.
        VarGlobals.GlobalApiUrl = App.ClosedUrl;
        Assert.Null(client.GetWebApiVersionBuildAsync().GetAwaiter().GetResult());
        Assert.Equal(0, VarGlobals.GlobalHttpErrorCode);
    }
}
