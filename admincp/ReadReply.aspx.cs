/*
 * Shows one comment, looked up by the id query value parsed as Int64, filling the date, name and
 * text labels; name and text are HTML-encoded before display.
 */
using System;
using System.Web;
using System.Data;

public partial class admincp_ReadReply : System.Web.UI.Page
{
    #region Objects

    Functions fn = new Functions();

    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            DataRow dr = fn.sp_Comments_SelectOne(Convert.ToInt64(Request.QueryString["id"]));

            lbl_C_Date.Text = dr["C_Date"].ToString();
            lbl_C_Name.Text = HttpUtility.HtmlEncode(dr["C_Name"].ToString());
            lbl_C_Text.Text = HttpUtility.HtmlEncode(dr["C_Text"].ToString());
        }
    }
}
