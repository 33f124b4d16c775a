/*
 * Carries one work-log entry between layers as a serializable object whose public properties
 * simply read and write private fields, with no validation, conversion or defaults beyond the type
 * defaults. Because the class is marked [Serializable], runtime serializers work on those private
 * fields, so their names and types form part of the stored shape.
 */
using System;

namespace AndroidSevice.Model
{
    //D_FormWork
    [Serializable]
    public class Daily
    {
        public Daily()
        { }
        #region Model
        /// <summary>
        /// Record number: as an int it reads 0 until set, unlike the string fields, which stay
        /// null.
        /// </summary>
        private int _nub;
        private string _employeeid;
        private string _employeename;
        private string _departmentid;
        private string _departmentname;
        private string _theme;
        /// <summary>
        /// Date and reminder are kept as strings, so their format is whatever the caller writes;
        /// nothing here parses or checks them.
        /// </summary>
        private string _time;
        private string _plantime;
        private string _content;
        /// <summary>
        /// Customer number and name are independent strings, and setting one does not update the
        /// other, so callers keep them consistent.
        /// </summary>
        private string _customerid;
        private string _customername;
        /// <summary>
        /// The five obligate slots are spare strings passed through unchanged; their meaning is
        /// decided wherever they are filled.
        /// </summary>
        private string _obligate;
        private string _obligate1;
        private string _obligate2;
        private string _obligate3;
        private string _obligate4;
        /// <summary>
        /// The setter stores the value directly with no range check, so zero or negative numbers
        /// are accepted.
        /// </summary>
        public int Nub
        {
            get { return _nub; }
            set { _nub = value; }
        }
        /// <summary>
        /// 员工编码
        /// </summary>
        public string EmployeeID
        {
            set { _employeeid = value; }
            get { return _employeeid; }
        }
        /// <summary>
        /// 员工名称
        /// </summary>
        public string EmployeeName
        {
            set { _employeename = value; }
            get { return _employeename; }
        }
        /// <summary>
        /// 所属部门编号
        /// </summary>
        public string DepartmentID
        {
            set { _departmentid = value; }
            get { return _departmentid; }
        }
        /// <summary>
        /// 所属部门名称
        /// </summary>
        public string DepartmentName
        {
            set { _departmentname = value; }
            get { return _departmentname; }
        }
        /// <summary>
        /// 主题
        /// </summary>
        public string Theme
        {
            set { _theme = value; }
            get { return _theme; }
        }
        /// <summary>
        /// 日期
        /// </summary>
        public string Time
        {
            set { _time = value; }
            get { return _time; }
        }
        /// <summary>
        /// 计划提醒
        /// </summary>
        public string PlanTime
        {
            set { _plantime = value; }
            get { return _plantime; }
        }
        /// <summary>
        /// 内容
        /// </summary>
        public string Content
        {
            set { _content = value; }
            get { return _content; }
        }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string CustomerID
        {
            set { _customerid = value; }
            get { return _customerid; }
        }
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomerName
        {
            set { _customername = value; }
            get { return _customername; }
        }
        /// <summary>
        /// 必须固定字段  扩充实用
        /// </summary>
        public string obligate
        {
            set { _obligate = value; }
            get { return _obligate; }
        }
        /// <summary>
        /// 必须固定字段  扩充实
        /// </summary>
        public string obligate1
        {
            set { _obligate1 = value; }
            get { return _obligate1; }
        }
        public string obligate2
        {
            set { _obligate2 = value; }
            get { return _obligate2; }
        }
        public string obligate3
        {
            set { _obligate3 = value; }
            get { return _obligate3; }
        }
        public string obligate4
        {
            set { _obligate4 = value; }
            get { return _obligate4; }
        }
        #endregion Model

    }
}
