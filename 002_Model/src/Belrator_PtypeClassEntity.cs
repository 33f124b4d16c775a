namespace AndroidSevice.Model
{
    /// <summary>
    /// 商品分类档案 实体类
    /// </summary>
    public class Belrator_PtypeClassEntity
    {
        private string _nub;

        public string nub { get; set; }
        
        /// <summary>
        ///  分类名称
        /// </summary>
        private string _classname;
        public string classname { get; set; }

        /// <summary>
        /// 单表档案 0单表档案 1 多表档案
        /// </summary>
        private string _classtype;
        /// <summary>
        /// Expected to be "0" or "1" per the comment above, but any string, including null, can be
        /// assigned.
        /// </summary>
        public string classtype { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        private string _comment;
        public string comment { get; set; }
        /// <summary>
        /// 是否删除
        /// </summary>
        private string _deleted;
        public string deleted { get; set; }

        /// <summary>
        /// 是否未用
        /// </summary>
        private string _isstop;
        public string isstop { get; set; }
    }
}
