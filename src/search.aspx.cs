/*
 * Lists the listings that match the search query value, 20 per page. Spaces are removed from the
 * keyword before Info.SearchInfo runs. A missing keyword throws and falls back to the 30 newest
 * listings. Either way the five rows first by InfoTOP and the 20 most clicked are loaded, and
 * PageBin binds the current page to Repeater1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class search : System.Web.UI.Page
{
    public DataTable ListTable;
    public DataTable TopTable;
    public DataTable HotTable;
    public string Value;//判断是否为地区列表模式
    public string address="";//导航
    public Info read;//调用类Info
    public int arry;//获得栏目的参数
    public int pagecount;//当前页码
    PagedDataSource pa = new PagedDataSource();
    public string pagestrshow = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ListTable = new DataTable();
            HotTable = new DataTable();
            read = new Info();
            try
            {
                // With no search parameter ToString throws, so Value stays null and the catch
                // supplies the general list.
                Value = Request.QueryString["search"].ToString();
                Value = Value.Replace(" ", "");//去掉中间空格
                // The keyword is HTML-encoded because address itself carries markup.
                address = "关键字&nbsp;<font color=red>" + HttpUtility.HtmlEncode(Value)+"</font>&nbsp;搜索结果";
                ListTable = read.SearchInfo(Value);//传入关键字
            }
            catch (Exception)
            {
                address = "信息列表";
                ListTable = read.NewInfo(30, -1, -1, -1, "order by [Id] desc");
            }
            finally
            {
                // Unlike list.aspx, this top block takes the first five rows ordered by InfoTOP,
                // not only the rows with InfoTOP=1.
                TopTable = read.NewInfo(5, -1, -1, -1, "order by [InfoTOP] desc");
                HotTable = read.NewInfo(20, -1, -1, -1, "order by [InfoClick] desc");
                PageBin();
            }
        }
    }
    public void PageBin()
    {
        // A null Value means the fallback list, so its links carry only page. Otherwise the
        // stripped keyword is URL-encoded, so a search for 'a b' pages with ?search=ab&page=.
        string Purl = Value == null ? "?page=" : "?search=" + HttpUtility.UrlEncode(Value) + "&page=";//分页参数
        try
        {
            pa.DataSource = ListTable.DefaultView;
            pa.AllowPaging = true;
            pa.PageSize = 20;//每页20行
            if (Request.QueryString["page"] != null)
            {
                // A non-numeric page throws, and the catch sends the browser to error.html.
                pagecount = Convert.ToInt32(Request.QueryString["page"]);
                pagestrshow = "共<b>" + pa.PageCount + "</b>页 当前第<b>" + Request.QueryString["page"] + "</b>页";
            }
            else
            {
                pagecount = 1;
                pagestrshow = "共<b>" + pa.PageCount + "</b>页 当前第<b>1</b>页";
            }
            // The index is zero-based. For example, 50 rows make 3 pages, and page=3 is the last
            // one, so only the first and previous links are set.
            pa.CurrentPageIndex = pagecount - 1; //当前页数
            if (!pa.IsFirstPage)//第一页
            {
                HyperLink1.NavigateUrl = Request.CurrentExecutionFilePath + Purl + Convert.ToString(1);
            }
            if (!pa.IsFirstPage)//向前一页
            {
                HyperLink2.NavigateUrl = Request.CurrentExecutionFilePath + Purl + Convert.ToString(pagecount - 1);
            }
            if (!pa.IsLastPage)//向后一页
            {
                HyperLink3.NavigateUrl = Request.CurrentExecutionFilePath  + Purl + Convert.ToString(pagecount + 1);
            }
            if (!pa.IsLastPage)//最后一页
            {
                HyperLink4.NavigateUrl = Request.CurrentExecutionFilePath  + Purl + Convert.ToString(pa.PageCount);
            }
            Repeater1.DataSource = pa;
            Repeater1.DataBind();
        }
        catch (Exception)
        {
            Response.Redirect("error.html");
        }
    }
}
