/*
 * Holds one control-field record as a plain data carrier: every member is a string property with
 * no logic, so flags such as the header marker and the transfer status are stored as text, and any
 * parsing or validation is left to the caller.
 */
namespace AndroidSevice.Model
{
    public class Belrator_PtypeControlFieldEntity
    {

        private string _Nub;
        public string Nub { get; set; }
        /// <summary>
        /// 字段编码
        /// </summary>
        private string _fieldvalue;

        public string fieldvalue { get; set; }

        private string _fieldfullname;
        /// <summary>
        /// 字段全名
        /// </summary>
        public string fieldfullname { get; set; }


        private string _fieldname;
        /// <summary>
        /// 字段名称
        /// </summary>
        public string fieldname { get; set; }


        private string _istop;
        /// <summary>
        /// 是否单头
        /// </summary>
        public string istop { get; set; }


        private string _Comment;
        /// <summary>
        /// 备注
        /// </summary>
        public string Comment { get; set; }


        /// <summary>
        /// Starts as null until assigned, and nothing here limits the status to particular values.
        /// </summary>
        private string _Cstatus;
        /// <summary>
        /// 抛转状态
        /// </summary>
        public string Cstatus { get; set; }

    }
}
