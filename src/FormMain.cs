/*
 * Hosts a code-rain animation either full screen or inside a host preview window. A WinForms timer
 * only invalidates the form, and each Paint passes the Graphics to the shared
 * clsCodeScreenManager. The preview constructor reparents the form into the host window through
 * user32 calls, while the other constructor takes a screen rectangle. Load reapplies the stored
 * bounds, builds key commands from the options, creates the bitmap, initializes the manager and
 * starts the timer. Key presses go out through FormActionEvent, and ReceiveFormActionEvent routes
 * incoming ones to myKeybProc. Mouse clicks, large mouse moves and unmatched own keys reach
 * EndScreenSaverProc, which may first ask for a password.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Reflection;

using System.Windows.Forms;
using System.ComponentModel;

namespace MatrixCodeScreenSaver
{
    /// <summary>
    /// マトリックス風画面セーバーのフォームクラス
    /// </summary>
    public class FormMain : System.Windows.Forms.Form

    {

	        /// <summary>
	        /// Used only by the preview constructor, to make the host preview window the parent of
	        /// this form.
	        /// </summary>
	        [DllImport("user32.dll")]
	        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
    		
		    /// <summary>
		    /// Paired with GetWindowLong as a read-modify-write of the window style, so the
		    /// existing style bits are kept and one flag is added.
		    /// </summary>
		    [DllImport("user32.dll")]
		    private static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
    		
		    [DllImport("user32.dll", SetLastError = true)]
    	    private static extern int GetWindowLong(IntPtr hWnd, int nIndex);
    		
    	    /// <summary>
    	    /// The out Rectangle receives the native RECT fields in order, so Width and Height
    	    /// actually hold right and bottom.
    	    /// </summary>
    	    [DllImport("user32.dll")]
    		private static extern bool GetClientRect(IntPtr hWnd, out Rectangle lpRect);




	    /// <summary>
	    /// Occur when sender fire event
	    /// </summary>
	    public event FormActionEventHandler FormActionEvent;
	    /// <summary>
	    /// Handlers receive the raising form as sender, which ReceiveFormActionEvent uses to tell
	    /// its own key presses from other forms' key presses.
	    /// </summary>
	    public delegate void FormActionEventHandler(object sender, clsFormActionEventArgs e);
	    /// <summary>
	    /// Receive event from Class
	    /// </summary>
	    /// <param name="sender"></param>
	    /// <param name="arg"></param>
	    public void ReceiveFormActionEvent(object sender, clsFormActionEventArgs arg)
	    {
	        // Events raised on another thread are re-sent to the UI thread, and Invoke blocks
	        // until that nested call has finished.
	        if (this.InvokeRequired)
	        {
	            myDelegate d = new myDelegate(ReceiveFormActionEvent);
	            this.Invoke(d, new object[] { sender, arg });
	        }
	        else
	        {
	            // Only events raised by this same instance are handled with swMyEvent true, which
	            // allows ending the saver and opening the inner-info dialog.
	            if (sender.Equals(this))
	            {
	                if (arg.frmActEvtType == enmFormActionEventType.KeyBoardEvent)
	                {
	                    myKeybProc(sender, arg.eKeyPressEvt, true);
	                }
	            }
	            else
	            {
	                if (arg.frmActEvtType == enmFormActionEventType.KeyBoardEvent)
	                {
	                    myKeybProc(sender, arg.eKeyPressEvt, false);
	                }
	            }
	        }
	    }
	    /// <summary>
	    /// Matches ReceiveFormActionEvent's signature so the method can pass itself to Invoke.
	    /// </summary>
	    private delegate void myDelegate(object sender, clsFormActionEventArgs arg);

	        //Keyboard event fire to sender
    	    private void FireFormActionEvent(enmFormActionEventType p2, System.Windows.Forms.MouseEventArgs p3, System.Windows.Forms.KeyPressEventArgs p4)
    	    {
    	        // With no subscriber the key press is dropped, so no key command runs and the
    	        // saver does not end from the keyboard.
    	        if (FormActionEvent != null)
    	        {
    		        // Keyboard callers pass null for the mouse arguments, so handlers must read
    		        // only the field that matches frmActEvtType.
    		        clsFormActionEventArgs myArg = new clsFormActionEventArgs(this, p2, p3, p4);
    		        FormActionEvent(this, myArg);
    	        }
    	    }

        /// <summary>
        /// スクリーン セーバー用　コンストラクタ
        /// </summary>
        /// <param name="PreviewWndHandle">スクリーン セーバーのプレビュー画面 ウィンドウ ハンドル</param>
        public FormMain(IntPtr PreviewWndHandle)
        {
            // Must run before the Win32 calls, because it sets up the form whose Handle they use.
            InitializeComponent();

            //Set this displaying Form to PreviewHandle win32 API
	        SetParent(this.Handle, PreviewWndHandle);
            // Index -16 selects the window style, and 0x40000000 is the child-window flag, so the
            // form is drawn inside the preview window instead of as a top-level window.
            SetWindowLong(this.Handle, -16, new IntPtr(GetWindowLong(this.Handle, -16) | 0x40000000));
	        Rectangle ParentRect;
	        // A client rectangle always starts at (0,0), so right and bottom equal width and
	        // height, and ParentRect.Size is the true client size.
	        GetClientRect(PreviewWndHandle, out ParentRect);
            this.Size = ParentRect.Size;
            // As a child window, (0,0) is the top-left corner of the host's client area.
            this.Location = new Point(0, 0);
            // Load applies myBounds, so it keeps the preview window's client rectangle too.
            this.myBounds = ParentRect;

            // Set last, yet it is read in Load, so it is in place before Load sets the timer
            // interval or initializes the manager.
            swPreviewMode = true;
        }

        /// <summary>
        /// スクリーン セーバー用　コンストラクタ
        /// </summary>
        /// <param name="Bounds"></param>
        public FormMain(Rectangle Bounds)
        {
            InitializeComponent();

            // Set before Load, where it chooses the timer interval and is passed on to the
            // manager.
            swPreviewMode = false;
            // myBounds keeps the requested screen rectangle because Load sets Bounds again. In
            // preview mode it holds the preview window's client rectangle instead.
            this.Bounds = Bounds;
            // Kept separately because Load reassigns Bounds from this field.
            this.myBounds = Bounds;
        }

        /// <summary>
        /// コントロールのセットアップを行う。
        /// </summary>
        private void SetupUiConponents()
        {
            // Sized to the client area at Load time, so the client area must be non-empty, since
            // Bitmap rejects a zero width or height.
            BmpScreen = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);

            // Each tick repaints the whole form, and double buffering keeps the redraw from
            // flickering.
            this.DoubleBuffered = true;
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);

            // Needs the bitmap created above, and the start flag is set only afterwards so that
            // Paint never calls the manager before it is initialized.
            saver.InitializeScreenSaver(rnd, BmpScreen, Options, this.ClientRectangle, swPreviewMode);
            swStartFlag = true;
        }

        /// <summary>
        /// FormMain Load event function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_Load(object sender, System.EventArgs e)
        {
            // The cursor stays hidden until an exit path calls Cursor.Show.
            Cursor.Hide();
            // Reapplies the constructor's rectangle; in preview mode that is the host client
            // rectangle at (0,0).
            this.Bounds = myBounds;

            //option情報からKeyboardイベントコマンドを作成(Key, Message, Command)
            SetupKeybCommands();
            
            //Form上のコンポーネントのセットアップ
            SetupUiConponents();

            //タイマーのセットアップ
            timer1.Interval = swPreviewMode ? 100 : Options.TimerInterval;    //ティックは1000分の1秒単位で指定
            // Ticks come every 100 ms in preview, otherwise every Options.TimerInterval ms, and
            // each tick only invalidates the form.
            timer1.Start();                 //タイマー開始
        }


        /// <summary>
        /// Get keyboard command information 
        /// </summary>
        private void SetupKeybCommands()
        {
            // Clearing first keeps a repeated call from adding duplicate commands.
            KeyCommands.Clear();
            //Register every preset key command that is defined in the options in "KeyCommands". 
            if (Options.KeyPre01Value.Length > 0)
            {
                // Slots are added in order 01 to 10, and myKeybProc stops at the first match, so a
                // lower slot wins when two slots share the same first character.
                KeyCommands.Add(new clsKeyCommands(Options.KeyPre01Value, Options.KeyPre01Messg, Options.KeyPre01Commd));
            }
            if (Options.KeyPre02Value.Length > 0)
            {
                KeyCommands.Add(new clsKeyCommands(Options.KeyPre02Value, Options.KeyPre02Messg, Options.KeyPre02Commd));
            }
            if (Options.KeyPre03Value.Length > 0)
            {
                KeyCommands.Add(new clsKeyCommands(Options.KeyPre03Value, Options.KeyPre03Messg, Options.KeyPre03Commd));
            }
            if (Options.KeyPre04Value.Length > 0)
            {
                KeyCommands.Add(new clsKeyCommands(Options.KeyPre04Value, Options.KeyPre04Messg, Options.KeyPre04Commd));
            }
            if (Options.KeyPre05Value.Length > 0)
            {
                KeyCommands.Add(new clsKeyCommands(Options.KeyPre05Value, Options.KeyPre05Messg, Options.KeyPre05Commd));
            }
            if (Options.KeyPre06Value.Length > 0)
            {
                KeyCommands.Add(new clsKeyCommands(Options.KeyPre06Value, Options.KeyPre06Messg, Options.KeyPre06Commd));
            }
            if (Options.KeyPre07Value.Length > 0)
            {
                KeyCommands.Add(new clsKeyCommands(Options.KeyPre07Value, Options.KeyPre07Messg, Options.KeyPre07Commd));
            }
            if (Options.KeyPre08Value.Length > 0)
            {
                KeyCommands.Add(new clsKeyCommands(Options.KeyPre08Value, Options.KeyPre08Messg, Options.KeyPre08Commd));
            }
            if (Options.KeyPre09Value.Length > 0)
            {
                KeyCommands.Add(new clsKeyCommands(Options.KeyPre09Value, Options.KeyPre09Messg, Options.KeyPre09Commd));
            }
            if (Options.KeyPre10Value.Length > 0)
            {
                KeyCommands.Add(new clsKeyCommands(Options.KeyPre10Value, Options.KeyPre10Messg, Options.KeyPre10Commd));
            }
        }

        /// <summary>
        /// Use to determine whether to release the screen saver
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Frm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Only closings of the password dialog are handled, and any other sender is ignored.
            if (sender.GetType().Equals(typeof(FormInputPassword)))
            {
                FormInputPassword f = (FormInputPassword)sender;

                if (f.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The comparison is exact and case-sensitive, so "Secret" does not match
                    // "secret".
                    if (f.password_string.Equals(Options.PssswordTexts))
                    {
                        Cursor.Show();
                        // Exit ends the whole application's message loops, and Close also closes
                        // this form.
                        Application.Exit();
                        this.Close();
                    }
                    else
                    {
                        //パスワードが正しくない場合、スクリーンセーバを終了させない
                        timer1.Stop();
                        // After a wrong password the failure dialog is shown with the animation
                        // paused, and the saver then keeps running.
                        FormSystemFailure f2 = new FormSystemFailure();
                        f2.ShowDialog();
                        timer1.Start();
                    }
                }
                else
                {
                    // Closing the dialog without OK is treated like a wrong password.
                    timer1.Stop();
                    FormSystemFailure f2 = new FormSystemFailure();
                    f2.ShowDialog();
                    timer1.Start();
                }
            }
        }

        /// <summary>
        /// Screen saver termination operation
        /// </summary>
        private void EndScreenSaverProc()
        {
            //プレビュー画面以外では、画面セーバーを終了させる
            if (this.swPreviewMode == false)
            {
                // With no password set, the first trigger ends the saver at once.
                if (this.Options.PssswordTexts.Length > 0) //パスワードが入力されている場合
                {
                    FormInputPassword frm = new FormInputPassword();
                    // Subscribed before Show, so the result is handled when the dialog closes.
                    // Show is modeless, so the animation keeps running behind it.
                    frm.FormClosed += Frm_FormClosed;
                    frm.Show();
                }
                else
                {
                    Cursor.Show();
                    Application.Exit();
                    this.Close();
                }
            }
        }


        /// <summary>
        /// Point.Empty marks that no reference position has been recorded yet. The first recorded
        /// position is never replaced, so later moves are measured against it.
        /// </summary>
        private Point prevPos = Point.Empty;

        /// <summary>
        /// FormMain_MouseClick operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Any click counts, in either mode, but EndScreenSaverProc does nothing in preview
            // mode.
            EndScreenSaverProc();
        }

        /// <summary>
        /// FormMain_MouseMove operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // When this option is off, mouse movement never ends the saver.
            if (Options.EndOnMuseMove)
            {
                // The first move event only records the reference point, because the cursor's
                // starting position is unknown before it.
                if (prevPos.IsEmpty)
                {
                    prevPos = new Point(e.X, e.Y);
                }
                else
                {
                    // A move of more than 10 pixels on either axis ends the saver. For example, a
                    // move of (15, 3) from the reference point ends it, but (8, 9) does not.
                    if (Math.Abs((prevPos.X - e.X)) > 10 || Math.Abs((prevPos.Y - e.Y)) > 10)
                    {
                        EndScreenSaverProc();
                    }
                }
            }
        }

        /// <summary>
        /// Process when keys are pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //プレビュー画面では無効（以下、プレビュー画面は何もしない）
            if (!swPreviewMode)
            {
                // Preview mode never raises key events, so no key command runs in the preview.
                FireFormActionEvent(enmFormActionEventType.KeyBoardEvent, null, e);
            }
        }

        /// <summary>
        /// Process when keys are pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="swMyEvent">If swMyEvent = true, Processing own instance; if swMyEvent = false, Processing child instance.</param>
        private void myKeybProc(object sender, System.Windows.Forms.KeyPressEventArgs e, bool swMyEvent)
        {
            //Determine the keystroke and execute the corresponding command
            foreach (clsKeyCommands keyCommand in KeyCommands)
            {
                // Only the first character of each configured key value is compared,
                // case-sensitively. Entries are added only for non-empty values, so index 0 always
                // exists.
                if (e.KeyChar.Equals(keyCommand.KeyChar[0]))
                {
                    // An empty or unrecognized command falls back to 0, a plain message.
                    int swCommandNr = 0;
                    if (keyCommand.Command.Length > 0)
                    {
                        // ToLower makes the match case-insensitive, so "EndScreenSaver" selects 1.
                        if (keyCommand.Command.ToLower().Equals("endscreensaver"))
                        {
                            swCommandNr = 1;

                        }
                        else if (keyCommand.Command.ToLower().Equals("displaysystemversion"))
                        {
                            swCommandNr = 2;
                        }
                        else if (keyCommand.Command.ToLower().Equals("dynamicmessage"))
                        {
                            swCommandNr = 3;
                        }
                        else if (keyCommand.Command.ToLower().Equals("message"))
                        {
                            swCommandNr = 0;
                        }
                        else if (keyCommand.Command.ToLower().Equals("displaydatetime"))
                        {
                            swCommandNr = 4;
                        }
                        else if (keyCommand.Command.ToLower().Equals("displayinnerinfo"))
                        {
                            swCommandNr = 5;
                        }
                    }
                    // Cases 0 and 1 stop the timer while their dialog is open, but cases 2 to 4
                    // leave it running, so the animation continues behind those dialogs.
                    switch (swCommandNr)
                    {
                        case 0:
                            timer1.Stop();
                            this.Activate();
                            FormSystemFailure f0 = new FormSystemFailure();
                            // Only this plain-message case places the dialog at the top-left
                            // corner.
                            f0.Location = new Point(0, 0);
                            f0.dsp_message = keyCommand.Message;
                            f0.ShowDialog();
                            timer1.Start();
                            break;
                        case 1:
                            timer1.Stop();
                            this.Activate();
                            FormSystemFailure f1 = new FormSystemFailure();
                            f1.dsp_message = keyCommand.Message;
                            f1.ShowDialog();
                            timer1.Start();
                            // The message is always shown, but only a key pressed on this form
                            // ends the saver.
                            if (swMyEvent)
                                EndScreenSaverProc();
                            break;
                        case 2:
                            this.Activate();
                            FormSystemFailure f2 = new FormSystemFailure();
                            // Appends the four-part assembly version, so a message "Ver" is shown
                            // as "Ver " followed by major.minor.build.revision.
                            f2.dsp_message = keyCommand.Message + " " +  Assembly.GetExecutingAssembly().GetName().Version.ToString();
                            f2.ShowDialog();
                            break;
                        case 3:
                            this.Activate();
                            FormSystemFailure f3 = new FormSystemFailure();
                            f3.dsp_message = keyCommand.Message;
                            f3.ShowDialog();
                            break;
                        case 4:
                            this.Activate();
                            FormSystemFailure f4 = new FormSystemFailure();
                            f4.dsp_message = keyCommand.Message;
                            // The only case that sets dsp_datetim as well as the message.
                            f4.dsp_datetim = true;
                            f4.ShowDialog();
                            break;
                        case 5:
                            // For events from other senders this case does nothing.
                            if (swMyEvent)
                            {
                                // The dialog gets the live options, the key command list and the
                                // manager's screens.
                                FormInnerInfo innerInfo = new FormInnerInfo();
                                innerInfo.option = this.Options;
                                innerInfo.screen = saver.screens;
                                innerInfo.KeyCommands = this.KeyCommands;
                                innerInfo.message = keyCommand.Message;
                                innerInfo.ShowDialog();
                            }
                            break;
                    }
                    // After the first match the method returns, so a matched key never reaches the
                    // exit call below, even for another sender.
                    return;
                }
            }
            // A key that matches no command ends the saver only if it was pressed on this form.
            // Unmatched keys from other senders are ignored.
            if (swMyEvent)
                EndScreenSaverProc();

        }

        /// <summary>
        /// timer tick event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Drawing happens only in Paint, and this call just schedules it.
            this.Invalidate();
        }


        /// <summary>
        /// Update screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMain_Paint(object sender, PaintEventArgs e)
        {
            // faster with less memory usage
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighSpeed;

            // Stays false until SetupUiConponents has initialized the manager, so a Paint before
            // that draws only the black background.
            if (swStartFlag)
            {
                // perform the TimerTick function
                saver.TimerTickFunction(e.Graphics);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // timer1 was created with this container, so disposing the container also disposes the
            // timer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Called in both paths so the base form releases its own resources.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(314, 218);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Paint += new PaintEventHandler(this.FormMain_Paint);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormMain_KeyPress);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);

            this.ResumeLayout(false);
        }

        #endregion

#region

        /// <summary>
        /// プレビュー画面の処理を行うか／スクリーンセーバー実行の処理を行うか？
        /// </summary>
        public bool swPreviewMode = false;

        /// <summary>
        /// FormMain クラスのコンポーネを受け取るコンテナ
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 1秒間に何回も画面更新を繰り返すためのタイマー
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// 画面更新に用いるビットマップイメージ
        /// </summary>
        public Bitmap BmpScreen;

        /// <summary>
        /// スクリーンセーバーの表示領域
        /// </summary>
        private Rectangle myBounds;

        /// <summary>
        /// スクリーンセーバー用プロパティ。
        /// </summary>
        public clsOptions Options = new clsOptions();

        /// <summary>
        /// スクリーンセーバー用プロパティ
        /// </summary>
        public clsCodeScreenManager saver = new clsCodeScreenManager();

        /// <summary>
        /// 乱数。マトリックス表示で動的な文字を表示する。
        /// </summary>
        private Random rnd = new Random((int)DateTime.Now.Ticks);

        /// <summary>
        /// スクリーンセーバー操作方法
        /// </summary>
        private List<clsKeyCommands> KeyCommands = new List<clsKeyCommands>();

        /// <summary>
        /// スクリーンセーバーが動作中か／動作していないか
        /// </summary>
        private bool swStartFlag;
#endregion

    }
}
