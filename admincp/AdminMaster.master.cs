/*
 * A master page for the admin area that greets the signed-in user with whatever fn.GetAdmin
 * returns for the identity name, and offers sign-out.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admincp_AdminMaster : System.Web.UI.MasterPage
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            lbl_Admin.Text = "Welcome: " + fn.GetAdmin(Page.User.Identity.Name);
        }
    }
    /// <summary>
    /// Sign-out clears the forms authentication ticket and the session data, then sends the user to
    /// the site root.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        FormsAuthentication.SignOut();
        Session.Abandon();
        Session.Clear();
        Response.Redirect("~/");
    }
}
