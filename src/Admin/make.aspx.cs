/*
 * Generates static HTML for stored info through MakeHtml: all rows when all is present, one row
 * for an id value, or one class for a class value. Each request reports success or failure through
 * the out.aspx message page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Admin_make : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["ADMIN"] == null)
        {
            Response.Redirect("login.aspx", false);
            return;
        }
        if (!IsPostBack)
        {
            // One MakeHtml instance serves whichever of the three requests arrive.
            MakeHtml mk = new MakeHtml();
            try
            {
                // The three checks are independent, and the redirects pass false. A query holding
                // several of these keys therefore runs each matching generation in turn.
                if (Request.QueryString["all"] != null)
                {

                    if (mk.MakeAllToHtml())
                    {
                        Response.Redirect("index/out.aspx?msg=恭喜！<br> 所有的信息生成成功!&url=infolist.aspx", false);
                    }
                    else
                    {
                        Response.Redirect("index/out.aspx?msg=生成时发生错误!&url=infolist.aspx", false);
                    }
                }

                if (Request.QueryString["id"] != null)
                {
                    // A non-numeric id or class throws in Convert.ToInt32 and lands in the catch
                    // below, whose message includes the exception text.
                    if (mk.MakeOneToHtml(Convert.ToInt32(Request.QueryString["id"])))
                    {
                        Response.Redirect("index/out.aspx?msg=编号为: " + Convert.ToInt32(Request.QueryString["id"]) + " 的信息生成成功!&url=infolist.aspx", false);
                    }
                    else
                    {
                        Response.Redirect("index/out.aspx?msg=生成时发生错误!&url=infolist.aspx",false);
                    
                    }
                }
                if (Request.QueryString["class"] != null)
                {
                    if (mk.MakeClassToHtml(Convert.ToInt32(Request.QueryString["class"])))
                    {
                        Response.Redirect("index/out.aspx?msg=相应信息生成成功!&url=MakeHtml.aspx",false);
                    }
                    else
                    {
                        Response.Redirect("index/out.aspx?msg=生成时发生错误!&url=MakeHtml.aspx",false);
                    
                    }
                }
            }
            catch (Exception err)
            {
                // This redirect has no false argument, so it ends the request.
                Response.Redirect("index/out.aspx?msg=参数为空！或传递出误!<br><font color=red>" + err.Message + "</font>&url=MakeHtml.aspx");
            }
        }
    }
}
