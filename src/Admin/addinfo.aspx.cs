/*
 * Takes the fields of a posted info form and stores them as a new row in 027_InfoList through
 * User.AddInfo. It then builds the static page for that row with MakeHtml.MakeOneToHtml and
 * redirects to a message page. Each column value goes into a Hashtable keyed by column name. Text
 * values pass through StringStr.GetQuotedString, while InfoTOP and InfoState go in as the plain
 * numbers 0 and 1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_AddInfo : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null)
        {
            Response.Redirect("login.aspx");
        }
        if (Session["ADMIN"] == null)
        {
            Response.Redirect("login.aspx", false);
            return;
        }
        if (!IsPostBack)
        {
            // On a plain GET the form fields are null, so the first ToString throws. The empty
            // catch swallows that, and the blank form simply renders.
            try
            {
                System.Collections.Hashtable sl = new System.Collections.Hashtable();
                sl.Add("InfoTitle", StringStr.GetQuotedString(Request.Form["titletext"].ToString()));
                sl.Add("InfoMenu", StringStr.GetQuotedString(Request.Params["selectMenu"].ToString()));
                sl.Add("InfoClass", StringStr.GetQuotedString(Request.Params["selectClass"].ToString()));
                sl.Add("InfoIP", StringStr.GetQuotedString(Request.UserHostAddress.ToString()));
                sl.Add("InfoLocal", StringStr.GetQuotedString(Request.Params["Address"].ToString()));
                sl.Add("InfoDay", StringStr.GetQuotedString(Request.Params["day"]));
                sl.Add("InfoContace", StringStr.GetQuotedString(Request.Params["conttype"].ToString()));
                sl.Add("InfoComment", StringStr.GetQuotedString(Request.Params["comment"].ToString()));
                sl.Add("InfoTOP", 0);
                sl.Add("InfoDate", StringStr.GetQuotedString(DateTime.Now.ToString()));
                sl.Add("InfoState", 1);
                User user = new User();

                if (user.AddInfo("[027_InfoList]", sl))
                {
                    //添加成功后生成相应的页面
                    SysClass sys = new SysClass();
                    // Takes Id from the first row returned and relies on that row being the one
                    // just inserted.
                    int id = Convert.ToInt32(sys.TableNameToDataTable("[027_InfoList]", true).Rows[0]["Id"]);

                    MakeHtml mk = new MakeHtml();
                    mk.MakeOneToHtml(id);

                    // This redirect raises a ThreadAbortException. The empty catch catches it, but
                    // the runtime rethrows it at the end of the catch, so the redirect still ends
                    // the request.
                    Response.Redirect("index/out.aspx?msg=成功的添加了一条信息!&url=addinfo.aspx");
                }
                else
                {
                    Response.Redirect("index/out.aspx?msg=添加信息时发生错误!&url=addinfo.aspx");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
