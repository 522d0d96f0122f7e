<%@ Page Title="Home" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="EFDataPager.Default" %>

<asp:Content ID="BodyContent" ContentPlaceHolderID="MainContent" runat="server">
    <h2>EFDataPager</h2>
    <p>A ListView of news items paged by a DataPager user control: see Lista.</p>
</asp:Content>
