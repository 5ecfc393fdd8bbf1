/*
 * Provides static, stateless string checks. It counts occurrences of a substring, rejects strings
 * that contain characters from fixed sets, and matches digit-count, mobile-style and email
 * patterns with regular expressions. It also validates a 17- or 18-character resident ID number by
 * region code, birth date and a weighted mod-11 check character. The methods do not call one
 * another, and only the ID check reads outside state: the current time from
 * CommonFunction.GetNow().
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace System.SOLLAVEX.Common
{
    public class CommonCheck
    {
        /// <summary>
        /// 获取SubString的个数
        /// </summary>
        /// <param name="str">进行搜索的字符串</param>
        /// <param name="substring">被搜索的子字符串</param>
        /// <returns>返回substring的个数</returns>
        public static Int32 SubstringCount(String str, String substring)
        {
            if (str.Contains(substring))
            {
                String strReplaced = str.Replace(substring, "");
                // Each removed occurrence shortens the string by substring.Length, so dividing the
                // lost length gives the count of non-overlapping matches, e.g. "aaa" with "aa"
                // leaves "a", so (3-1)/2 = 1.
                return (str.Length - strReplaced.Length) / substring.Length;
            }
            return 0;
        }

        /// <summary>
        /// 判断是否有符号在字符串中,如果是全角返回false,半角返回true.
        /// </summary>
        /// <param name="str"></param>
        /// <returns>字符在全角中返回false,半角中返回true</returns>
        public static Boolean Quanjiao(string str)
        {
            string class1 = "１２３４５６７８９０　ａｂｃｄｅｆｇｈｉｊｋｌｍｎｏｐｑｒｓｔｕｖｗｘｙｚＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺ！￥％…×（）—＋｝｛：“《》？～·，。、；‘〔〕、＝－";

            for (int i = 0; i < str.Length; i++)
            {
                // Stops at the first character found in the set. An empty input never enters the
                // loop and yields true.
                if (class1.IndexOf(str[i]) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 判断是否有符号在字符串中,如果存在返回false,否则返回true.
        /// </summary>
        /// <param name="str"></param>
        /// <returns>字符在类型中返回false,否则返回true.</returns>
        public static Boolean Sqlfeifa(String str)
        {
            string class1 = @"\/:;*'""<>|+=?,&^%$#@!~`()";
            for (int i = 0; i < str.Length; i++)
            {
                // Same scan as the full-width check but against a set of ASCII punctuation, so any
                // single listed character makes the result false.
                if (class1.IndexOf(str[i]) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 检查QQ的正则表达式
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Boolean QQ(String str)
        {
            // Anchored at both ends, so the whole input must be 5 to 12 digits; .NET's \d also
            // accepts non-ASCII Unicode digits.
            Regex regex = new Regex(@"^\d{5,12}$");
            return regex.IsMatch(str);
        }
        /// <summary>
        /// 检查电话的正则表达式
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Boolean Mobile(String str)
        {
            // Exactly 11 digits, the first of which must be 1.
            Regex regex = new Regex(@"^1\d{10}$");
            return regex.IsMatch(str);
        }
        /// <summary>
        /// 检查邮件的正则表达式
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static Boolean Mail(String str)
        {
            // Each '_', '.' or '-' must be followed by letters or digits, so separators cannot
            // repeat or end a part, and the domain must end in a dot plus at least two letters.
            Regex regex = new Regex(@"^[A-Za-z0-9](([_\.\-]?[a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([\.\-]?[a-zA-Z0-9]+)*)\.([A-Za-z]{2,})$");
            return regex.IsMatch(str);
        }

        /// <summary>
        /// 验证身份证是否有效
        /// </summary>
        /// <param name="ACidCode">身份证</param>
        /// <returns>验证成功返回OK 验证失败返回FAIL, 17位时返回校验码</returns>
        public static string CheckCidInfo(string ACidCode)
        {
            try
            {
                //地区代码
                string[] aCity = new string[92];
                aCity[11] = "北京";
                aCity[12] = "天津";
                aCity[13] = "河北";
                aCity[14] = "山西";
                aCity[15] = "内蒙古";
                aCity[21] = "辽宁";
                aCity[22] = "吉林";
                aCity[23] = "黑龙江";
                aCity[31] = "上海";
                aCity[32] = "江苏";
                aCity[33] = "浙江";
                aCity[34] = "安微";
                aCity[35] = "福建";
                aCity[36] = "江西";
                aCity[37] = "山东";
                aCity[41] = "河南";
                aCity[42] = "湖北";
                aCity[43] = "湖南";
                aCity[44] = "广东";
                aCity[45] = "广西";
                aCity[46] = "海南";
                aCity[50] = "重庆";
                aCity[51] = "四川";
                aCity[52] = "贵州";
                aCity[53] = "云南";
                aCity[54] = "西藏";
                aCity[61] = "陕西";
                aCity[62] = "甘肃";
                aCity[63] = "青海";
                aCity[64] = "宁夏";
                aCity[65] = "新疆";
                aCity[71] = "台湾";
                aCity[81] = "香港";
                aCity[82] = "澳门";
                aCity[91] = "国外";

                if (string.IsNullOrEmpty(ACidCode))
                {
                    // Null or empty input returns "" rather than "FAIL", the same value the catch
                    // block produces.
                    return "";
                }

                //前17位必须为数字
                if (ACidCode.Length < 17)
                {
                    return "FAIL";
                }
                for (int i = 0; i < 17; i++)
                {
                    if ("0123456789".IndexOf(ACidCode[i]) < 0)
                    {
                        return "FAIL";
                    }
                }
                // Only an 18-character input has its last character checked; it may be a digit or
                // X in either case.
                if (ACidCode.Length == 18 && "0123456789Xx".IndexOf(ACidCode[17]) < 0)
                {
                    return "FAIL";
                }

                //地区
                int cityCode = int.Parse(ACidCode.Substring(0, 2));
                // Two digits give 0 to 99, but the array holds 92 slots, so codes 92 to 99 fail on
                // the length test before indexing.
                if (cityCode >= aCity.Length || string.IsNullOrEmpty(aCity[cityCode]))
                {
                    return "FAIL";
                }

                //出生日期
                DateTime birthday;
                // Characters 7 to 14 must form a real calendar date, so a value such as 20230230
                // is rejected.
                if (!DateTime.TryParseExact(ACidCode.Substring(6, 8), "yyyyMMdd", null, DateTimeStyles.None, out birthday))
                {
                    return "FAIL";
                }
                if (birthday > CommonFunction.GetNow())
                {
                    return "FAIL";
                }
                // Dates must fall between 1 October 1900 and the current time.
                if (birthday < new DateTime(1900, 10, 1))
                {
                    return "FAIL";
                }

                //校验码
                int SumVal = 0;
                int[] weights = new int[] { 7, 9, 10, 5, 8, 4, 2, 1, 6, 3, 7, 9, 10, 5, 8, 4, 2 }; //加权因子
                string checkCodes = "10X98765432"; //余数对应的验证码
                string body = ACidCode.Substring(0, 17);
                for (int i = 0; i < 17; i++)
                {
                    SumVal += int.Parse(body.Substring(i, 1)) * weights[i];
                }
                // The remainder picks the expected character from checkCodes; for example a
                // weighted sum of 100 gives 100 % 11 = 1, which maps to '0'.
                int yu = SumVal % 11;

                if (ACidCode.Length == 18)
                {
                    // Upper-casing lets a trailing 'x' match the 'X' entry.
                    if (char.ToUpper(ACidCode[17]) == checkCodes[yu])
                    {
                        return "OK";
                    }
                    else
                    {
                        return "FAIL";
                    }
                }
                else
                {
                    // When the input is not 18 characters long, it returns the computed check
                    // character instead of OK or FAIL.
                    return checkCodes.Substring(yu, 1);
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

    }
   
}
