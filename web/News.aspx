<%@ Page Language="C#" Inherits="News" %>
