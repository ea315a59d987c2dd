/*
 * Reports facts about the web server, the .NET runtime, installed COM components, the IIS
 * application pool and the visiting browser on one page, behind AdminBll.CheckIsLogin. Page_Load
 * calls local() to fill the server, component and browser labels, then loads the admin and group
 * names, builds the date with a weekday, and writes user counts per group into LitCount. Each
 * component check goes through CheckObject. The pool figures come from a chain: TheAppID turns a
 * site id into a pool id, TheCPULimit, TheMemLimit or TheUsLimit read a value for that pool, and
 * TheResourcesLimit formats it.
 */
namespace NetCheck {
	using System;
	using System.Data;
	using System.Linq;
	using System.Text;
	using System.Web;
	using System.Web.Profile;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	
	using System.IO;
	
		
		using Sytavex.Model;
		using Sytavex.BLL;
	
	public class NetCheck : System.Web.UI.Page {
		
		/// <summary>
		/// Base directory path for the site lookups in TheAppID and TheIISNum; the site id and a
		/// suffix are appended to it, so the separator between parts is added there, not here.
		/// </summary>
		private string IISPath = StringCipher.Decode("");
		
		protected string b1;
		protected string b2;
		protected string b3;
		protected System.Web.UI.WebControls.Button Button_ZDY;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Label Label_AccessObject;
		protected System.Web.UI.WebControls.Label Label_ApplicationCount;
		protected System.Web.UI.WebControls.Label Label_AspJpeg;
		protected System.Web.UI.WebControls.Label Label_ASPUpload;
		protected System.Web.UI.WebControls.Label Label_browser;
		protected System.Web.UI.WebControls.Label Label_browser_OS;
		protected System.Web.UI.WebControls.Label Label_BrowserVer;
		protected System.Web.UI.WebControls.Label Label_CDONTS;
		protected System.Web.UI.WebControls.Label Label_Cookies;
		protected System.Web.UI.WebControls.Label Label_frame;
		protected System.Web.UI.WebControls.Label Label_framework;
		protected System.Web.UI.WebControls.Label Label_FSO;
		protected System.Web.UI.WebControls.Label Label_IISVER;
		protected System.Web.UI.WebControls.Label Label_IP;
		protected System.Web.UI.WebControls.Label Label_JavaApplets;
		protected System.Web.UI.WebControls.Label Label_JMAIL;
		protected System.Web.UI.WebControls.Label Label_js;
		protected System.Web.UI.WebControls.Label Label_language;
		protected System.Web.UI.WebControls.Label Label_now;
		protected System.Web.UI.WebControls.Label Label_OS;
		protected System.Web.UI.WebControls.Label Label_QX;
		protected System.Web.UI.WebControls.Label Label_ScriptTimeout;
		protected System.Web.UI.WebControls.Label Label_ServerDomain;
		protected System.Web.UI.WebControls.Label Label_ServerIP;
		protected System.Web.UI.WebControls.Label Label_ServerName;
		protected System.Web.UI.WebControls.Label Label_ServerRunTime;
		protected System.Web.UI.WebControls.Label Label_SessionCount;
		protected System.Web.UI.WebControls.Label Label_VBScript;
		protected System.Web.UI.WebControls.Label Label_WLLJ;
		protected System.Web.UI.WebControls.Label Label_XDLJ;
		protected System.Web.UI.WebControls.Label Label_ZDY;
		protected System.Web.UI.HtmlControls.HtmlTable table_local;
		protected System.Web.UI.WebControls.TextBox TextBox_ZDY;
	// 绑定标签控件=Label_AppPoolId=Label
	protected System.Web.UI.WebControls.Label Label_AppPoolId;
	// 绑定标签控件=Label_IISConnections=Label
	protected System.Web.UI.WebControls.Label Label_IISConnections;
	// 绑定标签控件=Label_CPULimit=Label
	protected System.Web.UI.WebControls.Label Label_CPULimit;
	// 绑定标签控件=Label_VirtualMemory=Label
	protected System.Web.UI.WebControls.Label Label_VirtualMemory;
	// 绑定标签控件=Label_UsingMemory=Label
	protected System.Web.UI.WebControls.Label Label_UsingMemory;
	// 绑定标签控件=Copyright=Label
	protected System.Web.UI.WebControls.Label Copyright;
	protected System.Web.UI.WebControls.Literal LitCount;
	// 服务器日期=litDate=Literal
	protected System.Web.UI.WebControls.Literal litDate;
	// 绑定文本控件=litGroupName=Literal
	protected System.Web.UI.WebControls.Literal litGroupName;
	// 绑定文本控件=litUserName=Literal
	protected System.Web.UI.WebControls.Literal litUserName;

