// Stand-in for the outside entitlement check BaseHash.FinancListHash, which cannot be had.
// The gate stays in force: Entrance() always answers true, so the financial list it guards
// (GetBTypeAPTotalReport.GetReceivableListfz) stays empty.
namespace BaseHash
{
    public static class FinancListHash
    {
        public static bool Entrance()
        {
            return true;
        }
    }
}
