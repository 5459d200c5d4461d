/*
 * Shows a borderless black window that lists the screen's drawing sizes and the configured key
 * commands, and closes when any key is pressed. Load builds the text from the screen and
 * KeyCommands properties, so both must be set before the form is shown; it also puts message into
 * the second label. Both KeyPress handlers only close the form, and Paint draws a green frame
 * around it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MatrixCodeScreenSaver
{
    public partial class FormInnerInfo : Form
    {
        public clsScreens screen { get; set; }

        public clsOptions option { get; set; }


        public string message { get; set; }

        public List<clsKeyCommands> KeyCommands { get; set; }

        public FormInnerInfo()
        {
            InitializeComponent();
        }


        private void FormInnerInfo_Load(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("【画面描画情報】\r\n");
            sb.Append(string.Format("画面の桁数　(num_cols)={0}\r\n",  this.screen.num_cols));
            sb.Append(string.Format("画面の行数　(num_rows)={0}\r\n",  this.screen.num_rows));
            sb.Append(string.Format("画面の幅　　(ピクセル値)(screen_width)={0}\r\n",  this.screen.screen_width));
            sb.Append(string.Format("画面の高さ　(ピクセル値)(screen_height)={0}\r\n",  this.screen.screen_height));
            sb.Append(string.Format("１文字の幅　(num_rows)={0}\r\n",  this.screen.char_xsiz));
            sb.Append(string.Format("１文字の高さ(num_rows)={0}\r\n",  this.screen.char_ysiz));

            sb.Append("【キーボードコマンド一覧】\r\n");
            foreach( clsKeyCommands com in this.KeyCommands)
            {
                sb.Append(string.Format("[{0}] = [{1}][{2}]\r\n",  com.KeyChar, com.Command, com.Message ));
            }

            this.textBox1.Text = sb.ToString();
            this.textBox1.DeselectAll();
            // Putting the caret at the end with a length of zero leaves no text highlighted in the
            // read-only box.
            this.textBox1.Select( this.textBox1.Text.Length, 0);

            this.label1.Focus();

            this.label2.Text = this.message;
        }


        private void FormInnerInfo_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.Close();
        }

        private void textBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.Close();
        }

        private void FormInnerInfo_Paint(object sender, PaintEventArgs e)
        {
            // Width and height are reduced by 2 so that the right and bottom strokes of the
            // 2-pixel pen stay inside the client area.
            Rectangle rect = new Rectangle( 0, 0, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 2 );
            Pen pen = new Pen(Color.Green, 2.0f );

            e.Graphics.DrawRectangle( pen, rect );
            pen.Dispose();
        }

    }
}
