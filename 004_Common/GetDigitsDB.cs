using System;

namespace AndroidSevice
{
    /// <summary>
    /// 小数位设置: 先用 SetAndGetDigits 选定类别(如"价格"、"数量"), 再用 GetDigits 取位数,
    /// 结果拼进 ROUND(…, n) 与 decimal(18, n)。没有可读的设置来源, 各类别均为默认 2 位。
    /// </summary>
    public static class GetDigitsDB
    {
        /// <summary>默认小数位数</summary>
        private const string DefaultDigits = "2";

        [ThreadStatic]
        private static string _digits;

        /// <summary>选定类别并返回其小数位数</summary>
        public static string SetAndGetDigits(string category)
        {
            _digits = DefaultDigits;
            return _digits;
        }

        /// <summary>返回当前选定类别的小数位数(key 为版本或报表名, 不影响结果)</summary>
        public static string GetDigits(string key)
        {
            return _digits ?? DefaultDigits;
        }
    }
}
