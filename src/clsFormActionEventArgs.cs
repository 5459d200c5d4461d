/*
 * Event arguments that carry the originating object, an action kind, and mouse and keyboard event
 * records from a form. The constructor stores its four arguments in order, and
 * enmFormActionEventType has the single member KeyBoardEvent.
 */
using System;
using System.Windows.Forms;

namespace MatrixCodeScreenSaver
{
    /// <summary>親機Formからの通達のモード</summary>
    public enum enmFormActionEventType
    {
        /// <summary>キー操作</summary>
        KeyBoardEvent
    }

    /// <summary>親機Formからの動作通達</summary>
    public class clsFormActionEventArgs : EventArgs
    {
        /// <summary>事象の起こった変数名</summary>
        public object sender { get; set; }

        /// <summary>親機Formからの通達のモード</summary>
        public enmFormActionEventType frmActEvtType { get; set; }

        /// <summary>マウスイベントの記録を保存する</summary>
        public MouseEventArgs eMouseEvt { get; set; }

        /// <summary>キー操作の記録を保存する</summary>
        public KeyPressEventArgs eKeyPressEvt { get; set; }

        /// <summary>Constructor</summary>
        /// <param name="p1">事象の起こった変数名</param>
        /// <param name="p2">親機Formからの通達のモード</param>
        /// <param name="p3">マウスイベントの記録を保存する</param>
        /// <param name="p4">キー操作の記録を保存する</param>
        public clsFormActionEventArgs(object p1, enmFormActionEventType p2, MouseEventArgs p3, KeyPressEventArgs p4)
        {
            // Either event record may be null; the values are stored without checks.
            this.sender = p1;
            this.frmActEvtType = p2;
            this.eMouseEvt = p3;
            this.eKeyPressEvt = p4;
        }
    }
}
