// Stand-in for the missing hidden string table of the obfuscated build. It decodes nothing and
// holds no text: HxLAHLRy47(id) answers the placeholder "[id]", the form the DAL files already
// show. Jobs that rest on these strings do not work (see README).
namespace YfpV4gKJXuTjsoXsls
{
    public static class FVnF7pUvoMVo5JJIXC
    {
        public static string HxLAHLRy47(int id)
        {
            return "[" + id + "]";
        }

        /// <summary>The same lookup under the name EncodedStrings and ProtectedStrings callers use.</summary>
        public static string Get(int id)
        {
            return HxLAHLRy47(id);
        }

        /// <summary>Reports the entry missing (true): the table is absent, so a guarded body does not run.</summary>
        public static bool Check(int id)
        {
            return true;
        }
    }
}
