/*
 * Adds a photo gallery type from a name and a cover image file name held in the hidden TextBox1,
 * and refuses to save until an image is chosen.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_AddGalaryType : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Title = "";
    }
    protected void btn_Save_Click(object sender, EventArgs e)
    {
        try
        {
            lbl_Error.Text = "";
            string GT_EImage = "";
            if (TextBox1.Value != "0")
            {
                GT_EImage = TextBox1.Value;
            }
            // Both "" and "0" mean no cover was picked, so GT_EImage is only stored once it holds
            // a real file name.
            if (TextBox1.Value == "" || TextBox1.Value == "0")
            {
                lbl_Error.Text = "You should select Gallery Cover Image";
            }
            else
            {
                fn.sp_GallaryType_Add(GT_EImage, txt_GT_EName.Text);
                lbl_Error.Text = "Photo Gallery Added Successfully";
                // Clearing the inputs and hiding the preview readies the form for the next gallery
                // without a reload.
                txt_GT_EName.Text = "";
                TextBox1.Value = "";
                DivImage.Style.Add("display", "none");
            }
            
        }
        catch (Exception ex)
        {
            lbl_Error.Text = ex.Message;
        }
    }

    Functions fn = new Functions();
}
