<%@ Application Codebehind="Global.asax.cs" Inherits="welleNia.MvcApplication" Language="C#" %>
