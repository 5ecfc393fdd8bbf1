/*
 * Unit tests for the CommonCheck input checks and for the failure paths of CommonFunction. The
 * assembly attribute runs every test class one at a time, since these tests and the form tests
 * change shared static state such as PDCommon.LogPath.
 */
using System;
using System.IO;
using System.SOLLAVEX.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestCode.Tests
{
    public class CommonTests
    {
        [Fact]
        public void InputChecks()
        {
            // The count is expected to be non-overlapping: "aa" fits at positions 0 and 1 of "aaa"
            // but counts once.
            Assert.Equal(1, CommonCheck.SubstringCount("aaa", "aa"));
            Assert.Equal(2, CommonCheck.SubstringCount("abcabc", "bc"));
            Assert.Equal(0, CommonCheck.SubstringCount("abc", "d"));
            Assert.True(CommonCheck.Quanjiao("abc 123"));
            Assert.False(CommonCheck.Quanjiao("abc１23"));
            Assert.True(CommonCheck.Sqlfeifa("abc_123"));
            Assert.False(CommonCheck.Sqlfeifa("a'b"));
            Assert.False(CommonCheck.Sqlfeifa("a\"b"));
            Assert.True(CommonCheck.QQ("12345"));
            Assert.False(CommonCheck.QQ("1234"));
            Assert.False(CommonCheck.QQ("1234567890123"));
            Assert.True(CommonCheck.Mobile("13800138000"));
            Assert.False(CommonCheck.Mobile("23800138000"));
            Assert.False(CommonCheck.Mobile("1380013800"));
            Assert.True(CommonCheck.Mail("a.b-c@mail.example.com"));
            Assert.False(CommonCheck.Mail("a@b"));
            Assert.False(CommonCheck.Mail(".a@example.com"));
        }

        [Theory]
        [InlineData("11010519491231002X", "OK")]
        [InlineData("11010519491231002x", "OK")]
        [InlineData("110105194912310021", "FAIL")]
        [InlineData("99010519491231002X", "FAIL")]
        [InlineData("110105202302300010", "FAIL")]
        [InlineData("110105209912310010", "FAIL")]
        [InlineData("110105189912310010", "FAIL")]
        [InlineData("11010519491231002", "X")]
        [InlineData("1101051949123100A", "FAIL")]
        [InlineData("1101051949", "FAIL")]
        [InlineData("", "")]
        public void CheckCidInfo(string code, string expected)
        {
            // Lower- and upper-case final x both pass, the 17-character prefix alone yields "X", a
            // non-digit in the body or a short code yields FAIL, and the empty string yields an
            // empty result.
            Assert.Equal(expected, CommonCheck.CheckCidInfo(code));
        }

        [Fact]
        public void CommonFunctionErrorPaths()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // A fresh GUID folder makes sure the file is missing; LoadXml swallows the error and
            // returns null.
            Assert.Null(CommonFunction.LoadXml(Path.Combine(dir, "missing.xml"), typeof(Form1.Setting)));

            // Log concatenates LogPath and the file name, so the separator has to be appended
            // here; the unbalanced braces below pass only because no format arguments are given.
            PDCommon.LogPath = dir + Path.DirectorySeparatorChar;
            CommonFunction.Log("test.log", "出错: {0} {");
            Assert.EndsWith("\t出错: {0} {\r\n", File.ReadAllText(Path.Combine(dir, "test.log")));
            Directory.Delete(dir, true);

            // Nothing is expected to listen on port 1, so the request fails and comes back as an
            // empty string.
            Assert.Equal("", CommonFunction.GetHTTP("http://127.0.0.1:1/", 5, ""));
        }
    }
}
