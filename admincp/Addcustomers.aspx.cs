/*
 * Adds or updates a client, and whether the query string carries an id picks the mode. On the
 * first load in edit mode, the fields and the image preview come from fn.select_one_customer. The
 * hidden TextBox1 carries the image file name into btn_Save_Click, which calls fn.customer_update
 * or fn.add_customer and closes the parent colorbox dialog. fn.write_customers_xml_file runs
 * afterward whatever the outcome.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admincp_Addcustomers : System.Web.UI.Page
{
    Functions fn = new Functions();
    /// <summary>
    /// Although this is an instance field, each request gets a new page object and the save handler
    /// resets it first, so no value carries over between posts.
    /// </summary>
    string E_Image="";
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            this.Page.Header.Title = "Add Client";

            if (Request.QueryString["id"] != null)
            {
                this.Page.Header.Title = "Update Client";
               
                btn_Save.Text = "Update";
                Label1.Text = "Update Client";
                int id = Convert.ToInt32(Request.QueryString["id"]);
                DataRow dr = fn.select_one_customer(id);
                txt_comp.Text = dr["customer_name"].ToString();
                Txt_description.Text = dr["customer_description"].ToString();
                Txt_url.Text = dr["customer_url"].ToString();
                // Trim makes a whitespace-only name count as no image, which hides the preview and
                // blanks TextBox1.
                if (dr["customer_image"].ToString().Trim() != "")
                {

                    TextBox1.Value = dr["customer_image"].ToString();

                    img_CD_Image.Src = "~/uploads/" + dr["customer_image"].ToString();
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
            E_Image = "";
            if (Request.QueryString["id"] != null)
            {
                lbl_Error.Text = "";

                // A value of "0" stands for no image and leaves E_Image empty; an empty TextBox1
                // is passed on as it is.
                if (TextBox1.Value != "0")
                {
                    E_Image = TextBox1.Value;
                }

               
                fn.customer_update(Convert.ToInt32(Request.QueryString["id"]), txt_comp.Text, E_Image, Txt_description.Text, Txt_url.Text);
                Response.Write("<script> parent.$.fn.colorbox.close();</script>");
          
            }
            else
            {
                if (TextBox1.Value != "0")
                {
                    E_Image = TextBox1.Value;
                }
                fn.add_customer(txt_comp.Text, E_Image, Txt_description.Text, Txt_url.Text);
                Response.Write("<script> parent.$.fn.colorbox.close();</script>");
            }
        }
        catch (Exception ex)
        {
            lbl_Error.Text = ex.Message;

        }
        // This sits outside the try block, so the client XML file is rewritten even after a failed
        // save, and an exception thrown here is not caught by this handler.
        fn.write_customers_xml_file();

    }
}
