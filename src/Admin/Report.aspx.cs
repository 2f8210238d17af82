/*
 * Lists the rows of the 027_InfoReport table for a logged-in admin, twenty per page, and loads
 * them only on non-postback requests. Page_Load checks the ADMIN session entry, reads the table
 * through SysClass.TableNameToDataTable and hands it to PageBin. PageBin builds the summary text,
 * sets the current page from the page query value and binds the repeater. The paging links point
 * back at this page with a page value, so each page change is a fresh GET that passes the
 * IsPostBack check.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_Report : System.Web.UI.Page
{
    public PagedDataSource pa = new PagedDataSource();
    public string pagestrshow = "";
    public Info fo = new Info();
    public DataTable table;

    protected Repeater Repeater1;
    protected HyperLink HyperLink1;
    protected HyperLink HyperLink2;
    protected HyperLink HyperLink3;
    protected HyperLink HyperLink4;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null)
        {
            Response.Redirect("login.aspx", false);
            return;
        }
        if (!IsPostBack)
        {
            SysClass sys = new SysClass();

            table = sys.TableNameToDataTable("[027_InfoReport]", true);
            PageBin(table);
        }
    }
    /// <summary>
    /// The parameter hides the table field of the same name, so PageBin works only on the table it
    /// is given.
    /// </summary>
    public void PageBin(DataTable table)
    {
        try
        {
            int pageI;//当前页数
            string lianjieview = "?page=";
            pa.DataSource = table.DefaultView;
            pa.AllowPaging = true;
            pa.PageSize = 20;

            if (Request.QueryString["page"] != null)
            {
                pageI = Convert.ToInt32(Request.QueryString["page"]);
                pagestrshow = table.Rows.Count + "条信息,共<b>" + pa.PageCount + "</b>页 当前第<b>" + Request.QueryString["page"] + "</b>页";
            }
            else //显示第一页
            {
                pageI = 1;
                pagestrshow = table.Rows.Count + "条信息,共<b>" + pa.PageCount + "</b>页 当前第<b>1</b>页";
            }
            // A non-numeric page value throws in Convert.ToInt32 above and lands in the catch,
            // which redirects to error.html. Page 1, or no page value, gives index 0.
            pa.CurrentPageIndex = pageI - 1;

            if (!pa.IsFirstPage)
            {
                this.HyperLink1.NavigateUrl = Request.CurrentExecutionFilePath + lianjieview + Convert.ToString(1);
            }
            if (!pa.IsFirstPage)
            {
                this.HyperLink2.NavigateUrl = Request.CurrentExecutionFilePath + lianjieview + Convert.ToString(pageI - 1);
            }
            if (!pa.IsLastPage)
            {
                this.HyperLink3.NavigateUrl = Request.CurrentExecutionFilePath + lianjieview + Convert.ToString(pageI + 1);
            }
            if (!pa.IsLastPage)
            {
                this.HyperLink4.NavigateUrl = Request.CurrentExecutionFilePath + lianjieview + Convert.ToString(pa.PageCount);
            }
            this.Repeater1.DataSource = pa;
            this.Repeater1.DataBind();
        }
        catch (Exception)
        {
            Response.Redirect("error.html");
        }
    }
}
