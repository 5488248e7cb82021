<%@ Page Language="C#" MasterPageFile="AdminMaster.master" AutoEventWireup="true" CodeFile="ChangePassword.aspx.cs" Inherits="admincp_ChangePassword" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
  <p>New password: <asp:TextBox ID="txt_NewPass" runat="server" TextMode="Password" /></p>
  <asp:Button ID="btn_Update" runat="server" Text="Update" OnClick="btn_Update_Click" />
  <asp:Label ID="lb_error" runat="server" />
</asp:Content>
