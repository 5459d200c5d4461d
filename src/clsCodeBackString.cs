/*
 * Models one falling column of code. It grows a list of clsCodeCharacter cells by one per active
 * tick until the list has the screen's row count. It then counts down a lifetime, fades the cells
 * by one of several methods, and finally marks itself finished by setting pos_tgtcols to -1. The
 * constructor draws a random start row, lifetime, speed, color and fade method from clsOptions.
 * The caller is expected to call ExpandStrings and then DrawString on each tick with the same
 * pause flag. A bright column ignores that flag in both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace MatrixCodeScreenSaver
{
    /// <summary>マトリックス背景の文字配置クラス</summary>
    public class clsCodeBackString
    {
        /// <summary>乱数</summary>
        private Random rnd;

        /// <summary>文字の列位置</summary>
        public int pos_tgtcols { get; set; }

        /// <summary>文字の行位置</summary>
        public int pos_tgtrows { get; set; }

        /// <summary>表示域の高さ</summary>
        public int num_mjlength { get; set; }

        /// <summary>文字ライフタイム</summary>
        public int max_lifetime { get; set; }

        /// <summary>目標色</summary>
        public Color tgt_color;

        /// <summary>動的色変化について向きを切り替えるスイッチ</summary>
        public bool dir_colchange = true;

        /// <summary>発光フラグ</summary>
        public bool swBlight;

        /// <summary>減少値</summary>
        public int num_deduct;

        /// <summary>色消し方法切換えスイッチ</summary>
        public int swDelMethod;

        /// <summary>色推移単位値</summary>
        public int num_colchange;

        /// <summary>色推移単位最大値</summary>
        public int max_colchange;

        /// <summary>色推移方法切換えスイッチ</summary>
        public bool swDoColChange;

        /// <summary>待機基礎値</summary>
        public int numDelay;

        /// <summary>現在の待機値</summary>
        public int nowDelay;

        /// <summary>動作モード-プレビュースイッチ</summary>
        public bool swPreview;

        /// <summary>文字変化スイッチ</summary>
        public bool swChrChange;

        /// <summary>操作オプション</summary>
        public clsOptions options { get; set; }

        /// <summary>スクリーンCLASS</summary>
        public clsScreens screens { get; set; }
    
        /// <summary>list of code characters</summary>
        public List<clsCodeCharacter> CodeList = new List<clsCodeCharacter>();

        /// <summary>文字位置パラメータ</summary>
        public StringFormat drawFormat = new System.Drawing.StringFormat();

        /// <summary>色消し方法に2を選んだ場合の削除パラメータ</summary>
        public int delPosition;

        /// <summary>色消し方法に2を選んだ場合の削除パラメータ</summary>
        public int delDeductVal = 20;

        /// <summary>
        /// Constuctor
        /// </summary>
        public clsCodeBackString(Random rnd,clsScreens scr, clsOptions opt, int col, bool swblight, bool swPrev, bool swCChange)
        {
            //スクリーン CLASS
            this.swPreview = swPrev;
            // The Random instance is shared with the caller and passed to every character this
            // column creates, so all random choices come from one sequence.
            this.rnd = rnd;
            this.screens = scr;
            this.options = opt;

            //列値
            pos_tgtcols = col;

            //行値
            pos_tgtrows = rnd.Next(options.StartRowLocat);

            //ライフ
            max_lifetime = rnd.Next(options.LineLifeTimes);

            //文字数
            num_mjlength = screens.num_rows;

            //基礎値
            numDelay = rnd.Next(options.LineSpeedBase);
            // nowDelay is the countdown that the manager decrements each tick. When it drops below
            // zero, the column is unpaused for that tick and the count reloads from numDelay, so a
            // larger numDelay gives a slower column.
            nowDelay = numDelay;

            //目標となる文字列表示色
            tgt_color = GetNextColor();
            
            //色推移単位最大値を作る
            max_colchange = rnd.Next(options.ColChangeCode) + 2;

            //色推移方法切換えスイッチ
            swDoColChange = (rnd.Next(options.ColChangeBase) > options.ColChangeRand) ? true : false;

            //発光フラグ
            swBlight = swblight;

            //消去減色値
            num_deduct = options.GeneralDeduct;

            //文字変化スイッチ
            swChrChange = swCChange;

            //色消し方法切換えスイッチ
            delPosition = 0;
            // delmtd lies in 0..DelMethodBase-1 and the three option lists are checked in order. A
            // value found in more than one list takes the first match. A value found in none
            // selects method 3, which ends the column at once when its lifetime runs out.
            int delmtd = rnd.Next(options.DelMethodBase);
            if(options.DelMethodTyp0.Contains(delmtd)==true){
                swDelMethod = 0;
            }
            else if(options.DelMethodTyp1.Contains(delmtd)==true){
                swDelMethod = 1;
            }
            else if(options.DelMethodTyp2.Contains(delmtd)==true){
                swDelMethod = 2;
            }
            else{
                swDelMethod = 3;
            }

            //発光文字(列)なら行位置と消去減色と寿命
            if(swBlight == true){
                // A bright column always starts at the top row, fades by BlightsDeduct instead of
                // GeneralDeduct, and draws its lifetime from half the normal range.
                pos_tgtrows = 0;
                num_deduct = options.BlightsDeduct;
                max_lifetime = rnd.Next(options.LineLifeTimes / 2);
                // Each channel is lifted by 30 and capped at 255; for example, a target of (40,
                // 200, 240) becomes (70, 230, 255).
                tgt_color = Color.FromArgb(Math.Min(255,tgt_color.R + 30),Math.Min(255,tgt_color.G + 30),Math.Min(255,tgt_color.B + 30));
            }
        }

        /// <summary>次の色を得る</summary>
        /// <returns>Color</returns>
        private Color GetNextColor()
        {
            // ColorBaseColr picks the single channel that gets a random boost of 0 to 49 over its
            // base value, clamped to 0..255: 0 varies red, 2 varies blue, and any other value
            // varies green. The other two channels keep their configured base values.
            if(options.ColorBaseColr == 0){
                return Color.FromArgb(Math.Min(255,Math.Max(0,options.ColorBaseReds + rnd.Next(50))),options.ColorBaseGren,options.ColorBaseBlue);
            }
            else if(options.ColorBaseColr == 2){
                return Color.FromArgb(options.ColorBaseReds,options.ColorBaseGren,Math.Min(255,Math.Max(0,options.ColorBaseBlue + rnd.Next(50))));
            }
            else{
                return Color.FromArgb(options.ColorBaseReds,Math.Min(255,Math.Max(0,options.ColorBaseGren + rnd.Next(50))),options.ColorBaseBlue);
            }
        }

        /// <summary>伸び過程と寿命処理 -- 色の初期化は一文字目</summary>
        /// <param name="swPause">図形オブジェクトの変更時に一時停止するスイッチ</param>
        public void ExpandStrings(bool swPause)
        {
            //辺境で一時停止なら
            if((swPause == false)||(swBlight == true)){

                //ターゲットになるリストの数が上限以下なら
                if(CodeList.Count < num_mjlength){

                    //色推移方向(順方向、逆方向)
                    if(swDoColChange == true){
                        // While growing, each new character gets an offset num_colchange that
                        // moves by ColChangeStep and reverses once its magnitude reaches
                        // max_colchange. For example, with step 1 and maximum 3 the offsets run 1,
                        // 2, 3, 2, 1, 0, -1, -2, -3, -2 and so on.
                        if(dir_colchange == true){
                            num_colchange += options.ColChangeStep;
                        }
                        else{
                            num_colchange -= options.ColChangeStep;
                        }
                        if(Math.Abs(num_colchange) >= max_colchange){
                            dir_colchange = !dir_colchange;
                        }
                        // The offset is added to all three channels of tgt_color, each clamped to
                        // 0..255.
                        Color tmpColor = Color.FromArgb(Math.Min(255,Math.Max(0,tgt_color.R + num_colchange)),Math.Min(255,Math.Max(0,tgt_color.G + num_colchange)),Math.Min(255,Math.Max(0,tgt_color.B + num_colchange)));
                        // If every channel came out darker than the target, the target itself is
                        // used, so the pulse does not darken a character below tgt_color unless
                        // clamping keeps some channel from dropping.
                        if((tmpColor.R < tgt_color.R)&&(tmpColor.G < tgt_color.G)&&(tmpColor.B < tgt_color.B)){
                            tmpColor = tgt_color;
                        }
                        CodeList.Add(new clsCodeCharacter(rnd,options,screens,tmpColor,swBlight,swChrChange));
                    }
                    else{
                        CodeList.Add(new clsCodeCharacter(rnd,options,screens,tgt_color,swBlight,swChrChange));
                    }
                    // A tick that adds a character returns here, so the lifetime only counts down
                    // once the column is full length. On a paused tick of a non-bright column,
                    // neither growth nor countdown happens, but the fade-out below still runs once
                    // the lifetime is zero.
                    return;
                }

                //延命調整
                max_lifetime = (max_lifetime > 0) ? max_lifetime-1: 0;
            }

            //延命調整の結果 - ライフタイム終了なら抹消始動
            if(max_lifetime <= 0){

                //色消し方法切換えスイッチ 0=先頭から消す　処理パターンスイッチ
                if (swDelMethod == 0) {

                    //先頭から消す
                    for(int i=0;i < CodeList.Count;i++){

                        //画面上部から先頭Character位置以下なら
                        if(i <= delPosition){

                            //色が残っていたら消す*
                            CodeList[i].chr_col = ReduceColor(CodeList[i].chr_col,num_deduct);

                            //減色回数が位置切り替え限度以下なら減色回数を増やす
                            CodeList[i].num_reset = Math.Min(delDeductVal,CodeList[i].num_reset+1);

                            //減色回数が最大値なら先頭位置を1上げる
                            if(CodeList[i].num_reset >= delDeductVal){
                                // Method 0 fades only indices 0..delPosition. Each processed cell
                                // counts up to delDeductVal, and every processed cell already at
                                // that cap pushes the front forward by one, even within the same
                                // pass. For example, index 0 fades alone for 19 calls; on call 20
                                // it reaches 20, so delPosition becomes 1 and index 1 starts
                                // fading in that same pass.
                                delPosition = Math.Min(CodeList.Count,delPosition+1);
                            }

                            //消去終了判定
                            if(delPosition>=CodeList.Count){
                                // The column finishes only after the front has covered the whole
                                // list and the last character is fully black; otherwise fading
                                // continues on later calls.
                                if(CodeList[CodeList.Count-1].chr_col.R == 0){
                                    if(CodeList[CodeList.Count-1].chr_col.G == 0){
                                        if(CodeList[CodeList.Count-1].chr_col.B == 0){
                                            pos_tgtcols = -1; //終了
                                        }
                                    }
                                }
                            }
                        }
                        else{
                            // Indices beyond the front are left untouched on this call.
                            break;
                        }
                    }
                    return;
                }
                else if (swDelMethod == 1) {

                    //先頭から順番に消す or 全体的に消す
                    bool doEnd = true;
                    // Method 1 fades every character at once by num_deduct per call and finishes
                    // when all of them are black. For example, with num_deduct 10, a cell at (0,
                    // 200, 0) needs 20 calls. An empty list finishes immediately.
                    for(int i=0;i < CodeList.Count;i++){

                        //色が残っていたら消す*
                        CodeList[i].chr_col = ReduceColor(CodeList[i].chr_col,num_deduct);

                        //消去確認判定
                        if((CodeList[i].chr_col.R > 0)||(CodeList[i].chr_col.G > 0)||(CodeList[i].chr_col.B > 0)){
                            doEnd = false;
                        }
                    }
                    //消去確認判定
                    if (doEnd == true) {
                        pos_tgtcols = -1; //終了
                    }
                    return;                        
                }
                else if (swDelMethod == 2) {

                    //先頭から順番に消す or 全体的に消す
                    int delStart = 0;
                    // Method 2 restarts delStart at 0 on each call. Each cell it reaches is faded
                    // and counted, and once a cell has been touched more than 3 times, the same
                    // pass moves on to the next cell. For example, index 0 fades alone for three
                    // calls; from the fourth call on, index 1 fades as well.
                    for(int i=0;i < CodeList.Count;i++){

                        //起点バイトなら
                        if(i == delStart){

                            //色が残っていたら消す*
                            CodeList[i].chr_col = ReduceColor(CodeList[i].chr_col,num_deduct);

                            //減色回数をこっそり使っているので注意
                            if((++CodeList[i].num_reset)> 3){
                                delStart++;
                            }
                        }
                    }
                    //消去確認判定
                    if(delStart >= CodeList.Count){
                        // The column ends when every cell in one pass has been touched more than 3
                        // times, whatever color remains. An empty list ends at once.
                        pos_tgtcols = -1; //終了
                    }
                    return;                        
                }
                // Method 3, or any other value of swDelMethod, ends the column as soon as its
                // lifetime reaches zero, without fading.
                pos_tgtcols = -1; //終了
            }
        }

        /// <summary>色を減らす</summary>
        /// <param name="col">現在の描画色</param>
        /// <param name="deduct">減色値</param>
        /// <returns>Color</returns>
        private Color ReduceColor(Color col,int deduct)
        {
            // Each channel drops by deduct and stops at 0, and the result is fully opaque; for
            // example, (50, 200, 5) with deduct 20 gives (30, 180, 0).
            int tmpR = (col.R > 0) ? Math.Max(0,col.R - deduct): 0;
            int tmpG = (col.G > 0) ? Math.Max(0,col.G - deduct): 0;
            int tmpB = (col.B > 0) ? Math.Max(0,col.B - deduct): 0;
            return Color.FromArgb(tmpR,tmpG,tmpB);
        }

        /// <summary>描画する</summary>
        /// <param name="graph">図形オブジェクト</param>
        /// <param name="font">フォント</param>
        /// <param name="swPause">図形オブジェクトの変更時に一時停止するスイッチ</param>
        public void DrawString(System.Drawing.Graphics graph, System.Drawing.Font font, bool swPause)
        {
            // Colors change only on unpaused ticks, or on every tick for a bright column, but
            // every character is drawn on each call, so a paused column still appears.
            for(int i = 0;i < CodeList.Count;i++){
                if((swPause == false)||(swBlight == true)){
                    // A bright character dims by BlightDeducts per update. Once all three channels
                    // would fall below 80, it snaps to sav_col and stops being bright. For
                    // example, with 25 the value goes 255, 230, ..., 105, 80, and the next step to
                    // 55 triggers the snap.
                    if(CodeList[i].swBlight == true){
                        int tmpR = (CodeList[i].chr_col.R > 0) ? Math.Max(0,CodeList[i].chr_col.R - options.BlightDeducts): 0;
                        int tmpG = (CodeList[i].chr_col.G > 0) ? Math.Max(0,CodeList[i].chr_col.G - options.BlightDeducts): 0;
                        int tmpB = (CodeList[i].chr_col.B > 0) ? Math.Max(0,CodeList[i].chr_col.B - options.BlightDeducts): 0;
                        if((tmpR < 80)&&(tmpG < 80)&&(tmpB < 80)){
                            CodeList[i].swBlight = false;
                            CodeList[i].chr_col = CodeList[i].sav_col;
                        }
                        else{
                            CodeList[i].chr_col = Color.FromArgb(tmpR,tmpG,tmpB);
                        }
                    }
                    else if((max_lifetime > 0)&&(options.NumExpandDivi > 0)){
                        // A normal cell rises toward sav_col by sav_col/NumExpandDivi per channel
                        // while the column has life; for example, G 200 with divisor 4 goes 50,
                        // 100, 150, 200 and then holds. The divisor test avoids division by zero,
                        // and once the lifetime ends this step stops, so it cannot undo the
                        // fade-out.
                        int tmpR = Math.Min(CodeList[i].sav_col.R,CodeList[i].chr_col.R + (CodeList[i].sav_col.R / options.NumExpandDivi));
                        int tmpG = Math.Min(CodeList[i].sav_col.G,CodeList[i].chr_col.G + (CodeList[i].sav_col.G / options.NumExpandDivi));
                        int tmpB = Math.Min(CodeList[i].sav_col.B,CodeList[i].chr_col.B + (CodeList[i].sav_col.B / options.NumExpandDivi));
                        CodeList[i].chr_col = Color.FromArgb(tmpR,tmpG,tmpB);
                    }
                }
                // A new brush is created for each character and disposed at the end of the
                // iteration.
                var scrBrush = new System.Drawing.SolidBrush(CodeList[i].chr_col);
                float tmpX;
                float tmpY;
                if(swPreview == true){
                    tmpX = (float)(pos_tgtcols * screens.char_xsiz) - (float)pos_tgtcols;
                    tmpY = (float)((i + pos_tgtrows) * screens.char_ysiz) - (float)pos_tgtcols;
                }
                else{
                    // Each column and each row step is pulled back by GapInsertions pixels, so
                    // cells overlap by the gap; for example, cell size 20, gap 5 and column 3 give
                    // x = 60 - 15 = 45. Rows add pos_tgtrows, so a column that starts mid-screen
                    // grows downward from there.
                    tmpX = (float)(pos_tgtcols * screens.char_xsiz) - (float)(pos_tgtcols * options.GapInsertions);
                    tmpY = (float)((i + pos_tgtrows) * screens.char_ysiz) - (float)((i + pos_tgtrows) * options.GapInsertions);
                }
                //ミラーリング
                if(CodeList[i].swMirror == true){
                    // Mirrored characters are drawn as a flipped bitmap only when SwMirrorImage is
                    // set; otherwise they are drawn as plain text like the rest.
                    if(options.SwMirrorImage == true){
                        // The mirrored bitmap is built for every draw and disposed after it.
                        using(Image mirror = DrawMirrorImage(font,CodeList[i].chr_dsp,scrBrush,screens.char_xsiz,screens.char_ysiz)){
                            graph.DrawImage(mirror,tmpX,tmpY);
                        }
                    }
                    else{
                        graph.DrawString(CodeList[i].chr_dsp,font,scrBrush,tmpX,tmpY,drawFormat);
                    }
                }
                else{
                    graph.DrawString(CodeList[i].chr_dsp,font,scrBrush,tmpX,tmpY,drawFormat);
                }
                scrBrush.Dispose();
            }
        }

        /// <summary>ビットマップ画像を回転しミラー化する関数</summary>
        /// <param name="font">フォント</param>
        /// <param name="chars">描画する文字列情報</param>
        /// <param name="cx">文字幅</param>
        /// <param name="brush">描画色ブラシ</param>
        /// <param name="cy">文字高</param>
        /// <returns>Image</returns> 
        private Image DrawMirrorImage(System.Drawing.Font font,string chars,System.Drawing.SolidBrush brush,int cx,int cy)
        {
            // 仮想ビットマップ
            var vrtualBmp = new System.Drawing.Bitmap(cx,cy);

            // 仮想画面
            var vrtuaGraph = System.Drawing.Graphics.FromImage(vrtualBmp);
            // The glyph is drawn at the origin of a bitmap one cell in size, so anything beyond cx
            // by cy is clipped before the flip.
            vrtuaGraph.DrawString(chars,font,brush,new PointF(0,0));

            // 横向き反転
            vrtualBmp.RotateFlip(RotateFlipType.RotateNoneFlipX);

            // Only the Graphics is released here; the returned bitmap belongs to the caller, which
            // disposes it after drawing.
            vrtuaGraph.Dispose();
            return vrtualBmp;
        }
    }
}
