/*
 * Appends one message line to a fixed log file, opening and closing it on every call.
 */
using System.IO;

namespace MatrixCodeScreenSaver
{
    /// <summary>ロググライター</summary>
    public class clsLogWriter
    {
        public static void logWrite(string msg)
        {
            using (StreamWriter wrong = new StreamWriter(@"c:\temp\screen.log", true)){
                wrong.WriteLine(msg);
            }
        }
    }
}
