/*
 * Each test gets a new wsMainTests instance, so the constructor gives it a new database: it makes
 * a folder named by a new Guid under the temp path, points the AppDomain's DataDirectory at it,
 * and runs the TorvodexMarket.sql script through a dcMarketDataContext. It then makes the wsMain
 * under test. Tests insert rows through new data contexts with Insert, call one web method, parse
 * its JSON with Newtonsoft.Json, and check fields by name with Names. GetMember is the only method
 * checked through dcTorvodexDataContext's tMembers.
 */
using System;
using System.Data.Linq;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

// Each test runs the web methods of wsMain on a fresh database made from the schema, through src/Web.config.
public class wsMainTests
{
    private readonly wsMain ws;

    public wsMainTests()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        // This must be set before the data context runs the schema script, so the script and the
        // web methods work under this test's folder.
        AppDomain.CurrentDomain.SetData("DataDirectory", dir);
        new dcMarketDataContext().ExecuteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TorvodexMarket.sql")));
        ws = new wsMain();
    }

    /// <summary>
    /// Queues every row and writes them in one SubmitChanges. Later tests read ids such as tea.Id
    /// right after this returns, and insert parents before the rows that refer to them.
    /// </summary>
    private static void Insert<T>(DataContext dc, params T[] rows) where T : class
    {
        dc.GetTable<T>().InsertAllOnSubmit(rows);
        dc.SubmitChanges();
    }

    /// <summary>
    /// Takes one property from each element; name defaults to "Name", while GetCategories answers
    /// in lower case. A missing property gives null in the array.
    /// </summary>
    private static string[] Names(JToken list, string name = "Name")
    {
        return list.Select(it => (string)it[name]).ToArray();
    }

    [Fact]
    public void GetItems_lists_the_active_items()
    {
        // Cup is inactive, so only Tea and Pot come back, in insert order. Pot has no price set,
        // so only Tea's 2.5 is checked.
        Insert(new dcMarketDataContext(), new Item { Name = "Tea", Price = 2.5m, Active = true }, new Item { Name = "Cup", Active = false }, new Item { Name = "Pot", Active = true });

        JArray items = JArray.Parse(ws.GetItems());

        Assert.Equal(new[] { "Tea", "Pot" }, Names(items));
        Assert.Equal(2.5m, (decimal)items[0]["Price"]);
    }

    [Fact]
    public void GetItemData_gives_the_item_with_its_included_and_related_items()
    {
        Item tea = new Item { Name = "Tea" }, cup = new Item { Name = "Cup" }, pot = new Item { Name = "Pot" }, spoon = new Item { Name = "Spoon" };
        Insert(new dcMarketDataContext(), tea, cup, pot, spoon);
        // Pot's included Spoon is a row for another item, so Included must hold only Cup, which
        // was included for Tea.
        Insert(new dcMarketDataContext(), new Included { ItemId = tea.Id, IncludedId = cup.Id }, new Included { ItemId = pot.Id, IncludedId = spoon.Id });
        Insert(new dcMarketDataContext(), new Related { ItemId = tea.Id, RelatedId = pot.Id }, new Related { ItemId = tea.Id, RelatedId = spoon.Id });

        JObject item = JObject.Parse(ws.GetItemData(tea.Id.ToString()));

        Assert.Equal("Tea", (string)item["Info"]["Name"]);
        Assert.Equal(new[] { "Cup" }, Names(item["Included"]));
        Assert.Equal(new[] { "Pot", "Spoon" }, Names(item["Related"]));
    }

    [Fact]
    public void GetItemData_answers_an_error_for_an_id_that_is_not_a_number_or_not_there()
    {
        // "tea" fails as a number, and no item with id 9 exists here because this test inserts
        // nothing; both must give a non-empty Error.
        Assert.NotEmpty((string)JObject.Parse(ws.GetItemData("tea"))["Error"]);
        Assert.NotEmpty((string)JObject.Parse(ws.GetItemData("9"))["Error"]);
    }

    [Fact]
    public void GetCategories_gives_the_named_roots_by_sort_with_their_children()
    {
        Category drinks = new Category { Category1 = "Drinks", Sort = 2 };
        // The third root has no name, so it is left out. Food with Sort 1 comes before Drinks with
        // Sort 2, and roots carry parent -1.
        Insert(new dcMarketDataContext(), drinks, new Category { Category1 = "Food", Sort = 1 }, new Category { Sort = 0 });
        Insert(new dcMarketDataContext(), new Category { ParentId = drinks.Id, Category1 = "Tea", Sort = 1 }, new Category { ParentId = drinks.Id, Category1 = "Milk" });

        JArray roots = JArray.Parse(ws.GetCategories());

        Assert.Equal(new[] { "Food", "Drinks" }, Names(roots, "name"));
        Assert.Equal(-1, (int)roots[1]["parent"]);
        // Milk has no Sort set, so it comes ahead of Tea with Sort 1.
        Assert.Equal(new[] { "Milk", "Tea" }, Names(roots[1]["children"], "name"));
        Assert.Equal(drinks.Id, (int)roots[1]["children"][0]["parent"]);
    }

    [Fact]
    public void GetStates_lists_the_states()
    {
        Insert(new dcMarketDataContext(), new State { Name = "Ohio" }, new State { Name = "Utah" });

        Assert.Equal(new[] { "Ohio", "Utah" }, Names(JArray.Parse(ws.GetStates())));
    }

    [Fact]
    public void GetCountries_lists_the_countries()
    {
        Insert(new dcMarketDataContext(), new Country { Name = "Chile" }, new Country { Name = "Peru" });

        Assert.Equal(new[] { "Chile", "Peru" }, Names(JArray.Parse(ws.GetCountries())));
    }

    [Fact]
    public void SaveCart_stores_the_cart_and_its_items_under_the_member()
    {
        // A cart with no CartItems must answer an Error. The Single below also shows that this
        // call stored no cart.
        Assert.NotEmpty((string)JObject.Parse(ws.SaveCart("7", "{\"Cart\":{}}"))["Error"]);
        string id = ws.SaveCart("7", "{\"Cart\":{},\"CartItems\":[{\"ItemId\":3,\"Quantity\":2},{\"ItemId\":5,\"Quantity\":1}]}");

        dcMarketDataContext dc = new dcMarketDataContext();
        Purchasing cart = dc.Purchasings.Single();
        Assert.Equal(cart.Id.ToString(), id);
        Assert.Equal(7, cart.MemberID);
        // ToList brings the rows into memory before the strings are built, giving for example
        // "3x2" for item 3 with quantity 2.
        Assert.Equal(new[] { "3x2", "5x1" }, dc.PurchasingItems.Where(p => p.PurchId == cart.Id).ToList().Select(p => p.ItemId + "x" + p.Quantity));
    }

    [Fact]
    public void GetMemberCarts_gives_the_members_carts_with_their_items()
    {
        Item tea = new Item { Name = "Tea" }, cup = new Item { Name = "Cup" };
        Purchasing mine = new Purchasing { MemberID = 7 }, other = new Purchasing { MemberID = 8 };
        Insert(new dcMarketDataContext(), tea, cup);
        Insert(new dcMarketDataContext(), mine, other);
        // Member 8's Cup with quantity 4 belongs to the other cart, so it must not show in member
        // 7's answer.
        Insert(new dcMarketDataContext(), new PurchasingItem { PurchId = mine.Id, ItemId = tea.Id, Quantity = 2 }, new PurchasingItem { PurchId = mine.Id, ItemId = cup.Id, Quantity = 1 }, new PurchasingItem { PurchId = other.Id, ItemId = cup.Id, Quantity = 4 });

        JToken cart = JArray.Parse(ws.GetMemberCarts("7")).Single();

        Assert.Equal(mine.Id, (int)cart["Cart"]["Id"]);
        Assert.Equal(new[] { "Tea:2", "Cup:1" }, cart["OrderItems"].Select(o => o["Name"] + ":" + o["Quantity"]));
    }

    [Fact]
    public void GetMember_lets_an_admin_in_and_denies_a_wrong_password_or_a_non_admin()
    {
        Insert(new dcTorvodexDataContext(), new tMember { email = "Ann@Market.example", password = "secret", admin_level = 1 }, new tMember { email = "bob@market.example", password = "pw", admin_level = 0 });

        // The email differs from the stored one only in case and must still match. The answer
        // masks the password as eight asterisks.
        JObject member = JObject.Parse(ws.GetMember("ann@market.EXAMPLE", "secret"));

        Assert.Equal("Ann@Market.example", (string)member["email"]);
        Assert.Equal("********", (string)member["password"]);
        Assert.Equal("{\"Error\":\"Access denied\"}", ws.GetMember("ann@market.example", "wrong"));
        // Bob's password is right, but admin_level 0 gets the same denial as a wrong password.
        Assert.Equal("{\"Error\":\"Access denied\"}", ws.GetMember("bob@market.example", "pw"));
    }
}
