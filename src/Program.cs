/*
 * Reads the screen saver command-line switch and starts the matching mode: the settings form for
 * "/c" or no arguments, a preview form tied to a window handle for "/p", or one full-screen form
 * per monitor for "/s". In "/s" mode every form reports its FormActionEvent to one shared handler,
 * which forwards the event to all forms kept in the static list. This lets an action on any screen
 * reach every screen.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MatrixCodeScreenSaver
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length != 0)
            {
                //
                //スクリーンセーバのオプションを解析
                //
                string Arg = args[0].ToLower().Trim();
                string Arg2 = null;
                // A switch and its value can arrive as one argument, as in "/p:1234". Substring(3)
                // skips the two-character switch and its separator, giving Arg "/p" and Arg2
                // "1234".
                if (Arg.Length > 2)
                {
                    Arg2 = Arg.Substring(3).Trim();
                    Arg = Arg.Substring(0, 2);
                }
                else if (args.Length > 1)
                {
                    Arg2 = args[1];
                }

                if (Arg == "/c")
                {
                    //オプション画面表示
                    Application.Run(new FormOption());
                }
                else if (Arg == "/p")
                {
                    //プレビュー
                    if (Arg2 == null)
                    {
                        MessageBox.Show("認識できないコマンドです", "ScreenSaver", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    // Arg2 is parsed as a decimal number and wrapped in an IntPtr, which is passed
                    // to the form as the preview window handle.
                    Application.Run(new FormMain(new IntPtr(long.Parse(Arg2))));
                }
                else if (Arg == "/s")
                {
                    //スクリーンセーバの表示
                    ShowScreenSaver();
                    // Run without a form starts a message loop that no single form's closing ends,
                    // so all monitor forms stay live until Application.Exit is called.
                    Application.Run();
                }
                else
                {
                    MessageBox.Show("認識できないコマンドです", "ScreenSaver", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            else
            {
                //オプション画面表示
                Application.Run(new FormOption());
            }

        }

        /*
         * スクリーンセーバを表示
         */
        private static void ShowScreenSaver()
        {
            int primaryDisplay = 0;

            for (int i = 0; i < Screen.AllScreens.Length; i++)
            {
                //プライマリ スクリーンを見つける
                if (Screen.AllScreens[i].Primary)
                {
                    // If no screen reports Primary, the index stays 0 and the first form is
                    // activated.
                    primaryDisplay = i;
                }

                // フォーム作成
                FormMain frm = new FormMain(Screen.AllScreens[i].Bounds);

                // イベントハンドラを追加
                frm.FormActionEvent += new FormMain.FormActionEventHandler(Screensaver_FormActionEvent);

                // フォームリストに追加
                frmList.Add(frm);

                // フォームを表示
                frm.Show();
            }

            // プライマリ スクリーンのフォームをアクティブにする
            frmList[primaryDisplay].Activate();
        }

        /*
         * すべてのスクリーンセーバを終了
         */
        static void Screensaver_FormActionEvent(object sender, clsFormActionEventArgs e)
        {
            //すべてのフォームに、発生したイベントを伝える
            for (int i = 0; i < frmList.Count; i++)
            {
                FormActionEventDelegate del = new FormActionEventDelegate(frmList[i].ReceiveFormActionEvent);
                // The form's BeginInvoke queues each call on its UI thread, so the handler returns
                // at once and the receiving methods run after it, one form after another.
                frmList[i].BeginInvoke(del, sender, e);
            }
        }

        /// <summary>
        /// This list is filled by ShowScreenSaver and read by the shared handler to reach every
        /// form.
        /// </summary>
        static List<FormMain> frmList = new List<FormMain>();

        /// <summary>
        /// The delegate matches ReceiveFormActionEvent so that BeginInvoke can pass it both
        /// arguments.
        /// </summary>
        private delegate void FormActionEventDelegate(object sender, clsFormActionEventArgs e);
    }
}
