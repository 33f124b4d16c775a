/*
 * Bundles the values of one registration or usage report as string auto-properties with no logic,
 * so the caller fills and reads every member.
 */
namespace AndroidSevice.Model
{
    public class UploadData
    {
        private string _PCRegID;
        public string PCRegID { get; set; }

        private string _ZTCode;
        public string ZTCode { get; set; }
        private string _ZTname;
        public string ZTname { get; set; }
        private string _EditionType;
        public string EditionType { get; set; }
        /// <summary>
        /// LastDate and RegDate are plain text, and no date format is enforced here.
        /// </summary>
        private string _LastDate;
        public string LastDate { get; set; }
        private string _IsReg;
        public string IsReg { get; set; }
        private string _RegDate;
        public string RegDate { get; set; }
        /// <summary>
        /// Counts such as RegQty, UserQty and LoginQty are strings, not numbers, so a caller
        /// needing arithmetic must parse them and handle null or non-numeric text.
        /// </summary>
        private string _RegQty;
        public string RegQty { get; set; }
        private string _PayWay;
        public string PayWay { get; set; }
        private string _UserQty;
        public string UserQty { get; set; }
        private string _LoginQty;
        public string LoginQty { get; set; }
        private string _Dealers;
        public string Dealers { get; set; }
        private string _Company;
        public string Company { get; set; }
        private string _Address;
        public string Address { get; set; }
        private string _Person;
        public string Person { get; set; }
        private string _Tel;
        public string Tel { get; set; }
        private string _Virtual;
        public string Virtual { get; set; }
    }
}
