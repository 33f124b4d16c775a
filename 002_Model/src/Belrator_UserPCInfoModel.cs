/*
 * Plain holder of twelve string values, including a URL and a port kept as text, set and read
 * through auto-properties without validation.
 */
using System;

namespace AndroidSevice.Model
{
	public class Belrator_UserPCInfoModel
	{
		public string Codenumber { get; set; }

		public string SysID { get; set; }

		public string Compary { get; set; }

		public string Industry { get; set; }

		public string Area { get; set; }

		public string Person { get; set; }

		public string Mobile { get; set; }

		public string PCUrl { get; set; }

		/// <summary>
		/// Held as text, so any numeric use needs parsing by the caller.
		/// </summary>
		public string PCPort { get; set; }

		public string Comment { get; set; }

		public string WXSerUrl { get; set; }

		public string Version { get; set; }
	}
}
