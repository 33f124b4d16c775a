/*
 * Holds seven string values about a device behind plain get/set properties. Nothing is validated
 * or converted, so LastDate and Virtual stay as whatever text the caller stores.
 */
namespace AndroidSevice.Model
{
    /// <summary>
    /// No constructor is declared, so the compiler-supplied parameterless one leaves every field
    /// null; the class is not marked Serializable.
    /// </summary>
    public class DeviceData
    {
        #region Model
        private string _PCRegID;
        private string _ZTCode;
        private string _DeviceID;
        private string _PhoneType;
        private string _PhoneNumber;
        private string _LastDate;
        private string _Virtual;
        public string DeviceID
        {
            set { _DeviceID = value; }
            get { return _DeviceID; }
        }
        public string PhoneType
        {
            set { _PhoneType = value; }
            get { return _PhoneType; }
        }
        public string PhoneNumber
        {
            set { _PhoneNumber = value; }
            get { return _PhoneNumber; }
        }
        /// <summary>
        /// Virtual is a string rather than a bool, so any flag meaning depends on the text values
        /// that callers agree on.
        /// </summary>
        public string Virtual
        {
            set { _Virtual = value; }
            get { return _Virtual; }
        }
        public string ZTCode
        {
            set { _ZTCode = value; }
            get { return _ZTCode; }
        }
        public string LastDate
        {
            set { _LastDate = value; }
            get { return _LastDate; }
        }
        public string PCRegID
        {
            set { _PCRegID = value; }
            get { return _PCRegID; }
        }
        #endregion Model

    }
}
