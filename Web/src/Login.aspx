<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Web._Login" %>
<%@ Register Src="UserControl/Login.ascx" TagName="Login" TagPrefix="uc1" %>
<html>
<head>
    <title>登录</title>
    <%= LinkCss %>
    <%= CommonScript %>
</head>
<body>
    <form id="form1" runat="server">
        <uc1:Login ID="Login1" runat="server" />
        <a href="Register.aspx">注册新用户</a>
    </form>
</body>
</html>
