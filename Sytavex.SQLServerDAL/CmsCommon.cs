/*
 * Asks a stored procedure in the CMS database whether a value already exists in a given column of
 * a given table, and returns true only when the procedure's scalar result equals 1. The value,
 * column name and table name all travel as SqlParameters, so CMS_Common_Check_Has or
 * CMS_Common_Check_Has1 decides how they are used. One overload chooses between the host
 * connection and a per-site connection depending on whether a site id is given. Another sends a
 * key name and key value as well, to the second procedure. Each catch only rethrows, so callers
 * see the original exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.DALFactory;

namespace Sytavex.SQLServerDAL
{
    /// <summary>
    /// 重复判断类数据访问类(SqlServer)
    /// </summary>
    internal class CmsCommon : ICommon
    {
        /// <summary>
        /// 检测是否已存在重复数据，如果存在返回true，否则返回false
        /// </summary>
        /// <param name="input">输入文本</param>
        /// <param name="fileldName">字段</param>
        /// <param name="tableName">表名</param>
        /// <returns></returns>
        public bool CheckHas(string input, string fileldName, string tableName)
        {
            try
            {
                SqlParameter[] p = 
    				{                        
					new SqlParameter("@InputValue",input),
                    new SqlParameter("@FileldName",fileldName),
                    new SqlParameter("@TableName",tableName)
					};
                // The scalar is turned into text and then parsed. A null scalar therefore throws
                // here, and any number other than 1, such as 0 or 2, gives false.
                return int.Parse(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms, CommandType.StoredProcedure,"CMS_Common_Check_Has", p).ToString()) == 1;
            }
            catch
            {
                throw;
            }
        }
        
        /// <summary>
        /// 检测是否已存在重复数据，如果存在返回true，否则返回false（分站点）
        /// </summary>
        /// <param name="input">输入文本</param>
        /// <param name="fileldName">字段</param>
        /// <param name="tableName">表名</param>
        /// <param name="siteId">站点ID</param>
        /// <returns></returns>
        public bool CheckHas(string input, string fileldName, string tableName, string siteId)
        {
            SqlParameter[] p = 
    				{                        
					new SqlParameter("@InputValue",input),
                    new SqlParameter("@FileldName",fileldName),
                    new SqlParameter("@TableName",tableName)
					};
            // Starts at 0 so that only a result of exactly 1 from either branch makes the method
            // return true.
            int _result = 0;
            try
            {
                // A null site id sends the check to the host database. Any other string must
                // convert to an int, else Convert.ToInt32 throws FormatException. That number is
                // passed to the subsite helper along with the same three parameters.
                if(siteId==null)
                {
                    _result = int.Parse(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ExecuteScalar(Sytavex.Conn.SqlHelperHost.SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "CMS_Common_Check_Has", p).ToString());
                }
                else
                {
                    _result = Convert.ToInt32(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ExecuteScalar(Sytavex.Conn.SqlHelperSubSite.SqlHelperSubSite.ConnectionStringCms, CommandType.StoredProcedure,"CMS_Common_Check_Has",Convert.ToInt32(siteId),p).ToString());
                }                
            }
            catch (Exception)
            {
                throw;
            }
            return (_result==1);
        }

        /// <summary>
        /// 检测是否已存在重复数据，如果存在返回true，否则返回false
        /// </summary>
        /// <returns></returns>
        public bool CheckHas(string input, string filedName,string tableName,string keyValue,string keyName)
        {
            try
            {
                SqlParameter[] p = 
    				{                        
					new SqlParameter("@InputValue",input),
                    new SqlParameter("@FileldName",filedName),
                    new SqlParameter("@TableName",tableName),
                    new SqlParameter("@KeyValue",keyValue),
                    new SqlParameter("@KeyName",keyName)
					};
                // Here the raw scalar goes straight to Convert.ToInt32, which turns a null
                // reference into 0, so a missing result reads as false. Only this overload sends
                // @KeyValue and @KeyName, and only to CMS_Common_Check_Has1.
                int result = Convert.ToInt32(SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCms,CommandType.StoredProcedure, "CMS_Common_Check_Has1", p));
                return (result == 1);
            }
            catch
            {
                throw;
            }
        }
    }
}
