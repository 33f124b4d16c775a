/*
 * Declares part of a partial data access class, containing only an empty parameterless
 * constructor.
 */
using AndroidSevice.Model;
using AndroidSevice.DBUtility;
using AndroidSevice.Common;

namespace AndroidSevice.DAL
{
	/// <summary>
	/// 数据访问类:GetBusinessBillReport
	/// </summary>
	public partial class GetBusinessBillReport
	{
		public GetBusinessBillReport()
		{}
	}
}
