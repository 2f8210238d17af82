<%@ Page Language="C#" %><%-- A test helper, copied by `bash run.sh test` into the test run's web root alone: the captcha code that News.aspx?c=1 keeps in the session. --%><%= Session["cook"] %>
