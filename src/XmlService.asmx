<%@ WebService Language="C#" CodeBehind="~/App_Code/XmlService.cs" Class="XmlService" %>
