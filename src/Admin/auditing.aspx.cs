/*
 * Either lists unaudited entries (InfoState=0) twenty per page, or audits the entry whose id is in
 * 'c' and redirects back. Page_Load fills the shared table field, and PageBin wraps its view in
 * the PagedDataSource, builds the summary text and navigation links, and binds the repeater. Any
 * exception sends the user to error.html.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

public partial class Admin_Auditing : System.Web.UI.Page
{
    public DataTable table;
    public string pagestrshow = "";
    public Info fo=new Info();
    public PagedDataSource pa = new PagedDataSource();

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null){Response.Redirect("login.aspx", false); return;}

        SysClass ctrl = new SysClass();
        // Without 'c' the page lists entries, and with it the id is passed to InfoAuditing, so a
        // non-numeric value throws a FormatException.
        if (Request.QueryString["c"] == null)
        {
            table = ctrl.WheretoTable("[027_InfoList]", "InfoState=0",true);
            PageBin();
        }
        else
        {
            ctrl.InfoAuditing(Convert.ToInt32(Request.QueryString["c"]));
            Response.Redirect("index/out.aspx?msg=成功的审核了一条信息!&url=auditing.aspx");
        }
    }
    public void PageBin()
    {
        try
        {
            int currentpage;
            string parameter = "?page=";
            pa.DataSource = table.DefaultView;
            pa.AllowPaging = true;
            pa.PageSize = 20;                                          //每页显示多少条数据
            if (Request.QueryString["page"] != null)
            {
                currentpage = Convert.ToInt32(Request.QueryString["page"]);
                pagestrshow = table.Rows.Count + "条信息,共<b>" + pa.PageCount + "</b>页 当前第<b>" + Request.QueryString["page"] + "</b>页";
            }
            else
            {
                currentpage = 1;
                pagestrshow = table.Rows.Count + "条信息,共<b>" + pa.PageCount + "</b>页 当前第<b>1</b>页";
            }

            // Query page numbers start at 1 but CurrentPageIndex starts at 0; for example, page=3
            // sets index 2, and the previous and next links point to 2 and 4.
            pa.CurrentPageIndex = currentpage - 1;
            // First and previous links are set only off the first page, and next and last links
            // only off the last page.
            if (pa.IsFirstPage == false)
            {
                HyperLink1.NavigateUrl = Request.CurrentExecutionFilePath + parameter + Convert.ToString(1);
            }
            if (pa.IsFirstPage == false)
            {
                HyperLink2.NavigateUrl = Request.CurrentExecutionFilePath + parameter + Convert.ToString(currentpage - 1);
            }
            if (pa.IsLastPage == false)
            {
                HyperLink3.NavigateUrl = Request.CurrentExecutionFilePath + parameter + Convert.ToString(currentpage + 1);
            }
            if (pa.IsLastPage == false)
            {
                HyperLink4.NavigateUrl = Request.CurrentExecutionFilePath + parameter + Convert.ToString(pa.PageCount);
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
