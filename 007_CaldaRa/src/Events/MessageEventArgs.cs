/*
 * Event data that carries a message text and an operation kind, both fixed at construction and
 * exposed read-only.
 */
using System;
using CaldaRa.Configuration;

namespace CaldaRa.Events
{
    /// <summary>
    /// WordのB2変換でモードレス表示のメッセージダイアログ表示用のイベントクラス
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// メッセージテキスト
        /// </summary>
        private String _message;
        /// <summary>
        /// 処理の種類
        /// </summary>
        private OperationKind _operationKind;

        /// <summary>
        /// 既定コンストラクタ
        /// </summary>
        public MessageEventArgs()
        { }
        /// <summary>
        /// 文字列でのコンストラクタ
        /// </summary>
        /// <param name="aMessage"></param>
        public MessageEventArgs(String aMessage)
        {
            // A null message is refused here, so Message can only be null when the parameterless
            // constructor was used.
            if (aMessage == null)
            {
                throw new ArgumentNullException("aMessage");
            }
            _message = aMessage;
        }
        /// <summary>
        /// 作業種類とメッセージテキストでのコンストラクタ
        /// </summary>
        /// <param name="aKind">処理の種類</param>
        /// <param name="aMessage"></param>
        public MessageEventArgs(OperationKind aKind, String aMessage)
        {
            if (aMessage == null)
            {
                throw new ArgumentNullException("aMessage");
            }
            // Only this overload sets the kind; the other two constructors leave it at the default
            // value of OperationKind.
            _operationKind = aKind;
            _message = aMessage;
        }

        /// <summary>
        /// メッセージテキスト
        /// </summary>
        public string Message
        {
            get
            {
                return _message;
            }
        }

        /// <summary>
        /// 処理の種類
        /// </summary>
        public OperationKind OperationKind
        {
            get
            {
                return _operationKind;
            }
        }

    }
}
