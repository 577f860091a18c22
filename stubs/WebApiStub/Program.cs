// Stand-in of the statistics web API and update server of WebApi_Cfg, for testing here, not the real service.
// Start: dotnet run --project stubs/WebApiStub -- --urls http://127.0.0.1:5080
// Data lives in memory (seed.json beside the program); every served request is recorded.
using System.Globalization;
using System.Reflection;
using Microsoft.AspNetCore.Http.Json;
using WebApiStub;

var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.Services.Configure<JsonOptions>(o => { o.SerializerOptions.PropertyNamingPolicy = null; o.SerializerOptions.PropertyNameCaseInsensitive = true; });
builder.Services.Configure<RouteHandlerOptions>(o => o.ThrowOnBadRequest = false);
var app = builder.Build();

var seedOpts = new System.Text.Json.JsonSerializerOptions { PropertyNameCaseInsensitive = true };
var st = Store.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"), seedOpts);
var filesDir = Path.Combine(AppContext.BaseDirectory, "files");
var inv = CultureInfo.InvariantCulture;

static IResult Msg(int code, string text) => Results.Json(new { Message = text }, statusCode: code);
bool Int(string? s, out int v) => int.TryParse(s, NumberStyles.Integer, inv, out v);

// Authentication and request recording. Requests are served one at a time (the data is plain lists).
app.Use(async (ctx, next) =>
{
    await st.Gate.WaitAsync();
    try
    {
        var path = ctx.Request.Path.Value ?? "/";
        bool isLogin = path.Equals("/login", StringComparison.OrdinalIgnoreCase);
        bool isPublic = isLogin || path.Equals("/version", StringComparison.OrdinalIgnoreCase) || path.StartsWith("/files/", StringComparison.OrdinalIgnoreCase);
        TokenRec? tok = null;
        var auth = ctx.Request.Headers.Authorization.ToString();
        if (!isLogin && auth.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
        {
            var value = auth[7..].Trim();
            tok = st.Tokens.FirstOrDefault(t => t.Access == value && t.Expires > DateTime.UtcNow && st.UserById(t.UserId) != null);
        }
        var user = tok == null ? null : st.UserById(tok.UserId);
        try
        {
            if (user == null && !isPublic) { ctx.Response.StatusCode = 401; await ctx.Response.WriteAsJsonAsync(new { Message = "Token ausente, desconocido o vencido" }); }
            else await next();
            // Errors the framework answered without a body (unreadable JSON, wrong method): give them a short one.
            if (ctx.Response.StatusCode >= 400 && !ctx.Response.HasStarted && string.IsNullOrEmpty(ctx.Response.ContentType))
                await ctx.Response.WriteAsJsonAsync(new { Message = Microsoft.AspNetCore.WebUtilities.ReasonPhrases.GetReasonPhrase(ctx.Response.StatusCode) });
        }
        catch (Exception ex)
        {
            if (!ctx.Response.HasStarted) { ctx.Response.StatusCode = ex is BadHttpRequestException b ? b.StatusCode : 500; await ctx.Response.WriteAsJsonAsync(new { Message = ex.Message }); }
        }
        var ip = ctx.Connection.RemoteIpAddress;
        st.Requests.Add(new RequestRec
        {
            Id = st.Requests.Count + 1, Date = DateTime.UtcNow, UserId = user?.Id ?? -1, Username = user?.Username ?? Store.Anonymous,
            Ip = (ip != null && ip.IsIPv4MappedToIPv6 ? ip.MapToIPv4() : ip)?.ToString(), Method = ctx.Request.Method,
            Path = path + ctx.Request.QueryString.Value, Status = ctx.Response.StatusCode, Jwtid = tok?.Jwtid
        });
    }
    finally { st.Gate.Release(); }
});

// ---- version and login
app.MapGet("/version", () =>
{
    var asm = Assembly.GetExecutingAssembly();
    return Results.Json(new { Version = asm.GetName().Version?.ToString() ?? "1.0.0.0", BuildDateUtc = File.GetLastWriteTimeUtc(asm.Location) });
});

app.MapPost("/login", (JwtTokenRequest req) =>
{
    var grant = string.IsNullOrWhiteSpace(req.Grant_type) ? "password" : req.Grant_type.Trim().ToLowerInvariant();
    if (grant == "password")
    {
        var u = st.Users.FirstOrDefault(x => string.Equals(x.Username, req.Username?.Trim(), StringComparison.OrdinalIgnoreCase));
        if (u == null || u.Password != req.Password || u.Enabled != 1) return Msg(401, "Usuario o contraseña incorrectos, o usuario deshabilitado");
        return Results.Json(st.Issue(u, "password"));
    }
    if (grant == "refresh_token")
    {
        var t = string.IsNullOrEmpty(req.Refresh_token) ? null : st.Tokens.FirstOrDefault(x => x.Refresh == req.Refresh_token);
        var u = t == null ? null : st.UserById(t.UserId);
        if (t == null || t.RefreshUsed || u == null || u.Enabled != 1) return Msg(401, "Refresh token desconocido o ya usado");
        t.RefreshUsed = true;
        return Results.Json(st.Issue(u, "refresh_token"));
    }
    return Msg(400, "Grant_type desconocido: " + req.Grant_type);
});

// ---- users
app.MapGet("/v1/users/complete/{id}", (string id) =>
    !Int(id, out var n) ? Msg(400, "Id no valido")
    : Results.Json(st.Users.Where(u => n == -1 || u.Id == n).Select(st.ToComplete).ToList()));

app.MapGet("/v1/users/list/{username}", (string username) =>
    Results.Json(st.Users.Where(u => username == "*" || string.Equals(u.Username, username, StringComparison.OrdinalIgnoreCase)).Select(u => st.ToUser(u)).ToList()));

app.MapGet("/v1/users/sessions/{id}", (string id) =>
{
    if (!Int(id, out var n)) return Msg(400, "Id no valido");
    var ids = n == -1 ? st.Users.Select(u => u.Id) : st.Users.Where(u => u.Id == n).Select(u => u.Id);
    return Results.Json(ids.Select(st.Session).Where(s => s != null).ToList());
});

app.MapGet("/v1/roles", () => Results.Json(st.Roles));

app.MapPost("/v1/users", (User body) =>
{
    var name = body.Username?.Trim();
    if (string.IsNullOrEmpty(name)) return Msg(400, "Username vacio");
    if (st.Users.Any(u => string.Equals(u.Username, name, StringComparison.OrdinalIgnoreCase))) return Msg(409, "Username ya existe: " + name);
    var u = new UserRec
    {
        Id = st.NextUserId++, Username = name, FirstName = body.FirstName, LastName = body.LastName, Email = body.Email,
        Phone = body.Phone, Enabled = 1, RoleId = 2, Password = Store.NewPassword(), CreatedOn = DateTime.UtcNow, Su = 0, Upload = 0
    };
    st.Users.Add(u);
    return Results.Json(new List<User> { st.ToUser(u, withPassword: true) });
});

app.MapPatch("/v1/users/{id}", (string id, User body) =>
{
    if (!Int(id, out var n)) return Msg(400, "Id no valido");
    var u = st.UserById(n);
    if (u == null) return Msg(404, "Usuario no encontrado");
    u.FirstName = body.FirstName; u.LastName = body.LastName; u.Email = body.Email; u.Phone = body.Phone; u.LastUpdateOn = DateTime.UtcNow;
    return Results.Json(new List<User> { st.ToUser(u) });
});

// Shared shape of the small PATCH/POST routes on one user: parse the id, find the user, apply.
IResult OnUser(string id, Func<UserRec, IResult> apply)
{
    if (!Int(id, out var n)) return Msg(400, "Id no valido");
    var u = st.UserById(n);
    return u == null ? Msg(404, "Usuario no encontrado") : apply(u);
}

app.MapPatch("/v1/users/{id}/enabled/{value}", (string id, string value) => OnUser(id, u =>
{
    if (value != "0" && value != "1") return Msg(400, "Valor no valido (0 o 1)");
    u.Enabled = value == "1" ? 1 : 0; u.LastUpdateOn = DateTime.UtcNow;
    return Msg(200, value == "1" ? "Usuario habilitado" : "Usuario deshabilitado");
}));

app.MapPatch("/v1/users/{id}/role/{roleId}", (string id, string roleId) => OnUser(id, u =>
{
    if (!Int(roleId, out var r) || st.Roles.All(x => x.Id != r)) return Msg(400, "Rol desconocido");
    u.RoleId = r; u.LastUpdateOn = DateTime.UtcNow;
    return Msg(200, "Rol actualizado");
}));

app.MapDelete("/v1/users/{id}", (string id) => OnUser(id, u =>
{
    st.Users.Remove(u);
    st.Links.RemoveAll(l => l.User == u.Id);
    return Msg(200, "Usuario eliminado");
}));

app.MapPost("/v1/users/{id}/resetpassword/{flag}", (string id, string flag) => OnUser(id, u =>
{
    u.Password = Store.NewPassword(); u.LastUpdateOn = DateTime.UtcNow;
    return Results.Json(new { u.Username, u.Password, Notify = flag == "1" });
}));

app.MapPost("/v1/users/changepassword", (ChangePassword body) =>
{
    var u = st.Users.FirstOrDefault(x => string.Equals(x.Username, body.Username?.Trim(), StringComparison.OrdinalIgnoreCase));
    if (u == null) return Msg(404, "Usuario no encontrado");
    if (u.Password != body.Password) return Msg(401, "Contraseña actual incorrecta");
    if (string.IsNullOrEmpty(body.NewPassword) || body.NewPassword != body.RepeatPassword) return Msg(400, "La nueva contraseña esta vacia o no coincide");
    u.Password = body.NewPassword; u.LastUpdateOn = DateTime.UtcNow;
    return Msg(200, "Contraseña actualizada");
});

app.MapPatch("/v1/users/{id}/additionaldata", (string id, UserStatisticsParametersPatch p) => OnUser(id, u =>
{
    u.Position = p.Position; u.GroupName = p.GroupName; u.OnlyTodayData = p.OnlyTodayData; u.UseMinutesRange = p.UseMinutesRange;
    u.MinutesRange = p.MinutesRange; u.IsEditor = p.IsEditor; u.GoalStatus = p.GoalStatus; u.Picture64 = p.Picture64; u.LastUpdateOn = DateTime.UtcNow;
    return Msg(200, "Datos adicionales actualizados");
}));

app.MapPatch("/v1/users/{id}/onboard/{value}", (string id, string value) => OnUser(id, u =>
{
    if (!Int(value, out var v)) return Msg(400, "Valor no valido");
    u.Onboard = v;
    return Msg(200, "Onboard actualizado");
}));

app.MapPatch("/v1/users/{id}/terms/{value}", (string id, string value) => OnUser(id, u =>
{
    if (value != "0" && value != "1") return Msg(400, "Valor no valido (0 o 1)");
    u.TermsAccepted = value == "1" ? 1 : 0; u.TermsAcceptedDate = value == "1" ? DateTime.UtcNow : null;
    return Msg(200, "Terminos actualizados");
}));

app.MapPatch("/v1/users/{id}/permissions", (string id, Permissions p) => OnUser(id, u =>
{
    u.Su = p.Su; u.Upload = p.Upload; u.LastUpdateOn = DateTime.UtcNow;
    return Msg(200, "Permisos actualizados");
}));

// ---- user <-> client links
app.MapGet("/v1/users/{id}/clients", (string id) => OnUser(id, u =>
    Results.Json(st.Links.Where(l => l.User == u.Id).OrderBy(l => l.Client).Select(st.ToLink).ToList())));

app.MapPost("/v1/users/clients", (ClientSitesPost body) =>
{
    if (st.UserById(body.User) == null) return Msg(404, "Usuario no encontrado");
    if (st.Clients.All(c => c.ClientId != body.Client)) return Msg(404, "Cliente no encontrado");
    var sites = string.IsNullOrWhiteSpace(body.Sites) ? null : string.Join(",", body.Sites.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries));
    if (sites != null && sites.Split(',').Any(x => !Int(x, out _))) return Msg(400, "Sites debe ser una lista de numeros separados por comas");
    var link = st.Links.FirstOrDefault(l => l.User == body.User && l.Client == body.Client);
    if (link != null) link.Sites = sites;
    else st.Links.Add(new ClientSites { Id = st.Links.Count == 0 ? 1 : st.Links.Max(l => l.Id) + 1, User = body.User, Client = body.Client, Sites = sites });
    return Results.Json(st.Links.Where(l => l.User == body.User).OrderBy(l => l.Client).Select(st.ToLink).ToList());
});

