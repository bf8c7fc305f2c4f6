<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="OfficialWap.Web.News" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2 id="NewsTitle" runat="server"></h2>
    <p id="NewsDate" runat="server"></p>
    <div id="NewsBody" runat="server"></div>
</asp:Content>
