using System.Collections;
namespace Sytavex.SubSite.DAL
{
	/// <summary>
	/// 数据接口层
	/// </summary>
	public interface IDb
	{
		
    		/// <summary>
    		/// 检查SQL用户帐户是否已经存在
    		/// </summary>
    		/// <param name="SqlUser">用户名 </param>
    		/// <param name="connStr">连接字符串</param>
    		/// <returns>如果存在返回true,否则返回false</returns>
    		bool CheckSqlLoginUser(string SqlUser,string connStr);
    
    
    		/// <summary>
    		/// 检测 SQL 数据库连接 
    		/// </summary>
    		/// <param name="connStr">连接字符串</param>
    		/// <returns>如果已连接SQL数据库返回True否则返回False</returns>
    		bool CanConnect(string connStr);

		/// <summary>
		/// 检查数据库是否已经存在
		/// </summary>
		/// <param name="name">数据库名</param>
		/// <param name="connStr">连接字符串</param>
		/// <returns>如果存在返回true,否则返回false</returns>
		bool CheckDatabase(string name,string connStr);
		
		/// <summary>
		/// 创建SQL数据库
		/// </summary>
		/// <param name="dbName">DataBaseName</param>
		/// <param name="connStr">连接字符串</param>
		/// <param name="sqlLists">SQL创建语句</param>
		bool  CreateDb(string dbName,string connStr,ArrayList sqlLists);
		


		/// <summary>
		/// 切换数据库
		/// </summary>
		/// <param name="connStr">连接字符串</param>
         void SwitchDb(string connStr);
		

		/// <summary>
		/// SQL创建登录帐户
		/// </summary>
		/// <param name="connStr">连接字符串</param>
		/// <param name="dataBase">数据库</param>
		/// <param name="SqlUser">用户帐户</param>
		/// <param name="SqlPassWord">密码</param>
         void SqlLoginUser(string connStr,string dataBase,string SqlUser,string SqlPassWord);
		

		
	
	}
}
