/*
 * Lets an admin upload an image into a chosen category with a description. On first load the
 * category drop-down is filled and given a placeholder entry. On save, the selected category picks
 * the last argument passed to imgValid, and the name it returns is stored with the description,
 * category and current user's name. A success alert then closes the parent colorbox dialog; any
 * exception is shown in the error label instead.
 */
using System;
using System.Web;
using System.Text;
using System.Security.Cryptography;

public partial class admincp_ImageDepository : System.Web.UI.Page
{
    #region Variables

    Functions fn = new Functions();

    /// <summary>
    /// The stored file name of this request's upload.
    /// </summary>
    string AddImage;

    #endregion

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        this.Title = "Image Depository";

        if (!IsPostBack)
        {
            ddl_IG_ID.DataSource = fn.sp_ImageCategory_SelectAll();
            ddl_IG_ID.DataTextField = "IG_Name";
            ddl_IG_ID.DataValueField = "IG_ID";
            ddl_IG_ID.DataBind();
            // Inserted after DataBind so the bound items do not replace it; its value -1 falls
            // into the final else branch on save.
            ddl_IG_ID.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Select Category", "-1"));
        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        try
        {
            lbl_Error.Text = "";

            // Categories 1, 2 and 4 map to 0, 1 and 2, and any other value, including the
            // placeholder -1, maps to 3; for example, category 4 passes 2.
            if (Convert.ToInt32(ddl_IG_ID.SelectedValue) == 1)
            {
                AddImage = fn.imgValid(fil_IM_File, 500, 250, MapPath("~/uploads/"), 0);
            }
            else if (Convert.ToInt32(ddl_IG_ID.SelectedValue) == 2)
            {
                AddImage = fn.imgValid(fil_IM_File, 500, 250, MapPath("~/uploads/"), 1);
            }
            else if (Convert.ToInt32(ddl_IG_ID.SelectedValue) == 4)
            {
                AddImage = fn.imgValid(fil_IM_File, 500, 250, MapPath("~/uploads/"), 2);
            }
            else
            {
                AddImage = fn.imgValid(fil_IM_File, 500, 250, MapPath("~/uploads/"), 3);
            }
            
            // Reached only if imgValid returned without throwing; a throw skips both the insert
            // and the alert.
            fn.sp_Images_Add(txt_IM_Description.Text, AddImage, ddl_IG_ID.SelectedValue, User.Identity.Name);
            alert();
        }
        catch (Exception ex)
        {
            lbl_Error.Text = ex.Message;
        }
    }

    #endregion

    #region Script

    public void alert()
    {
        StringBuilder sb = new StringBuilder();
        //start building string
        sb.Append("<script language='javascript'>");
        //aappend the error message
        sb.Append("alert('Image ads has been saved successfully ..');parent.$.fn.colorbox.close();");
        //close string
        sb.Append("</script>");

        //register script
        Page.RegisterStartupScript("alert", sb.ToString());
    }

    #endregion
}
