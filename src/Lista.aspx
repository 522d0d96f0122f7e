<%@ Page Title="Lista" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Lista.aspx.cs" Inherits="EFDataPager.Lista" %>
<%@ Register Src="~/ControloListView.ascx" TagPrefix="uc" TagName="ControloListView" %>

<asp:Content ID="BodyContent" ContentPlaceHolderID="MainContent" runat="server">
    <uc:ControloListView ID="ControloListView1" runat="server" />
</asp:Content>
