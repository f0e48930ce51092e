<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Error.aspx.cs" Inherits="Web.Error" %>
<html>
<head>
    <title>出错了</title>
    <%= LinkCss %>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblMsg" runat="server" />
        <br /><a href="Index.aspx">返回</a>
    </form>
</body>
</html>
