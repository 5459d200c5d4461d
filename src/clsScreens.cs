/*
 * Plain holder for the screen's pixel size, its size in character columns and rows, and the font
 * and character cell sizes, with no logic of its own.
 */
namespace MatrixCodeScreenSaver
{
    public class clsScreens
    {
        public int screen_width { get; set; }   // 画面の幅　（ピクセル値）
        public int screen_height { get; set; }   // 画面の高さ（ピクセル値）
        public int num_cols { get; set; }   // 画面を桁数で換算する。
        public int num_rows { get; set; }   // 画面の行で換算する。

        public int font_size { get; set; }   // フォントサイズ
        public int char_xsiz { get; set; }   // 文字の横幅
        public int char_ysiz { get; set; }   // 文字の縦幅
    }
}
