<%@ Page Language="C#" AutoEventWireup="true" Inherits="NetCheck.NetCheck" %>
<!DOCTYPE html>
<html>
<head><title>NetCheck</title></head>
<body>
<form id="form1" runat="server">
<p><asp:Literal ID="litUserName" runat="server" /> <asp:Literal ID="litGroupName" runat="server" /> <asp:Literal ID="litDate" runat="server" /></p>
<table id="table_local" runat="server">
<tr><td><asp:Label ID="Label_ServerName" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_ServerIP" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_ServerDomain" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_OS" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_IISVER" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_framework" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_ServerRunTime" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_ScriptTimeout" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_now" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_SessionCount" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_ApplicationCount" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_XDLJ" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_WLLJ" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_AppPoolId" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_IISConnections" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_CPULimit" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_VirtualMemory" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_UsingMemory" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_AccessObject" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_FSO" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_JMAIL" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_CDONTS" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_AspJpeg" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_ASPUpload" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_IP" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_browser_OS" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_browser" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_BrowserVer" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_language" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_js" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_VBScript" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_JavaApplets" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_frame" runat="server" /></td></tr>
<tr><td><asp:Label ID="Label_Cookies" runat="server" /></td></tr>
</table>
<p><asp:TextBox ID="TextBox_ZDY" runat="server" /> <asp:Button ID="Button_ZDY" runat="server" OnClick="Button_ZDY_Click" /> <asp:Label ID="Label_ZDY" runat="server" /></p>
<p><asp:Button ID="Button1" runat="server" OnClick="Button1_Click" /> <asp:Label ID="Label_QX" runat="server" /></p>
<p><asp:Literal ID="LitCount" runat="server" /></p>
<p><asp:Label ID="Copyright" runat="server" /></p>
</form>
</body>
</html>
