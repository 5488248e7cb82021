<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ImageDepository.aspx.cs" Inherits="admincp_ImageDepository" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
<form id="form1" runat="server">
  <p>Category: <asp:DropDownList ID="ddl_IG_ID" runat="server" /></p>
  <p>Picture: <asp:FileUpload ID="fil_IM_File" runat="server" /></p>
  <p>Description: <asp:TextBox ID="txt_IM_Description" runat="server" /></p>
  <asp:Button ID="btn_Save" runat="server" Text="Save" OnClick="btn_Save_Click" />
  <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
</form>
</body>
</html>
