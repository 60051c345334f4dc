// A small stand-in replacement for the members of the Mentalis.org Security Library
// (Org.Mentalis.Security) that SSLWebConn.cs uses, written from its callers. It is not the
// original library: the connection is a System.Net.Sockets.Socket wrapped in
// System.Net.Security.SslStream.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using Org.Mentalis.Security.Certificates;

namespace Org.Mentalis.Security.Ssl
{
    /// <summary>
    /// A client socket that talks TLS once connected.
    /// </summary>
    public class SecureSocket
    {
        private Socket m_socket;
        private SecurityOptions m_options;
        private SslStream m_stream;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="addressFamily">Address family</param>
        /// <param name="socketType">Socket type</param>
        /// <param name="protocolType">Protocol type</param>
        /// <param name="options">Security options</param>
        public SecureSocket( AddressFamily addressFamily, SocketType socketType, ProtocolType protocolType, SecurityOptions options )
        {
            m_socket = new Socket( addressFamily, socketType, protocolType );
            m_options = options;
        }

        /// <summary>
        /// Host name the server's certificate must carry
        /// </summary>
        public string CommonName
        {
            get { return m_options.CommonName; }
        }

        /// <summary>
        /// Connects to the remote end point and does the TLS handshake.
        /// </summary>
        /// <param name="remoteEP">Remote end point</param>
        public void Connect( EndPoint remoteEP )
        {
            m_socket.Connect( remoteEP );
            m_stream = new SslStream( new NetworkStream( m_socket, false ), false, new RemoteCertificateValidationCallback( this.OnRemoteCertificate ) );

            SslProtocols protocols = SslProtocols.None;
            if ( ( m_options.Protocol & SecureProtocol.Tls1 ) != 0 )
                protocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;

            m_stream.AuthenticateAsClient( m_options.CommonName, null, protocols, false );
        }

        /// <summary>
        /// Sends data.
        /// </summary>
        /// <param name="buffer">Data</param>
        /// <param name="offset">Offset of the first byte to send</param>
        /// <param name="size">Number of bytes to send</param>
        /// <param name="socketFlags">Socket flags (ignored)</param>
        /// <returns>Number of bytes sent</returns>
        public int Send( byte[] buffer, int offset, int size, SocketFlags socketFlags )
        {
            m_stream.Write( buffer, offset, size );
            m_stream.Flush();
            return size;
        }

        /// <summary>
        /// Receives data.
        /// </summary>
        /// <param name="buffer">Buffer to fill</param>
        /// <returns>Number of bytes received, 0 at the end of the stream</returns>
        public int Receive( byte[] buffer )
        {
            try
            {
                return m_stream.Read( buffer, 0, buffer.Length );
            }
            catch ( IOException )
            {
                // The server closed the connection without a TLS close notification.
                return 0;
            }
        }

        /// <summary>
        /// Shuts the connection down.
        /// </summary>
        /// <param name="how">Which directions to shut down</param>
        public void Shutdown( SocketShutdown how )
        {
            m_socket.Shutdown( how );
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void Close()
        {
            if ( m_stream != null )
                m_stream.Close();
            m_socket.Close();
        }

        /// <summary>
        /// Lets the Verifier decide on the server's certificate when verification is manual;
        /// otherwise the certificate must pass SslStream's own checks.
        /// </summary>
        private bool OnRemoteCertificate( object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors )
        {
            VerifyEventArgs e = new VerifyEventArgs( sslPolicyErrors == SslPolicyErrors.None );
            if ( m_options.VerificationType == CredentialVerification.Manual && m_options.Verifier != null && certificate != null )
            {
                Certificate remote = new Certificate( certificate );
                m_options.Verifier( this, remote, new CertificateChain( remote ), e );
            }
            return e.Valid;
        }
    }
}