app.MapDelete("/v1/users/{id}/clients/{client}", (string id, string client) =>
{
    if (!Int(id, out var u) || !Int(client, out var c)) return Msg(400, "Id no valido");
    return st.Links.RemoveAll(l => l.User == u && l.Client == c) == 0 ? Msg(404, "No existe ese enlace usuario-cliente") : Msg(200, "Enlace eliminado");
});

// ---- clients, sites, uploads, feeds
app.MapGet("/v1/clients", () => Results.Json(st.Clients.OrderBy(c => c.ClientId).ToList()));

// "0" = every client; else the client must exist.
IResult? ClientArg(string client, out int c)
{
    if (!Int(client, out c)) return Msg(400, "Cliente no valido");
    var cc = c;
    return c != 0 && st.Clients.All(x => x.ClientId != cc) ? Msg(404, "Cliente no encontrado") : null;
}

app.MapGet("/v1/sites/list/{client}", (string client) =>
{
    if (ClientArg(client, out var c) is { } err) return err;
    var list = st.Sites.Where(s => c == 0 || s.Client == c).OrderBy(s => s.Client).ThenBy(s => s.Site).ToList();
    foreach (var s in list)
    {
        s.ClientName = st.ClientName(s.Client);
        s.LastSalesDate = st.Daily.Where(d => d.Client == s.Client && d.Site == s.Site).Select(d => (DateTime?)d.SalesDate).Max();
    }
    return Results.Json(list);
});

