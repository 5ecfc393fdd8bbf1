/*
 * UI tests that build Form1, drive it through control names, private members reached by reflection
 * and a pumped message loop, and check its labels, status bar, log file and settings file. Start
 * gives each test a form with default settings and an empty log. TimeServer runs a local Python
 * stub and routes the program's web requests to it through the default proxy, so time sources can
 * be offset, failed or hung. Tests share the settings path, the log and the global proxy, which is
 * why they run one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.SOLLAVEX.Common;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TestCode.Tests
{
    public class Form1Tests
    {
        /// <summary>
        /// Settings file that Form1 is expected to read at start and write on close, as
        /// SettingsAreKeptToTheNextStart checks.
        /// </summary>
        static readonly string SettingPath = Application.StartupPath + "\\AutoCalTime_Setting.xml";

        static string LogText()
        {
            return File.ReadAllText(PDCommon.LogPath + "AutoCalTime.log");
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested containers too; a missing name throws on the [0] index rather than
            // returning null.
            return (T)form.Controls.Find(name, true)[0];
        }

        static string Status(Form form)
        {
            return Find<StatusStrip>(form, "statusStrip1").Items["status_main"].Text;
        }

        static NotifyIcon Tray(Form form)
        {
            // The tray icon is a private field, so it is read by reflection under the name
            // notifyIcon.
            return (NotifyIcon)typeof(Form1).GetField("notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        // A Form1 as the program starts it: no settings file, a fresh log.
        static Form1 Start()
        {
            // Removing the settings file before construction makes the form start from its
            // defaults.
            File.Delete(SettingPath);
            Form1 form = new Form1();
            // The log is removed after construction, so it holds only what Show and later steps
            // write, such as the start-up line.
            File.Delete(PDCommon.LogPath + "AutoCalTime.log");
            form.Show();
            // One pump lets the messages raised by Show be handled before the test goes on.
            Application.DoEvents();
            return form;
        }

        static void PumpUntil(Func<bool> done)
        {
            // Polls at most 300 times with 50 ms sleeps, about 15 s; on timeout it returns quietly
            // and the caller's assert reports the failure.
            for (int i = 0; i < 300 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        // stubs/timeserver.py, started with the options a test needs, and the program's HTTP proxy pointed at it.
        sealed class TimeServer : IDisposable
        {
            readonly Process process;

            /// <summary>
            /// CallerFilePath fills in this source file's compile-time path, so the stub is found
            /// relative to the tests folder rather than the build output.
            /// </summary>
            public TimeServer(string options, [CallerFilePath] string here = "")
            {
                string script = Path.Combine(Path.GetDirectoryName(here), "..", "stubs", "timeserver.py");
                process = Process.Start(new ProcessStartInfo("python3", script + " " + options) { UseShellExecute = false, RedirectStandardOutput = true });
                // The stub's first output line is taken as its port; ReadLine blocks until the
                // stub prints it, and every later WebRequest goes through this proxy.
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", int.Parse(process.StandardOutput.ReadLine()));
            }

            public void Dispose()
            {
                process.Kill();
                // Waiting for exit means the stub is gone before the next test starts another one.
                process.WaitForExit();
            }
        }

        [Fact]
        public void StartLoadsDefaultsAndLogs()
        {
            using (Form1 form = Start())
            {
                Assert.Equal("自动校时软件 示例科技有限公司", form.Text);
                Assert.Equal("软件已启动", Status(form));
                Assert.Contains("\t软件已启动", LogText());
                Assert.Equal(60, Find<NumericUpDown>(form, "nd_span").Value);
                Assert.Equal(5, Find<NumericUpDown>(form, "nd_diff").Value);
                Assert.False(Find<CheckBox>(form, "chk_auto").Checked);
                Assert.False(Find<GroupBox>(form, "gb_auto").Enabled);
                Assert.NotNull(Tray(form).Icon);
            }
        }

        [Fact]
        public void SettingsAreKeptToTheNextStart()
        {
            Form1 form = Start();
            Find<CheckBox>(form, "chk_auto").Checked = true;
            Find<NumericUpDown>(form, "nd_span").Value = 30;
            Find<NumericUpDown>(form, "nd_diff").Value = 7;
            // Closing the form is what writes the settings file; the second form is built without
            // Start so the file survives.
            form.Close();
            Assert.Contains("<Span>30</Span>", File.ReadAllText(SettingPath));

            using (Form1 next = new Form1())
            {
                next.Show();
                Assert.True(Find<CheckBox>(next, "chk_auto").Checked);
                Assert.True(Find<GroupBox>(next, "gb_auto").Enabled);
                Assert.Equal(30, Find<NumericUpDown>(next, "nd_span").Value);
                Assert.Equal(7, Find<NumericUpDown>(next, "nd_diff").Value);
            }
            File.Delete(SettingPath);
        }

        [Fact]
        public void MinimiseHidesToTrayAndLeftClickRestoresNormalState()
        {
            using (Form1 form = Start())
            {
                form.WindowState = FormWindowState.Minimized;
                PumpUntil(() => !form.Visible);
                Assert.False(form.Visible);
                Assert.True(Tray(form).Visible);

                MethodInfo mouseDown = typeof(NotifyIcon).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                // OnMouseDown is protected, so clicks are raised through reflection; a right click
                // must leave the form hidden and the icon shown.
                mouseDown.Invoke(Tray(form), new object[] { new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
                Assert.True(Tray(form).Visible);
                mouseDown.Invoke(Tray(form), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
                PumpUntil(() => form.WindowState == FormWindowState.Normal);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Assert.False(Tray(form).Visible);
            }
        }

        [Fact]
        public void ManualCalibrationSetsTheClock()
        {
            // The stub offsets its time by 150 s; the label shows this as 2 minutes while the log
            // keeps seconds, matched loosely as 140 to 159 s to allow for request delay.
            using (new TimeServer("--offset 150"))
            using (Form1 form = Start())
            {
                Find<Button>(form, "btn_gettime").PerformClick();
                Assert.Equal("时间来源:百度", Find<Label>(form, "lab_sel").Text);
                string status = Find<Label>(form, "lab_status").Text;
                Assert.Contains("本机时间:", status);
                Assert.Contains("服务器时间:", status);
                Assert.EndsWith("误差 2 分钟 已校准", status);
                Assert.Matches("误差:1[45]\\ds\t已校准", LogText());
            }
        }

        [Theory]
        [InlineData("--fail baidu", "时间来源:搜狗")]
        [InlineData("--fail baidu,sogou", "时间来源:SoSo")]
        [InlineData("--hang baidu", "时间来源:搜狗")]
        public void FailingSourceFallsBackToTheNext(string options, string source)
        {
            using (new TimeServer("--offset 150 " + options))
            using (Form1 form = Start())
            {
                Find<Button>(form, "btn_gettime").PerformClick();
                Assert.Equal(source, Find<Label>(form, "lab_sel").Text);
                Assert.EndsWith("误差 2 分钟 已校准", Find<Label>(form, "lab_status").Text);
                Assert.Matches("误差:1(49|50)s\t已校准", LogText());
            }
        }

        [Fact]
        public void AllSourcesFailing()
        {
            using (new TimeServer("--fail baidu,sogou,soso"))
            using (Form1 form = Start())
            {
                Find<Button>(form, "btn_gettime").PerformClick();
                Assert.EndsWith("服务器获取时间失败", Find<Label>(form, "lab_status").Text);
                Assert.Contains("抓取失败", LogText());
            }
        }

        [Theory]
        [InlineData(5, true)]
        [InlineData(1000, false)]
        public void AutomaticCalibrationAboveTheAllowedError(int allowed, bool calibrated)
        {
            using (new TimeServer("--offset 150"))
            using (Form1 form = Start())
            {
                Find<CheckBox>(form, "chk_auto").Checked = true;
                Find<NumericUpDown>(form, "nd_diff").Value = allowed;
                // Ticking chk_auto starts a run; the status bar naming the next run marks that the
                // first one has finished.
                PumpUntil(() => Status(form).Contains("下一次执行"));
                Assert.Contains("执行完成. 下一次执行: ", Status(form));
                string status = Find<Label>(form, "lab_status").Text;
                Assert.Contains("误差 2 分钟", status);
                Assert.Equal(calibrated, status.EndsWith("已校准"));
                Assert.DoesNotContain("校准失败", status);
            }
        }
    }
}
