/*
 * Adds images to one gallery whose id comes from the query string. Page_Load shows the gallery's
 * GT_EName, read through fn.sp_GallaryType_SelectOne. btn_Save_Click stores the file name from the
 * hidden TextBox1, together with the caption, under that same id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class admincp_AddGallery : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "Gallery Images";
        if (!IsPostBack)
        {
            if (Request.QueryString["id"] != null)
            {
                DataRow dr = fn.sp_GallaryType_SelectOne(Convert.ToInt64(Request.QueryString["id"]));
                lbl_GallaryName.Text = dr["GT_EName"].ToString();
            }
            else
            {
                // Without an id the page only shows this message on load; a later save reads the
                // missing id, throws, and the catch shows that exception's message.
                lbl_Error.Text = "Error in this page";
            }
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        try
        {
            lbl_Error.Text = "";
            string IM_File = "";
            if (TextBox1.Value != "0")
            {
                IM_File = TextBox1.Value;
            }
            // Both "" and "0" mean no image was chosen, and either one stops the save.
            if (TextBox1.Value == "" || TextBox1.Value == "0")
            {
                lbl_Error.Text = "Please select the image";
            }
            else
            {
                fn.sp_Gallery_add(Request.QueryString["id"].ToString(),IM_File,txt_G_EName.Text);
                lbl_Error.Text = "Image Added successfully";
                // Only the caption and the preview are reset; TextBox1 keeps the last file name,
                // so pressing Save again adds the same image once more.
                txt_G_EName.Text = "";
                DivImage.Style.Add("display", "none");
            }
            
        }
        catch (Exception ex)
        {
            lbl_Error.Text = ex.Message;
        }
        
    }
}
