/*
 * Signals a rate-limit failure with a fixed message and no inner exception.
 */
using System;

namespace Dradavex.MyBoardGameCollection.Exceptions
{
    public class RateLimitExceededException : ApplicationException
    {
        public RateLimitExceededException()
            : base("Rate limit exceeded")
        {
        }
    }
}
