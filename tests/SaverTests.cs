/*
 * Drives the saver's forms without real input by invoking their private handlers through
 * reflection, then checks labels, disposal and the registry. Program's static state is reset
 * first: the registry key is cleared so defaults apply, and frmList, one FormMain per screen, is
 * emptied before ShowScreenSaver refills it. The Windows Forms timers from WhenShown answer
 * dialogs but tick only while messages are pumped. For that reason, tests call Pump until the
 * expected change happens or ten seconds pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MatrixCodeScreenSaver.Tests
{
    /// <summary>The saver's windows, driven through their own handlers, under Xvfb.</summary>
    public class SaverTests
    {
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        private static readonly Type Program = typeof(FormMain).Assembly.GetType("MatrixCodeScreenSaver.Program");

        private static readonly MouseEventArgs Click = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);

        /// <summary>
        /// A Type target means a static member, invoked with a null instance; any other object is
        /// searched on its runtime type. Lookup is by name alone, so the member must not be
        /// overloaded.
        /// </summary>
        private static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            return type.GetMethod(name, Any).Invoke(target is Type ? null : target, args);
        }

        private static T Field<T>(object target, string name)
        {
            Type type = target as Type ?? target.GetType();
            return (T)type.GetField(name, Any).GetValue(target is Type ? null : target);
        }

        private static void Pump(Func<bool> done)
        {
            // On timeout the loop just ends, so a stuck wait shows up as the following assertion
            // failing rather than as a hang.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Hands each window of type T to act once it is shown, while messages are pumped.</summary>
        private static System.Windows.Forms.Timer WhenShown<T>(Action<T> act) where T : Form
        {
            var seen = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // seen.Add returns false for a form already handled, so each window reaches act
                // once even though it stays open across later ticks. Hidden forms are skipped
                // without being recorded, so they are still caught once shown.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && seen.Add(f));
                if (form != null)
                {
                    act(form);
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>Starts the saver as "/s" does, one form per screen, with no settings saved, and returns the first.</summary>
        private static FormMain ShowScreenSaver()
        {
            OptionsTests.ClearRegistry();
            // frmList is static, so forms from an earlier test would otherwise be counted and [0]
            // might not be a new form.
            Field<List<FormMain>>(Program, "frmList").Clear();
            Call(Program, "ShowScreenSaver");
            Assert.Equal(Screen.AllScreens.Length, Field<List<FormMain>>(Program, "frmList").Count);
            return Field<List<FormMain>>(Program, "frmList")[0];
        }

        [Fact]
        public void KeyCommandsShowTheirWindowsAndEndScreenSaverEndsIt()
        {
            FormMain frm = ShowScreenSaver();
            var shown = new List<string>();
            Action<Form> read = d =>
            {
                // The key goes to the focused control, as a typed key does.
                Control target = d.ActiveControl ?? d;
                // Sending 'x' checks whether a typed key closes the dialog; the label text is
                // recorded, with a note when the window is still visible.
                Call(target, "ProcessKeyMessage", Message.Create(target.Handle, 0x0102 /* WM_CHAR */, (IntPtr)'x', IntPtr.Zero));
                shown.Add(Field<Label>(d, "label2").Text + (d.Visible ? " (not closed by the key)" : ""));
                if (d.Visible)
                {
                    d.Close();
                }
            };
            using (WhenShown<FormSystemFailure>(read))
            using (WhenShown<FormInnerInfo>(read))
            {
                foreach (char key in "6/ci4")
                {
                    int count = shown.Count;
                    Call(frm, "OnKeyPress", new KeyPressEventArgs(key));
                    // Waiting for this key's window to be recorded keeps shown in the same order
                    // as the keys.
                    Pump(() => shown.Count > count);
                    // Every key but '4' must leave the saver open; '4' is expected to end it,
                    // which may need pumping, hence the wait below.
                    Assert.True(key == '4' || !frm.IsDisposed);
                }
                Pump(() => frm.IsDisposed);
            }
            // Keys map to labels out of order: '6' gives #2, '/' gives #6 with the assembly
            // version, 'c' gives #5 upper-cased with today's date, 'i' gives #4 and '4' gives #3.
            Assert.Equal("key command #2,6", shown[0]);
            Assert.Equal("key command #6,/ " + typeof(FormMain).Assembly.GetName().Version, shown[1]);
            Assert.StartsWith("key command #5,C\r\n" + DateTime.Now.ToShortDateString(), shown[2]);
            Assert.Equal("key command #4,I", shown[3]);
            Assert.Equal("key command #3,4", shown[4]);
            Assert.True(frm.IsDisposed);
        }

        [Fact]
        public void ClickUnusedKeyOrMouseMoveEndsTheSaver()
        {
            FormMain frm = ShowScreenSaver();
            // A click disposes the form before OnMouseClick returns, whereas an unused key needs
            // messages pumped first.
            Call(frm, "OnMouseClick", Click);
            Assert.True(frm.IsDisposed);

            frm = ShowScreenSaver();
            Call(frm, "OnKeyPress", new KeyPressEventArgs('x'));
            Pump(() => frm.IsDisposed);
            Assert.True(frm.IsDisposed);

            // A move of more than 10 pixels on either axis from the first position ends it.
            frm = ShowScreenSaver();
            frm.Options.EndOnMuseMove = true;
            // The first move records (100,100). Moving to (108,109) differs by 8 and 9, within 10,
            // while (150,105) differs by 50 on x.
            Call(frm, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 100, 100, 0));
            Call(frm, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 108, 109, 0));
            Assert.False(frm.IsDisposed);
            Call(frm, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 150, 105, 0));
            Assert.True(frm.IsDisposed);
        }

        [Fact]
        public void WrongOrCancelledPasswordShowsSystemFailureAndTheRightOneEnds()
        {
            FormMain frm = ShowScreenSaver();
            frm.Options.PssswordTexts = "secret";
            string failure = null;
            // Each attempt clears failure and clicks to raise the password form, which Single
            // requires to be the only one open. It then types the text and presses the named
            // button.
            Action<string, string> unlock = (typed, button) =>
            {
                failure = null;
                Call(frm, "OnMouseClick", Click);
                FormInputPassword input = Application.OpenForms.OfType<FormInputPassword>().Single();
                Field<TextBox>(input, "textBox1").Text = typed;
                Field<Button>(input, button).PerformClick();
            };
            using (WhenShown<FormSystemFailure>(d => { failure = Field<Label>(d, "label2").Text; d.Close(); }))
            {
                unlock("wrong", "buttonOK");
                Assert.Equal("SYSTEM FAILURE", failure);
                // Cancel counts as a failure even with the right text, and the saver stays open.
                unlock("secret", "buttonCancel");
                Assert.Equal("SYSTEM FAILURE", failure);
                Assert.False(frm.IsDisposed);
                unlock("secret", "buttonOK");
            }
            // Null means the right password with OK closed the saver without any SYSTEM FAILURE
            // window.
            Assert.Null(failure);
            Assert.True(frm.IsDisposed);
        }

        [Fact]
        public void PreviewFillsTheHostWindowAndIgnoresKeysAndClicks()
        {
            using (var host = new Form { ClientSize = new Size(152, 112), FormBorderStyle = FormBorderStyle.None })
            {
                host.Show();
                Application.DoEvents();
                // Passing the host's handle sizes the form to the host's client area, 152 by 112,
                // rather than to a screen.
                var frm = new FormMain(host.Handle);
                frm.Show();
                Pump(() => frm.Size == host.ClientSize);
                Assert.Equal(host.ClientSize, frm.Size);
                Call(frm, "OnKeyPress", new KeyPressEventArgs('x'));
                Call(frm, "OnMouseClick", Click);
                Assert.False(frm.IsDisposed);
                frm.Close();
            }
        }

        [Fact]
        public void SettingsSavedWithOkAreReadBackAndCancelSavesNothing()
        {
            OptionsTests.ClearRegistry();
            Action<Action<FormOption>, string> edit = (change, button) =>
            {
                var form = new FormOption();
                form.Show();
                change(form);
                Field<Button>(form, button).PerformClick();
                Assert.True(form.IsDisposed);
            };
            edit(f =>
            {
                Field<NumericUpDown>(f, "numColorBaseColr").Value = 0;
                Field<TextBox>(f, "textPssswordTexts").Text = "secret";
                // The empty font name reads back as the default font, and the style text uses the
                // comma-separated form of a FontStyle flags value.
                Field<TextBox>(f, "textCodesFontName").Text = "";
                Field<ComboBox>(f, "comboCodeFontStyle").Text = "Bold, Italic";
            }, "buttonOK");
            var o = new clsOptions();
            Assert.Equal(0, o.ColorBaseColr);
            Assert.Equal("secret", o.PssswordTexts);
            Assert.Equal("ＭＳ Ｐゴシック", o.CodesFontName);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, o.CodeFontStyle);

            edit(f => Field<NumericUpDown>(f, "numColorBaseColr").Value = 2, "buttonCancel");
            // Cancel writes nothing, so the 0 saved by the OK run is still read.
            Assert.Equal(0, new clsOptions().ColorBaseColr);
        }

        [Theory]
        [InlineData("/x")]
        [InlineData("/p")]
        public void UnknownSwitchShowsTheMessageBox(string option)
        {
            string message = null;
            using (WhenShown<Form>(box =>
            {
                message = box.Text + ": " + Field<string>(box, "msgbox_text");
                box.Close();
            }))
            {
                // Wrapping the string array in an object array makes reflection pass it as Main's
                // single argument rather than treating its strings as the argument list.
                Call(Program, "Main", new object[] { new[] { option } });
            }
            Assert.Equal("ScreenSaver: 認識できないコマンドです", message);
        }
    }
}
