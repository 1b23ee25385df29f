/*
 * An exception that wraps an inner one, plus a helper that follows InnerException links to the
 * last exception in a chain.
 */
using System;

namespace Errors
{
    public class SysazoCustomException : Exception
    {
        public SysazoCustomException(string message, Exception inner) : base(message, inner)
        {
        }

        // Returns the innermost exception of the chain.
        public static Exception GetInnermostException(Exception exception)
        {
            // A null argument throws here.
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
            }
            return exception;
        }
    }
}
