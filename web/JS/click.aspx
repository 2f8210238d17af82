<%@ Page Language="C#" Inherits="JS_click" ContentType="text/javascript" %>
