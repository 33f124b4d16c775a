/*
 * Carries seven string values of one record in private fields. Each is exposed through a get/set
 * property that stores and returns the value as given, null included. Because the class is
 * [Serializable], runtime serialization works on the private fields, so their names are part of
 * the serialized shape.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// Belrator_SysData:实体类
    /// </summary>
    [Serializable]
    public class Belrator_SysData
    {
        /// <summary>
        /// Leaves every field null until a property is set; nothing fills in defaults.
        /// </summary>
        public Belrator_SysData()
        {}
        #region Model
        private string _sysid;
        private string _typeclass;
        private string _sysvalues;
        private string _typename;
        private string _fullname;
        private string _typevalues;
        private string _comment;
        public string SysID
        {
            set { _sysid = value; }
            get { return _sysid; }
        }
        public string TypeClass
        {
            set { _typeclass = value; }
            get { return _typeclass; }
        }
        public string SysValues
        {
            set { _sysvalues = value; }
            get { return _sysvalues; }
        }
        public string TypeName
        {
            set { _typename = value; }
            get { return _typename; }
        }
        public string FullName
        {
            set { _fullname = value; }
            get { return _fullname; }
        }
        public string TypeValues
        {
            set { _typevalues = value; }
            get { return _typevalues; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        #endregion Model

    }
}
