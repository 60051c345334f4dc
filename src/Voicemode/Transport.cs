/*
 * Declares a transport: a read-only Type, Initialize and Terminate calls, and one request/response
 * exchange.
 */
using System;

namespace ValviVex.Voicemode
{
    public interface Transport
    {
        string Type { get;}
        void Initialize();
        void Terminate();
        /// <summary>
        /// Because resp is passed by ref, the caller must assign it before the call, and the
        /// implementation can replace it with a new string.
        /// </summary>
        void ProcessTransaction(string req, ref string resp);
    }
}
