/*
 * Checks how clsOptions builds its settings in layers: built-in defaults, then the registry key
 * under HKEY_CURRENT_USER, then ini text. A later layer overrides only the keys it contains. Tests
 * start from ClearRegistry so that a value left by another test cannot leak in. Ini text goes
 * through a temporary file that the options object is pointed at before its loader runs.
 */
using System;
using System.Drawing;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace MatrixCodeScreenSaver.Tests
{
    public class OptionsTests
    {
        internal const string RegistryPath = @"SOFTWARE\MatrixCode_ScreenSaver";

        /// <summary>
        /// Passing false makes the delete do nothing when the key is absent instead of throwing;
        /// SaverTests resets state through this too.
        /// </summary>
        internal static void ClearRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(RegistryPath, false);
        }

        /// <summary>Reads the given ini text through the options' own ini loader.</summary>
        private static clsOptions LoadIni(clsOptions o, string ini)
        {
            o.ConfigFileName = Path.GetTempFileName();
            File.WriteAllText(o.ConfigFileName, ini);
            o.LoadOptiondFromIniFile();
            return o;
        }

        [Fact]
        public void RegistryAndIniValuesOverTheDefaults()
        {
            ClearRegistry();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
            {
                key.SetValue("TimerInterval", "7");
            }
            var o = new clsOptions();
            Assert.Equal(7, o.TimerInterval);
            // The shipped ini beside the exe, read through the kernel32 stand-in.
            Assert.Equal("6", o.KeyPre02Value);
            Assert.Equal("message", o.KeyPre02Commd);

            // The section and key names differ in case from the property names, and the key has a
            // leading space, yet both are matched. The double quotes around the message value are
            // dropped.
            LoadIni(o, "[Option_Datas]\r\n gapinsertions = 9\r\n[keybd_values]\r\nKeyPre01Messg=\"ｺﾝﾆﾁﾊ world\"\r\n");
            Assert.Equal(9, o.GapInsertions);
            Assert.Equal("ｺﾝﾆﾁﾊ world", o.KeyPre01Messg);
            // A key missing from the ini keeps what the earlier layers set.
            Assert.Equal(10, o.GeneralDeduct);
            Assert.Equal(7, o.TimerInterval);
            Assert.Equal("message", o.KeyPre02Commd);
        }

        [Fact]
        public void SavedOptionsAreReadBack()
        {
            ClearRegistry();
            new clsOptions { TimerInterval = 7, ColChangeCode = 20, ColChangeStep = 4, SystemFailure = 500 }.SaveOptionInformation();
            var o = new clsOptions();
            Assert.Equal(new[] { 7, 20, 4, 500 }, new[] { o.TimerInterval, o.ColChangeCode, o.ColChangeStep, o.SystemFailure });
        }

        [Fact]
        public void BoolAndArrayReadersRules()
        {
            clsOptions o = LoadIni(new clsOptions(),
                "[option_datas]\nEndOnMuseMove= On\nSwMirrorImage=maybe\n" +
                "[random_numbs]\nDelMethodTyp0=4, 5\nDelMethodTyp1=1,,2\nDelMethodTyp2=\n");
            // AutoCharSizes is absent from the ini, so its true comes from an earlier layer. " On"
            // with a leading space reads as true, and an unrecognised word reads as false.
            Assert.True(o.AutoCharSizes);
            Assert.True(o.EndOnMuseMove);
            Assert.False(o.SwMirrorImage);
            Assert.Equal(new[] { 4, 5 }, o.DelMethodTyp0);
            // A list with an empty item is not parsed piecemeal into { 1, 2 }. The whole value is
            // rejected and { 1 .. 7 } is expected, just as an empty value leaves { 8 }.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, o.DelMethodTyp1);
            Assert.Equal(new[] { 8 }, o.DelMethodTyp2);
        }

        [Fact]
        public void RegistryReadersRules()
        {
            ClearRegistry();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
            {
                key.SetValue("CodesFontName", "");
                key.SetValue("NumBlightCode", "x");
                key.SetValue("NumMatrixCode", " 12 ");
            }
            var o = new clsOptions();
            Assert.Equal("ＭＳ Ｐゴシック", o.CodesFontName);
            // An empty font name falls back to the font name, a non-numeric count falls back to 8,
            // and padding around a number is trimmed before parsing.
            Assert.Equal(8, o.NumBlightCode);
            Assert.Equal(12, o.NumMatrixCode);
            // With the key there but no style saved, the style falls back to Regular.
            Assert.Equal(FontStyle.Regular, o.CodeFontStyle);
        }
    }
}
