<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="OfficialWap.Web.NewsList" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <ul id="NewsListUl" runat="server"></ul>
</asp:Content>
