<%@ Page Language="C#" Inherits="Admin_make" %>
