<%@ Page Language="C#" AutoEventWireup="true" CodeFile="MessageDetail.aspx.cs" Inherits="admincp_MessageDetail" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title></title>
</head>
<body>
<form id="form1" runat="server">
  <p>Name: <asp:Label ID="lbl_CU_FullName" runat="server" /></p>
  <p>E-mail: <asp:Label ID="lbl_CU_Email" runat="server" /></p>
  <p><asp:Label ID="lbl_CU_Details" runat="server" /></p>
</form>
</body>
</html>
