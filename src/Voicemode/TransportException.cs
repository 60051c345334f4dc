/*
 * Exception with a message and an optional inner cause, passed straight to RalneZoException's
 * constructors.
 */
using System;

namespace ValviVex.Voicemode
{
    class TransportException : RalneZoException
    {
        public TransportException(String msg)
            : base(msg)
        {}

        public TransportException(String msg, Exception e)
            : base(msg, e)
        {}
    }
}
