<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Admin sign-in</title></head>
<body>
<form id="form1" runat="server">
  <p>User name: <asp:TextBox ID="txt_User" runat="server" /></p>
  <p>Password: <asp:TextBox ID="txt_Pass" runat="server" TextMode="Password" /></p>
  <asp:Button ID="btn_Login" runat="server" Text="Sign in" OnClick="btn_Login_Click" />
  <asp:Label ID="lbl_Error" runat="server" ForeColor="Red" />
</form>
</body>
</html>
