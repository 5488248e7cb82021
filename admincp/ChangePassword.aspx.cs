/*
 * Replaces the admin password with the text typed into txt_NewPass by passing it to
 * fn.UpdateAdminPass.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class admincp_ChangePassword : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {

        Title = "Change Admin Password";
       
    }
    protected void btn_Update_Click(object sender, EventArgs e)
    {
        lb_error.Text = "";
        // The success text is set only after this call returns; an exception from it is not caught
        // here.
        fn.UpdateAdminPass(txt_NewPass.Text);
        lb_error.Text = "Admin Password has been updated successfully.";
    }
}
