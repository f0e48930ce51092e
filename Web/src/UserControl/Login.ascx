<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Login.ascx.cs" Inherits="Web.UserControl.Login" %>
<table>
    <tr><td>用户名：</td><td><input type="text" id="txtName" /></td></tr>
    <tr><td>密码：</td><td><input type="password" id="txtPass" /></td></tr>
    <tr><td></td><td><input type="button" value="登录" onclick="Login()" /></td></tr>
</table>
