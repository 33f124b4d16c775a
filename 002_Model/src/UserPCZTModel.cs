/*
 * Plain record of eight string auto-properties; StartDate and LastDate are text, so neither format
 * nor order is checked.
 */
namespace AndroidSevice.Model
{
	public class UserPCZTModel
	{
		public string SysID { get; set; }

		public string PCID { get; set; }

		public string ZTDBName { get; set; }

		public string ZTName { get; set; }

		public string StartDate { get; set; }

		public string LastDate { get; set; }

		public string State { get; set; }

		public string Comment { get; set; }
	}
}
