/*
 * Holds one relation row of five string values behind plain get/set properties, with no logic.
 * Even Nub and Deleted are text, so any numeric or flag meaning is decided by the code that fills
 * and reads them.
 */
namespace AndroidSevice.Model
{  
       /// <summary>
         /// Belrator_PtypeClass_RelatedEntity
        /// </summary>
            public class Belrator_PtypeClass_RelatedEntity
        {
           /// <summary>
           /// Leaves all five fields null.
           /// </summary>
           public Belrator_PtypeClass_RelatedEntity()
           {}        
		#region Model
		private string _nub;
		private string _ptypeid_;
		private string _ptypeclassid;
		private string _comment;
		private string _deleted;
		public string Nub
		{
			set{ _nub=value;}
			get{return _nub;}
		}
		public string Ptypeid_
		{
			set{ _ptypeid_=value;}
			get{return _ptypeid_;}
		}
		public string Ptypeclassid
		{
			set{ _ptypeclassid=value;}
			get{return _ptypeclassid;}
		}
		public string Comment
		{
			set{ _comment=value;}
			get{return _comment;}
		}	
		public string Deleted
		{
			set{ _deleted=value;}
			get{return _deleted;}
		}		
		#endregion Model
	}
}
