/*
 * Gathers the home page's data on a first load: the 26 newest listings, the pinned ones
 * (InfoTOP=1), the 25 most clicked, and a count for each menu held in Menu. All of these are
 * public fields and are not refilled on postback.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class _Default : System.Web.UI.Page 
{
    public DataTable Newtable;
    public DataTable Toptable;
    public DataTable Hottable;
    public Info read;
    public int[] Menu = new int[8];
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            SysClass get = new SysClass();
            read = new Info();
            Newtable = read.NewInfo(26, -1, -1, -1, "order by [Id] desc");
            Toptable = get.WheretoTable("[027_InfoList]", "InfoTOP=1", true);
            Hottable = read.NewInfo(25, -1, -1, -1, "order by [InfoClick] desc");
            // Slot i holds the row count NewInfo returns for menu i with 0 as the first argument,
            // so the eight menus cost eight separate queries. The -1 values fill the class and
            // location positions, as list.aspx does when neither is chosen.
            Menu[0] = read.NewInfo(0, 0, -1, -1, "order by [Id] desc").Rows.Count;
            Menu[1] = read.NewInfo(0, 1, -1, -1, "order by [Id] desc").Rows.Count;
            Menu[2] = read.NewInfo(0, 2, -1, -1, "order by [Id] desc").Rows.Count;
            Menu[3] = read.NewInfo(0, 3, -1, -1, "order by [Id] desc").Rows.Count;
            Menu[4] = read.NewInfo(0, 4, -1, -1, "order by [Id] desc").Rows.Count;
            Menu[5] = read.NewInfo(0, 5, -1, -1, "order by [Id] desc").Rows.Count;
            Menu[6] = read.NewInfo(0, 6, -1, -1, "order by [Id] desc").Rows.Count;
            Menu[7] = read.NewInfo(0, 7, -1, -1, "order by [Id] desc").Rows.Count;
        }
    }
}
