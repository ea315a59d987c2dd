using System.Configuration;
using System.Web;
using Sytavex.Model;
namespace Sytavex.BLL
{
	/// <summary>
	///B_Admin
	/// </summary>
	public class B_Admin
	{
		private readonly Sytavex.DALFactory.IAdmin dal=Sytavex.DALFactory.DataAccess.CreateAdmin();
		public B_Admin()
		{}
		#region  BasicMethod

		/// <summary>
		/// 未登录的请求转到登录页（appSettings: AdminLoginUrl）
		/// </summary>
		public void CheckIsLogin()
		{
			if (GetLoginModel() == null)
			{
				HttpContext.Current.Response.Redirect(ConfigurationManager.AppSettings["AdminLoginUrl"]);
			}
		}

		/// <summary>
		/// 帐号在别处又登录过（登录次数已变）的请求转到登录页
		/// </summary>
		public void CheckMulitLogin()
		{
			HttpCookie cookie = HttpContext.Current.Request.Cookies["AdminLogin"];
			Sytavex.Model.M_Admin admin = GetLoginAdmin(cookie);
			if (admin == null || cookie["LoginCount"] != admin.LoginCount.ToString())
			{
				HttpContext.Current.Response.Redirect(ConfigurationManager.AppSettings["AdminLoginUrl"]);
			}
		}

		/// <summary>
		/// 得到登录的管理员，未登录时为 null
		/// </summary>
		public Sytavex.Model.M_LoginAdmin GetLoginModel()
		{
			Sytavex.Model.M_Admin admin = GetLoginAdmin(HttpContext.Current.Request.Cookies["AdminLogin"]);
			if (admin == null)
			{
				return null;
			}
			Sytavex.Model.M_LoginAdmin model = new Sytavex.Model.M_LoginAdmin();
			model.UserId = admin.ID;
			return model;
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Sytavex.Model.M_Admin GetModel(int userId)
		{
			return dal.GetModel(userId);
		}

		/// <summary>
		/// 登录 Cookie（AdminLogin: LoginName, LoginPwd, LoginCount）的帐号和密码对应的管理员
		/// </summary>
		private Sytavex.Model.M_Admin GetLoginAdmin(HttpCookie cookie)
		{
			if (cookie == null)
			{
				return null;
			}
			return dal.GetModel(cookie["LoginName"], cookie["LoginPwd"]);
		}

		#endregion  BasicMethod
	}
}