app.MapGet("/v1/uploads/{client}", (string client) =>
{
    if (ClientArg(client, out var c) is { } err) return err;
    var list = st.Uploads.Where(u => c == 0 || u.Client == c).OrderBy(u => u.Client).ThenBy(u => u.Site).ToList();
    foreach (var u in list) { u.ClientName = st.ClientName(u.Client); u.SiteName = st.SiteName(u.Client, u.Site); }
    return Results.Json(list);
});

app.MapGet("/v1/feeds", () => Results.Json(st.Daily.OrderByDescending(d => d.UploadDate).ThenByDescending(d => d.SalesDate).Take(200)
    .Select(d => new Feeds { Client = d.Client, ClientName = st.ClientName(d.Client), Site = d.Site, SiteName = st.SiteName(d.Client, d.Site),
        SalesDate = d.SalesDate, UploadDate = d.UploadDate, Status = d.Status, TotalSales = d.TotalSales }).ToList()));

// ---- cardex: the sites chosen by {client}/{site}, "0" meaning all for either
IResult? SitesArg(string client, string site, out List<SiteInformation> sites)
{
    sites = new();
    if (ClientArg(client, out var c) is { } err) return err;
    if (!Int(site, out var s)) return Msg(400, "Sucursal no valida");
    sites = st.Sites.Where(x => (c == 0 || x.Client == c) && (s == 0 || x.Site == s)).ToList();
    return s != 0 && sites.Count == 0 ? Msg(404, "Sucursal no encontrada") : null;
}
bool In(List<SiteInformation> sites, int client, int site) => sites.Any(x => x.Client == client && x.Site == site);

