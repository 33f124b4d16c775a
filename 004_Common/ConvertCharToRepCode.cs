/*
 * Builds an initial-letter code from a string. Each non-ASCII character is encoded in GB2312, and
 * the code finds which range of ascending start codes its two-byte value falls in.
 */
using System.Text;

namespace AndroidSevice.Common
{
    /// <summary>
    /// 汉字转拼音助记码
    /// </summary>
    public static class ConvertCharToRepCode
    {
        /// <summary>GB2312 一级汉字(按拼音排序)各声母的起始区位码</summary>
        private static readonly int[] AreaStart =
        {
            45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896,
            50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481
        };

        /// <summary>与 AreaStart 对应的声母</summary>
        private const string AreaLetter = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>一级汉字的结束区位码</summary>
        private const int AreaEnd = 55289;

        /// <summary>
        /// 取姓名的拼音首字母(大写), 如 "张三丰" 为 "ZSF"; ASCII 字母和数字原样保留,
        /// 其他字符(标点、空格、GB2312 二级汉字等)略去。
        /// </summary>
        public static string GetChineseSpellCode(string name)
        {
            if (string.IsNullOrEmpty(name))
                return "";
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            StringBuilder code = new StringBuilder();
            foreach (char c in name)
            {
                if (c < 128)
                {
                    // ASCII letters keep their case, so "a1" stays "a1".
                    if (char.IsLetterOrDigit(c))
                        code.Append(c);
                    continue;
                }
                byte[] bytes = gb2312.GetBytes(c.ToString());
                // Characters that GB2312 can't encode come back as a single replacement byte and
                // are dropped here.
                if (bytes.Length != 2)
                    continue;
                int area = bytes[0] * 256 + bytes[1];
                if (area < AreaStart[0] || area > AreaEnd)
                    continue;
                int i = AreaStart.Length - 1;
                // Walks back to the last start that is not above area: area 45300 lies between
                // 45253 and 45761, so the walk stops at index 1 and gives 'B'.
                while (area < AreaStart[i])
                    i--;
                // AreaLetter's 23 letters pair by index with the 23 starts.
                code.Append(AreaLetter[i]);
            }
            return code.ToString();
        }
    }
}
