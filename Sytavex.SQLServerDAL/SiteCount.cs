/*
 * Records site traffic and reports it as shares of a total, using stored procedures reached
 * through SqlHelperHost on its CMS connection string. The four Add methods each pass two date-part
 * strings to their own procedure and return nothing. GetData reads one summary row and reshapes
 * its columns into a table of position, count and percentage rows for display.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sytavex.Common;
using Sytavex.Model;
using Sytavex.DALFactory;
using Sytavex.Conn.SqlHelperHost;

namespace Sytavex.SQLServerDAL
{
	public class SiteCount : ISiteCount
	{

        #region Calculate traffic
        /// <summary>
        /// Calculate the total number of visits each hour
        /// </summary>
        /// <param name="currDay"></param>
        /// <param name="currHour"></param>
        public void AddDayCount(string currDay, string currHour)
        {
            // The two-argument SqlParameter constructor infers the database type from the value it
            // gets, so these string arguments go to the procedure as Unicode text without declared
            // sizes.
            SqlParameter[] sqlParams = { 
                                  new SqlParameter("@CurrHour", currHour),
                                  new SqlParameter("@CurrDay", currDay) };
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_SiteCount_AddDayCount", sqlParams);
        }
        /// <summary>
        /// Calculate the total number of visits per day
        /// </summary>
        /// <param name="currMonth"></param>
        /// <param name="currDay"></param>
        public void AddMonthCount(string currMonth, string currDay)
        {
            SqlParameter[] sqlParams = new SqlParameter[2];
            sqlParams[0] = new SqlParameter("@CurrMonth", currMonth);
            sqlParams[1] = new SqlParameter("@CurrDay", currDay);             
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_SiteCount_AddMonthCount", sqlParams);
        }

        /// <summary>
        /// Calculate the total number of visits per week
        /// </summary>
        /// <param name="currDate"></param>
        /// <param name="currWeekDay"></param>
        public void AddWeekCount(string currDate, string currWeekDay)
        {
            // Parameter names, not array positions, tie these values to the procedure, so
            // CurrWeekDay coming before CurrDate does not matter.
            SqlParameter[] sqlParams = new SqlParameter[2];
            sqlParams[0] = new SqlParameter("@CurrWeekDay", currWeekDay);
            sqlParams[1] = new SqlParameter("@CurrDate", currDate);            
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_SiteCount_AddWeekCount", sqlParams);
        }

        /// <summary>
        /// Calculate the total number of visits per month
        /// </summary>
        /// <param name="currYear"></param>
        /// <param name="currMonth"></param>
        public void AddYearCount(string currYear, string currMonth)
        {
            SqlParameter[] sqlParams = new SqlParameter[2];
            sqlParams[0] = new SqlParameter("@CurrYear", currYear);
            sqlParams[1] = new SqlParameter("@CurrMonth", currMonth);          
            SqlHelperHost.ExecuteNonQuery(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_SiteCount_AddYearCount", sqlParams);
        }

        /// <summary>
        /// Get the flow count data
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="filter"></param>
        public DataTable GetData(string dataType, string filter)
        {
            // Unlike the Add methods, these parameters are declared as VarChar with fixed lengths
            // of 10 and 15.
            SqlParameter[] sqlParams = new[]{
                new SqlParameter("@DataType", SqlDbType.VarChar,10),
                new SqlParameter("@Filter",SqlDbType.VarChar,15)
            };
            sqlParams[0].Value = dataType;
            sqlParams[1].Value = filter;
            DataSet ds = SqlHelperHost.ExecuteDataSet(SqlHelperHost.ConnectionStringCms, CommandType.StoredProcedure, "Proc_SiteCount_GetData", sqlParams);
            // The result table has c for the one-based column position, v for the count in that
            // column, and p for the percentage text.
            var dt = new DataTable();
            dt.Columns.Add("c",typeof(string));
            dt.Columns.Add("v",typeof(int));
            dt.Columns.Add("p",typeof(string));
            var dtAll = 0;
            // Only the first row is read. Both loops stop one column short of the end, so the last
            // returned column is left out of the total and of the output.
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (var i = 0; i < ds.Tables[0].Columns.Count - 1; i++)
                {
                    // The direct int cast needs each counted column to come back as a boxed int; a
                    // NULL or a wider numeric type would throw here.
                    dtAll += (int)ds.Tables[0].Rows[0][i];
                }

                for (var i = 0; i < ds.Tables[0].Columns.Count - 1; i++)
                {
                    var dr = dt.NewRow();
                    dr[0] = (i + 1).ToString();
                    dr[1] = (int)ds.Tables[0].Rows[0][i];
                    if (dtAll == 0)
                    {
                        // With an all-zero total, every share is stored as "0" with no percent
                        // sign, which also avoids dividing by zero.
                        dr[2] = 0;
                    }
                    else 
                    {
                        // The share is rounded to three decimals and then scaled. For counts 3 and
                        // 1, the total is 4 and the first share is 3/4 = 0.75, which becomes 75
                        // and is stored as "75%"; the second becomes 25 and is stored as "25%".
                        var p =Math.Round(Convert.ToInt32(ds.Tables[0].Rows[0][i].ToString()) / Convert.ToDouble(dtAll), 3) * 100;
                        dr[2] = p.ToString() + "%";
                    }

                    dt.Rows.Add(dr);
                }

            }
            // When the procedure returns no rows, the table still has its three columns but no
            // rows.
            return dt;
        }
        #endregion Calculate traffic
    }
}