app.MapGet("/v1/cardex/{client}/{site}", (string client, string site) =>
{
    if (SitesArg(client, site, out var sites) is { } err) return err;
    var cardex = st.Daily.Where(d => In(sites, d.Client, d.Site)).OrderBy(d => d.SalesDate).ThenBy(d => d.Client).ThenBy(d => d.Site)
        .Select(d => new { client = d.Client, clientname = st.ClientName(d.Client), site = d.Site, sitename = st.SiteName(d.Client, d.Site),
            salesdate = d.SalesDate.ToString("yyyy-MM-dd'T'00:00:00", inv), dayofweek = d.DayOfWeek, now = d.Now, status = d.Status,
            uploaddate = d.UploadDate, totalsales = d.TotalSales }).ToList();
    var history = st.History.Where(h => In(sites, h.Client, h.Site)).OrderBy(h => h.Year).ThenBy(h => h.Client).ThenBy(h => h.Site)
        .Select(h => new { client = h.Client, clientname = st.ClientName(h.Client), site = h.Site, sitename = st.SiteName(h.Client, h.Site),
            year = h.Year, lastupdate = h.LastUpdate, totalsales = h.TotalSales }).ToList();
    return Results.Json(Store.Pack(new { cardex, history }));
});

app.MapPatch("/v1/cardex/{client}/{site}/history/{year}", (string client, string site, string year) =>
{
    if (SitesArg(client, site, out var sites) is { } err) return err;
    if (!Int(year, out var y) || y < 1900 || y > 9999) return Msg(400, "Año no valido");
    foreach (var s in sites)
    {
        var h = st.History.FirstOrDefault(x => x.Client == s.Client && x.Site == s.Site && x.Year == y);
        if (h == null) st.History.Add(h = new HistoryRec { Client = s.Client, Site = s.Site, Year = y });
        h.TotalSales = Store.Money(st.Daily.Where(d => d.Client == s.Client && d.Site == s.Site && d.SalesDate.Year == y).Sum(d => d.TotalSales));
        h.LastUpdate = DateTime.UtcNow;
    }
    return Msg(200, $"Historico {y} recalculado para {sites.Count} sucursal(es)");
});

