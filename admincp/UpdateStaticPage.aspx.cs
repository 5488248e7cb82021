/*
 * Edits a static page record with one form, or creates one when no id is given. In edit mode the
 * first load fills the name, the text and the image preview from fn.E_CompanyData_SelectOne. The
 * hidden TextBox1 carries the image file name into btn_Update_Click. An update reloads this page
 * for the same id, while an add closes the parent colorbox dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_UpdateStaticPage : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        // SetNoStore keeps the browser from caching this page.
        Response.Cache.SetNoStore();
        Title = "Static Page";
        if (!IsPostBack)
        {
            
            if (Request.QueryString["id"] != null)
            {
                int id = Convert.ToInt32(Request.QueryString["id"]);
                DataRow dr = fn.E_CompanyData_SelectOne(id);
                txt_CD_EDataTypeName.Text = dr["CD_EDataTypeName"].ToString();
                txt_CD_EDataTypeText.Text = dr["CD_EDataTypeText"].ToString();
                // Trim makes a whitespace-only name count as no image, which hides the preview and
                // blanks TextBox1.
                if (dr["CD_Image"].ToString().Trim() != "")
                {
                    
                    TextBox1.Value = dr["CD_Image"].ToString();
                   
                    img_CD_Image.Src = "~/uploads/" + dr["CD_Image"].ToString();
                    DivImage.Style.Add("display", "block");
                }
                else
                {
                    TextBox1.Value = "";
                    DivImage.Style.Add("display", "none");
                }
                
            }
            else
            {
                // Without an id, the fields start empty and the button reads Save.
                btn_Update.Text = "Save";
            }
        }
    }

    protected void btn_Update_Click(object sender, EventArgs e)
    {
       
        try
        {
            lbl_Error.Text = "";
            string CD_Image = "";
            // A value of "0" stands for no image and stores an empty name.
            if (TextBox1.Value != "0")
            {
                CD_Image = TextBox1.Value;
            }
            if (Request.QueryString["id"] != null)
            {
                fn.E_CompanyData_Update(Convert.ToInt32(Request.QueryString["id"]), txt_CD_EDataTypeName.Text, txt_CD_EDataTypeText.Text, CD_Image);
                // Response.Redirect ends the request by throwing ThreadAbortException, which the
                // catch below also receives; ASP.NET rethrows it at the end of the catch, so the
                // redirect still happens.
                Response.Redirect("UpdateStaticPage.aspx?id=" + Request.QueryString["id"]);
            }
            else
            {
                fn.sp_CompanyData_Add(txt_CD_EDataTypeName.Text, txt_CD_EDataTypeText.Text, CD_Image);
                Response.Write("<script> parent.$.fn.colorbox.close();</script>");
            }
        }
        catch (Exception ex)
        {
            lbl_Error.Text = ex.Message;

        }
        
    }
}
