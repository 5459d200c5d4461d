using System;
using System.Drawing;
using System.Windows.Forms;

namespace MatrixCodeScreenSaver
{
    public partial class FormInputPassword : Form
    {
        /// <summary>
        /// The text entered in the password box.
        /// </summary>
        public string password_string
        {
            get { return this.textBox1.Text; }
        }

        public FormInputPassword()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The form is shown modeless, so DialogResult alone does not close it.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FormInputPassword_Paint(object sender, PaintEventArgs e)
        {
            Rectangle rect = new Rectangle( 0, 0, this.ClientRectangle.Width - 2, this.ClientRectangle.Height - 2 );
            Pen pen = new Pen(Color.Green, 2.0f );

            e.Graphics.DrawRectangle( pen, rect );
        }

    }
}
