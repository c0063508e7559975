/*
 * Checks the redirect for anonymous users, a refused password, and a full admin session: login,
 * its row in Users_sessions, refusal of a second concurrent user, and logout.
 */
using System.Net;

namespace ipra.Tests
{
    // Запуск, вход и выход (ограничения лицензии в силе)
    public class LoginTests : IClassFixture<App>
    {
        readonly App app;
        public LoginTests(App app) { this.app = app; }

        [Fact]
        public async Task Root_redirects_to_login()
        {
            // The anonymous browser must not follow redirects, or the 302 would not be seen.
            var r = await app.Browser().GetAsync("/");
            Assert.Equal(HttpStatusCode.Redirect, r.StatusCode);
            Assert.StartsWith("/Account/Login", r.Headers.Location.AbsolutePath);
        }

        [Fact]
        public async Task Wrong_password_is_refused()
        {
            // A failed login re-renders the form with status 200 and an error text instead of
            // redirecting.
            var r = await app.LoginAs(app.Browser(), "admin", "wrong");
            Assert.Equal(HttpStatusCode.OK, r.StatusCode);
            Assert.Contains("Некорректные логин и(или) пароль", await App.Page(r));
        }

        [Fact]
        public async Task Admin_logs_in_second_admin_is_refused_and_logout_ends_session()
        {
            app.Sql("INSERT INTO \"DicUsers\" (username, userpass, fullname, role, region) VALUES ('admin2', 'p2', 'Второй', 1, 64)");
            var first = await app.Login("admin", "admin");
            var landing = await first.GetAsync("/Account/Login");
            // A signed-in user who opens the login page is sent to the root.
            Assert.Equal("/", landing.Headers.Location.OriginalString);
            var home = await first.GetAsync("/Home/Index");
            Assert.Equal(HttpStatusCode.OK, home.StatusCode);
            Assert.Equal(1L, app.Scalar("SELECT count(*) FROM \"Users_sessions\" WHERE \"UserId\" = 1"));

            // A second, separately named browser logging in with another admin account is turned
            // away while the first session is still live.
            var second = await app.LoginAs(app.Browser("other"), "admin2", "p2");
            Assert.Contains("Ограничение одновременного входа нескольких пользователей!", await App.Page(second));

            var r = await first.GetAsync("/Account/Logout");
            Assert.Equal(HttpStatusCode.Redirect, r.StatusCode);
            // Logout deletes the session row, after which protected pages redirect again.
            Assert.Equal(0L, app.Scalar("SELECT count(*) FROM \"Users_sessions\" WHERE \"UserId\" = 1"));
            Assert.Equal(HttpStatusCode.Redirect, (await first.GetAsync("/Home/Index")).StatusCode);
        }
    }
}
