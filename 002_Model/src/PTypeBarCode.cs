/*
 * Holds eleven string values of one record, each in a private field behind a get/set property that
 * passes values through unchanged. FullBarCode, ColorBar and SizeBar are separate fields, and
 * nothing here derives one from the others or keeps them consistent. [Serializable] lets runtime
 * serialization write the private fields directly.
 */
using System;

namespace AndroidSevice.Model
{
    /// <summary>
    /// PTypeBarCode:实体类
    /// </summary>
    [Serializable]
    public class PTypeBarCode
    {
        public PTypeBarCode()
        {}
        #region Model
        private string _fullbarcode;
        private string _ptypeid_;
        private string _unitid_;
        /// <summary>
        /// Color and size each have an ID, a name and a bar value stored side by side; changing the
        /// ID does not update the name or bar, so callers must set all three together.
        /// </summary>
        private string _colorid;
        private string _colorname;
        private string _colorbar;
        private string _sizeid;
        private string _sizename;
        private string _sizebar;
        /// <summary>
        /// SysRow is a string, so sorting by it compares text unless the caller converts it: as
        /// text "10" sorts before "9".
        /// </summary>
        private string _sysrow;
        private string _comment;
        public string FullBarCode
        {
            set { _fullbarcode = value; }
            get { return _fullbarcode; }
        }
        public string PTypeID_
        {
            set { _ptypeid_ = value; }
            get { return _ptypeid_; }
        }
        public string UnitID_
        {
            set { _unitid_ = value; }
            get { return _unitid_; }
        }
        public string ColorID
        {
            set { _colorid = value; }
            get { return _colorid; }
        }
        public string ColorName
        {
            set { _colorname = value; }
            get { return _colorname; }
        }
        public string ColorBar
        {
            set { _colorbar = value; }
            get { return _colorbar; }
        }
        public string SizeID
        {
            set { _sizeid = value; }
            get { return _sizeid; }
        }
        public string SizeName
        {
            set { _sizename = value; }
            get { return _sizename; }
        }
        public string SizeBar
        {
            set { _sizebar = value; }
            get { return _sizebar; }
        }
        public string SysRow
        {
            set { _sysrow = value; }
            get { return _sysrow; }
        }
        public string Comment
        {
            set { _comment = value; }
            get { return _comment; }
        }
        #endregion Model

    }
}
