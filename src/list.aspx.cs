/*
 * Shows a paged listing filtered by the t query value: a menu id and a class id, optionally
 * followed by a location id, separated by commas. Page_Load parses t, builds the breadcrumb in
 * address, and fills ListTable (newest first) and HotTable (most clicked) at the matching filter
 * level. It falls back to an unfiltered list when parsing fails. PageBin then binds ListTable 20
 * rows per page to Repeater1 and sets the four navigation links, rebuilding t from Menu, Class and
 * Local.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class list : System.Web.UI.Page
{
    public int Menu = -1;
    public int Class = -1;
    public int Local = -1;
    public DataTable ListTable;
    public DataTable TopTable;
    public DataTable HotTable;
    public int partCount;//获得栏目的参数
    public int pagecount;//当前页码
    public string address;//导航
    public string Value;//判断是否为地区列表模式
    public string pagestrshow;
    public Info read;//调用类Info
    PagedDataSource pa = new PagedDataSource();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request.QueryString["t"] != null)
        {
            // An empty t goes to the home page, and that redirect ends the request.
            if(Request.QueryString["t"] == "")
            {
                Response.Redirect("default.aspx");
            }
            ListTable = new DataTable();
            HotTable = new DataTable();
            read = new Info();
            SysClass get = new SysClass();
            try
            {
                Value = Request.QueryString["t"].ToString();
                string[] parts = Value.Split(',');////[核心功能]判断是否属于大类，本地列表
                // Any count other than two is read as three parts. 't=3' alone throws on parts[2]
                // and falls to the catch; parts beyond the third are ignored.
                if (parts.Length == 2)
                {
                    partCount = 2;
                    Menu = Convert.ToInt32(parts[0]);
                    Class = Convert.ToInt32(parts[1]);
                }
                else
                {
                    partCount = 3;
                    Menu = Convert.ToInt32(parts[0]);
                    Class = Convert.ToInt32(parts[1]);
                    Local = Convert.ToInt32(parts[2]);
                }
                // Local picks the most specific level, and Class -1 with no location means the
                // whole menu. For t=3,5 the breadcrumb links back to list.aspx?t=3,-1 and then
                // names class 5.
                if(Local==-1)
                {
                    if (Class == -1)
                    {
                        address += read.MenuStr(Menu);
                        ListTable = read.NewInfo(30, Menu, -1, -1, "order by [Id] desc");
                        HotTable = read.NewInfo(20, Menu, -1, -1, "order by [InfoClick] desc");
                    }
                    else
                    {
                        address += "<a href=list.aspx?t=" + Menu + ",-1>" + read.MenuStr(Menu) + "</a> >> " +read.ClassStr(Class,Menu) ;
                        ListTable = read.NewInfo(30, Menu, Class, -1, "order by [Id] desc");
                        HotTable = read.NewInfo(20, Menu, Class, -1, "order by [InfoClick] desc");
                    }
                }
                else
                {
                    address += "<a href=list.aspx?t=" + Menu + ",-1>" + read.MenuStr(Menu) + "</a> >> "+"<a href=list.aspx?t="+Menu+","+Class+">"+read.ClassStr(Class,Menu)+"</a> >> 地区:" + read.LocalStr(Local) + "</a>";
                    ListTable = read.NewInfo(30, Menu, Class, Local, "order by [Id] desc");
                    HotTable = read.NewInfo(20, Menu, Class, Local, "order by [InfoClick] desc");
                }
            }
            catch (Exception)
            {
                // partCount is set before any conversion, so PageBin's links carry whatever ids
                // were parsed and -1 for the rest. For example, t=x,y yields ?t=-1,-1&page=.
                address = "信息列表";
                ListTable = read.NewInfo(30, -1, -1, -1, "order by [Id] desc");
                HotTable = read.NewInfo(20, -1, -1, -1, "order by [InfoClick] desc");
            }
            finally
            {
                // Runs on both paths, so the pinned list and paging are produced even after a
                // parse failure.
                TopTable = get.WheretoTable("[027_InfoList]", "InfoTOP=1", true);
                PageBin();
            }
        }
        else
        {
            // Postbacks and requests without t both go to the home page.
            Response.Redirect("default.aspx");
        }
        
    }
    /// <summary>
    /// Must run after ListTable and the ids are set. Purl reproduces the incoming two- or
    /// three-part form of t, so paging keeps the same filter.
    /// </summary>
    public void PageBin()
    {
        string Purl = "";
        if (partCount == 2)//最核心的部分，拼接分页地址
        {
            Purl = "?t=" + Menu + "," + Class + "&page=";
        }
        else
        {
            Purl = "?t=" + Menu + "," + Class + "," + Local + "&page=";
        }
        try
        {
            pa.DataSource = ListTable.DefaultView;
            pa.AllowPaging = true;
            pa.PageSize = 20;//每页20行
            if (Request.QueryString["page"] != null)
            {
                // A non-numeric page throws and ends at error.html.
                pagecount = Convert.ToInt32(Request.QueryString["page"]);
                pagestrshow = "共&nbsp;<b>" + pa.PageCount + "</b>&nbsp;页 当前第&nbsp;<b>" + Request.QueryString["page"] + "</b>&nbsp;页";
            }
            else
            {
                pagecount = 1;
                pagestrshow = "共&nbsp;<b>" + pa.PageCount + "</b>&nbsp;页 当前第&nbsp;<b>1</b>&nbsp;页";
            }
            // PagedDataSource is zero-based. With 45 rows and page=2 the index is 1 of 3 pages, so
            // first and previous point to page 1, and next and last point to page 3.
            pa.CurrentPageIndex = pagecount - 1; //当前页数
            // Links are only assigned away from the ends; on the first or last page they keep
            // whatever NavigateUrl the markup gives them.
            if (!pa.IsFirstPage)//第一页
            {
                HyperLink1.NavigateUrl = Request.CurrentExecutionFilePath.ToString() + Purl + Convert.ToString(1);
            }
            if (!pa.IsFirstPage)//向前一页
            {
                HyperLink2.NavigateUrl = Request.CurrentExecutionFilePath.ToString() + Purl + Convert.ToString(pagecount - 1);
            }
            if (!pa.IsLastPage)//向后一页
            {
                HyperLink3.NavigateUrl = Request.CurrentExecutionFilePath.ToString() + Purl + Convert.ToString(pagecount + 1);
            }
            if (!pa.IsLastPage)//最后一页
            {
                HyperLink4.NavigateUrl = Request.CurrentExecutionFilePath.ToString() + Purl + Convert.ToString(pa.PageCount);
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
