/*
 * Shows one contact message in three labels, fetched through fn.SP_ContactUs_SelectOne by the
 * numeric id in the query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_MessageDetail : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
       
        Title = "Message Details";
        Response.Cache.SetNoStore();
        if (!IsPostBack)
        {
            if (Request.QueryString["id"] != null)
            {
                DataRow dr =  fn.SP_ContactUs_SelectOne(Convert.ToInt32(Request.QueryString["id"]));
                // Each field is HTML-encoded before display; newlines become <br/> only after
                // encoding, so those breaks are the only markup that reaches the page.
                lbl_CU_Details.Text = HttpUtility.HtmlEncode(dr["CU_Details"].ToString()).Replace("\n", "<br/>");
                lbl_CU_Email.Text = HttpUtility.HtmlEncode(dr["CU_Email"].ToString());
                lbl_CU_FullName.Text = HttpUtility.HtmlEncode(dr["CU_FullName"].ToString());
            }
        }
    }
}
