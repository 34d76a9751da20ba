/*
 * An exception type whose three constructors pass an optional message and inner exception straight
 * to Exception.
 */
using System;

namespace B2MathTextConverter
{
    public class DongleSecurityException : Exception
    {
        public DongleSecurityException()
        {
        }

        public DongleSecurityException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Keeps the causing exception as InnerException.
        /// </summary>
        public DongleSecurityException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
