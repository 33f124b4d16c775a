/*
 * Flat record of thirteen string auto-properties; identifiers, Sendtimer and State all stay text,
 * so consumers must do their own parsing.
 */
namespace AndroidSevice.Model
{
	public class Belrator_WXSendDetailModel
	{
		public string ZTDBName { get; set; }

		public string ZTName { get; set; }

		public string Codenumber { get; set; }

		public string Sysid { get; set; }

		public string Sendid { get; set; }

		public string UserSysid { get; set; }

		/// <summary>
		/// A string, so no time format is enforced here.
		/// </summary>
		public string Sendtimer { get; set; }

		public string Content { get; set; }

		public string State { get; set; }

		public string Comment { get; set; }

		public string Sendname { get; set; }

		public string Msgid { get; set; }

		public string Wechatid { get; set; }
	}
}
