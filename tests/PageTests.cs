/*
 * Drives the reward product page end to end over HTTP. Each test reseeds the MySQL tables, opens
 * the page through a sign-in stub using query-string values, posts the ASP.NET form back the way a
 * browser would, then checks the returned HTML and the stored rows. Browser keeps one HttpClient
 * with a cookie container, so cookies carry over between posts. Html holds the last page, and
 * every helper parses it with regular expressions. Calls must follow the page's cascade of shop,
 * then group, then dept before grid rows exist to tick.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using MySql.Data.MySqlClient;
using Xunit;

// Drives RewardManagementAdd.aspx through the running site (./site.sh test) as a browser does.
public class PageTests
{
    /// <summary>
    /// Used only for seeding and direct checks of stored rows, never by the page under test.
    /// </summary>
    const string Db = "server=127.0.0.1;database=backoffice;uid=backoffice;pwd=backoffice";

    // Shop 1 is the only listed shop; group 10 and depts 100 and 102 are its active ones.
    // Product 1001 is already in reward 5, 1002 is inactive, 1003 deleted; set product 1005 holds 1000.
    static void Seed()
    {
        // The deletes run first so every test starts from the same rows whatever earlier tests
        // stored. Each insert gives values without a column list, so they follow the tables' own
        // column order.
        Sql(@"delete from productlevel; delete from productgroup; delete from productdept; delete from products;
            delete from productcomponent; delete from rewardpointsetting; delete from rewardpointproductsetting;
            insert into productlevel values (1,'Shop A',1,1,0),(2,'Not master',1,0,0),(3,'Deleted',1,1,1),(4,'Not shop',0,1,0);
            insert into productgroup values (10,1,'Drinks',1,0),(11,1,'Off',0,0),(12,1,'Gone',1,1),(13,2,'Other',1,0);
            insert into productdept values (100,10,'Coffee',1,0),(101,10,'Off',0,0),(102,10,'Tea',1,0),(103,10,'Gone',1,1);
            insert into products values (1000,100,'C0','Latte',0,1,0),(1001,100,'C1','Mocha',0,1,0),(1002,100,'C2','Off',0,0,0),
              (1003,100,'C3','Gone',0,1,1),(1004,102,'T4','Green',0,1,0),(1005,102,'S5','Set',2,1,0);
            insert into productcomponent values (1005,1000);
            insert into rewardpointsetting values (5,1,'2000-01-01'),(6,1,'2000-01-01');
            insert into rewardpointproductsetting values (5,1001),(6,1000);");
    }

    /// <summary>
    /// Runs a whole batch and flattens each row into comma-joined text, so a row (7, 1) becomes
    /// "7,1". Statements that return no result set add nothing.
    /// </summary>
    static List<string> Sql(string sql)
    {
        using var conn = new MySqlConnection(Db);
        conn.Open();
        using var reader = new MySqlCommand(sql, conn).ExecuteReader();
        var rows = new List<string>();
        // The outer do/while advances with NextResult, so rows from every statement in a batch are
        // collected, not only the first.
        do while (reader.Read()) rows.Add(string.Join(",", Enumerable.Range(0, reader.FieldCount).Select(i => reader[i].ToString())));
        while (reader.NextResult());
        return rows;
    }

    class Browser
    {
        /// <summary>
        /// The shared cookie container lets cookies set by the sign-in stub go with every later
        /// post.
        /// </summary>
        readonly HttpClient http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });
        public string Html;

        public Browser(string query)
        {
            // HttpClient follows redirects, so Html is whatever page the stub ends on; the first
            // test reads the page labels straight from it.
            Html = http.GetStringAsync("http://127.0.0.1:8080/stubs/SignIn.aspx?" + query).Result;
        }

        /// <summary>
        /// Returns option values in page order, placeholder entries included.
        /// </summary>
        public List<string> Options(string select) =>
            Regex.Matches(Regex.Match(Html, "<select name=\"" + select + "\".*?</select>", RegexOptions.Singleline).Value, "value=\"([^\"]*)\"")
                .Select(m => m.Groups[1].Value).ToList();

        /// <summary>
        /// Takes the cell after each checkbox and sorts the values, so asserts don't depend on grid
        /// row order.
        /// </summary>
        public List<string> Grid() =>
            Regex.Matches(Html, "<td><input [^>]*ckID[^>]*/></td><td>([^<]*)</td>").Select(m => m.Groups[1].Value).OrderBy(v => v).ToList();

        public List<string> Ticked() => Regex.Matches(Html, "name=\"(GvProduct\\$ctl\\d+\\$ckID)\" checked").Select(m => m.Groups[1].Value).ToList();

        /// <summary>
        /// Matches only a box rendered without "checked". The "&lt;" after the ID stops "100" from
        /// matching the row for "1000". Returns a ready form pair with the value "on".
        /// </summary>
        public (string, string) Tick(string productId) =>
            (Regex.Match(Html, "name=\"(GvProduct\\$ctl\\d+\\$ckID)\" /></td><td>" + productId + "<").Groups[1].Value, "on");

        // Posts the form back as a browser would: hidden fields, chosen options, ticked boxes, then the changes.
        public string Post(string target, params (string, string)[] changes)
        {
            // Hidden fields such as view state are HTML-decoded, because the server expects the
            // raw values back.
            var form = Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            foreach (Match s in Regex.Matches(Html, "<select name=\"([^\"]+)\".*?</select>", RegexOptions.Singleline))
            {
                var chosen = Regex.Match(s.Value, "selected=\"selected\" value=\"([^\"]*)\"");
                // Mirrors a browser: the selected option, or else the first one.
                form[s.Groups[1].Value] = (chosen.Success ? chosen : Regex.Match(s.Value, "value=\"([^\"]*)\"")).Groups[1].Value;
            }
            foreach (var box in Ticked()) form[box] = "on";
            // An empty target together with a bntOk entry posts as a button click rather than a
            // dropdown change.
            form["__EVENTTARGET"] = target;
            // Changes are applied last so they override anything read from the page.
            foreach (var (name, value) in changes) form[name] = value;
            var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
            // The form action is relative, so it is resolved under /src/.
            var response = http.PostAsync("http://127.0.0.1:8080/src/" + action, new FormUrlEncodedContent(form)).Result;
            // Stored so the next helper call parses the new page, and returned so tests can look
            // for alert scripts.
            return Html = response.Content.ReadAsStringAsync().Result;
        }

        public Browser ToDept(string dept)
        {
            Post("ddlProductLevel", ("ddlProductLevel", "1"));
            Post("ddlProGroup", ("ddlProGroup", "10"));
            // Each post is needed because the next list is only filled after the previous choice.
            Post("ddlProDept", ("ddlProDept", dept));
            return this;
        }
    }

    [Fact]
    public void OpenShowsLabelsInTheSessionLanguageAndOnlyMasterShops()
    {
        Seed();
        // With no LangID the page shows Thai labels.
        var thai = new Browser("StaffID=7&RewardID=5");
        Assert.Contains("สินค้าที่สามารถทำรายการ การให้แต้มสะสม", thai.Html);
        Assert.Contains("-- กรุณาเลือกประเภท หมวดคลัง --", thai.Html);
        var english = new Browser("StaffID=7&RewardID=5&LangID=1");
        Assert.Contains("Reward Product List", english.Html);
        Assert.Contains("-- Select Shop --", english.Html);
        // Only shop 1 follows the placeholder; the other seeded levels are left out.
        Assert.Equal(new[] { "-1", "1" }, english.Options("ddlProductLevel"));
    }

    [Fact]
    public void ChoosingAShopListsItsActiveGroups()
    {
        Seed();
        var page = new Browser("StaffID=7&RewardID=5&LangID=1");
        page.Post("ddlProductLevel", ("ddlProductLevel", "1"));
        // Groups 11 (inactive), 12 (deleted) and 13 (another shop) are absent.
        Assert.Equal(new[] { "-1", "-2", "10" }, page.Options("ddlProGroup"));
        Assert.Contains("alert('Please select shop.')", page.Post("ddlProductLevel", ("ddlProductLevel", "-1")));
    }

    [Fact]
    public void ChoosingAGroupListsItsActiveDepts()
    {
        Seed();
        var page = new Browser("StaffID=7&RewardID=5&LangID=1");
        page.Post("ddlProductLevel", ("ddlProductLevel", "1"));
        page.Post("ddlProGroup", ("ddlProGroup", "10"));
        Assert.Equal(new[] { "-1", "-2", "100", "102" }, page.Options("ddlProDept"));
        Assert.Contains("alert('Please select product group.')", page.Post("ddlProGroup", ("ddlProGroup", "-1")));
    }

    [Fact]
    public void ChoosingADeptListsProductsNotYetInTheReward()
    {
        Seed();
        var page = new Browser("StaffID=7&RewardID=5&LangID=1").ToDept("100");
        // 1001 is already in reward 5, 1002 is inactive and 1003 is deleted, leaving only 1000 in
        // dept 100.
        Assert.Equal(new[] { "1000" }, page.Grid());
        page.Post("ddlProDept", ("ddlProDept", "-2"));
        // "-2" lists the products of both active depts, set product 1005 included.
        Assert.Equal(new[] { "1000", "1004", "1005" }, page.Grid());
        Assert.Contains("alert('Please select product dept.')", page.Post("ddlProDept", ("ddlProDept", "-1")));
    }

    [Fact]
    public void SelectAllTicksEveryRowAndClearUnticksThem()
    {
        Seed();
        var page = new Browser("StaffID=7&RewardID=5&LangID=1").ToDept("-2");
        page.Post("LinkButtonSelectPro");
        Assert.Equal(3, page.Ticked().Count);
        page.Post("LinkButtonClearPro");
        Assert.Empty(page.Ticked());
    }

    [Fact]
    public void AddStoresTheTickedProductsAndStampsTheReward()
    {
        Seed();
        var page = new Browser("StaffID=7&RewardID=5&LangID=1").ToDept("-2");
        // With nothing ticked the page only alerts, and reward 5 keeps its one seeded product.
        Assert.Contains("alert('Please select data or click cancel.')", page.Post("", ("bntOk", "Add Product")));
        Assert.Equal(new[] { "1001" }, Sql("select ProductID from rewardpointproductsetting where RewardSettingID = 5"));

        Assert.Contains("alert('Add Success.');location.replace('RewardManagementAdd.aspx');",
            page.Post("", ("bntOk", "Add Product"), page.Tick("1000"), page.Tick("1004")));
        Assert.Equal(new[] { "1000", "1001", "1004" }, Sql("select ProductID from rewardpointproductsetting where RewardSettingID = 5 order by ProductID"));
        // Reward 5 is stamped with staff 7 and a newer date, while reward 6 keeps its seeded
        // values.
        Assert.Equal(new[] { "7,1", "1,0" }, Sql("select UpdateBy, UpdateDate > '2000-01-01' from rewardpointsetting order by RewardSettingID"));

        // With New=1, a successful add redirects to the branch page for the same reward.
        var branch = new Browser("StaffID=7&RewardID=6&LangID=1&New=1").ToDept("-2");
        Assert.Contains("location.replace('RewardManagementSetBranch.aspx?KeyID=6');",
            branch.Post("", ("bntOk", "Add Product"), branch.Tick("1001")));

        // The stub is given a failing statement through "sql" so that the save reports an error.
        var failing = new Browser("StaffID=7&RewardID=6&LangID=1&sql=" + WebUtility.UrlEncode("select * from nosuchtable")).ToDept("-2");
        Assert.Contains("alert('Cannot save data. Error ", failing.Post("", ("bntOk", "Add Product"), failing.Tick("1004")));
        // Reward 6 is expected to hold 1000 from the seed, 1001 from the branch post and 1004 from
        // this post.
        Assert.Equal(new[] { "1000", "1001", "1004" }, Sql("select ProductID from rewardpointproductsetting where RewardSettingID = 6 order by ProductID"));
    }
}
