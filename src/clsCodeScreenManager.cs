/*
 * Owns the drawing surface and one clsCodeBackString slot per screen column. InitializeScreenSaver
 * sizes a square character grid from the font and screen, optionally growing the font until at
 * most 75 columns fit. It then fills every slot with an inactive column. Each TimerTickFunction
 * call advances and draws the active columns and sometimes starts a new column in a free slot
 * found by GetEmptyLine. InitializeScreenSaver must run before any tick, because ticks use the
 * font, the columns and the Random it stores.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MatrixCodeScreenSaver
{
    /// <summary>スクリーン制御クラス</summary>
    public class clsCodeScreenManager
    {

        /// <summary>乱数</summary>
        private Random rnd;

        /// <summary>文字表示クラス</summary>
        private clsCodeBackString[] backList;

        /// <summary>描画面</summary>
        private System.Drawing.Bitmap DrawScreen;

        /// <summary>フォント</summary>
        private System.Drawing.Font font;

        /// <summary>図形オブジェクト</summary>
        private System.Drawing.Graphics graph;

        /// <summary>現在の発光文字列</summary>
        private int current_blight_line;

        /// <summary>現在撹拌中の文字列</summary>
        private int current_backbn_line;

        /// <summary>プレビューか？</summary>
        private bool swPreviewMode;

        /// <summary>操作オプション</summary>
        public clsOptions options { get; set; }

        /// <summary>スクリーン変数</summary>
        public clsScreens screens { get; set; }

        /// <summary>コンストラクタ</summary>
        public clsCodeScreenManager()
        {
            // InitializeScreenSaver later replaces options with the caller's instance but keeps
            // and fills this screens object, which every column shares by reference.
            options = new clsOptions();
            screens = new clsScreens();
        }

        /// <summary>スクリーンセーバ起動時の設定</summary>
        /// <param name="rnd">乱数</param>
        /// <param name="bmp">Bitmap</param>
        /// <param name="opt">操作オプション</param>
        /// <param name="scrn">スクリーン Rectangle</param>
        /// <param name="swPreview">プレビュースイッチ</param>
        public void InitializeScreenSaver(Random rnd, Bitmap bmp, clsOptions opt, Rectangle scrn, bool swPreview)
        {
            //プレビューか？
            this.swPreviewMode = swPreview;

            //描画フォントサイズ
            int font_size = (swPreview == true) ? 5 : options.CharacterSize;
            this.rnd = rnd;
            options = opt;
            DrawScreen = bmp;

            //スクリーン変数の初期化
			screens.screen_width = scrn.Width;
			screens.screen_height = scrn.Height;
            screens.font_size = font_size;
			screens.char_xsiz = font_size + 2;
			screens.char_ysiz = font_size + 2;
            bool swFirstCharSize = false;
            // Auto sizing restarts from font size 10 and is skipped in preview.
            if((this.options.AutoCharSizes == true)&&(swPreview == false)){
                screens.font_size = 10;
            }
            // Each pass creates a Graphics and a font at the current size and measures the widest
            // glyph to get a square cell. A gap at least as wide as the cell counts as 0, which
            // keeps the divisor positive. For example, width 1920, cell 20 and gap 5 give 1920 /
            // 15 = 128 columns.
            for(;;){
            	//側面画面
                graph = System.Drawing.Graphics.FromImage(bmp);
                graph.SmoothingMode = SmoothingMode.HighQuality;
                graph.Clear(System.Drawing.Color.Black);

                //コード記号に使うフォント
                font = new Font(options.CodesFontName,screens.font_size, options.CodeFontStyle);

                clsCodeCharacter tmpChr = new clsCodeCharacter(rnd, options, screens, System.Drawing.Color.Red, true, true);
                int max_xsiz = screens.font_size;
                for(int i = 0;i < tmpChr.code.Length;i++){
                    int tmp_se = MeasureDisplayStringWidth(graph,tmpChr.code.Substring(i,1),font);
                    max_xsiz = Math.Max(max_xsiz, tmp_se);
                }
                screens.char_xsiz = max_xsiz;
                screens.char_ysiz = max_xsiz;

                //間隔値
                int tmpGap = options.GapInsertions >= screens.char_xsiz ? 0 : options.GapInsertions;

            	//左右に並ぶ列の数
                screens.num_cols = screens.screen_width / (screens.char_xsiz - tmpGap);

            	//上下に並ぶ行の数
                screens.num_rows = screens.screen_height / (screens.char_ysiz - tmpGap);

                // With auto sizing on outside preview, the font grows by 1 per pass until at most
                // 75 columns fit. The gap becomes half the size plus half of that, using integer
                // division; for example, size 13 gives 6 + 3 = 9. The Graphics and font left from
                // the last pass stay in use.
                if((this.options.AutoCharSizes == false)||(swPreview == true)||(screens.num_cols <= 75)){
                    break;
                }
                else{
                    swFirstCharSize = true;
                    graph.Dispose();
                    font.Dispose();
                    screens.font_size += 1;
                    int wk_tmp = (screens.font_size / 2);
                    options.GapInsertions = wk_tmp + (wk_tmp / 2);
                }
            }
            // The size found by auto sizing is written back to the options and saved as
            // CharacterSize.
            if(swFirstCharSize == true){
                options.CharacterSize = screens.font_size;
                options.SaveOptionInformation();
            }

            //プレビューでは列を追加する
			if(swPreview == true){
				// Preview adds 8 columns beyond those that fit.
				screens.num_cols += 8;
			}

            //表示列制御変数
            backList = new clsCodeBackString[screens.num_cols];
            for(int i = 0; i < screens.num_cols; i++){
                // Every slot starts with pos_tgtcols -1, so ticks skip it and GetEmptyLine treats
                // it as free; building each slot still consumes values from rnd.
                backList[i] = new clsCodeBackString(rnd, screens, options, -1, false, false, false);
            }
        }

        /// <summary>文字列の幅を求めます</summary>
        /// <param name="graphics">図形オブジェクト</param>
        /// <param name="text">フォントサイズ計測文字列</param>
        /// <param name="font">フォント情報</param>
        /// <returns>文字列の横幅</returns> 
        public int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
        {
            // Measures the tight bounds of the text inside a 1000 by 1000 layout box and returns
            // the right edge plus one pixel, truncated.
            System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            System.Drawing.RectangleF rect = new System.Drawing.RectangleF(0, 0, 1000, 1000);
            System.Drawing.CharacterRange[] ranges = { new System.Drawing.CharacterRange(0, text.Length) };
            format.SetMeasurableCharacterRanges(ranges);
            System.Drawing.Region region = graphics.MeasureCharacterRanges(text,font,rect,format)[0];
            rect = region.GetBounds(graphics);
            region.Dispose();
            format.Dispose();
            return (int)(rect.Right + 1.0f);
        }

        /// <summary>毎タイマー実行の機能</summary>
        public void TimerTickFunction(System.Drawing.Graphics grp)
        {
            // The Graphics passed in on each tick replaces the one kept from initialization.
            graph = grp;
            //戻り文字列
            for(int i = 0;i < screens.num_cols;i++){
                if(backList[i].pos_tgtcols >= 0){
                    bool swPause = true;
                    // For example, a column with numDelay 3 counts 2, 1, 0, -1 and so moves only
                    // on every fourth tick.
                    if(--backList[i].nowDelay < 0){
                        swPause = false;
                        backList[i].nowDelay = backList[i].numDelay;
                    }
                    backList[i].ExpandStrings(swPause);
                    backList[i].DrawString(graph,font,swPause);
                }
            }

            //新規挿入の確認
            if(rnd.Next(options.NewLineBaseNm) <= options.NewLineRandNm){
                //空通路を検索
                int tmpPsit = GetEmptyLine();

                //空通路
                if (tmpPsit >= 0) {
                    //新たなパスが見つかったとき
                    bool swNewBlight = false;
                    // A new column is bright when fewer than NumBlightCode bright columns were
                    // counted and a random draw passes. Once that quota is met, nothing is added
                    // if NumMatrixCode normal columns are already active. The counts come from
                    // GetEmptyLine's last scan.
                    if(current_blight_line < options.NumBlightCode){
                        if(rnd.Next(options.BlightBaseNum) > options.BlightRandNum){
                            swNewBlight = true;
                        }
                    }
                    else if(current_backbn_line >= options.NumMatrixCode){
                        //表示下限以上
                        return;
                    }
                    //文字列切換えスイッチ
                    bool swCodeChg = (rnd.Next(options.LineChrChBase) > options.LineChrChRand) ? true : false;
                    // The new column replaces the finished or inactive object in that slot, and it
                    // uses the slot number as its column position.
                    backList[tmpPsit] = new clsCodeBackString(rnd,screens,options,tmpPsit,swNewBlight,this.swPreviewMode,swCodeChg);
                }
            }
        }

        /// <summary>空き状況を確認する関数</summary>
        /// <returns>挿入する列位置</returns>
        private int GetEmptyLine()
        {
            // Picks a random column and retries while any active column already sits there,
            // returning -1 after SafeGuardValu tries. Each scan tallies the active bright and
            // normal columns, stopping at a match. The full tallies from the final, successful try
            // are kept for TimerTickFunction.
            int tmpTry = 0;
            int tmpBlight,tmpBackBin,tmpPsit;
            bool currentChk;
            do{
                if(++tmpTry > options.SafeGuardValu){
                    return -1;
                }

                //発光確認
                tmpBlight = 0;
                tmpBackBin = 0;

                //挿入位置決定
                tmpPsit = rnd.Next(screens.num_cols);

                //調査
                currentChk = false;
                for(int i = 0;i < screens.num_cols;i++){
                    if(backList[i].pos_tgtcols >= 0){
                        if(backList[i].swBlight == true){
                            tmpBlight++;
                        }
                        else{
                            tmpBackBin++;
                        }
                        if(tmpPsit == backList[i].pos_tgtcols){
                            currentChk = true;
                            break;
                        }
                    }
                }
            }
            while(currentChk == true);

            //発光文字
            this.current_blight_line = tmpBlight;
            this.current_backbn_line = tmpBackBin;
            return tmpPsit;
        }
    }
}
