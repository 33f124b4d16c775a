/*
 * A serializable sign-in record for one employee: an integer Nub, employee and department ids and
 * names, a time, a comment and seven reserved obligate strings. Every property is a plain get/set
 * over its private field. Because of the [Serializable] attribute, these private fields are what
 * binary serialization writes and reads.
 */
using System;
namespace AndroidSevice.Model
{
	/// <summary>
	/// Belrator_SignCount:实体类
	/// </summary>
    [Serializable]
	public class Belrator_SignCount
	{
		/// <summary>
		/// The empty public constructor leaves every field at its default value.
		/// </summary>
		public Belrator_SignCount()
		{}
		#region Model
		/// <summary>
		/// Nub is the only int field, so an unset object reports 0 here while every string property
		/// reports null.
		/// </summary>
		private int _nub;
		private string _employeeid;
		private string _employeename;
		private string _departmentid;
		private string _departmentname;
		/// <summary>
		/// The sign-in time is a string with no parsing, so its format and time zone are whatever
		/// the writer chose.
		/// </summary>
		private string _time;
		private string _comment;
		private string _obligate;
		private string _obligate1;
		private string _obligate2;
		private string _obligate3;
		private string _obligate4;
		private string _obligate5;
		private string _obligate6;
		public int Nub
		{
			set{ _nub=value;}
			get{return _nub;}
		}
		/// <summary>
		/// 员工编号
		/// </summary>
		public string EmployeeID
		{
			set{ _employeeid=value;}
			get{return _employeeid;}
		}
		/// <summary>
		/// 员工姓名
		/// </summary>
		public string EmployeeName
		{
			set{ _employeename=value;}
			get{return _employeename;}
		}
		/// <summary>
		/// 部门编号
		/// </summary>
		public string DepartmentID
		{
			set{ _departmentid=value;}
			get{return _departmentid;}
		}
		/// <summary>
		/// 部门名称
		/// </summary>
		public string DepartmentName
		{
			set{ _departmentname=value;}
			get{return _departmentname;}
		}
		/// <summary>
		/// 签到时间
		/// </summary>
		public string Time
		{
			set{ _time=value;}
			get{return _time;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string Comment
		{
			set{ _comment=value;}
			get{return _comment;}
		}
		/// <summary>
		/// 预留字段
		/// </summary>
		public string obligate
		{
			set{ _obligate=value;}
			get{return _obligate;}
		}
		/// <summary>
		/// 预留字段1
		/// </summary>
		public string obligate1
		{
			set{ _obligate1=value;}
			get{return _obligate1;}
		}
		/// <summary>
		/// 预留字段2
		/// </summary>
		public string obligate2
		{
			set{ _obligate2=value;}
			get{return _obligate2;}
		}
		/// <summary>
		/// 预留字段3
		/// </summary>
		public string obligate3
		{
			set{ _obligate3=value;}
			get{return _obligate3;}
		}
		/// <summary>
		/// 预留字段4
		/// </summary>
		public string obligate4
		{
			set{ _obligate4=value;}
			get{return _obligate4;}
		}
		/// <summary>
		/// 预留字段5
		/// </summary>
		public string obligate5
		{
			set{ _obligate5=value;}
			get{return _obligate5;}
		}
		/// <summary>
		/// 预留字段6
		/// </summary>
		public string obligate6
		{
			set{ _obligate6=value;}
			get{return _obligate6;}
		}
		#endregion Model

	}
}
