/*
 * Represents one cell of a falling column: a glyph chosen at random from the code string, its
 * current and saved colors, a mirror flag and a counter used during fading. The constructor picks
 * the glyph, the mirror flag and the starting colors. After that, clsCodeBackString reads and
 * rewrites chr_col, sav_col, swBlight and num_reset as the column grows and fades.
 */
using System;
using System.Drawing;

namespace MatrixCodeScreenSaver
{
    /// <summary>画面上の文字表示クラス</summary>
    public class clsCodeCharacter
    {

        /// <summary>乱数</summary>
        private Random rnd;

        /// <summary>表示文字の保持</summary>
        private string _chr_dsp = string.Empty;

        /// <summary>表示文字</summary>
        public string chr_dsp
        {
            get{
                // When swCodeChange is set, each read may return a fresh random glyph while
                // _chr_dsp stays unchanged, so the shown character can flicker between draws.
                if((this.swCodeChange == true)&&(rnd.Next(options.ChrChangeBase) > options.ChrChangeRand)){
                    return code.Substring(rnd.Next(code.Length),1);
                }
                return _chr_dsp;
            }
            set{_chr_dsp = value;}
        }

        /// <summary>現在の描画色</summary>
        public Color chr_col { get; set; }

        /// <summary>文字のミラーリング</summary>
        public bool swMirror { get; set; }

        /// <summary>発光色文字列</summary>
        public bool swBlight { get; set; }

        /// <summary>消去の測定用回数</summary>
        public int num_reset { get; set; }

        /// <summary>オプション </summary>
        public clsOptions options { get; set; }

        /// <summary>スクリーンクラス</summary>
        public clsScreens screens { get; set; }

        /// <summary>元の描画色</summary>
        public Color sav_col { get; set; }

        /// <summary>コードに使うカタカナと英字のリスト</summary>
        public readonly string code = "ＡＢＣＤＥＦＧＨＩＪＫＬＭＮＯＰＱＲＳＴＵＶＷＸＹＺアイウエオカキクケコサシスセソナニヌネノハヒフヘホマミムメモヤユヨワヲンヰ";

        /// <summary>切り替えスイッチ</summary>
        public bool swCodeChange { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="rnd">乱数</param>
        /// <param name="opt">操作オプション</param>
        /// <param name="scr">スクリーンクラス</param>
        /// <param name="colr">描画色</param>
        /// <param name="swBlight">発光色文字列</param>
        /// <param name="swCodeChg">文字変化スイッチ</param>
        public clsCodeCharacter(Random rnd, clsOptions opt, clsScreens scr, Color colr, bool swBlight, bool swCodeChg)
        {
            this.rnd = rnd;
            //オプション
            options = opt;
            //スクリーンＣＬＡＳＳ
            screens = scr;
            //Mirror化するか?
            swMirror = (rnd.Next(options.MirrorChrBase) > options.MirrorChrRand) ? true : false;
            //発光色文字列
            this.swBlight = swBlight;
            //切り替えスイッチ
            this.swCodeChange = swCodeChg;

            //発光（白で表示）
            //文字列
            chr_dsp = code.Substring(rnd.Next(code.Length),1);
            // Bright characters start pure white and keep the column color in sav_col, which
            // DrawString restores once the white has dimmed.
            if(swBlight == true){
                chr_col = Color.FromArgb(255,255,255);
                sav_col = colr;
            }
            //通常
            else{
                //色
                chr_col = colr;
                // Some cells get a random shift of 0 to RndColChgColr-1. It is subtracted from
                // every channel, or added when negated, and clamped to 0..255; for example, a
                // shift of 30 turns (0, 200, 50) into (0, 170, 20).
                if(rnd.Next(options.RndColChgBase) > options.RndColChgRand){
                    int rgb_col = rnd.Next(options.RndColChgColr);
                    if(rnd.Next(options.RndColDirBase) > options.RndColDirRand){
                        rgb_col = rgb_col * (-1);
                    }
                    int tmpR = Math.Min(255,Math.Max(0,chr_col.R - rgb_col));
                    int tmpG = Math.Min(255,Math.Max(0,chr_col.G - rgb_col));
                    int tmpB = Math.Min(255,Math.Max(0,chr_col.B - rgb_col));
                    chr_col = Color.FromArgb(tmpR,tmpG,tmpB);
                }
                //色超過切り替えスイッチがonなら表示描画色と消去色に分ける
                if (options.NumExpandDivi > 0) {
                    // With fade-in on, the possibly shifted color becomes the goal that DrawString
                    // raises the cell toward from black.
                    this.sav_col = chr_col;             //最終容認表示色
                    this.chr_col = Color.FromArgb(0,0,0);   //いますぐ消去する
                }

            }
        }
    }
}
