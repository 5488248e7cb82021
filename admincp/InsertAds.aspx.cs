/*
 * Adds or edits an ad made of an image file name and a URL. When an id query value is present, the
 * first load fills the URL box and the hidden image field from the first row of getAds. It shows
 * the preview only when a name is stored. On save, the same id chooses updateAds over InsertAds. A
 * hidden-field value of "0" blocks saving with a prompt to choose an image.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;

public partial class admincp_InsertAds : System.Web.UI.Page
{
    #region Global Variables

    Functions fun = new Functions();

    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack && Request.QueryString["id"] != null)
        {
            DataTable dtblAdsList = fun.getAds(Request.QueryString["id"]);

            // Reads only row 0, so the id is expected to match an existing ad.
            txt_Url.Text = dtblAdsList.Rows[0]["url"].ToString();

            if (dtblAdsList.Rows[0]["image"].ToString() != "")
            {
                TextBox1.Value = dtblAdsList.Rows[0]["image"].ToString();
                // The stored name is relative to ~/uploads/, so the preview path is built by
                // prefixing that folder.
                img_CD_Image.Src = "~/uploads/" + dtblAdsList.Rows[0]["image"].ToString();
                DivImage.Style.Add("display", "block");
            }
            else
            {
                TextBox1.Value = "";
                DivImage.Style.Add("display", "none");
            }
        }
    }

    protected void btn_Insert_Click(object sender, EventArgs e)
    {
        // An empty value is not "0", so it passes this check and is saved as it is.
        if (TextBox1.Value != "0")
        {
            if (Request.QueryString["id"] != null)
            {
                fun.updateAds(Request.QueryString["id"], TextBox1.Value, txt_Url.Text);
            }
            else
            {
                fun.InsertAds(TextBox1.Value, txt_Url.Text);
            }
            alert();
        }
        else
        {
            this.lblMsg.Text = "Please Choose an Image ..";
        }
    }

    #endregion

    #region Java Script

    public void alert()
    {
        StringBuilder sb = new StringBuilder();
        //start building string
        sb.Append("<script language='javascript'>");
        //aappend the error message
        sb.Append("alert('An ads has been saved successfully ..');parent.$.fn.colorbox.close();");
        //close string
        sb.Append("</script>");

        //register script
        Page.RegisterStartupScript("alert", sb.ToString());
    }

    #endregion


}
