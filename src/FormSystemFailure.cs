using System;
using System.Drawing;
using System.Windows.Forms;

namespace MatrixCodeScreenSaver
{
    public partial class FormSystemFailure : Form
    {
        /// <summary>
        /// The text to show. Without it the form shows its own system-failure message.
        /// </summary>
        public string dsp_message { get; set; }

        /// <summary>
        /// When true, the current date and time are shown with the message.
        /// </summary>
        public bool dsp_datetim { get; set; }

        public FormSystemFailure()
        {
            InitializeComponent();
        }


        private void FormSystemFailure_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.dsp_message))
            {
                this.label2.Text = this.dsp_message;
            }
            if (this.dsp_datetim)
            {
                this.label2.Text += "\r\n" + DateTime.Now.ToString();
            }
        }


        /// <summary>
        /// Any character key closes the window.
        /// </summary>
        private void FormSystemFailure_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.Close();
        }

        private void FormSystemFailure_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = new Rectangle( 0, 0, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 2 );
            Pen pen = new Pen(Color.Green, 2.0f );

            e.Graphics.DrawRectangle( pen, rect );
        }

    }
}
