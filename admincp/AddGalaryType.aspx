<%@ Page Language="C#" MasterPageFile="AdminMaster.master" AutoEventWireup="true" CodeFile="AddGalaryType.aspx.cs" Inherits="admincp_AddGalaryType" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <h2>Add Photo Gallery</h2>
  <p>Name: <asp:TextBox ID="txt_GT_EName" runat="server" /></p>
  <input type="hidden" id="TextBox1" runat="server" value="0" />
  <p><a class="popup" href="SelectImages.aspx?id=3">Select cover image</a></p>
  <div id="DivImage" runat="server" style="display:none"><img id="img_CD_Image" runat="server" alt="" width="150" /></div>
  <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
  <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
</asp:Content>
