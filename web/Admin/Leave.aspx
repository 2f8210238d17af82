<%@ Page Language="C#" Inherits="Admin_Leave" %>
