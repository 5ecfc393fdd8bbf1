/*
 * Keeps the PC clock in step with web time. A button click, or a one-second timer when auto mode
 * is on, runs btn_gettime_Click. That handler asks three time endpoints in turn through the
 * Get*Time methods and moves to the next while the year is before 2012. The result is corrected by
 * the request latency, compared with the local clock, shown, logged and passed to CalTime, which
 * sets the clock. Settings are loaded in Form1_Load and saved in Form1_FormClosed, and nextcal,
 * shared by the click handler and the timer, holds when the next automatic check is due.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.SOLLAVEX.Common;

namespace TestCode
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
            // The trailing backslash lets log file names be appended directly to the startup
            // folder.
            PDCommon.LogPath = Application.StartupPath + "\\";
        }

        Setting set;

        private void Form1_Load(object sender, EventArgs e)
        {
            // A null result from LoadXml falls back to a new Setting with defaults Span 60 and
            // Diff 5.
            set = (Setting)CommonFunction.LoadXml(Application.StartupPath + "\\AutoCalTime_Setting.xml", typeof(Setting));
            if (set == null)
            {
                set = new Setting();
            }

            notifyIcon.Icon = Properties.Resources.LOGO;

            chk_auto.Checked = set.Auto;
            // A saved value outside the control's Minimum–Maximum range makes this assignment
            // throw. nd_span keeps the NumericUpDown default maximum of 100, and nd_diff allows up
            // to 1000.
            nd_diff.Value = set.Diff;
            nd_span.Value = set.Span;
            gb_auto.Enabled = chk_auto.Checked;

            CommonFunction.Log("AutoCalTime.log", "软件已启动");
            status_main.Text = "软件已启动";

        }

        /// <summary>
        /// Treats tick as milliseconds after 1970-01-01 08:00, so the result is the UTC+8
        /// wall-clock time. Tick 0, returned by the Get*Time methods when parsing fails, gives the
        /// year 1970, which callers test as a failure.
        /// </summary>
        private DateTime ConvertJSTime(long tick)
        {
            DateTime jsBeginTime = new DateTime(1970, 1, 1, 8, 0, 0);

            return jsBeginTime.AddMilliseconds(tick);
        }

        /// <summary>
        /// Starts at the current time, so the first timer tick with auto mode on triggers a check
        /// immediately.
        /// </summary>
        DateTime nextcal = DateTime.Now;

        private void btn_gettime_Click(object sender, EventArgs e)
        {
            try
            {
                btn_gettime.Enabled = false;




                DateTime dServicetime = new DateTime(1970, 1, 1);

                // startTime is reset before each fallback request, so the latency added below
                // measures only the last request made.
                DateTime startTime = DateTime.Now;
                dServicetime = GetBaiduTime();
                lab_sel.Text = "时间来源:百度";

                if (dServicetime.Year < 2012)
                {
                    startTime = DateTime.Now;
                    dServicetime = GetSogouTime();
                    lab_sel.Text = "时间来源:搜狗";
                }

                if (dServicetime.Year < 2012)
                {
                    startTime = DateTime.Now;
                    dServicetime = GetSoSoTime();
                    lab_sel.Text = "时间来源:SoSo";
                }

                DateTime endTime = DateTime.Now;

                //抓取的时间要加上网络延迟时间
                double yanchi = (endTime - startTime).TotalMilliseconds;
                // Example: a reply that took 300 ms moves the server time 300 ms forward to match
                // endTime.
                dServicetime = dServicetime.AddMilliseconds(yanchi);

                String str = "　本机时间:" + endTime.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n" ;
                long diff = -99999;
                bool cal = false;
                if (dServicetime.Year < 2012)
                {
                    str += "服务器获取时间失败";
                }
                else
                {

                    TimeSpan td = dServicetime - endTime;
                    // The cast truncates toward zero, so 59.9 seconds becomes 59.
                    diff = (long)td.TotalSeconds;
                    long diffabs = Math.Abs(diff);

                    str += "服务器时间:" + dServicetime.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n";

                    // The integer division floors the value: 7300 s shows as 2 hours and 125 s as
                    // 2 minutes. Exactly 3600 s falls into the minutes branch and shows as 60.
                    if (diffabs > 60 * 60)
                    {
                        str += "误差 " + diffabs / 3600 + " 小时 ";
                    }
                    else if (diffabs > 60)
                    {
                        str += "误差 " + diffabs / 60 + " 分钟 ";
                    }
                    else
                    {
                        str += "误差 " + diffabs + " 秒  ";
                    }

                    // The timer passes a null e, so automatic runs calibrate only past the nd_diff
                    // threshold. A real click always calibrates.
                    if ((chk_auto.Checked && diffabs > nd_diff.Value) || e != null)
                    {
                        cal = CalTime(dServicetime);
                        if (cal)
                        {
                            str += "已校准";
                        }
                        else
                        {
                            str += "校准失败";
                        }
                    }

                   

                }

                lab_status.Text = str;



                status_main.Text = "执行完成.";

                // The next automatic run is due nd_span seconds after this one. With 60 s, a check
                // ending at 10:00:00 schedules 10:01:00, even when the fetch failed.
                nextcal = endTime.AddSeconds((double)nd_span.Value);

                if (chk_auto.Checked)
                {
                    status_main.Text += " 下一次执行: " + nextcal.ToString("yyyy-MM-dd HH:mm:ss");
                }

                // The -99999 sentinel left in diff marks a failed fetch in the log line.
                CommonFunction.Log("AutoCalTime.log", "服务器时间:{0}\t本机时间:{1}\t{2}{3}", dServicetime.ToString("yyyy-MM-dd HH:mm:ss"),
                    endTime.ToString("yyyy-MM-dd HH:mm:ss"), diff == -99999 ? "抓取失败" : "误差:" + diff + "s\t", cal ? "已校准" : "");









            }
            catch (Exception exx)
            {
                // Any exception only gets logged, and the finally block still re-enables the
                // button.
                CommonFunction.Log("AutoCalTime.log", "GetTime出错: " + exx.Message);
            }
            finally
            {
                btn_gettime.Enabled = true;
            }
        }



        [DllImport("kernel32.dll", EntryPoint = "SetLocalTime", SetLastError = true)]
        public static extern Int32 SetLocalTime(ref SystemTime lpSystemTime);

        //SYSTEMTIME
        public struct SystemTime
        {
            /// <summary>
            /// The field order must match the Win32 SYSTEMTIME layout, because the struct is
            /// marshaled by reference to SetLocalTime.
            /// </summary>
            public short wYear;
            public short wMonth;
            public short wDayOfWeek;
            public short wDay;
            public short wHour;
            public short wMinute;
            public short wSecond;
            public short wMilliseconds;
        }


        private bool CalTime(DateTime servicetime)
        {
            bool ok = false;
            try
            {
                // Milliseconds and day of week stay 0, so the clock is set to the whole second of
                // servicetime.
                SystemTime systemTime = new SystemTime();
                systemTime.wDay = (short)servicetime.Day;
                systemTime.wMonth = (short)servicetime.Month;
                systemTime.wYear = (short)servicetime.Year;
                systemTime.wHour = (short)servicetime.Hour;
                systemTime.wMinute = (short)servicetime.Minute;
                systemTime.wSecond = (short)servicetime.Second;

                // SetLocalTime returns nonzero on success. The time is interpreted as local time,
                // which matches the UTC+8 value from ConvertJSTime.
                ok = SetLocalTime(ref systemTime) != 0;
            }
            catch (Exception ex)
            {
                CommonFunction.Log("AutoCalTime.log", "CalTime出错: " + ex.Message);
            }
            return ok;


        }

        private DateTime GetBaiduTime()
        {
            long tick = 0;
            // Appending the current tick count makes every request URL distinct.
            string re = CommonFunction.GetHTTP("http://open.baidu.com/special/time/?t=" + DateTime.Now.Ticks, 5, "");

            int pos = re.IndexOf("window.baidu_time(");
            if (pos > 0)
            {
                // 18 is the length of the marker, so re starts at the digits, which end at the
                // closing parenthesis.
                re = re.Substring(pos + 18);
                pos = re.IndexOf(")");
                if (pos > 0)
                {
                    re = re.Substring(0, pos);
                    long.TryParse(re, out tick);
                }
            }

            return ConvertJSTime(tick);
        }

        private DateTime GetSogouTime()
        {
            long tick = 0;
            string re = CommonFunction.GetHTTP("http://www.sogou.com/websearch/features/standardtimeadjust.jsp?a=" + DateTime.Now.Ticks, 5, "");

            int pos = re.IndexOf("standardtime(");
            if (pos > 0)
            {
                // 13 is the marker length, and the number here ends at the first comma rather than
                // a parenthesis.
                re = re.Substring(pos + 13);
                pos = re.IndexOf(",");
                if (pos > 0)
                {
                    re = re.Substring(0, pos);
                    long.TryParse(re, out tick);
                }
            }

            return ConvertJSTime(tick);

        }

        private DateTime GetSoSoTime()
        {
            long tick = 0;
            string re = CommonFunction.GetHTTP("http://z.soso.com/interface/bingo/57/gettime.php?callback=sosoCb10002&sr" + DateTime.Now.Ticks, 5, "");

            int pos = re.IndexOf("sosoCb10002(");
            if (pos > 0)
            {
                // 12 is the marker length. As with the other endpoints, a missing marker or
                // unparsable number leaves tick at 0.
                re = re.Substring(pos + 12);
                pos = re.IndexOf(",");
                if (pos > 0)
                {
                    re = re.Substring(0, pos);
                    long.TryParse(re, out tick);
                }
            }

            return ConvertJSTime(tick);

        }

        private void chk_auto_CheckedChanged(object sender, EventArgs e)
        {
            gb_auto.Enabled = chk_auto.Checked;
        }

        private void timer_auto_Tick(object sender, EventArgs e)
        {

            // The timer is paused while a check runs and restarted after it returns, so the
            // one-second polling resumes only after that.
            timer_auto.Stop();
            if (chk_auto.Checked)
            {
                if (nextcal < DateTime.Now)
                {
                    btn_gettime_Click(btn_gettime, null);
                }
            }
            timer_auto.Start();

        }



        [Serializable]
        public class Setting
        {
            public bool Auto;

            /// <summary>
            /// These defaults match the designer's initial control values and apply when no
            /// settings file loads.
            /// </summary>
            public int Span = 60;
            public int Diff = 5;

        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            set.Auto = chk_auto.Checked;
            // The decimal values are cast to int for the XML file. nd_diff and nd_span show no
            // decimal places, so no fraction is lost.
            set.Diff = (int)nd_diff.Value;
            set.Span = (int)nd_span.Value;

            CommonFunction.SaveXml(Application.StartupPath + "\\AutoCalTime_Setting.xml", set);
        }

        private void Form1_SizeChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
            {

                // Minimizing hides the form and shows the tray icon, and a left click on the icon
                // in notifyIcon_MouseDown reverses this.
                this.notifyIcon.Visible = true;
                //form隐藏
                this.Hide();
            }
            else
                //激活这个程序
                this.Activate();
        }

        private void notifyIcon_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                //显示form
                Show();
                Activate();
                // Restoring Normal after Show brings back a window that was hidden while
                // minimized.
                WindowState = FormWindowState.Normal;
                notifyIcon.Visible = false;
                ShowInTaskbar = true;
            }
        }


    }

}
