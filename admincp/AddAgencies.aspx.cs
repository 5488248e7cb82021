/*
 * Serves one form both for creating and for editing an agency, and the presence of an id in the
 * query string picks the mode. On the first load in edit mode, Page_Load fills the fields from the
 * row that fn.selectoneag returns and shows the stored image preview. The hidden TextBox1 carries
 * the image file name across to btn_Save_Click. That handler calls fn.update_agency or
 * fn.add_agenciy, closes the parent window's colorbox dialog, and then rewrites the agency XML
 * files.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_AddAgencies : System.Web.UI.Page
{
    Functions fn = new Functions();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Fields are filled only on the first request, so a postback keeps what the user typed
        // instead of reloading the stored row.
        if (!IsPostBack)
        {

            Page.Header.Title = "Add Agency";

            if (Request.QueryString["id"] != null)
            {
                Page.Header.Title = "Update Agency";
                btn_Save.Text = "Update";
                Label1.Text = "Update Agency";
                int id =Convert.ToInt32(Request.QueryString["id"]);
                DataRow dr = fn.selectoneag(id);
                txt_comp.Text = dr["Company_name"].ToString();
                Txt_country.Text = dr["Company_country"].ToString();
                Txt_description.Text = dr["Company_description"].ToString();
                Txt_url.Text = dr["Company_url"].ToString();
                if (dr["E_Active"].ToString() == "1") chk_E_Active.Checked = true;
                else chk_E_Active.Checked = false;

                DDL_Famly.SelectedValue = dr["FAMILY"].ToString();

                 // An empty or whitespace-only image name hides the preview and blanks TextBox1,
                 // so saving without picking an image stores an empty name.
                 if (dr["Company_image"].ToString().Trim() != "")
                 {

                     TextBox1.Value = dr["Company_image"].ToString();

                     img_CD_Image.Src = "~/uploads/" + dr["Company_image"].ToString();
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
            string Company_img = "";
            string E_Active = "0";
            if (chk_E_Active.Checked) E_Active = "1";
            if (Request.QueryString["id"] != null)
            {
                lbl_Error.Text = "";

                // A TextBox1 value of "0" counts as no image and leaves Company_img empty; any
                // other value, an empty one included, is passed through as the file name.
                if (TextBox1.Value != "0")
                {
                    Company_img = TextBox1.Value;
                }

                 // The id is parsed again from the query string here, so a non-numeric id throws,
                 // and the catch shows that exception's message in lbl_Error.
                 fn.update_agency(Convert.ToInt32(Request.QueryString["id"]) , txt_comp.Text  , Company_img, Txt_country.Text , Txt_description.Text , Txt_url.Text , Convert.ToInt32(DDL_Famly.SelectedValue) , E_Active);
                 Response.Write("<script> parent.$.fn.colorbox.close();</script>");
          
      
            }
            else
            {
                if (TextBox1.Value != "0")
                {
                    Company_img = TextBox1.Value;
                }
                fn.add_agenciy(txt_comp.Text , Company_img, Txt_country.Text, Txt_description.Text , Txt_url.Text ,Convert.ToInt32(DDL_Famly.SelectedValue) , E_Active);
                Response.Write("<script> parent.$.fn.colorbox.close();</script>");
            }
           
        }
        catch (Exception ex)
        {
            lbl_Error.Text = ex.Message;

        }
        // These calls sit after the try/catch, so the agency XML files are rewritten with
        // arguments 1, 2 and 3 even when the add or update failed.
        fn.write_agency_xml_file(1);
        fn.write_agency_xml_file(2);
        fn.write_agency_xml_file(3);

    }
}