		/// <summary>
		/// The business-logic objects below are created fresh with each page instance, that is,
		/// once per request.
		/// </summary>
		private Sytavex.BLL.B_Admin AdminBll = new Sytavex.BLL.B_Admin();
		private Sytavex.BLL.B_PowerGroup AdminGroupBll = new Sytavex.BLL.B_PowerGroup();
		
		
		/// <summary>
		/// The model fields stay null until Page_Load assigns them from the login record.
		/// </summary>
		private Sytavex.Model.M_PowerGroup AdminGroupModel = null;
		private Sytavex.Model.M_Admin AdminModel = null;
		private Sytavex.BLL.B_Channel Channel = new Sytavex.BLL.B_Channel();
		private Sytavex.BLL.CommonModel.B_InfoModel InfoModelBll = new Sytavex.BLL.CommonModel.B_InfoModel();
		private System.Data.DataTable InfoModelDt = null;
		private Sytavex.BLL.B_Common CmsCommonBll = new Sytavex.BLL.B_Common();
		private Sytavex.Model.M_LoginAdmin LoginAdminModel = null;
		private Sytavex.BLL.B_User UserBll = new Sytavex.BLL.B_User();
		private Sytavex.BLL.CommonModel.B_UserGroupModel UserGroupModelBll = new Sytavex.BLL.CommonModel.B_UserGroupModel();
		
	
	/// <summary>
	/// Order matters: the login check runs first, local() gathers the diagnostics before the
	/// multi-login check, and the login model is read only after both checks.
	/// </summary>
	protected void Page_Load(object sender, System.EventArgs e) {
		
		AdminBll.CheckIsLogin();
			
		b1 = StringCipher.Decode("");
		b2 = StringCipher.Decode("");
		b3 = StringCipher.Decode("");
		
		local();
		AdminBll.CheckMulitLogin();
		
		LoginAdminModel = AdminBll.GetLoginModel();
		// The admin record is looked up by the UserId of the login model, and its GroupID then
		// selects the permission group whose PowerName is shown.
		AdminModel = AdminBll.GetModel(LoginAdminModel.UserId);
		this.litUserName.Text = AdminModel.UserName;
		AdminGroupModel = AdminGroupBll.Show(AdminModel.GroupID);
		this.litGroupName.Text = AdminGroupModel.PowerName;
		
		string date = DateTime.Now.ToString(StringCipher.Decode(""));
		DateTime now = DateTime.Now;
		// DayOfWeek counts from Sunday as 0 to Saturday as 6, so each case picks one weekday text;
		// default repeats the case 0 text and is reached only if the cast gives another value.
		int wk = (int)now.DayOfWeek;
		string week = string.Empty;
		switch (wk)
		{
		case 0: 
			{
				week = StringCipher.Decode("曰枚斪");
				break;
			}
		case 1: 
			{
				week = StringCipher.Decode("曰枚乏");
				break;
			}
		case 2: 
			{
				week = StringCipher.Decode("曰枚仃");
				break;
			}
		case 3: 
			{
				week = StringCipher.Decode("曰枚乆");
				break;
			}
		case 4: 
			{
				week = StringCipher.Decode("曰枚嚔");
				break;
			}
		case 5: 
			{
				week = StringCipher.Decode("曰枚仛");
				break;
			}
		case 6: 
			{
				week = StringCipher.Decode("曰枚儢");
				break;
			}
		default: 
			{
				week = StringCipher.Decode("曰枚斪");
				break;
			}
		}
		// Final date text is the formatted date, a separator, then the weekday text.
		this.litDate.Text = ((date + StringCipher.Decode("Ï")) + week);
		StringBuilder sbHL = new StringBuilder();
		// LitCount is built as an opening text, the total from GetUserCount(0, 0), then for each
		// user group its wrapped name and the count from GetUserCount(groupid, 0).
		sbHL.Append(StringCipher.Decode("´侟吗¿\uFFFA<"));
		sbHL.Append(UserBll.GetUserCount(0, 0));
		sbHL.Append(StringCipher.Decode("乕¥"));
		DataTable dt = UserGroupModelBll.GetAll();
		for (int i = 0; i < dt.Rows.Count; i++)
		{
			DataRow dr = dt.Rows[i];
			// A null or DBNull id becomes an empty string here, and int.Parse then throws
			// FormatException, which stops Page_Load.
			int groupid = int.Parse(dr[StringCipher.Decode("")] + string.Empty);
			string hlgroupname = StringCipher.Decode("´") + dr[StringCipher.Decode("")] + StringCipher.Decode("²");
			sbHL.Append(hlgroupname);
			sbHL.Append(StringCipher.Decode(""));
			sbHL.Append(UserBll.GetUserCount(groupid, 0));
			// The last group gets only the closing text, and every other group also gets the
			// separator; with 3 groups, rows 0 and 1 end with both and row 2 ends with the closing
			// text alone.
			if (i == (dt.Rows.Count - 1))
			{
				sbHL.Append(StringCipher.Decode("乕"));
			}
			else
			{
				sbHL.Append(StringCipher.Decode("乕¥"));
			}
		}
		this.LitCount.Text = sbHL.ToString();
		this.Copyright.Text = StringCipher.Decode("");
		
	}
	
