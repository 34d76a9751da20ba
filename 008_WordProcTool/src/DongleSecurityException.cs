/*
 * Exception type with three standard constructors, each passing any message and inner exception
 * straight to System.Exception and adding no state.
 */
using System;

namespace WordProcTool
{
    /// <summary>
    /// ドングル認証に失敗したことを示す例外
    /// </summary>
    public class DongleSecurityException : Exception
    {
        public DongleSecurityException()
        {
        }

        public DongleSecurityException(string message)
            : base(message)
        {
        }

        public DongleSecurityException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
