namespace MatrixCodeScreenSaver
{
    /// <summary>キー記録用クラス</summary>
    public class clsKeyCommands
    {
        /// <summary>キー</summary>
        public string KeyChar { get; set; }

        /// <summary>表示文字列</summary>
        public string Message { get; set; }

        /// <summary>動作コード</summary>
        public string Command { get; set; }

        /// <summary>
        /// Constructor No1
        /// </summary>
        public clsKeyCommands()
        {
            // Empty strings rather than null, so readers need no null checks.
            this.KeyChar = string.Empty;
            this.Message = string.Empty;
            this.Command = string.Empty;
        }

        /// <summary>
        /// Constructor No2
        /// </summary>
        /// <param name="p1">キー</param>
        /// <param name="p2">表示文字列</param>
        /// <param name="p3">動作コード</param>
        public clsKeyCommands(string p1, string p2, string p3)
        {
            // The values are stored as given, without checks.
            this.KeyChar = p1;
            this.Message = p2;
            this.Command = p3;
        }
    }
}