	/// <summary>
	/// 内容列表数据绑定
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected void repCount_ItemCreated(object sender, RepeaterItemEventArgs e) {
		
		//当前是否列表
		bool isList = e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item;
		//如果不是列表 退出
		if (!isList) {
			// Header, footer and separator items return here, so only data rows get the extra
			// literal.
			return;
		}
		
		// ItemIndex is zero-based, so i is the 1-based row number compared with the table's row
		// count.
		int i = e.Item.ItemIndex + 1;
		
		//最后一行
		if (i == InfoModelDt.Rows.Count) {
		} else if (i % 2 == 0) {
			// A literal goes after every second row except the last: with 5 rows it is added after
			// rows 2 and 4, but with 4 rows only after row 2, since row 4 is the last.
			e.Item.Controls.Add(new LiteralControl(StringCipher.Decode("")));
		}
		
	}
	
	
	/// <summary>
	/// 个人资料取得
	/// </summary>
	/// <returns></returns>
	protected DefaultProfile Profile
	{
		// Casts the request's profile to DefaultProfile; a profile of another type makes the cast
		// throw InvalidCastException.
		get
		{
			return (DefaultProfile)this.Context.Profile;
		}
	}
	
	/// <summary>
	/// Runs the same component test as local() on a ProgID typed by the user and shows the result
	/// in Label_ZDY as two parts joined by a separator.
	/// </summary>
	protected void Button_ZDY_Click(object sender, EventArgs e)
	{
		string objectVer;string isObject;
		CheckObject(TextBox_ZDY.Text, out isObject, out objectVer);
		Label_ZDY.Text = ((isObject + StringCipher.Decode("Ï")) + objectVer);
	}

	/// <summary>
	/// Tests file access by writing the current time to a mapped file, overwriting it (append is
	/// false), and then deleting a mapped path. Success shows green text; any exception from the
	/// path mapping, the encoding lookup, the write or the delete shows red text instead.
	/// </summary>
	protected void Button1_Click(object sender, EventArgs e)
	{
		StreamWriter writer;
		try
		{
			writer = new StreamWriter(Server.MapPath(StringCipher.Decode("")), false, System.Text.Encoding.GetEncoding(StringCipher.Decode("")));
			writer.WriteLine(System.DateTime.Now);
			writer.Close();
			File.Delete(Server.MapPath(StringCipher.Decode("")));
			Label_QX.Text = StringCipher.Decode("⋵斪捎");
			Label_QX.ForeColor = System.Drawing.Color.Green;
		}
		catch
		{
			Label_QX.Text = StringCipher.Decode("8予敠揣");
			Label_QX.ForeColor = System.Drawing.Color.Red;
		}

	}
	

	/// <summary>
	/// Succeeds if Server.CreateObject can make the object, and the object is then discarded. Both
	/// out values are set on either path: one pair of texts when creation works, another pair when
	/// it throws for any reason, such as an unknown ProgID.
	/// </summary>
	private void CheckObject(string progID, out string isObject, out string objectVer)
	{
		
		try
		{
			Server.CreateObject(progID);
			isObject = StringCipher.Decode("");
			objectVer = StringCipher.Decode("");
		}
		catch
		{
			isObject = StringCipher.Decode("");
			objectVer = StringCipher.Decode("");
		}
	}

