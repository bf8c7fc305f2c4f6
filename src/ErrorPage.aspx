<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="OfficialWap.Web.ErrorPage" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>页面出错了</h2>
    <p><a href="index.aspx">返回首页</a></p>
</asp:Content>
