/*
 * Represents one edition-type record as plain auto-properties with no behaviour: the record number
 * is an int, the deletion state a nullable int and every other value a string.
 */
namespace AndroidSevice.Model
{
    //D_EditionType
    public class EditionType
    {
        public EditionType()
        { }

        private int _num;
        public int Num { get; set; }

        /// <summary>
        /// 行业编号代表四大行业
        /// </summary>		
        private string _sort;
        public string Sort { get; set; }
        /// <summary>
        /// 客户用户码
        /// </summary>		
        private string _usercode;
        public string UserCode { get; set; }
        /// <summary>
        /// 客户全称
        /// </summary>		
        private string _fullname;
        public string FullName { get; set; }
        /// <summary>
        /// 0为启用，1为停用，2删除
        /// </summary>		
        private int? _deleted;
        /// <summary>
        /// Null here means no state was set, and the setter accepts any integer, not only the
        /// listed codes.
        /// </summary>
        public int? Deleted { set; get; }
        private string _say;
        /// <summary>
        /// 使用状况
        /// </summary>
        public string Say { get; set; }

        private string _comment;

        public string COMMENT { get; set; }


    }
}
