/*
 * Holds a dealer registration record as plain strings: first start time, registration and end
 * times, hardware details, a user count, a type and a stop flag. Each is exposed through a get/set
 * property over a private field. No property parses, validates or converts its value, so dates,
 * counts and flags are whatever text the caller stores, and an unset property returns null.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_DealersRegister
    /// </summary>
    public class Belrator_DealersRegister
    {
        #region Model
        /// <summary>
        /// Every field starts as null, since the class has no constructor and no initializers, so
        /// reading a property that was never set gives null, not an empty string.
        /// </summary>
        private string _FirstStartTime;
        private string _RegisterTime;
        private string _pchardware;
        private string _RegisterEndTime;
        /// <summary>
        /// The count is held as text. Nothing here checks that it is numeric or non-negative, so
        /// any arithmetic on it must parse it first.
        /// </summary>
        private string _RegisterUsercount;
        private string _RegisterHardWareInfo;
        private string _Type;
        /// <summary>
        /// The stop flag is a string rather than a bool, so the values that mean stopped are
        /// decided by whoever writes it, not by this class.
        /// </summary>
        private string _IsStop;
        private string _phone;
        private string _type;
        private string _cdkey;
        private string _keys;
        private string _test;
        private string _typebanben;
        private string _remark;
        private string _remark1;
        private string _remark2;
        private string _remark3;
        private string _remark4;

        public string FirstStartTime
        {
            get { return _FirstStartTime; }
            set { _FirstStartTime = value; }
        }
        /// <summary>
        /// PCHardware
        /// </summary>
        public string Pchardware
        {
            set { _pchardware = value; }
            get { return _pchardware; }
        }
        /// <summary>
        /// RegisterTime
        /// </summary>
        public string RegisterTime
        {
            set { _RegisterTime = value; }
            get { return _RegisterTime; }
        }
        /// <summary>
        /// RegisterEndTime
        /// </summary>
        public string RegisterEndTime
        {
            set { _RegisterEndTime = value; }
            get { return _RegisterEndTime; }
        }
        /// <summary>
        /// RegisterUsercount
        /// </summary>
        public string RegisterUsercount
        {
            set { _RegisterUsercount = value; }
            get { return _RegisterUsercount; }
        }
        /// <summary>
        /// RegisterHardWareInfo
        /// </summary>
        public string RegisterHardWareInfo
        {
            set { _RegisterHardWareInfo = value; }
            get { return _RegisterHardWareInfo; }
        }
        /// <summary>
        /// Type
        /// </summary>
        public string Type
        {
            set { _Type = value; }
            get { return _Type; }
        }
        /// <summary>
        /// IsStop
        /// </summary>
        public string IsStop
        {
            set { _IsStop = value; }
            get { return _IsStop; }
        }
        #endregion Model
    }
}