app.MapDelete("/v1/cardex/{client}/{site}", (string client, string site, string? start, string? end, string? all) =>
{
    if (SitesArg(client, site, out var sites) is { } err) return err;
    bool delAll = all != null && (all.Equals("true", StringComparison.OrdinalIgnoreCase) || all == "1");
    if (delAll)
    {
        int n = st.Daily.RemoveAll(d => In(sites, d.Client, d.Site));
        int h = st.History.RemoveAll(x => In(sites, x.Client, x.Site));
        return Results.Json(new { Deleted = n, HistoryDeleted = h });
    }
    var fmts = new[] { "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ssZ" };
    if (!DateTime.TryParseExact(start, fmts, inv, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var from) ||
        !DateTime.TryParseExact(end, fmts, inv, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var to))
        return Msg(400, "start y end deben ser fechas yyyy-MM-dd");
    if (from.Date > to.Date) return Msg(400, "start es posterior a end");
    int count = st.Daily.RemoveAll(d => In(sites, d.Client, d.Site) && d.SalesDate.Date >= from.Date && d.SalesDate.Date <= to.Date);
    return Results.Json(new { Deleted = count, HistoryDeleted = 0 });
});

// ---- access lists: 0 requests, 1 requests with errors, 2 tokens issued
app.MapGet("/v1/access/{userId}/{type}", (string userId, string type) =>
{
    if (!Int(userId, out var u)) return Msg(400, "Usuario no valido");
    if (type != "0" && type != "1" && type != "2") return Msg(400, "Tipo no valido (0, 1 o 2)");
    if (type == "2")
        return Results.Json(Store.Pack(st.Tokens.Where(t => u == 0 || t.UserId == u).Reverse()
            .Select(t => new { jwtid = t.Jwtid, userid = t.UserId, username = t.Username, issued = t.Issued, expires = t.Expires, granttype = t.GrantType }).ToList()));
    return Results.Json(Store.Pack(st.Requests.Where(r => (u == 0 || r.UserId == u) && (type == "0" || r.Status >= 400)).Reverse()
        .Select(r => new { id = r.Id, date = r.Date, userid = r.UserId, username = r.Username, ip = r.Ip, method = r.Method, path = r.Path, status = r.Status }).ToList()));
});

