/*
 * Adds or edits an entry of the kind named by the type query value, using one form for both.
 * Page_Load titles the page through fn.GetETypeName. On the first load with an id, it fills the
 * fields from fn.Events_SelectOne and shows the stored image. btn_Save_Click then sends the fields
 * to fn.Events_Update or fn.Events_Add and closes the parent window's colorbox dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_AddThread : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Cache.SetNoStore();
        // This runs on every request, postbacks included; Convert.ToInt32 turns a missing type
        // into 0 rather than throwing.
        lbl_Title.Text = this.Title = "Add/Edit " + fn.GetETypeName(Convert.ToInt32(Request.QueryString["type"]));
        // The readonly attribute blocks typing in the date box, but its text is still posted back
        // and parsed by Convert.ToDateTime on save.
        txt_E_Date.Attributes.Add("readonly", "readonly");
        if (!IsPostBack)
        {

            // Today's date in yyyy/MM/dd form is the default for a new entry and is overwritten
            // below when an existing row loads.
            txt_E_Date.Text = DateTime.Now.ToString("yyyy/MM/dd");
            if (Request.QueryString["id"] != null)
            {


                // The row is looked up by both the id and the type query values.
                DataRow dr = fn.Events_SelectOne(Convert.ToInt64(Request.QueryString["id"]), Request.QueryString["type"].ToString());
                txt_E_Date.Text = Convert.ToDateTime(dr["E_Date"]).ToString("yyyy/MM/dd");
                txt_E_Desc.Text = dr["E_Desc"].ToString();
                txt_E_Name.Text = dr["E_Name"].ToString();
                btn_Save.Text = "Update";
                if (dr["E_ShowInHome"].ToString() == "1") chk_E_ShowInHome.Checked = true;
                else chk_E_ShowInHome.Checked = false;
                txt_E_BriefDesc.Text = dr["E_BriefDesc"].ToString();
                if (dr["E_Image"].ToString() != "")
                {

                    TextBox1.Value = dr["E_Image"].ToString();

                    img_CD_Image.Src = "~/uploads/" + dr["E_Image"].ToString();
                    DivImage.Style.Add("display", "block");
                }
                else
                {
                    TextBox1.Value = "";
                    DivImage.Style.Add("display", "none");
                }
            }

        }
    }

    protected void btn_Save_Click(object sender, EventArgs e)
    {
        try
        {
            lbl_Error.Text = "";
            string E_Image = "";
            // A value of "0" stands for no image and leaves E_Image empty.
            if (TextBox1.Value != "0")
            {
                E_Image = TextBox1.Value;
            }
            string E_ShowInHome = "0";
            if (chk_E_ShowInHome.Checked) E_ShowInHome = "1";

            if (Request.QueryString["id"] != null)
            {

                // The update passes the id as raw query-string text, and the final "2" argument is
                // the same on both the update and add paths.
                fn.Events_Update(Request.QueryString["id"], txt_E_Name.Text, Convert.ToDateTime(txt_E_Date.Text), txt_E_BriefDesc.Text, txt_E_Desc.Text, E_Image, E_ShowInHome, "2");
                Response.Write("<script> parent.$.fn.colorbox.close();</script>");
            }
            else
            {
                fn.Events_Add(txt_E_Name.Text, Convert.ToDateTime(txt_E_Date.Text), txt_E_BriefDesc.Text, txt_E_Desc.Text, E_Image, E_ShowInHome, Request.QueryString["type"].ToString(), "2");

                Response.Write("<script> parent.$.fn.colorbox.close();</script>");
            }
        }
        catch (Exception ex)
        {
            // A date that does not parse, or a failing store call, ends here and leaves the dialog
            // open with the exception message.
            lbl_Error.Text = ex.Message;
        }
    }
}