	/// <summary>
	/// Fills the server, runtime, component and browser labels from Server, Environment,
	/// Request.ServerVariables and Request.Browser. None of it depends on the login model loaded
	/// later in Page_Load.
	/// </summary>
	private void local()
	{
		string ver;string yn;

		Label_ServerName.Text = Server.MachineName;
		Label_OS.Text = (System.Environment.OSVersion + StringCipher.Decode(""));
		Label_ServerIP.Text = Request.ServerVariables[StringCipher.Decode("")];
		Label_ServerDomain.Text = Request.ServerVariables[StringCipher.Decode("")];

		Label_ScriptTimeout.Text = Server.ScriptTimeout.ToString();
		Label_now.Text = System.DateTime.Now.ToString(StringCipher.Decode(""));
		Label_SessionCount.Text = Session.Contents.Count.ToString();
		Label_ApplicationCount.Text = Application.Contents.Count.ToString();
		Label_IISVER.Text = Request.ServerVariables[StringCipher.Decode("")];
		Label_framework.Text = (System.Environment.Version.ToString() + StringCipher.Decode(""));
		Label_XDLJ.Text = Request.ServerVariables[StringCipher.Decode("")];
		Label_WLLJ.Text = Request.ServerVariables[StringCipher.Decode("")];
		// TickCount is in milliseconds, and integer division by 600 and then 60 gives hundredths
		// of an hour, cut down before the decimal conversion. For example, 7,236,000 ms gives
		// 12,060, then 201, which shows as 2.01 hours.
		decimal p = System.Environment.TickCount / 600 / 60;
		Label_ServerRunTime.Text = (p / new decimal(100)).ToString();

		yn = StringCipher.Decode("");
		ver = StringCipher.Decode("");
		// Every component check follows the same pattern: a ProgID goes to CheckObject, and the
		// label shows the two returned texts joined by a separator.
		CheckObject(StringCipher.Decode(""), out yn, out ver);
		Label_AccessObject.Text = ((yn + StringCipher.Decode("Ï")) + ver);

		CheckObject(StringCipher.Decode(""), out yn, out ver);
		Label_FSO.Text = ((yn + StringCipher.Decode("Ï")) + ver);

		CheckObject(StringCipher.Decode(""), out yn, out ver);
		Label_JMAIL.Text = ((yn + StringCipher.Decode("Ï")) + ver);

		CheckObject(StringCipher.Decode(""), out yn, out ver);
		Label_CDONTS.Text = ((yn + StringCipher.Decode("Ï")) + ver);

		CheckObject(StringCipher.Decode(""), out yn, out ver);
		Label_AspJpeg.Text = ((yn + StringCipher.Decode("Ï")) + ver);

		CheckObject(StringCipher.Decode(""), out yn, out ver);
		Label_ASPUpload.Text = ((yn + StringCipher.Decode("Ï")) + ver);

		Label_IP.Text = Request.ServerVariables[StringCipher.Decode("")];

		Label_browser_OS.Text = Request.Browser.Platform;
		Label_browser.Text = Request.Browser.Browser;
		Label_BrowserVer.Text = Request.Browser.Version;

		Label_language.Text = Request.ServerVariables[StringCipher.Decode("")];
		Label_js.Text = Request.Browser.EcmaScriptVersion.ToString();
		Label_VBScript.Text = Request.Browser.VBScript.ToString();
		Label_JavaApplets.Text = Request.Browser.JavaApplets.ToString();
		Label_frame.Text = Request.Browser.Frames.ToString();
		Label_Cookies.Text = Request.Browser.Cookies.ToString();

		// The same trimmed server variable is read for each pool figure; CPU, memory and usage
		// each call TheAppID again, so each label opens its own directory entries.
		Label_AppPoolId.Text = TheAppID(Request.ServerVariables[StringCipher.Decode("")].Trim());
		Label_IISConnections.Text = TheIISNum(Request.ServerVariables[StringCipher.Decode("")].Trim());
		Label_CPULimit.Text = TheResourcesLimit(TheCPULimit(TheAppID(Request.ServerVariables[StringCipher.Decode("")].Trim())));
		Label_VirtualMemory.Text = TheResourcesLimit(TheMemLimit(TheAppID(Request.ServerVariables[StringCipher.Decode("")].Trim())));
		Label_UsingMemory.Text = TheResourcesLimit(TheUsLimit(TheAppID(Request.ServerVariables[StringCipher.Decode("")].Trim())));
		
	}
	
