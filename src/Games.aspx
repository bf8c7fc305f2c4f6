<%@ Page Language="C#" MasterPageFile="~/Site.Master" Inherits="OfficialWap.Web.Games" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2 id="GameNameH2" runat="server"></h2>
    <div id="gameIntroductionDiv" runat="server"></div>
</asp:Content>
