<%@ Page Language="C#" Inherits="JS_day" ContentType="text/javascript" %>
