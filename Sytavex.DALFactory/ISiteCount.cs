using System.Data;
namespace Sytavex.DALFactory
{
    /// <summary>
    /// 数据访问接口:SiteCount
    /// </summary>
    public interface ISiteCount
    {
        /// <summary>
        /// Calculate the total number of visits each hour
        /// </summary>
        void AddDayCount(string currDay, string currHour);

        /// <summary>
        /// Calculate the total number of visits per day
        /// </summary>
        void AddMonthCount(string currMonth, string currDay);

        /// <summary>
        /// Calculate the total number of visits per week
        /// </summary>
        void AddWeekCount(string currDate, string currWeekDay);

        /// <summary>
        /// Calculate the total number of visits per month
        /// </summary>
        void AddYearCount(string currYear, string currMonth);

        /// <summary>
        /// Get the flow count data
        /// </summary>
        DataTable GetData(string dataType, string filter);
    }
}
