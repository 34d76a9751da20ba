/*
 * Declares an exception type adding no members to Exception, so handlers can catch it separately.
 */
using System;

namespace B2WordInConsole
{
  public class DongleSecurityException : Exception
  {
    public DongleSecurityException()
    {
    }

    public DongleSecurityException(string message)
        : base(message)
    {}

    /// <summary>
    /// Keeps the causing exception available as InnerException.
    /// </summary>
    public DongleSecurityException(string message, Exception inner)
        : base(message, inner)
    {}
  }
}
