/*
 * Holds the screen saver's tuning settings and fills them from three sources in turn: built-in
 * defaults, the current user's registry key, then an ini file beside the running assembly. Each
 * loader passes a setting's current value as its fallback, so a later source overrides an earlier
 * one only where it actually supplies a value. The order of calls in the constructor sets that
 * precedence. Ini values are read through kernel32's profile functions by the getConfig helpers,
 * and registry values are parsed by the RegistryGet helpers. SaveOptionInformation writes back
 * only the registry subset, always as strings, which is the form the registry readers parse.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Reflection;
using Microsoft.Win32;

namespace MatrixCodeScreenSaver
{
    /// <summary>
    /// One instance carries every setting. The numeric fields are plain ints with no range checks,
    /// so whatever a source supplies reaches callers unchanged; for example, a registry value of -5
    /// is kept as -5.
    /// </summary>
    public class clsOptions
    {
        /// <summary>
        /// ini形式のファイル取得用Win32API-1
        /// </summary>
        [DllImport("KERNEL32.DLL", CharSet= CharSet.Unicode)]
        public static extern uint GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            uint nSize,
            string lpFileName
        );

        /// <summary>
        /// ini形式のファイル取得用Win32API-2
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern uint GetPrivateProfileStringW(
            string section,
            string key,
            string defaultText,
            StringBuilder buffer,
            uint size,
            string file
        );

        /// <summary>
        /// ini形式のファイル取得用Win32API-2'
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
        public static extern uint GetPrivateProfileStringByByteArray(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            byte[] lpReturnedString,
            uint nSize,
            string lpFileName
        );

        /// <summary>
        /// ini形式のファイル取得用Win32API-3
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        public static extern uint GetPrivateProfileInt(
            string lpAppName,
            string lpKeyName,
            Int32 nDefault,
            string lpFileName
        );

        /// <summary>
        /// ini形式のファイル格納用Win32API-4
        /// </summary>
        [DllImport("KERNEL32.DLL")]
        public static extern uint WritePrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFileName
        );


        /// <summary>
        /// TimerInterval through NumMatrixCode are read only from the registry, never from the ini
        /// file, and SaveOptionInformation writes them back.
        /// </summary>
        public int TimerInterval { get; set; }     // 5
        public int CharacterSize { get; set; }     // 16
        public int NumBlightCode { get; set; }     // 8
        public int NumMatrixCode { get; set; }     // 55
        /// <summary>
        /// These two are stored in the registry and can also be read from the ini section
        /// color_values, which is loaded after the registry.
        /// </summary>
        public int ColChangeCode { get; set; }     // 50
        public int ColChangeStep { get; set; }     // 15

        /// <summary>コードフォントは等幅の他、半角カタカナを含むこと。</summary>
        public string CodesFontName { get; set; }  // ＭＳ Ｐゴシック

        /// <summary>
        /// The four ColorBase values are registry-only settings, saved and reloaded as decimal
        /// strings.
        /// </summary>
        public int ColorBaseReds { get; set; }     // 0
        public int ColorBaseBlue { get; set; }     // 0
        public int ColorBaseGren { get; set; }     // 80
        public int ColorBaseColr { get; set; }     //  1

        /// <summary>
        /// Saved as the enum's name text, such as "Bold", and parsed back by name. FontStyle is a
        /// flags enum, so a combination round-trips as comma-separated names like "Bold, Italic".
        /// </summary>
        public FontStyle CodeFontStyle { get; set; } // = FontStyle.Bold

        /// <summary>
        /// Read from the ini section option_datas. It is also written to the registry on save but
        /// never read from there.
        /// </summary>
        public int GapInsertions { get; set; }     // 5

        /// <summary>パースワード解除用文字列のスペース区切りコレクション</summary>
        public string PssswordTexts { get; set; }

        /// <summary>システムダメージ判定数。アクセスの総数がこの値を超えるとダメージ発動。</summary>
        public int SystemFailure { get; set; }     // 9000
        /// <summary>アクセス数：ダメージ発生値　計算用の基数。ここからダメージ発生のアクセス値が計算されます。</summary>
        public int BlightDeducts { get; set; }     // 30

        /// <summary>BlightCodeを生成するタイミングを判定する為の数値。アクセス数がここから計算された値を超えるとデータ生成。</summary>
        public int BlightBaseNum { get; set; }     //  100
        /// <summary>BlightCodeを生成するタイミングを判定する為の数値。ランダム生成値の範囲。</summary>
        public int BlightRandNum { get; set; }     //  30
        /// <summary>新規МatrixCode描画処理を呼び出すタイミングを判定する為の数値。アクセス数がここから計算された値を超えるとデータ生成。</summary>
        public int NewLineBaseNm { get; set; }     // 100
        /// <summary>新規МatrixCode描画処理を呼び出すタイミングを判定する為の数値。ランダム生成値の範囲。</summary>
        public int NewLineRandNm { get; set; }     // 90
        /// <summary>以降のアクセス数がこの値以下であれば、生成判定の乱数で対象になっても生成処理を行わない。</summary>
        public int SafeGuardValu { get; set; }     // 200
        /// <summary>色変更判定の為のアクセス数：基数。ここから計算された値を超えると影響発生。</summary>
        public int ColChangeBase { get; set; }     //  100
        /// <summary>色変更判定の為のアクセス数：乱数生成範囲。ここから計算された値を超えると影響発生。</summary>
        public int ColChangeRand { get; set; }     // 80
        /// <summary>色変更におけるシステムへのアクセス定数に減算される値。システムへのアクセスを緩やかにさせる影響あり。</summary>
        public int GeneralDeduct { get; set; }     // 10
        /// <summary>「アクセス数：ダメージ発生値　計算用基数」からマイナスする値。ダメージ発生頻度を少なくできる影響あり。</summary>
        public int BlightsDeduct { get; set; }     // 30
        /// <summary>文字変更検査を行なう決定値の基数。小さくするとМatrixCodeの描画が鈍くなる影響あり。</summary>
        public int ChrChangeBase { get; set; }     // 1000
        /// <summary>文字変更検査を行なう決定値の乱数生成範囲。小さくするとМatrixCodeの描画が鈍くなる影響あり。</summary>
        public int ChrChangeRand { get; set; }     // 990
        /// <summary>単純な文字を判定する文字数。この文字数以下であれば文字書き換えの影響なし。</summary>
        public int LineChrChBase { get; set; }     // 1000
        /// <summary>乱数膿生成の判定値（上記の値と比較して変更）。大きくすると文字書き換えの影響が大きくなる。</summary>
        public int LineChrChRand { get; set; }     //  800

        /// <summary>シェノグラムコードの左右逆（鏡文字）のコードが生成されるかを決定するスイッチ。ON時有効。</summary>
        public bool SwMirrorImage { get; set; }     //  true
        /// <summary>鏡文字（SwMirrorImageがtrueの時有効）を生成する頻度の基数にする乱数生成範囲（小さくするとМatrixCodeに影響あり）。</summary>
        public int MirrorChrBase { get; set; }     // 1000
        /// <summary>鏡文字（SwMirrorImageがtrueの時有効）を生成する頻度の乱数生成範囲（小さくするとМatrixCodeに影響あり）。</summary>
        public int MirrorChrRand { get; set; }     //  700

        /// <summary>かな入力で「F5」にメッセージ</summary>
        public string KeyPre01Value { get; set; }   //"34"
        /// <summary>かな入力で「F5」にメッセージ</summary>
        public string KeyPre01Messg { get; set; }   //"key command #1{F5}"[0]
        /// <summary>かな入力で「F5」にメッセージ</summary>
        public string KeyPre01Commd { get; set; }   //"key command #1{F5}"[1]

        /// <summary>「6」にメッセージ</summary>
        public string KeyPre02Value { get; set; }   //"91"
        /// <summary>「6」にメッセージ</summary>
        public string KeyPre02Messg { get; set; }   //"key command #2,6"[0]
        /// <summary>「6」にメッセージ</summary>
        public string KeyPre02Commd { get; set; }   //"key command #2,6"[1]
        /// <summary>「4」にメッセージ</summary>
        public string KeyPre03Value { get; set; }   //"52"
        /// <summary>「4」にメッセージ</summary>
        public string KeyPre03Messg { get; set; }   //"key command #3,4"[0]
        /// <summary>「4」にメッセージ</summary>
        public string KeyPre03Commd { get; set; }   //"key command #3,4"[1]

        /// <summary>「I」にメッセージ</summary>
        public string KeyPre04Value { get; set; }   //"23"
        /// <summary>「I」にメッセージ</summary>
        public string KeyPre04Messg { get; set; }   //"key command #4,I"[0]
        /// <summary>「I」にメッセージ</summary>
        public string KeyPre04Commd { get; set; }   //"key command #4,I"[1]
        /// <summary>「C」にメッセージ</summary>
        public string KeyPre05Value { get; set; }   //"?"
        /// <summary>「C」にメッセージ</summary>
        public string KeyPre05Messg { get; set; }   //"key command #5,C"[0]
        /// <summary>「C」にメッセージ</summary>
        public string KeyPre05Commd { get; set; }   //"key command #5,C"[1]

        /// <summary>「/」にメッセージ</summary>
        public string KeyPre06Value { get; set; }   //"26"
        /// <summary>「/」にメッセージ</summary>
        public string KeyPre06Messg { get; set; }   //"key command #6,/"[0]
        /// <summary>「/」にメッセージ</summary>
        public string KeyPre06Commd { get; set; }   //"key command #6,/"[1]
        /// <summary>「O」にメッセージ</summary>
        public string KeyPre07Value { get; set; }   //"58"
        /// <summary>「O」にメッセージ</summary>
        public string KeyPre07Messg { get; set; }   //"key command #7,O"[0]
        /// <summary>「O」にメッセージ</summary>
        public string KeyPre07Commd { get; set; }   //"key command #7,O"[1]

        /// <summary>「Q」にメッセージ</summary>
        public string KeyPre08Value { get; set; }   //"60"
        /// <summary>「Q」にメッセージ</summary>
        public string KeyPre08Messg { get; set; }   //"key command #8,Q"[0]
        /// <summary>「Q」にメッセージ</summary>
        public string KeyPre08Commd { get; set; }   //"key command #8,Q"[1]
        /// <summary>「H」にメッセージ</summary>
        public string KeyPre09Value { get; set; }   //"95"
        /// <summary>「H」にメッセージ</summary>
        public string KeyPre09Messg { get; set; }   //"key command #9,H"[0]
        /// <summary>「H」にメッセージ</summary>
        public string KeyPre09Commd { get; set; }   //"key command #9,H"[1]

        /// <summary>「F」にメッセージ</summary>
        public string KeyPre10Value { get; set; }   //"18"
        /// <summary>「F」にメッセージ</summary>
        public string KeyPre10Messg { get; set; }   //"key command #10,F"[0]
        /// <summary>「F」にメッセージ</summary>
        public string KeyPre10Commd { get; set; }   //"key command #10,F"[1]

        /// <summary>
        /// 色変更検査乱数の基数
        /// </summary>
        public int RndColChgBase { get; set; }     // 100
        /// <summary>
        /// 色変更検査乱数の生成範囲
        /// </summary>
        public int RndColChgRand { get; set; }     // 95
        /// <summary>
        /// 色変更検査値の基数
        /// </summary>
        public int RndColChgColr { get; set; }     // 50
        /// <summary>
        /// cclRndColCngDみ基数
        /// </summary>
        public int RndColDirBase { get; set; }     // 100
        /// <summary>
        /// cclRndColCngD乱数生成範囲
        /// </summary>
        public int RndColDirRand { get; set; }     // 50

        /// <summary>
        /// 画面上で最初のプロットする行
        /// 0.5は上部から２行の範囲。1.0＝最上部
        /// </summary>
        public int StartRowLocat { get; set; }     // 5
        /// <summary>
        /// MatrixCode行が完全消滅するまでの行数
        /// </summary>
        public int LineLifeTimes { get; set; }     // 10

        /// <summary>
        /// LineSpeedBase and the other values read from the ini section random_numbs have no save
        /// path in this class.
        /// </summary>
        public int LineSpeedBase { get; set; }     // 10
        /// <summary>
        /// マウスカーソルの移動で画面をクローズする場合は true
        /// </summary>
        public bool EndOnMuseMove { get; set; }     // false


        // MatrixCode行の消去を制御する変数。削除方々アルゴリズム一種類が選択される
        // 0 単純行削除：一行の文字列を消去する。一番簡単。その時の状態で削除するので全文字削除するまで。
        // 1 文字削除：　行の先頭、終尾から文字数割り当てた基数から決定した文字数を削除を繰り返す。確率で全文字削除。
        // 2 文字分割消去：　行の先頭、終尾から文字数割り当てた基数から決定した文字数を削除を繰り返す。
        //                       残った文字削除は一文字ずつ行を上下する。
        // 3 文字分割再削除：　行の先頭、終尾から文字数割り当てた基数から決定した文字数を削除を繰り返す。
        //                       残った文字削除は範囲を分割して消去。周期的に別処理で全文字を消去する。
        // about Delete Method

        // #0 will take out all characters of a line at once.
        // #1 will erase a certain letters of the end of a line at random streches.
        // #2 will erase a ceretain letters of the end of a line at random stretches, and
        //   while all or certain length of the letters is removed , it will erase them in 
        //   a column by character count stretches.
        //   Also the speed of element line or certain area isnt fixed. It will move 
        //   following the head of the line, so it looks like delayed lines.
        // #2+ With the #2 method above, matrix codes of each element unit move a little randomly
        //   instead of being lined up straight.
        // #3 will erase every matrix character one by one. the method is very similar to #2.
        //   One big difference is that all the letters cant be erased on some stretches of time.


        public int NumExpandDivi { get; set; }     // 3  ロジック仕上がるまでの代替え。
        public int DelDeductValu { get; set; }     // 30 MatrixCode行の消去を制御する変数。Stretch deduct!
        public int DelMethodBase { get; set; }     // 11 以降に決定される値を削除処理の頻発度合い
        /// <summary>
        /// The three DelMethodTyp arrays are read from the ini as comma-separated integers such as
        /// 1,2,3. A malformed list leaves the previous array in place.
        /// </summary>
        public int[] DelMethodTyp0 { get; set; }    // =  new Int32[] { 0 }
        public int[] DelMethodTyp1 { get; set; }    // =  new Int32[] { 1, 2, 3, 4, 5, 6, 7 };   
        public int[] DelMethodTyp2 { get; set; }    // =  new Int32[] { 8 };   // 9,10条件分岐

        /// <summary>
        /// 以下、折り返し文字数とか、文字サイズを自動でセット。
        /// </summary>
        public bool AutoCharSizes { get; set; }    // true

        /// <summary>
        /// Full path of MatrixCodeScreenSaver.ini in the folder of the executing assembly, set by
        /// the constructor. Every ini read passes this path to the profile calls, so if the file is
        /// absent each call returns its fallback.
        /// </summary>
        public string ConfigFileName = "";

        public clsOptions()
        {
            this.ConfigFileName = Path.Combine(
                Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location),
                    "MatrixCodeScreenSaver.ini"
                );

            // Defaults come first so that every loader has a fallback value for each field. The
            // registry then overrides them, and the ini file is read last so its keys take
            // precedence over both.
            this.InitializeDefaultValue();
            this.LoadOptiondFromIniRegistry();
            this.LoadOptiondFromIniFile();
        }


        /// <summary>
        /// Resets every setting to its built-in value and leaves ConfigFileName unchanged. Calling
        /// it after loading discards everything read from the registry and the ini file.
        /// </summary>
        public void InitializeDefaultValue()
        {
            this.TimerInterval = 5;    // 5
            this.CharacterSize = 16;   // 16
            this.NumBlightCode = 8;    // 8
            this.NumMatrixCode = 55;   // 55
            this.ColChangeCode = 50;    //  50 逆行色確率
            this.ColChangeStep = 15;    //  15 濃淡の数

            this.CodesFontName = @"ＭＳ Ｐゴシック";  // ＭＳ Ｐゴシック

            this.ColorBaseBlue = 0;    // 0
            this.ColorBaseGren = 80;   // 80
            this.ColorBaseReds = 0;    // 0
            this.ColorBaseColr = 1;    //  1

            // Bold is the default here. However, if the registry key exists but has no readable
            // CodeFontStyle value, the style becomes Regular instead.
            this.CodeFontStyle = FontStyle.Bold;   // = FontStyle.Bold

            this.GapInsertions = 5;    // 5
            // Empty unless a non-empty value is found in the registry.
            this.PssswordTexts = string.Empty;
            this.SystemFailure = 9000;   // 9000
            this.BlightDeducts = 30;   // 30

            this.BlightBaseNum = 100;   //  100
            this.BlightRandNum = 30;   //  30
            this.NewLineBaseNm = 100;   // 100
            this.NewLineRandNm = 90;   // 90
            this.SafeGuardValu = 200;   // 200
            this.ColChangeBase = 100;   //  100
            this.ColChangeRand = 80;   // 80
            this.GeneralDeduct = 10;   // 10
            this.BlightsDeduct = 30;   // 30
            this.ChrChangeBase = 1000;   // 1000
            this.ChrChangeRand = 990;   // 990
            this.LineChrChBase = 1000;   // 1000
            this.LineChrChRand = 800;   //  800
            this.MirrorChrBase = 1000;   // 1000
            this.MirrorChrRand = 700;   //  700

            // All ten key command triples start empty. Only the ini section keybd_values can fill
            // them.
            this.KeyPre01Value = string.Empty;   //"34"
            this.KeyPre01Messg = string.Empty;   //"key command #1[F5]"[0]
            this.KeyPre01Commd = string.Empty;   //"key command #1[F5]"[1]

            this.KeyPre02Value = string.Empty;   //"91"
            this.KeyPre02Messg = string.Empty;   //"key command #2,6"[0]
            this.KeyPre02Commd = string.Empty;   //"key command #2,6"[1]

            this.KeyPre03Value = string.Empty;   //"52"
            this.KeyPre03Messg = string.Empty;   //"key command #3,4"[0]
            this.KeyPre03Commd = string.Empty;   //"key command #3,4"[1]

            this.KeyPre04Value = string.Empty;   //"23"
            this.KeyPre04Messg = string.Empty;   //"key command #4,I"[0]
            this.KeyPre04Commd = string.Empty;   //"key command #4,I"[1]
            this.KeyPre05Value = string.Empty;   //"?"
            this.KeyPre05Messg = string.Empty;   //"key command #5,C"[0]
            this.KeyPre05Commd = string.Empty;   //"key command #5,C"[1]

            this.KeyPre06Value = string.Empty;   //"26"
            this.KeyPre06Messg = string.Empty;   //"key command #6,/"[0]
            this.KeyPre06Commd = string.Empty;   //"key command #6,/"[1]
            this.KeyPre07Value = string.Empty;   //"58"
            this.KeyPre07Messg = string.Empty;   //"key command #7,O"[0]
            this.KeyPre07Commd = string.Empty;   //"key command #7,O"[1]

            this.KeyPre08Value = string.Empty;   //"60"
            this.KeyPre08Messg = string.Empty;   //"key command #8,Q"[0]
            this.KeyPre08Commd = string.Empty;   //"key command #8,Q"[1]
            this.KeyPre09Value = string.Empty;   //"95"
            this.KeyPre09Messg = string.Empty;   //"key command #9,H"[0]
            this.KeyPre09Commd = string.Empty;   //"key command #9,H"[1]
            this.KeyPre10Value = string.Empty;   //"18"
            this.KeyPre10Messg = string.Empty;   //"key command #10,F"[0]
            this.KeyPre10Commd = string.Empty;   //"key command #10,F"[1]

            this.RndColChgBase = 100;  // 100
            this.RndColChgRand = 95;   // 95
            this.RndColChgColr = 50;   // 50
            this.RndColDirBase = 100;  // 100
            this.RndColDirRand = 50;   // 50

            this.StartRowLocat = 5;    // 5
            this.LineLifeTimes = 10;   // 10

            this.LineSpeedBase = 10;   // 10
            this.EndOnMuseMove = false;    // false

            this.NumExpandDivi = 3;        // 3  ロジック仕上がるまでの代替え。
            this.DelDeductValu = 30;       // 30 MatrixCode行の消去を制御する変数。Stretch deduct!
            this.DelMethodBase = 11;       // 11 以降に決定される値を削除処理の頻発度合い
            // A new array is allocated on each call, so a caller that still holds an earlier array
            // does not see a reset.
            this.DelMethodTyp0 = new Int32[] { 0 };
            this.DelMethodTyp1 = new Int32[] { 1, 2, 3, 4, 5, 6, 7 };   
            this.DelMethodTyp2 = new Int32[] { 8 };   // 9,10条件分岐

            this.SwMirrorImage = true;      // true
            this.AutoCharSizes = true;      // true
        }
 

        /// <summary>
        /// Reads the ini sections color_values, option_datas, timer_values, random_numbs and
        /// keybd_values. Each call passes the field's current value as the default, so a key
        /// missing from the file, or a missing file, leaves that field unchanged.
        /// </summary>
        public void LoadOptiondFromIniFile()
        {
            // These two keys are read from the registry too; a key in the ini file wins.
            this.ColChangeCode  = getConfigNums("color_values", "ColChangeCode", this.ColChangeCode);  //  50 15,
            this.ColChangeStep  = getConfigNums("color_values", "ColChangeStep", this.ColChangeStep);  //  50 15,

            // Boolean keys accept yes, true, 1 or on in any letter case. Any other text, such as
            // no or 2, turns the setting off.
            this.AutoCharSizes  = getConfigBool("option_datas", "AutoCharSizes", this.AutoCharSizes);
            this.GapInsertions  = getConfigNums("option_datas", "GapInsertions", this.GapInsertions);
            this.BlightDeducts  = getConfigNums("option_datas", "BlightDeducts", this.BlightDeducts);
            this.SafeGuardValu  = getConfigNums("option_datas", "SafeGuardValu", this.SafeGuardValu);
            this.GeneralDeduct  = getConfigNums("option_datas", "GeneralDeduct", this.GeneralDeduct);
            this.BlightsDeduct  = getConfigNums("option_datas", "BlightsDeduct", this.BlightsDeduct);
            this.EndOnMuseMove  = getConfigBool("option_datas", "EndOnMuseMove", this.EndOnMuseMove);
            this.NumExpandDivi  = getConfigNums("option_datas", "NumExpandDivi", this.NumExpandDivi);
            this.SwMirrorImage  = getConfigBool("option_datas", "SwMirrorImage", this.SwMirrorImage); 

            // SystemFailure is also read from the registry. Because this method runs after the
            // registry load, an ini key overrides the registry value.
            this.SystemFailure  = getConfigNums("timer_values", "SystemFailure", this.SystemFailure);  //  9000

            this.BlightBaseNum  = getConfigNums("random_numbs", "BlightBaseNum", this.BlightBaseNum);  //  100
            this.BlightRandNum  = getConfigNums("random_numbs", "BlightRandNum", this.BlightRandNum);   //  30
            this.NewLineBaseNm  = getConfigNums("random_numbs", "NewLineBaseNm", this.NewLineBaseNm);   // 100
            this.NewLineRandNm  = getConfigNums("random_numbs", "NewLineRandNm", this.NewLineRandNm);   // 90
            this.ColChangeBase  = getConfigNums("random_numbs", "ColChangeBase", this.ColChangeBase);   //  100
            this.ColChangeRand  = getConfigNums("random_numbs", "ColChangeRand", this.ColChangeRand);   //  80
            this.ChrChangeBase  = getConfigNums("random_numbs", "ChrChangeBase", this.ChrChangeBase);   //  1000
            this.ChrChangeRand  = getConfigNums("random_numbs", "ChrChangeRand", this.ChrChangeRand);   //  990
            this.LineChrChBase  = getConfigNums("random_numbs", "LineChrChBase", this.LineChrChBase);   //  1000
            this.LineChrChRand  = getConfigNums("random_numbs", "LineChrChRand", this.LineChrChRand);   //  800
            this.MirrorChrBase  = getConfigNums("random_numbs", "MirrorChrBase", this.MirrorChrBase);   //  1000
            this.MirrorChrRand  = getConfigNums("random_numbs", "MirrorChrRand", this.MirrorChrRand);   //  700
            this.RndColChgBase  = getConfigNums("random_numbs", "RndColChgBase", this.RndColChgBase);   // 100
            this.RndColChgRand  = getConfigNums("random_numbs", "RndColChgRand", this.RndColChgRand);   // 95
            this.RndColChgColr  = getConfigNums("random_numbs", "RndColChgColr", this.RndColChgColr);   // 50
            this.RndColDirBase  = getConfigNums("random_numbs", "RndColDirBase", this.RndColDirBase);   // 100
            this.RndColDirRand  = getConfigNums("random_numbs", "RndColDirRand", this.RndColDirRand);   // 50
            this.StartRowLocat  = getConfigNums("random_numbs", "StartRowLocat", this.StartRowLocat);   // 5
            this.LineLifeTimes  = getConfigNums("random_numbs", "LineLifeTimes", this.LineLifeTimes);   // 10
            this.LineSpeedBase  = getConfigNums("random_numbs", "LineSpeedBase", this.LineSpeedBase);   // 10
            this.DelDeductValu  = getConfigNums("random_numbs", "DelDeductValu", this.DelDeductValu);   //  30
            this.DelMethodBase  = getConfigNums("random_numbs", "DelMethodBase", this.DelMethodBase);   //  11
            // An empty or missing key keeps the current array. A single bad element, as in 1,x,3,
            // also keeps the current array rather than producing a partial one.
            this.DelMethodTyp0  = getConfigArry("random_numbs", "DelMethodTyp0", this.DelMethodTyp0);   // =  new Int32[] { 0 }
            this.DelMethodTyp1  = getConfigArry("random_numbs", "DelMethodTyp1", this.DelMethodTyp1);   //=  new Int32[] { 1, 2, 3, 4, 5, 6, 7 };       
            this.DelMethodTyp2  = getConfigArry("random_numbs", "DelMethodTyp2", this.DelMethodTyp2);   // =  new Int32[] { 8 };   // 9,10条件分岐

            // Key command text is taken as it is read, with no validation. The profile call cuts
            // off anything that does not fit in getConfigText's 1024-character buffer.
            this.KeyPre01Value = getConfigText( "keybd_values", "KeyPre01Value", this.KeyPre01Value );   //"34"
            this.KeyPre01Messg = getConfigText( "keybd_values", "KeyPre01Messg", this.KeyPre01Messg );   //"key command #1[F5]"[0]
            this.KeyPre01Commd = getConfigText( "keybd_values", "KeyPre01Commd", this.KeyPre01Commd );   //"key command #1[F5]"[1]
            this.KeyPre02Value = getConfigText( "keybd_values", "KeyPre02Value", this.KeyPre02Value );   //"91"
            this.KeyPre02Messg = getConfigText( "keybd_values", "KeyPre02Messg", this.KeyPre02Messg );   //"key command #2,6"[0]
            this.KeyPre02Commd = getConfigText( "keybd_values", "KeyPre02Commd", this.KeyPre02Commd );   //"key command #2,6"[1]
            this.KeyPre03Value = getConfigText( "keybd_values", "KeyPre03Value", this.KeyPre03Value );   //"52"
            this.KeyPre03Messg = getConfigText( "keybd_values", "KeyPre03Messg", this.KeyPre03Messg );   //"key command #3,4"[0]
            this.KeyPre03Commd = getConfigText( "keybd_values", "KeyPre03Commd", this.KeyPre03Commd );   //"key command #3,4"[1]
            this.KeyPre04Value = getConfigText( "keybd_values", "KeyPre04Value", this.KeyPre04Value );   //"23"
            this.KeyPre04Messg = getConfigText( "keybd_values", "KeyPre04Messg", this.KeyPre04Messg );   //"key command #4,I"[0]
            this.KeyPre04Commd = getConfigText( "keybd_values", "KeyPre04Commd", this.KeyPre04Commd );   //"key command #4,I"[1]
            this.KeyPre05Value = getConfigText( "keybd_values", "KeyPre05Value", this.KeyPre05Value );   //"?"
            this.KeyPre05Messg = getConfigText( "keybd_values", "KeyPre05Messg", this.KeyPre05Messg );   //"key command #5,C"[0]
            this.KeyPre05Commd = getConfigText( "keybd_values", "KeyPre05Commd", this.KeyPre05Commd );   //"key command #5,C"[1]
            this.KeyPre06Value = getConfigText( "keybd_values", "KeyPre06Value", this.KeyPre06Value );   //"26"
            this.KeyPre06Messg = getConfigText( "keybd_values", "KeyPre06Messg", this.KeyPre06Messg );   //"key command #6,/"[0]
            this.KeyPre06Commd = getConfigText( "keybd_values", "KeyPre06Commd", this.KeyPre06Commd );   //"key command #6,/"[1]
            this.KeyPre07Value = getConfigText( "keybd_values", "KeyPre07Value", this.KeyPre07Value );   //"58"
            this.KeyPre07Messg = getConfigText( "keybd_values", "KeyPre07Messg", this.KeyPre07Messg );   //"key command #7,O"[0]
            this.KeyPre07Commd = getConfigText( "keybd_values", "KeyPre07Commd", this.KeyPre07Commd );   //"key command #7,O"[1]
            this.KeyPre08Value = getConfigText( "keybd_values", "KeyPre08Value", this.KeyPre08Value );   //"60"
            this.KeyPre08Messg = getConfigText( "keybd_values", "KeyPre08Messg", this.KeyPre08Messg );   //"key command #8,Q"[0]
            this.KeyPre08Commd = getConfigText( "keybd_values", "KeyPre08Commd", this.KeyPre08Commd );   //"key command #8,Q"[1]
            this.KeyPre09Value = getConfigText( "keybd_values", "KeyPre09Value", this.KeyPre09Value );   //"95"
            this.KeyPre09Messg = getConfigText( "keybd_values", "KeyPre09Messg", this.KeyPre09Messg );   //"key command #9,H"[0]
            this.KeyPre09Commd = getConfigText( "keybd_values", "KeyPre09Commd", this.KeyPre09Commd );   //"key command #9,H"[1]
            this.KeyPre10Value = getConfigText( "keybd_values", "KeyPre10Value", this.KeyPre10Value );   //"18"
            this.KeyPre10Messg = getConfigText( "keybd_values", "KeyPre10Messg", this.KeyPre10Messg );   //"key command #10,F"[0]
            this.KeyPre10Commd = getConfigText( "keybd_values", "KeyPre10Commd", this.KeyPre10Commd );   //"key command #10,F"[1]
        }

        /// <summary>
        /// 従来用パラメータ取得アリ、アプリプロファイル版
        /// </summary>
        public void LoadOptiondFromIniRegistry()
        {
            // レジストリ読み込み処理
            RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( @"SOFTWARE\MatrixCode_ScreenSaver");
            // A user who has never saved settings has no key. Returning here keeps every default,
            // including the Bold font style, and leaves no handle to close.
            if ( regkey == null)
            {
                return;
            }

            // Each value is parsed from the string form that SaveOptionInformation writes. A
            // missing or non-numeric value keeps the current field.
            this.TimerInterval = this.RegistryGetInt( regkey, "TimerInterval", this.TimerInterval);
            this.CharacterSize = this.RegistryGetInt( regkey, "CharacterSize", this.CharacterSize);
            this.NumBlightCode = this.RegistryGetInt( regkey, "NumBlightCode", this.NumBlightCode);
            this.NumMatrixCode = this.RegistryGetInt( regkey, "NumMatrixCode", this.NumMatrixCode);
            this.CodesFontName = this.RegistryGetStr( regkey, "CodesFontName", this.CodesFontName);
            this.ColorBaseReds = this.RegistryGetInt( regkey, "ColorBaseReds", this.ColorBaseReds);
            this.ColorBaseGren = this.RegistryGetInt( regkey, "ColorBaseGren", this.ColorBaseGren);
            this.ColorBaseBlue = this.RegistryGetInt( regkey, "ColorBaseBlue", this.ColorBaseBlue);
            this.ColorBaseColr = this.RegistryGetInt( regkey, "ColorBaseColr", this.ColorBaseColr);
            // RegistryGetStr treats an empty entry as missing, so a saved empty text keeps the
            // value already held.
            this.PssswordTexts = this.RegistryGetStr( regkey, "PssswordTexts", this.PssswordTexts);
            this.ColChangeCode = this.RegistryGetInt( regkey, "ColChangeCode", this.ColChangeCode);
            this.ColChangeStep = this.RegistryGetInt( regkey, "ColChangeStep", this.ColChangeStep);
            this.SystemFailure = this.RegistryGetInt( regkey, "SystemFailure", this.SystemFailure);
            // GapInsertions is not read back: auto sizing saves the gap that it grew, and must
            // start again from the default gap.

            try
            {
                // A missing value gives null, and Enum.Parse throws on it. The catch below turns
                // that, or any unknown name, into Regular.
                string cfstyle = (string)regkey.GetValue("CodeFontStyle");
                this.CodeFontStyle = (FontStyle)Enum.Parse( typeof(FontStyle), cfstyle);
            }
            catch (Exception)
            {
                this.CodeFontStyle = FontStyle.Regular;
            }
            // Releases the registry handle opened at the start of the method.
            regkey.Close();
        }


        /// <summary>
        /// Opens or creates HKCU\SOFTWARE\MatrixCode_ScreenSaver and writes the registry subset of
        /// the settings. Values that come only from the ini file are not written by this method.
        /// </summary>
        public void SaveOptionInformation()
        {
            // レジストリ書き込み
            RegistryKey regkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( @"SOFTWARE\MatrixCode_ScreenSaver");

            // Numbers are converted with ToString, so they are stored as string values, which is
            // the only form RegistryGetInt reads back.
            regkey.SetValue("TimerInterval", this.TimerInterval.ToString());
            regkey.SetValue("CharacterSize", this.CharacterSize.ToString());
            regkey.SetValue("NumBlightCode", this.NumBlightCode.ToString());
            regkey.SetValue("NumMatrixCode", this.NumMatrixCode.ToString());
            regkey.SetValue("ColChangeCode", this.ColChangeCode.ToString());
            regkey.SetValue("ColChangeStep", this.ColChangeStep.ToString());
            regkey.SetValue("CodesFontName", this.CodesFontName);
            regkey.SetValue("ColorBaseReds", this.ColorBaseReds.ToString());
            regkey.SetValue("ColorBaseGren", this.ColorBaseGren.ToString());
            regkey.SetValue("ColorBaseBlue", this.ColorBaseBlue.ToString());
            regkey.SetValue("ColorBaseColr", this.ColorBaseColr.ToString());
            // The enum's name text is stored, which matches the Enum.Parse read in
            // LoadOptiondFromIniRegistry.
            regkey.SetValue("CodeFontStyle", this.CodeFontStyle.ToString());
            regkey.SetValue("GapInsertions", this.GapInsertions.ToString());
            regkey.SetValue("PssswordTexts", this.PssswordTexts.ToString());
            regkey.SetValue("SystemFailure", this.SystemFailure.ToString());
            // Closing releases the handle returned by CreateSubKey.
            regkey.Close();
        }


        /// <summary>
        /// Returns the stored text, or defval when the value is missing (null) or empty, so an
        /// empty registry entry cannot blank out a setting.
        /// </summary>
        private string RegistryGetStr(RegistryKey regkey, string key, string defval)
        {
            string v = (string)regkey.GetValue(key);

            if (v == null)
            {
                return defval;
            }

            if (v.Length == 0)
            {
                return defval;
            }

            return v;
        }


        /// <summary>
        /// Parses the stored text as a decimal integer. A missing value (null), text like "abc", or
        /// an overflowing "99999999999" makes Int32.Parse throw; the exception is swallowed and
        /// defval is returned.
        /// </summary>
        private int RegistryGetInt(RegistryKey regkey, string key, int defval)
        {
            string v = (string)regkey.GetValue(key);

            try
            {
                return Int32.Parse(v);
            }
            catch (Exception)
            {
            }

            return defval;
        }


        /// <summary>
        /// Builds an int array from a comma-separated ini value such as "1, 2, 3"; Int32.Parse
        /// accepts the spaces around each number. Returns v3 unchanged when the key is missing or
        /// empty, or when any element fails to parse, so the result is all or nothing.
        /// </summary>
        private int[] getConfigArry(string v1, string v2, Int32[] v3)
        {
            // The empty default makes a missing key indistinguishable from an empty one, and both
            // keep v3.
            string v4 = getConfigText( v1, v2, string.Empty);
            if (v4.Length == 0)
            {
                return v3;
            }

            string[] ret = v4.Split(',');

            // One slot per comma-separated piece. A trailing comma, as in "1,2,", adds an empty
            // piece that fails to parse and rejects the whole list.
            int[] nums = new int[ ret.Length];
            for (int i=0; i<ret.Length; i++)
            {
                try
                {
                    nums[i] = Int32.Parse(ret[i]);
                }
                catch (Exception)
                {
                    return v3;
                }
            }

            return nums;
        }


        /// <summary>
        /// Passes the fallback as the text "True" or "False". When the key is absent the API
        /// returns that text, and the lowercase match below reproduces defaultValue.
        /// </summary>
        private bool getConfigBool(string appName, string keyname, bool defaultValue)
        {
            StringBuilder result = new StringBuilder(1024);
            uint length = GetPrivateProfileString( appName, keyname, defaultValue.ToString(), result, 
                (UInt32)result.Capacity, this.ConfigFileName );

            string v = result.ToString();

            string[] bools = new string[] { "yes", "true", "1", "on" };
            // Matching ignores letter case and surrounding spaces: " ON " gives true, while
            // "false", "0" or any unlisted word gives false.
            if ( bools.Contains( result.ToString().ToLower().Trim() ) )
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// GetPrivateProfileInt parses the value and returns defaultValue when the key or the file
        /// is missing. Its unsigned result is cast back to int.
        /// </summary>
        private int getConfigNums(string appName, string keyname, int defaultValue)
        {
            int ret = (int) GetPrivateProfileInt( appName, keyname, defaultValue, this.ConfigFileName);
            return ret;
        }


        /// <summary>
        /// Reads a string through the Unicode profile call into a 1024-character buffer. When the
        /// key is missing the API copies deffaultValue into the buffer, so the caller's fallback is
        /// what comes back.
        /// </summary>
        private string getConfigText(string appName, string keyname, string deffaultValue)
        {
            StringBuilder sb = new StringBuilder(1024);

            uint size = GetPrivateProfileStringW(appName, keyname, deffaultValue, sb, (uint)sb.Capacity, this.ConfigFileName);

            return sb.ToString();
        }
    }

}
