/*
 * Static helpers for the rest of the program: objects saved to and loaded from XML files,
 * timestamped lines appended to log files under PDCommon.LogPath, and a page body fetched by HTTP
 * GET. LoadXml, Log and GetHTTP catch every exception and answer with null, nothing or an empty
 * string, while SaveXml lets exceptions reach its caller.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Serialization;

namespace System.SOLLAVEX.Common
{
    public class CommonFunction
    {
        /// <summary>
        /// 获取当前时间
        /// </summary>
        /// <returns>本机当前时间</returns>
        public static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// 从XML文件读取对象
        /// </summary>
        /// <param name="path">XML文件路径</param>
        /// <param name="type">对象类型</param>
        /// <returns>读取的对象, 文件不存在或无法读取时返回null</returns>
        public static Object LoadXml(String path, Type type)
        {
            try
            {
                using (FileStream fs = File.OpenRead(path))
                {
                    // The using block closes the file even when Deserialize throws; a missing
                    // file, an unreadable file or XML that does not match type all land in the
                    // catch below.
                    return new XmlSerializer(type).Deserialize(fs);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 保存对象到XML文件
        /// </summary>
        /// <param name="path">XML文件路径</param>
        /// <param name="obj">要保存的对象</param>
        public static void SaveXml(String path, Object obj)
        {
            using (FileStream fs = File.Create(path))
            {
                // The serializer is built from obj's runtime type, so obj must not be null;
                // File.Create replaces any existing file at path.
                new XmlSerializer(obj.GetType()).Serialize(fs, obj);
            }
        }

        /// <summary>
        /// 写日志到 PDCommon.LogPath 下的文件, 出错时不抛出异常
        /// </summary>
        /// <param name="fileName">日志文件名</param>
        /// <param name="format">内容, 有参数时作为格式字符串</param>
        /// <param name="args">格式参数</param>
        public static void Log(String fileName, String format, params Object[] args)
        {
            try
            {
                // Without args the text is written verbatim, so a plain message such as "出错: {0}
                // {" never reaches String.Format.
                String str = args.Length > 0 ? String.Format(format, args) : format;
                Directory.CreateDirectory(PDCommon.LogPath);
                // LogPath is joined by plain concatenation and must end with a separator; each
                // entry is one line made of local time, a tab and the text.
                File.AppendAllText(PDCommon.LogPath + fileName, GetNow().ToString("yyyy-MM-dd HH:mm:ss") + "\t" + str + "\r\n");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// GET方式获取网页内容
        /// </summary>
        /// <param name="url">网址</param>
        /// <param name="timeout">超时秒数</param>
        /// <param name="encoding">编码名称, 为空时用UTF-8</param>
        /// <returns>网页内容, 失败时返回空字符串</returns>
        public static String GetHTTP(String url, Int32 timeout, String encoding)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // Seconds become milliseconds, so 5 gives 5000; Timeout bounds GetResponse and
                // ReadWriteTimeout bounds each read of the body.
                request.Timeout = timeout * 1000;
                request.ReadWriteTimeout = timeout * 1000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream(), String.IsNullOrEmpty(encoding) ? Encoding.UTF8 : Encoding.GetEncoding(encoding)))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
