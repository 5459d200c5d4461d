using System;
using System.Drawing;
using System.Windows.Forms;

namespace MatrixCodeScreenSaver
{
    public partial class FormOption : Form
    {
        /// <summary>
        /// The settings shown, loaded like the saver's own: defaults, registry, then ini file.
        /// </summary>
        private clsOptions options = new clsOptions();

        public FormOption()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Shows the settings that the registry loader reads back.
        /// </summary>
        private void FormOption_Load(object sender, EventArgs e)
        {
            this.numTimerInterval.Value = this.options.TimerInterval;
            this.numCharacterSize.Value = this.options.CharacterSize;
            this.numNumBlightCode.Value = this.options.NumBlightCode;
            this.numNumMatrixCode.Value = this.options.NumMatrixCode;
            this.textCodesFontName.Text = this.options.CodesFontName;
            this.numColorBaseReds.Value = this.options.ColorBaseReds;
            this.numColorBaseGren.Value = this.options.ColorBaseGren;
            this.numColorBaseBlue.Value = this.options.ColorBaseBlue;
            this.numColorBaseColr.Value = this.options.ColorBaseColr;
            this.comboCodeFontStyle.Text = this.options.CodeFontStyle.ToString();
            this.textPssswordTexts.Text = this.options.PssswordTexts;
        }


        /// <summary>
        /// Puts the values back into the options and saves them to the registry.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.options.TimerInterval = (int)this.numTimerInterval.Value;
            this.options.CharacterSize = (int)this.numCharacterSize.Value;
            this.options.NumBlightCode = (int)this.numNumBlightCode.Value;
            this.options.NumMatrixCode = (int)this.numNumMatrixCode.Value;
            this.options.CodesFontName = this.textCodesFontName.Text;
            this.options.ColorBaseReds = (int)this.numColorBaseReds.Value;
            this.options.ColorBaseGren = (int)this.numColorBaseGren.Value;
            this.options.ColorBaseBlue = (int)this.numColorBaseBlue.Value;
            this.options.ColorBaseColr = (int)this.numColorBaseColr.Value;
            // A style name that does not parse keeps the current style.
            FontStyle style;
            if (Enum.TryParse(this.comboCodeFontStyle.Text, out style))
            {
                this.options.CodeFontStyle = style;
            }
            this.options.PssswordTexts = this.textPssswordTexts.Text;

            this.options.SaveOptionInformation();
            this.Close();
        }

        /// <summary>
        /// Closes without saving.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
