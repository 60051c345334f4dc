using System;

namespace ValviVex
{
    /// <summary>
    /// Base exception of the library's own failures (licence, host and transport errors); the
    /// two-argument form keeps the underlying exception as the inner cause.
    /// </summary>
    public class RalneZoException : Exception
    {
        public RalneZoException(String msg)
            : base(msg)
        {}

        public RalneZoException(String msg, Exception e)
            : base(msg, e)
        {}
    }
}
