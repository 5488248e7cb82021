/*
 * Signs an admin in: a visitor who is already signed in goes straight to the default page, and
 * matching credentials issue a non-persistent forms ticket and return to the page first requested.
 */
using System;
using System.Web.Security;

/// <summary>The sign-in page (forms authentication's loginUrl).</summary>
public partial class _Default : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (User.Identity.IsAuthenticated) Response.Redirect(FormsAuthentication.DefaultUrl);
    }
    protected void btn_Login_Click(object sender, EventArgs e)
    {
        if (fn.CheckAdmin(txt_User.Text, txt_Pass.Text))
            FormsAuthentication.RedirectFromLoginPage(txt_User.Text, false);
        else
            lbl_Error.Text = "Wrong user name or password.";
    }
}
