using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Npgsql;
using OfficeOpenXml;

namespace ipra.Tests
{
    // Приложение в процессе на собственной базе, собранной из db/*.sql.
    public class App : WebApplicationFactory<Program>
    {
        /// <summary>
        /// Holds the server part of the connection string with no database; "Database=" is appended
        /// for both the maintenance database and the test database, and IPRA_TEST_CONN overrides
        /// the local default.
        /// </summary>
        public static readonly string Server = Environment.GetEnvironmentVariable("IPRA_TEST_CONN") ?? "Host=127.0.0.1;Port=5432;Username=postgres";
        public readonly string Conn;

        public App()
        {
            // A GUID in "N" format contains only hex digits, so the name is a valid unquoted
            // identifier and is distinct for each fixture.
            string name = "ipra_test_" + Guid.NewGuid().ToString("N");
            using (var c = new NpgsqlConnection(Server + ";Database=postgres"))
            {
                c.Open();
                // CREATE DATABASE runs on a connection to the postgres maintenance database
                // because the new database does not exist yet.
                new NpgsqlCommand($"CREATE DATABASE {name}", c).ExecuteNonQuery();
            }
            Conn = Server + ";Database=" + name;
            // Ordinal sorting makes the script order depend only on character codes in the file
            // names, not on the current culture; each file runs as one command batch.
            foreach (var f in Directory.GetFiles(Path.Combine(Root, "db"), "*.sql").OrderBy(x => x, StringComparer.Ordinal))
                Sql(File.ReadAllText(f));
        }

        public static string Root
        {
            get
            {
                // Walks up from the test binaries' folder to the first ancestor that has a db
                // directory; if there is none, d becomes null and the loop throws.
                var d = new DirectoryInfo(AppContext.BaseDirectory);
                while (!Directory.Exists(Path.Combine(d.FullName, "db"))) d = d.Parent;
                return d.FullName;
            }
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            // The in-memory source is added after the app's own sources, so its
            // ConnectionStrings:conn value wins and the app uses the test database.
            builder.ConfigureAppConfiguration((ctx, cfg) => cfg.AddInMemoryCollection(new Dictionary<string, string> { ["ConnectionStrings:conn"] = Conn }));
            // As a startup filter, its middleware runs ahead of the app's own pipeline.
            builder.ConfigureServices(s => s.AddSingleton<IStartupFilter, LoopbackIp>());
        }

        // TestServer оставляет RemoteIpAddress пустым; Kestrel всегда его задает.
        class LoopbackIp : IStartupFilter
        {
            public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app =>
            {
                // Fills the address only when it is null, so an address already set by the server
                // is kept.
                app.Use((ctx, nxt) => { ctx.Connection.RemoteIpAddress ??= IPAddress.Loopback; return nxt(); });
                next(app);
            };
        }

        /// <summary>
        /// Returns the affected row count; a string with several statements runs as one batch.
        /// </summary>
        public int Sql(string sql)
        {
            using var c = new NpgsqlConnection(Conn);
            c.Open();
            return new NpgsqlCommand(sql, c).ExecuteNonQuery();
        }

        public object Scalar(string sql)
        {
            using var c = new NpgsqlConnection(Conn);
            c.Open();
            return new NpgsqlCommand(sql, c).ExecuteScalar();
        }

        /// <summary>
        /// Redirects are not followed so tests can assert on 302 responses and their Location;
        /// Login gives each user the agent "browser-&lt;name&gt;" unless one is passed.
        /// </summary>
        public HttpClient Browser(string agent = "test-browser")
        {
            var client = CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            client.DefaultRequestHeaders.UserAgent.ParseAdd(agent);
            return client;
        }

        // Вход через форму Account/Login; возвращает ответ на POST.
        // Тесты заводят пользователей SQL-ом с паролем в открытом виде: перед входом он заменяется хешем, как его хранит приложение.
        public async Task<HttpResponseMessage> LoginAs(HttpClient client, string name, string password)
        {
            // Only rows that still hold the plain password are updated, so a repeated login for
            // the same user leaves an already hashed password alone.
            Sql($"UPDATE \"DicUsers\" SET userpass = '{new PasswordHasher<object>().HashPassword(null, password)}' WHERE username = '{name}' AND userpass = '{password}'");
            // The GET supplies both the form token and, through the client's cookie handling, the
            // antiforgery cookie that the POST must send with it.
            string token = Token(await client.GetStringAsync("/Account/Login"));
            return await client.PostAsync("/Account/Login", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["Name"] = name, ["Password"] = password, ["__RequestVerificationToken"] = token
            }));
        }

        /// <summary>
        /// Keeps the last signed-in client for each user name.
        /// </summary>
        readonly Dictionary<string, HttpClient> signedIn = new();

        // Вход пользователя; его прежний клиент сначала выходит, освобождая место по лицензии.
        public async Task<HttpClient> Login(string name, string password, string agent = null)
        {
            if (signedIn.Remove(name, out var previous))
                await previous.GetAsync("/Account/Logout");
            var client = Browser(agent ?? "browser-" + name);
            var r = await LoginAs(client, name, password);
            // A successful login answers with a redirect; any other response is treated as the
            // login page again, and its decoded text goes into the exception.
            if (r.StatusCode != HttpStatusCode.Redirect)
                throw new Exception("login failed: " + Text(await r.Content.ReadAsStringAsync()));
            signedIn[name] = client;
            return client;
        }

        /// <summary>
        /// Returns the first hidden antiforgery value, or an empty string when the page has none.
        /// </summary>
        public static string Token(string html) =>
            Regex.Match(html, "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;

        // HTML с раскодированными символами
        public static string Text(string html) => WebUtility.HtmlDecode(html);

        public static async Task<string> Page(HttpResponseMessage r) => Text(await r.Content.ReadAsStringAsync());

        // POST с токеном страницы page (удаление из списка)
        public static async Task<HttpResponseMessage> PostFrom(HttpClient c, string page, string url) =>
            await Post(c, url, ("__RequestVerificationToken", Token(await c.GetStringAsync(page))));

        /// <summary>
        /// Values are formatted with the invariant culture: 2.5 posts as "2.5", true as "True", and
        /// null as an empty string.
        /// </summary>
        public static Task<HttpResponseMessage> Post(HttpClient c, string url, params (string, object)[] form) =>
            c.PostAsync(url, new FormUrlEncodedContent(form.Select(x => new KeyValuePair<string, string>(x.Item1, Convert.ToString(x.Item2, System.Globalization.CultureInfo.InvariantCulture)))));

        public static async Task<ExcelPackage> Excel(HttpResponseMessage r)
        {
            Assert.Equal(HttpStatusCode.OK, r.StatusCode);
            // The whole body is buffered so the package reads from a seekable stream.
            return new ExcelPackage(new MemoryStream(await r.Content.ReadAsByteArrayAsync()));
        }

        protected override void Dispose(bool disposing)
        {
            // The host is disposed first, then pooled connections are cleared; WITH (FORCE) also
            // ends any remaining sessions on the database before it is dropped.
            base.Dispose(disposing);
            NpgsqlConnection.ClearAllPools();
            string name = new NpgsqlConnectionStringBuilder(Conn).Database;
            using var c = new NpgsqlConnection(Server + ";Database=postgres");
            c.Open();
            new NpgsqlCommand($"DROP DATABASE IF EXISTS {name} WITH (FORCE)", c).ExecuteNonQuery();
        }
    }
}
