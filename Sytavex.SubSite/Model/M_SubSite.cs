/*
 * Holds one record's values in private fields exposed through get/set properties that store and
 * return values unchanged, with no validation, conversion or other logic.
 */
using System;
using System.Data.SqlClient;
using Sytavex.Common;

namespace Sytavex.SubSite.Model
{
	/// <summary>
	/// Instances are mutable and every property is set independently, so callers can hold partly
	/// filled objects; nothing here enforces required values.
	/// </summary>
	public class M_SubSite
	{
        #region Model
		private int _id;
		/// <summary>
		/// String fields start as null, so their getters return null, not empty strings, until
		/// assigned.
		/// </summary>
		private string _name;
		private string _dbServer;
		private string _dbUid;
		private string _dbPwd;
		private string _dbName;
		private string _firstchar;
		private string _enname;
		private string _callname;
		private string _callpass;
		/// <summary>
		/// The explicit false matches the bool default, so an unset instance reports false.
		/// </summary>
		private bool _iscreatemodel=false;
		private int _sort;
		private string _domain;
		private string _permision;
		private string _logo;
		private string _remark;
		private int _status;
		/// <summary>
		/// Unset, AddTime stays DateTime.MinValue, while OpenTime, a string, stays null.
		/// </summary>
		private DateTime _addtime;
		private string _opentime;
		/// <summary>
		/// Id reads 0 until assigned.
		/// </summary>
		public int Id
		{
			set{ _id=value; }
			get{return _id;}
		}
		public string Name
		{
			set{ _name=value; }
			get{return _name;}
		}
		public string DbServer
		{
			set{ _dbServer=value; }
			get{return _dbServer;}
		}
		public string DbUid
		{
			set{ _dbUid=value; }
			get{return _dbUid;}
		}
		public string DbPwd
		{
			set{ _dbPwd=value; }
			get{return _dbPwd;}
		}
		public string DbName
		{
			set{ _dbName=value; }
			get{return _dbName;}
		}
		public string FirstChar
		{
			set{ _firstchar=value; }
			get{return _firstchar;}
		}
		public string EnName
		{
			set{ _enname=value; }
			get{return _enname;}
		}
		public string CallName
		{
			set{ _callname=value; }
			get{return _callname;}
		}
		public string CallPass
		{
			set{ _callpass=value; }
			get{return _callpass;}
		}
		public bool IsCreateModel
		{
			set{ _iscreatemodel=value; }
			get{return _iscreatemodel;}
		}
		public int Sort
		{
			set{ _sort=value; }
			get{return _sort;}
		}
		public string Domain
		{
			set{ _domain=value; }
			get{return _domain;}
		}
		public string Permision
		{
			set{ _permision=value; }
			get{return _permision;}
		}
		public string LOGO
		{
			set{ _logo=value; }
			get{return _logo;}
		}
		public string Remark
		{
			set{ _remark=value; }
			get{return _remark;}
		}
		/// <summary>
		/// Any int is accepted; this class gives Status no range or meaning.
		/// </summary>
		public int Status
		{
			set{ _status=value; }
			get{return _status;}
		}
		public DateTime AddTime
		{
			set{ _addtime=value; }
			get{return _addtime;}
		}
		public string OpenTime
		{
			set{ _opentime=value; }
			get{return _opentime;}
		}
		#endregion Model

	}
}
