<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ReadReply.aspx.cs" Inherits="admincp_ReadReply" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title>Comment</title>
</head>
<body>
<form id="form1" runat="server">
  <p>Name: <asp:Label ID="lbl_C_Name" runat="server" /></p>
  <p>Date: <asp:Label ID="lbl_C_Date" runat="server" /></p>
  <p><asp:Label ID="lbl_C_Text" runat="server" /></p>
</form>
</body>
</html>
