/*
 * Stores eight string values of one record in private fields, each behind a get/set property with
 * an all lower-case name, and returns exactly what was set, null included. No value is checked or
 * converted, so every value travels as text. [Serializable] ties runtime serialization to the
 * private field names.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// BtypeClassModel:实体类
    /// </summary>
    [Serializable]
    public class BtypeClassModel
    {
        /// <summary>
        /// Parameterless constructor does nothing; every field starts null.
        /// </summary>
        public BtypeClassModel()
        {}
        #region Model
        private string _nub;
        private string _typeid_;
        private string _fullname;
        private string _typeimage;
        private string _comment;
        private string _deleted;
        private string _obligate1;
        private string _imageaddress;
        public string nub
        {
            set { _nub = value; }
            get { return _nub; }
        }
        public string typeId_
        {
            set { _typeid_ = value; }
            get { return _typeid_; }
        }
        public string fullname
        {
            set { _fullname = value; }
            get { return _fullname; }
        }
        public string typeimage
        {
            set { _typeimage = value; }
            get { return _typeimage; }
        }
        public string comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        public string deleted
        {
            set { _deleted = value; }
            get { return _deleted; }
        }
        public string obligate1
        {
            set { _obligate1 = value; }
            get { return _obligate1; }
        }
        /// <summary>
        /// imageaddress is only a stored string; nothing here loads or checks it.
        /// </summary>
        public string imageaddress
        {
            set { _imageaddress = value; }
            get { return _imageaddress; }
        }
        #endregion Model

    }
}