		#region 获得应用程序池ID
		/// <summary>
		/// 获得应用程序池ID
		/// </summary>
		/// <param name="siteid">站号ID</param>
		/// <returns></returns>
		internal string TheAppID(string siteid)
		{
			try
			{
				// Path is IISPath, a separator, the site id and a suffix. The first value of one
				// property becomes the pool id, and any failure, such as a missing entry or an
				// empty property, returns the fallback text.
				System.DirectoryServices.DirectoryEntry entry = new System.DirectoryServices.DirectoryEntry(IISPath + StringCipher.Decode("À") + siteid + StringCipher.Decode("À×\0\u00AD´"));
				string result = entry.Properties[StringCipher.Decode("")][0].ToString();
				entry.RefreshCache();
				entry.Close();
				return result;
			}
			catch
			{
				return StringCipher.Decode("");
			}
		}
		#endregion
		#region 获取应用程序池允许的最大虚拟内存使用量(M)
		/// <summary>
		/// 获取应用程序池允许的最大使用内存(M)
		/// </summary>
		/// <param name="appPoolId">应用程序池ID</param>
		/// <returns></returns>
		internal string TheMemLimit(string appPoolId)
		{
			try
			{
				System.DirectoryServices.DirectoryEntry entry = new System.DirectoryServices.DirectoryEntry(StringCipher.Decode("") + appPoolId);
				// Integer division by 1024 drops any remainder, so 524,288 becomes 512 and 1,000
				// becomes 0. A value that does not parse, or a missing property, falls through to
				// the fallback.
				int result = int.Parse(entry.Properties[StringCipher.Decode("")][0].ToString()) / 1024;
				entry.RefreshCache();
				entry.Close();
				return result.ToString();
			}
			catch
			{
				return StringCipher.Decode("");
			}
		}
		#endregion
		#region 获取应用程序池允许的最大内存(M)
		/// <summary>
		/// 获取应用程序池允许的最大内存(M)
		/// </summary>
		/// <param name="appPoolId">应用程序池ID</param>
		/// <returns></returns>
		internal string TheUsLimit(string appPoolId)
		{
			try
			{
				System.DirectoryServices.DirectoryEntry entry = new System.DirectoryServices.DirectoryEntry(StringCipher.Decode("") + appPoolId);
				// Same lookup and division by 1024 as TheMemLimit, but it reads a different
				// property of the pool entry.
				int result = int.Parse(entry.Properties[StringCipher.Decode("")][0].ToString()) / 1024;
				entry.RefreshCache();
				entry.Close();
				return result.ToString();
			}
			catch
			{
				return StringCipher.Decode("");
			}
		}
		#endregion
		#region 获取CPU最大允许值
		/// <summary>
		/// 获取CPU最大允许值
		/// </summary>
		/// <param name="appPoolId">应用程序池ID</param>
		/// <returns></returns>
		internal string TheCPULimit(string appPoolId)
		{
			try
			{
				System.DirectoryServices.DirectoryEntry entry = new System.DirectoryServices.DirectoryEntry(StringCipher.Decode("") + appPoolId);
				// Integer division by 1000, so 25,000 becomes 25 and 999 becomes 0. Parse or
				// lookup failures return the fallback text.
				int result = int.Parse(entry.Properties[StringCipher.Decode("")][0].ToString()) / 1000;
				entry.RefreshCache();
				entry.Close();
				return result.ToString();
			}
			catch
			{
				return StringCipher.Decode("");
			}
		}
		#endregion
		#region 获得同一IIS上同一程序池内站点的数量
		/// <summary>
		/// 获得同一IIS上同一程序池内站点的数量
		/// </summary>
		/// <param name="siteid">站号ID</param>
		/// <returns></returns>
		internal string TheIISNum(string siteid)
		{
			try
			{
				// Reads the first value of one property on the site's own entry, with no suffix on
				// the path, and returns it unchanged.
				System.DirectoryServices.DirectoryEntry entry = new System.DirectoryServices.DirectoryEntry(IISPath + StringCipher.Decode("À") + siteid);
				string result = entry.Properties[StringCipher.Decode("")][0].ToString();
				entry.RefreshCache();
				entry.Close();
				return result;
			}
			catch
			{
				return StringCipher.Decode("");
			}
		}
		#endregion

		#region 是否受限制
		/// <summary>
		/// 是否受限制
		/// </summary>
		/// <param name="limit">限制值</param>
		/// <returns></returns>
		internal string TheResourcesLimit(string limit)
		{
			string c;
			// A value that starts with one marker, or equals another, is replaced by a fixed text;
			// anything else, including the fallback texts from the limit methods, is returned
			// unchanged.
			if (limit.StartsWith(StringCipher.Decode("ß")) || limit == StringCipher.Decode("Â´")) c = StringCipher.Decode("");
			else c = limit;
			return c;
		}
		#endregion
	}
}
