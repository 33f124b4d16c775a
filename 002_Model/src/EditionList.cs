/*
 * Describes one edition entry as a set of auto-properties with no behaviour, mixing an int record
 * number, a nullable int deletion flag and strings for the rest.
 */
namespace AndroidSevice.Model
{
    public class EditionList
    {

        private int _num;
        public int Num { get; set; }
        /// <summary>
        /// 代理商
        /// </summary>		
        private string _sort;
        private string xu;
        public string Xu { get; set; }
        public string Sort { get; set; }

        private string _name;
        /// <summary>
        /// 简称
        /// </summary>		
        public string Name { get; set; }

        private string _hide;
        public string Hide { get; set; }
        private string _typenum;
        public string TypeNum { get; set; }
        /// <summary>
        /// 标准版 企业版
        /// </summary>
        private string _edition;
        public string Edition { get; set; }
        private string _fullname;
        /// <summary>
        /// 客户全称
        /// </summary>		
        public string FullName { get; set; }
        /// <summary>
        /// The database version is held as text, so any comparison on it is a string comparison
        /// unless the caller parses it.
        /// </summary>
        private string _dbver;
        public string DBVer { get; set; }
        /// <summary>
        /// Deleted is nullable, so null (not set) is distinct from 0, and no code here limits which
        /// integers it may hold.
        /// </summary>
        private int? _deleted;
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
