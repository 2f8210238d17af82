// Controls of search.aspx, declared as Visual Studio's designer declares them.
public partial class search
{
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.WebControls.HyperLink HyperLink1;
    protected global::System.Web.UI.WebControls.HyperLink HyperLink2;
    protected global::System.Web.UI.WebControls.HyperLink HyperLink3;
    protected global::System.Web.UI.WebControls.HyperLink HyperLink4;
}
