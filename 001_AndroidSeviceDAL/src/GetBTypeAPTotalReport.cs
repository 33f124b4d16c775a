/*
 * Declares a partial class whose parameterless constructor performs no initialization.
 */
namespace AndroidSevice.DAL {
    using AndroidSevice.DBUtility;

    public partial class GetBTypeAPTotalReport {
        public GetBTypeAPTotalReport() {
        }
    }
}
