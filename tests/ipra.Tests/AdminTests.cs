/*
 * Integration tests of administration run over HTTP against the App fixture: creating, editing and
 * removing users, the user list filter, validation on the user form, the session list and its
 * removal rule, and the license user limit. One App instance is shared by the class, and each test
 * signs the admin in again through Admin(). Tests set data with raw SQL through app.Sql, read it
 * back with app.Scalar, and check rendered HTML, status codes and redirects.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace ipra.Tests
{
    // Администрирование: пользователи, сессии, параметры лицензии (ограничения лицензии в силе)
    public class AdminTests : IClassFixture<App>
    {
        /// <summary>
        /// A single App fixture is shared by every test of the class, so data inserted by one test
        /// can still be seen by another.
        /// </summary>
        readonly App app;
        public AdminTests(App app)
        {
            // xUnit builds the class once per test, so this constructor runs repeatedly; ON
            // CONFLICT DO NOTHING keeps the second and later inserts of executor 95002 from
            // failing.
            this.app = app;
            // ОИВ 1 и ведомство 1 (Правительство Саратовской области) – из db/02_data.sql
            app.Sql(@"INSERT INTO ""DicExecutors"" (id, pid, code, name, is_ipra_basic, is_countryside, is_medicallic, is_educationlic, is_department, is_mpcentr, modifydate) VALUES
                (95002, 1, 'O1', 'Организация-исп', false, false, false, false, false, false, now()) ON CONFLICT (id) DO NOTHING");
        }

        // Администратор входит заново в каждом тесте (прежний его клиент выходит)
        Task<HttpClient> Admin() => app.Login("admin", "admin");

        /// <summary>
        /// Saves the user form, with id 0 creating a new user. A validation error also comes back
        /// as a 200 page, so callers check the text returned.
        /// </summary>
        static async Task<string> SaveUser(HttpClient c, int id, string name, int role, int region, object executor, string fullname = "Иванов И.И.", string password = "p")
        {
            // The form is fetched first for its antiforgery token, which the POST must carry.
            string token = App.Token(await c.GetStringAsync("/Account/User_edit"));
            var r = await App.Post(c, "/Account/User_edit", ("Id", id), ("Name", name), ("Fullname", fullname), ("Password", password), ("ConfirmPassword", password),
                ("RoleId", role), ("RegionId", region), ("OivId", 1), ("ExecutorId", executor), ("__RequestVerificationToken", token));
            Assert.Equal(HttpStatusCode.OK, r.StatusCode);
            return await App.Page(r);
        }

        [Fact]
        public async Task Admin_creates_edits_and_removes_user()
        {
            var c = await Admin();
            // The user list already contains the admin before any change is made.
            Assert.Contains("<td>admin</td>", await App.Page(await c.GetAsync("/Account/Users")));
            // The executor list for role 4 has to include the test organization and leave out the
            // executive body from the seed data.
            var exec = await App.Page(await c.GetAsync("/Account/Dic_executors_userrole_get?role_id=4"));
            Assert.Contains("Организация-исп", exec);
            Assert.DoesNotContain("Правительство Саратовской области", exec);

            // Creates org1 with role 4, region 64 and executor 95002, expecting the edit-success
            // text.
            Assert.Contains("Изменение выполнено успешно", await SaveUser(c, 0, "org1", 4, 64, 95002));
            // The new id is read from the database, since the response does not carry it.
            int id = (int)app.Scalar("SELECT id FROM \"DicUsers\" WHERE username = 'org1' AND executor = 95002 AND role = 4");
            var form = await App.Page(await c.GetAsync("/Account/User_edit/" + id));
            Assert.Contains("value=\"org1\"", form);
            // Takes the value attribute of the Password input out of the edit form.
            string stored = Regex.Match(form, "value=\"([^\"]*)\"[^>]*id=\"Password\"").Groups[1].Value;
            Assert.StartsWith("AQAAAA", stored); // хранится хеш пароля, не пароль
            Assert.Contains("<td>org1</td>", await App.Page(await c.GetAsync("/Account/Users")));

            // форма возвращает хеш без изменений: пароль сохраняется при правке
            Assert.Contains("Изменение выполнено успешно", await SaveUser(c, id, "org1", 4, 64, 95002, "Петров П.П.", stored));
            // Only the full name changed, and the later login with "p" proves that posting the
            // stored hash back did not replace the password.
            Assert.Equal("Петров П.П.", app.Scalar($"SELECT fullname FROM \"DicUsers\" WHERE id = {id}"));
            var org = app.Browser("org1");
            // A successful login answers with a redirect; the user then logs out so as not to keep
            // an extra session.
            Assert.Equal(HttpStatusCode.Redirect, (await app.LoginAs(org, "org1", "p")).StatusCode);
            await org.GetAsync("/Account/Logout");

            // A GET on the remove action is refused with 405.
            Assert.Equal(HttpStatusCode.MethodNotAllowed, (await c.GetAsync("/Account/User_remove/" + id)).StatusCode); // удаляет только POST с токеном
            Assert.Contains("Удаление выполнено успешно", await App.Page(await App.PostFrom(c, "/Account/Users", "/Account/User_remove/" + id)));
            // Removal deletes the row from DicUsers itself.
            Assert.Equal(0L, app.Scalar($"SELECT count(*) FROM \"DicUsers\" WHERE id = {id}"));
        }

        [Fact]
        public async Task Users_filter_narrows_the_list_and_is_remembered()
        {
            // Inserted directly, with a plain-text password that this test never uses.
            app.Sql("INSERT INTO \"DicUsers\" (username, userpass, fullname, role, region, oiv, executor) VALUES ('flt_org', 'p', 'Фильтров Ф.Ф.', 4, 64, 1, 95002)");
            var c = await Admin();
            // A lowercase search finds the full name "Фильтров", and the role 4 filter leaves out
            // admin.
            var found = await App.Page(await App.Post(c, "/Account/Users", ("User", "фильтров"), ("RoleId", 4)));
            Assert.Contains("<td>flt_org</td>", found);
            Assert.DoesNotContain("<td>admin</td>", found);
            // A later GET of a page keeps the posted filter from the session, so admin is still
            // missing.
            Assert.DoesNotContain("<td>admin</td>", await App.Page(await c.GetAsync("/Account/Users?page=1")));
            // With role 1 selected, the role 4 user drops out.
            Assert.DoesNotContain("<td>flt_org</td>", await App.Page(await App.Post(c, "/Account/Users", ("Name", "flt"), ("RoleId", 1))));
        }

        [Fact]
        public async Task User_edit_shows_back_missing_executor_duplicate_login_and_region()
        {
            var c = await Admin();
            // The count is taken first, to prove that none of the three rejected saves adds a row.
            var count = app.Scalar("SELECT count(*) FROM \"DicUsers\"");
            var page = await SaveUser(c, 0, "org2", 4, 64, "");
            Assert.Contains("Необходимо выбрать организацию исполнителя пользователя для данной роли", page);
            // On error the form is rendered again, not a dialog.
            Assert.Contains("<form", page);
            Assert.Contains("Пользователь с таким логином уже существует", await SaveUser(c, 0, "admin", 1, 64, ""));
            Assert.Contains("Необходимо выбрать регион пользователя", await SaveUser(c, 0, "org3", 4, 0, 95002));
            // The number of users is unchanged after all three rejected saves.
            Assert.Equal(count, app.Scalar("SELECT count(*) FROM \"DicUsers\""));
        }

        [Fact]
        public async Task Admin_filters_sessions_and_removes_another_users_session_only()
        {
            app.Sql("INSERT INTO \"DicUsers\" (username, userpass, fullname, role, region, oiv, executor) VALUES ('orguser', 'p', 'Орг', 4, 64, 1, 95002)");
            // Opens a session for orguser before the admin looks at the session list.
            await app.Login("orguser", "p");
            var c = await Admin();
            var all = await App.Page(await c.GetAsync("/Account/Users_sessions"));
            Assert.Contains("<td>admin</td>", all);
            Assert.Contains("<td>orguser</td>", all);

            // The filter matches regardless of case, so "ORGU" finds orguser.
            var found = await App.Page(await App.Post(c, "/Account/Users_sessions", ("User_name", "ORGU")));
            Assert.Contains("<td>orguser</td>", found);
            Assert.DoesNotContain("<td>admin</td>", found);
            var paged = await App.Page(await c.GetAsync("/Account/Users_sessions?page=1")); // фильтр хранится в сессии
            Assert.DoesNotContain("<td>admin</td>", paged);
            Assert.Contains("<td>orguser</td>", paged);
            // Filtering by last year hides the session opened today.
            var year = await App.Page(await App.Post(c, "/Account/Users_sessions", ("Date", DateTime.Now.AddYears(-1).Year)));
            Assert.DoesNotContain("<td>orguser</td>", year);

            // The session of user id 1, treated here as the admin's own, which the admin may not
            // remove.
            var own = app.Scalar("SELECT \"Id\" FROM \"Users_sessions\" WHERE \"UserId\" = 1");
            // Removing it is reported as a removal error.
            Assert.Contains("Ошибка при удалении", await App.Page(await App.PostFrom(c, "/Account/Users_sessions", "/Account/Users_session_remove/" + own)));
            var other = app.Scalar("SELECT s.\"Id\" FROM \"Users_sessions\" s JOIN \"DicUsers\" u ON u.id = s.\"UserId\" WHERE u.username = 'orguser'");
            Assert.Contains("Удаление выполнено успешно", await App.Page(await App.PostFrom(c, "/Account/Users_sessions", "/Account/Users_session_remove/" + other)));
            // After the removals exactly one of the two users still has a session, the admin.
            Assert.Equal(1L, app.Scalar("SELECT count(*) FROM \"Users_sessions\" s JOIN \"DicUsers\" u ON u.id = s.\"UserId\" WHERE u.username IN ('admin', 'orguser')"));
        }

        [Fact]
        public async Task Sa_sets_lic_users_read_by_next_login_and_others_are_sent_home()
        {
            // Adds the "sa" user and two regional users, the latter of role 2.
            app.Sql(@"INSERT INTO ""DicUsers"" (username, userpass, fullname, role, region) VALUES ('sa', 'sa', 'Суперпользователь', 1, 64),
                ('reg1', 'p', 'Рег1', 2, 64), ('reg2', 'p', 'Рег2', 2, 64)");
            var admin = await Admin();
            var home = await admin.GetAsync("/Props/Index");
            // Only sa may open the properties page; admin is sent to "/".
            Assert.Equal(HttpStatusCode.Redirect, home.StatusCode);
            Assert.Equal("/", home.Headers.Location.OriginalString);

            // sa sees both license properties on the properties page.
            var sa = await app.Login("sa", "sa");
            var props = await App.Page(await sa.GetAsync("/Props/Index"));
            Assert.Contains("lic_users", props);
            Assert.Contains("lic_session_time", props);
            var view = await App.Page(await App.Post(sa, "/Props/Get_prop_view", ("name", "lic_users")));
            Assert.Contains("Set_prop_lic_users", view);
            // The lic_users edit view shows the current limit as 1.
            Assert.Contains("name=\"count\" min=\"0\" value=\"1\"", view);

            await app.Login("reg1", "p");
            // With reg1 signed in and a limit of 1, reg2's login is refused with the limit
            // message.
            Assert.Contains("Ограничение одновременного входа нескольких пользователей!", await App.Page(await app.LoginAs(app.Browser("reg2"), "reg2", "p")));
            // sa raises the limit to 2, and reg2 can then sign in.
            Assert.Equal(HttpStatusCode.OK, (await App.Post(sa, "/Props/Set_prop_lic_users", ("count", 2))).StatusCode);
            await app.Login("reg2", "p");
            // The properties page then reports Count_users as 2.
            Assert.Contains("\"Count_users\":2", await App.Page(await sa.GetAsync("/Props/Index")));
        }
    }
}
