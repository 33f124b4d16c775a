/*
 * Holds one notice record as a serializable object with string text fields, an integer counter and
 * one DateTime value. Every property is a direct pass-through to its private field, so there is no
 * validation, trimming or conversion between the string time fields and the DateTime. Because the
 * class is marked Serializable, formatters that work on fields capture the private field names, so
 * renaming a field changes the serialized shape even when the property names stay the same.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_ManageNotice:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Belrator_ManageNotice
    {
        /// <summary>
        /// Leaves the strings null, Num at 0 and the DateTime at its default, DateTime.MinValue,
        /// until they are set.
        /// </summary>
        public Belrator_ManageNotice()
        { }
        #region Model
        private int _num;
        private string _noticeid_;
        private string _noticetitle;
        private string _content;
        /// <summary>
        /// NoticeTime and Time are plain strings, so their format and meaning as times are set
        /// entirely by whoever fills them.
        /// </summary>
        private string _noticetime;
        private string _time;
        private string _employeeid;
        private string _employeename;
        private string _priority;
        /// <summary>
        /// This is the only typed date in the class. An object that never had it assigned reports
        /// DateTime.MinValue rather than null, so a null check cannot tell "unset" from a real
        /// value.
        /// </summary>
        private DateTime _dbtimestamp;
        private string _comment;
        private string _ReciveName;
        private string _reciveid;
        private string _obligate;
        private string _obligate1;
        private string _obligate2;
        private string _obligate3;
        private string _obligate4;
        public int Num
        {
            set { _num = value; }
            get { return _num; }
        }
        public string ReciveName
        {
            set { _ReciveName = value; }
            get { return _ReciveName; }
        }
        public string ReciveID
        {
            set { _reciveid = value; }
            get { return _reciveid; }
        }
        public string NoticeID_
        {
            set { _noticeid_ = value; }
            get { return _noticeid_; }
        }
        public string NoticeTitle
        {
            set { _noticetitle = value; }
            get { return _noticetitle; }
        }
        public string Content
        {
            set { _content = value; }
            get { return _content; }
        }
        public string NoticeTime
        {
            set { _noticetime = value; }
            get { return _noticetime; }
        }
        public string Time
        {
            set { _time = value; }
            get { return _time; }
        }
        public string EmployeeID
        {
            set { _employeeid = value; }
            get { return _employeeid; }
        }
        public string EmployeeName
        {
            set { _employeename = value; }
            get { return _employeename; }
        }
        public string Priority
        {
            set { _priority = value; }
            get { return _priority; }
        }
        public DateTime DBTimesTamp
        {
            set { _dbtimestamp = value; }
            get { return _dbtimestamp; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        public string obligate
        {
            set { _obligate = value; }
            get { return _obligate; }
        }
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
