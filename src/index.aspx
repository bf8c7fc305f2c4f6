<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="OfficialWap.Web.Index" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <ul id="NewsListUl" runat="server"></ul>
    <ul id="GamelistUl" runat="server"></ul>
</asp:Content>
