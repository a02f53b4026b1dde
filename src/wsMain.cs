/*
 * Serves ASMX web methods that each return a JSON string made with JavaScriptSerializer, and
 * return a serialized mError instead of throwing when something fails. The read methods query the
 * LINQ to SQL context for active items, categories, states, countries and a member's carts.
 * SaveCart writes a cart header and its lines inside one transaction. GetMember checks credentials
 * against a separate data context. The helper classes below shape the output: appCategoriesTree
 * builds the nested category tree, and appItem gathers one item with its included and related
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Configuration;
using System.Web.Http;
using System.Web.Http.Cors;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


[EnableCorsAttribute("*", "*", "*")]
[WebService(Namespace = "http://market.example/")]
[WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
[System.Web.Script.Services.ScriptService]
public class wsMain : System.Web.Services.WebService
{
    /// <summary>
    /// Only GetItems uses this shared context; the other query methods that need one create a local
    /// context that hides this field.
    /// </summary>
    dcMarketDataContext dc = new dcMarketDataContext();
    
    public wsMain () {
    }

    [EnableCors(origins: "*", headers: "*", methods: "*")]
    [WebMethod(EnableSession = true)]
    public string GetItems()
    {
        string ret = "";
        try
        {
            // Active is nullable, so this keeps only rows set exactly to true; rows with null or
            // false are left out.
            var i = dc.Items.Where(it => it.Active == true).ToList();
            var js = new JavaScriptSerializer().Serialize(i);
            ret = js.ToString();
        }
        catch (Exception e)
        {
            mError m = new mError(e.Message);
            ret = m.GetJson();
        }
        return ret;
    }

    [EnableCors(origins: "*", headers: "*", methods: "*")]
    [WebMethod(EnableSession = true)]
    public string GetItemData(string itemID )
    {
        string ret = "";
        try
        {
            // A non-numeric id throws here and comes back as mError JSON; a missing item makes
            // appItem's First() throw, with the same result.
            appItem c = new appItem(Convert.ToInt32(itemID));
            ret = c.GetJson();
        }
        catch (Exception e)
        {
            mError m = new mError(e.Message);
            ret = m.GetJson();
        }
        return ret;
    }
    [WebMethod(EnableSession = true)]
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public string GetCategories()
    {
        string ret = "";
        try
        {
            // All queries run in the constructor; GetJson only serializes the tree it already
            // built.
            appCategoriesTree c = new appCategoriesTree();
            ret = c.GetJson();
        }
        catch (Exception e)
        {
            mError m = new mError(e.Message);
            ret = m.GetJson();
        }
        return ret;
    }

    
    [WebMethod(EnableSession = true)]
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public string GetStates()
    {
        string ret = "";
        try
        {
            dcMarketDataContext dc = new dcMarketDataContext();
            var lst = dc.States.Select(st => st).ToList();
            var js = new JavaScriptSerializer().Serialize(lst);
            ret = js.ToString();
        }
        catch(Exception e)
        {
            mError m = new mError(e.Message);
            ret = m.GetJson();
        }
        return ret;
    }

    [EnableCors(origins: "*", headers: "*", methods: "*")]
    [WebMethod(EnableSession = true)]
    public string GetCountries()
    {
        string ret = "";
        try
        {
            dcMarketDataContext dc = new dcMarketDataContext();
            var lst = dc.Countries.Select(st => st).ToList();
            var js = new JavaScriptSerializer().Serialize(lst);
            ret = js.ToString();
        }
        catch (Exception e)
        {
            mError m = new mError(e.Message);
            ret = m.GetJson();
        }
        return ret;
    }



    [EnableCors(origins: "*", headers: "*", methods: "*")]
    [WebMethod(EnableSession = true)]
    public string GetMemberCarts(string MemberID)
    {
        string ret = "";
        try
        {
            // A non-numeric MemberID throws before any query and is returned as mError JSON.
            int mid = Convert.ToInt32(MemberID);
            dcMarketDataContext dc = new dcMarketDataContext();
            List<mOrder> lst = new List<mOrder>();
            List<Purchasing> Carts = dc.Purchasings.Where(st => st.MemberID == mid).ToList();
            foreach(Purchasing cart in Carts)
            {
                // A cart whose line lookup fails is skipped, so the other carts are still
                // returned.
                try
                {
                    mOrder c = new mOrder();
                    c.Cart = cart;
                    // Runs one vOrderItems query per cart, matched on PurchId.
                    c.OrderItems = dc.vOrderItems.Where(st => st.PurchId == cart.Id).ToList();
                    lst.Add(c);
                }catch { };
            }
            var js = new JavaScriptSerializer().Serialize(lst);
            ret = js.ToString();
        }
        catch (Exception e)
        {
            mError m = new mError(e.Message);
            ret = m.GetJson();
        }
        return ret;
    }



    [WebMethod(EnableSession = true)]
    [EnableCors(origins: "*", headers: "*", methods: "*")]
    public string SaveCart(string mId, string cartData)
    {
        string ret = "";
        dcMarketDataContext dc = new dcMarketDataContext();
        try
        {
            int mem_id = Convert.ToInt32(mId);
            // With the connection opened and Transaction set, both SubmitChanges calls run in the
            // same transaction; if anything throws before Commit, nothing is committed and finally
            // disposes the context.
            dc.Connection.Open();
            dc.Transaction = dc.Connection.BeginTransaction();
            mOrderToAdd order = JsonConvert.DeserializeObject<mOrderToAdd>(cartData);
            Purchasing pu = order.Cart;
            // The member id from the parameter replaces any MemberID sent in the cart JSON.
            pu.MemberID = mem_id;
            dc.Purchasings.InsertOnSubmit(pu);
            // This first submit makes the database generate the identity, which AutoSync copies
            // into pu.Id; for example, if the insert gets Id 57, every line below gets PurchId 57.
            dc.SubmitChanges();

            List<PurchasingItem> pus = order.CartItems;
            foreach (PurchasingItem p in pus)
            {
                p.PurchId = pu.Id;
                dc.PurchasingItems.InsertOnSubmit(p);
            }
            dc.SubmitChanges();
            dc.Transaction.Commit();
            // On success the result is the bare cart Id, not a JSON object, so callers can tell it
            // apart from the error JSON.
            ret = pu.Id.ToString();
        }catch (Exception e)
        {
            mError m = new mError(e.Message);
            ret = m.GetJson();
        }
        finally
        {
            dc.Dispose();
        }
        return ret;
    }

    [EnableCors(origins: "*", headers: "*", methods: "*")]
    [WebMethod(EnableSession = true)]
    public string GetMember(string user, string pass)
    {
        string ret = "";
        tMember mem = new tMember();
        dcTorvodexDataContext dc = new dcTorvodexDataContext();
        try
        {
            // The email is compared without case and the password exactly; when there is no match,
            // First() throws, the empty catch swallows it, and the caller gets Access denied.
            var mm = dc.tMembers.Where(m => m.email.ToLower() == user.ToLower() && m.password == pass).First();
            // Only members with admin_level above 0 and member_id above -1 are returned; the
            // password is masked before serializing, and nothing is submitted, so the mask is not
            // saved.
            if (mm.admin_level > 0 && mm.member_id > -1)
            {
                mem = mm;
                mem.password = "********";
                var js = new JavaScriptSerializer().Serialize(mem);
                ret = js.ToString();
            }
        }
        catch
        {
        }
        // An empty ret covers all three failures: no match, an exception, or the level check
        // failing.
        if (ret.Length == 0)
        {
            mError m = new mError("Access denied");
            ret = m.GetJson();
        }
        return ret.ToString();
    }



}

//Clases and objects
public class mItem
{
    public mItem()
    {

    }

    public Item Info { get; set; }
    public List<Item> Included { get; set; }
    public List<Item> Related { get; set; }
}

/// <summary>
/// Serializes to a single Error property holding the message.
/// </summary>
public class mError
{
    public mError(string error)
    {
        Error = error;
    }

    public string Error { get; set; }

    public string GetJson()
    {
        return new JavaScriptSerializer().Serialize(this);
    }
}

/// <summary>
/// Node of the category tree; parent is -1 for roots, and children is an empty list for leaves.
/// </summary>
public class mCategory
{
    public int Id { get; set; }
    public int parent { get; set; }
    public string name { get; set; }
    public int sort { get; set; }
    public List<mCategory> children { get; set; }
}

public class mOrder
{
    public Purchasing Cart { get; set; }
    public List<vOrderItem> OrderItems { get; set; }
}

public class mOrderToAdd
{
    public Purchasing Cart { get; set; }
    public List<PurchasingItem> CartItems { get; set; }
}

public class appCategoriesTree
{
    private dcMarketDataContext dc;
    private List<mCategory> list;

    public appCategoriesTree()
    {
        dc = new dcMarketDataContext();
        list = new List<mCategory>();
        // Passing -1 makes GetCategoryChildren select the root categories, those with a null
        // ParentId.
        list = GetCategoryChildren(list, -1, 0);
    }

    public string GetJson()
    {
        string ret = "";
        try
        {
            var js = new JavaScriptSerializer().Serialize(list);
            ret = js.ToString();
        }catch { }
        return ret;
    }

    /// <summary>
    /// Fetches the categories under parentID, ordered by Sort and skipping rows with a null name,
    /// then recurses into each node. For example, roots A(1) and B(2), with C under A, give
    /// [A{children:[C{children:[]}]}, B{children:[]}]. An exception makes that subtree an empty
    /// list.
    /// </summary>
    public List<mCategory> GetCategoryChildren(List<mCategory> list, int parentID, int level) {
        List<mCategory> obj = new List<mCategory>();
        try {

            List <Category> Children = new List<Category>();
            if (parentID < 0)
                Children = dc.Categories.Where(it => it.ParentId == null && it.Category1 != null).OrderBy(it => it.Sort).ToList();
            else
                Children = dc.Categories.Where(it => it.ParentId == parentID && it.Category1 != null).OrderBy(it => it.Sort).ToList();

            
                if (Children.Count > 0)
                {
                    List<mCategory> nodes = Children.AsEnumerable()
                        .Select(o => new mCategory { Id = o.Id, parent = o.ParentId == null ? -1 : o.ParentId.Value, name = o.Category1, sort = o.Sort ?? 0 }).ToList();
                    obj = nodes;
                    foreach (mCategory node in nodes)
                    {
                        node.children = GetCategoryChildren(node.children, node.Id, level + 1);
                    }
                }
            
        }catch { }
        return obj;
    }
}

public class appItem
{
    private dcMarketDataContext dc;
    private mItem item;

    public appItem(int itemID)
    {
        dc = new dcMarketDataContext();
        item = new mItem();
        // First() throws when no item has this id, and GetItemData turns that into mError JSON.
        item.Info = dc.Items.Where(it => it.Id == itemID).First();
        // The inner join replaces each link row with the full Item it points to; a link to an id
        // not in Items drops out.
        item.Included = dc.Includeds.Where(it => it.ItemId == itemID).Join(dc.Items, it => it.IncludedId, o => o.Id, (it, o) => o).ToList();
        item.Related = dc.Relateds.Where(it => it.ItemId == itemID).Join(dc.Items, it => it.RelatedId, o => o.Id, (it, o) => o).ToList();
    }

    public string GetJson()
    {
        return new JavaScriptSerializer().Serialize(item);
    }
}