// ---- users by client / clients by user, with the four filters
bool UserOk(UserRec u, string? username, string? enabledUser) =>
    (string.IsNullOrEmpty(username) || new[] { u.Username, u.FirstName, u.LastName }.Any(x => x != null && x.Contains(username, StringComparison.OrdinalIgnoreCase)))
    && (string.IsNullOrEmpty(enabledUser) || u.Enabled.ToString(inv) == enabledUser);
bool ClientOk(Client c, string? clientname, string? enabledClient) =>
    (string.IsNullOrEmpty(clientname) || c.Name.Contains(clientname, StringComparison.OrdinalIgnoreCase))
    && (string.IsNullOrEmpty(enabledClient) || c.Enabled.ToString(inv) == enabledClient);

app.MapGet("/v1/sites/byuser", (string? username, string? clientname, string? enabledUser, string? enabledClient) =>
    Results.Json(st.Users.Where(u => UserOk(u, username, enabledUser)).OrderBy(u => u.Id)
        .Select(u => new ClientsGroupedByUser { Id = u.Id, UserName = u.Username, FirstName = u.FirstName, LastName = u.LastName, Enabled = u.Enabled, SuperUser = u.Su ?? 0,
            Clients = st.Links.Where(l => l.User == u.Id).Select(l => st.Clients.FirstOrDefault(c => c.ClientId == l.Client)).OfType<Client>()
                .Where(c => ClientOk(c, clientname, enabledClient)).OrderBy(c => c.ClientId)
                .Select(c => new ClientByUser { Client = c.ClientId, ClientName = c.Name, Enabled = c.Enabled }).ToList() })
        .Where(g => g.Clients.Count > 0).ToList()));

app.MapGet("/v1/sites/byclient", (string? username, string? clientname, string? enabledUser, string? enabledClient) =>
    Results.Json(st.Clients.Where(c => ClientOk(c, clientname, enabledClient)).OrderBy(c => c.ClientId)
        .Select(c => new UserGroupedByClients { Client = c.ClientId, Name = c.Name, Enabled = c.Enabled,
            Users = st.Links.Where(l => l.Client == c.ClientId).Select(l => st.UserById(l.User)).OfType<UserRec>()
                .Where(u => UserOk(u, username, enabledUser)).OrderBy(u => u.Id)
                .Select(u => new UserByClient { UserName = u.Username, FirstName = u.FirstName, LastName = u.LastName, Enabled = u.Enabled, SuperUser = u.Su ?? 0 }).ToList() })
        .Where(g => g.Users.Count > 0).ToList()));

// ---- update files server
app.MapGet("/files/{system}", (string system, HttpContext ctx) =>
{
    if (!Int(system, out var s)) return Msg(400, "Sistema no valido");
    var list = st.Files.Where(f => f.System == s).OrderByDescending(f => Version.TryParse(f.Version, out var v) ? v : new Version(0, 0)).ToList();
    foreach (var f in list)
    {
        var fi = new FileInfo(Path.Combine(filesDir, f.FileName ?? ""));
        f.Size = fi.Exists ? fi.Length : 0;
        f.Url = $"{ctx.Request.Scheme}://{ctx.Request.Host}/files/download/{Uri.EscapeDataString(f.FileName ?? "")}";
    }
    return Results.Json(list);
});

app.MapGet("/files/download/{fileName}", (string fileName) =>
{
    var full = Path.Combine(filesDir, fileName);
    if (fileName != Path.GetFileName(fileName) || !File.Exists(full)) return Msg(404, "Archivo no encontrado: " + fileName);
    return Results.File(full, "application/octet-stream", fileName);
});

app.MapFallback(() => Msg(404, "Ruta desconocida"));

app.Run();
