using System;
using System.Drawing;
using Xunit;

namespace MatrixCodeScreenSaver.Tests
{
    public class CodeRainTests
    {
        [Theory]
        [InlineData(1, 0, 80, 0, 'G')]
        [InlineData(0, 200, 0, 0, 'R')]
        public void TickedManagerDrawsCharactersInTheBaseColour(int colr, int reds, int gren, int blue, char channel)
        {
            OptionsTests.ClearRegistry();
            var bmp = new Bitmap(320, 240);
            var opt = new clsOptions { ColorBaseColr = colr, ColorBaseReds = reds, ColorBaseGren = gren, ColorBaseBlue = blue };
            var manager = new clsCodeScreenManager();
            manager.InitializeScreenSaver(new Random(1), bmp, opt, new Rectangle(0, 0, 320, 240), false);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                for (int i = 0; i < 60; i++)
                {
                    manager.TimerTickFunction(g);
                }
            }

            int coloured = 0;
            for (int x = 0; x < bmp.Width; x++)
            {
                for (int y = 0; y < bmp.Height; y++)
                {
                    Color c = bmp.GetPixel(x, y);
                    int main = channel == 'G' ? c.G : c.R, other = channel == 'G' ? c.R : c.G;
                    if (main > 40 && main > other + 20 && main > c.B + 20)
                    {
                        coloured++;
                    }
                }
            }
            Assert.True(coloured > 200, "coloured pixels: " + coloured);
        }

        [Fact]
        public void AutoSizingMeasuresTheTrialFontNotTheSavedSize()
        {
            OptionsTests.ClearRegistry();
            new clsOptions { CharacterSize = 40 }.SaveOptionInformation();
            var manager = new clsCodeScreenManager();
            manager.InitializeScreenSaver(new Random(1), new Bitmap(1024, 768), new clsOptions(), new Rectangle(0, 0, 1024, 768), false);
            // Auto sizing grows the font from 10 until no more than 75 columns fit.
            Assert.InRange(manager.screens.num_cols, 60, 75);
            OptionsTests.ClearRegistry();
        }
    }
}
