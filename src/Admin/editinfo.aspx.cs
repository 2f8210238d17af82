/*
 * Loads one 027_InfoList row for editing. When type is something other than edit and a titletext
 * field was posted, it instead writes the edited fields back through User.UpdateInfo. It then
 * redirects to a message page that returns to this row's edit page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_editinfo : System.Web.UI.Page
{
    public DataTable table = new DataTable();
    SysClass sys = new SysClass();

    protected HtmlHead Head1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null)
        {
            Response.Redirect("login.aspx", false);
            return;
        }
        if (!IsPostBack)
        {
            // The id query value is required on every non-postback request. If it is missing,
            // ToString throws a NullReferenceException; if it is non-numeric, Convert.ToInt32
            // throws. Either way the int later goes into the Id= filter as a number.
            int id = Convert.ToInt32(Request.QueryString["id"].ToString());
            // A missing type also means load, so saving needs a type value other than edit along
            // with the posted fields.
            if (Request.QueryString["type"] == "edit" || Request.QueryString["type"] == null)
            {
                table = sys.WheretoTable("[027_InfoList]", "Id=" + id, true);
            }
            else if (Request.Form["titletext"] != null)
            {
                System.Collections.Hashtable sl = new System.Collections.Hashtable();
                sl.Add("InfoTitle", StringStr.GetQuotedString(Request.Form["titletext"].ToString()));
                sl.Add("InfoMenu", StringStr.GetQuotedString(Request.Params["selectMenu"].ToString()));
                sl.Add("InfoClass", StringStr.GetQuotedString(Request.Params["selectClass"].ToString()));
                sl.Add("InfoLocal", StringStr.GetQuotedString(Request.Params["Address"].ToString()));
                sl.Add("InfoDay", StringStr.GetQuotedString(Request.Params["day"]));
                sl.Add("InfoContace", StringStr.GetQuotedString(Request.Params["conttype"].ToString()));
                sl.Add("InfoComment", StringStr.GetQuotedString(Request.Params["comment"].ToString()));
                User user = new User();

                user.UpdateInfo("[027_InfoList]", sl, id);

                Response.Redirect("index/out.aspx?msg=消息更新成功!&url=editinfo.aspx?id=" + id);
            }

        }
    }
}
