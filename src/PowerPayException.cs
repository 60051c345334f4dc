using System;

namespace ValviVex
{
    /// <summary>
    /// Base exception of the dial-up side (modem failures); the two-argument form keeps the
    /// underlying exception as the inner cause.
    /// </summary>
    public class PowerPayException : Exception
    {
        public PowerPayException(String msg)
            : base(msg)
        {}

        public PowerPayException(String msg, Exception e)
            : base(msg, e)
        {}
    }
}
