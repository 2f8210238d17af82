<%@ Page Language="C#" Inherits="Admin_delete" %>
