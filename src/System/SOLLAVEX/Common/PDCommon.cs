using System;

namespace System.SOLLAVEX.Common
{
    /// <summary>
    /// All fields are static and writable, so one set of values is shared by every caller in the
    /// process.
    /// </summary>
    public class PDCommon
    {
        /// <summary>
        /// 日志路径
        /// </summary>
        public static string LogPath = "C:\\BOILogs\\";

        // <summary>
        // 限制访问的时间间隔, 默认为2秒
        // </summary>
        public static int AjaxTimeSpan = 2;
        
        /// <summary>
        /// 当前限制的时间
        /// </summary>
        public static DateTime AjaxTime = CommonFunction.GetNow();

        /// <summary>
        /// 是否超过限制访问的时间间隔, false表示未超过, true表示超过
        /// </summary>
        public static bool AjaxFast = false;

        // <summary>
        // 从记算机打开到现在的时间
        // </summary>
        public static int NowSpanSecond = 0;
    }
}
