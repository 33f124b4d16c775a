/*
 * Carries one record of six string values, including a coordinate pair, as a serializable object.
 * Every property simply stores or returns its field with no parsing, so coordinates and time stay
 * in whatever text form the caller supplies.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// BaiduListSignSampe:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class BaiduListSignSampe
    {
        /// <summary>
        /// Leaves every field null; callers fill the object through the setters.
        /// </summary>
        public BaiduListSignSampe()
        { }
        #region Model
         
        private string _longitude;
        private string _latitude;
        private string _EmployeeName;
        private string _Address;
        private string _Time;
        private string _btypename;
        /// <summary>
        /// Coordinates are kept as text, so no range or numeric check happens here, and an empty or
        /// malformed value passes through unchanged.
        /// </summary>
        public string longitude
        {
            set { _longitude = value; }
            get { return _longitude; }
        }

        public string Btypename
        {
            set { _btypename = value; }
            get { return _btypename; }
        }
        public string latitude
        {
            set { _latitude = value; }
            get { return _latitude; }
        }

        public string EmployeeName
        {
            set { _EmployeeName = value; }
            get { return _EmployeeName; }
        }

        public string Address
        {
            set { _Address = value; }
            get { return _Address; }
        }

        public string Time
        {
            set { _Time = value; }
            get { return _Time; }
        }
        #endregion Model

    }
}
