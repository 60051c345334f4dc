using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Collections;
using Org.Mentalis.Security.Ssl;
using Org.Mentalis.Security.Certificates;
using ValviVex.lanlarix;
using ValviVex.tlog;

namespace ValviVex
{
    /// <summary>
    /// HTTP/S connection
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)] 
	public class SSLWebConn
	{
        /// <summary>
        /// Protocol settings
        /// </summary>
        private SecureProtocol secProt;

        /// <summary>
        /// Secured socket
        /// </summary>
        private SecureSocket secSock;

        /// <summary>
        /// URL
        /// </summary>
        private Url url;

        /// <summary>
        /// Proxy server host
        /// </summary>
        private string sProxyHost;

        /// <summary>
        /// Proxy server port
        /// </summary>
        private int iProxyPort;

        /// <summary>
        /// Received cookies
        /// </summary>
        private ArrayList vCookies;

        /// <summary>
        /// Application configuration
        /// </summary>
        private Configuration appCfg = null;

        /// <summary>
        /// Logger
        /// </summary>
        private TLog tlog = null;

        /// <summary>
        /// Requester host
        /// </summary>
        private string srHost = null;

        /// <summary>
        /// Requester port
        /// </summary>
        private int rPort = 80;

        /// <summary>
        /// Requester URL
        /// </summary>
        private string srURL = null;

        /// <summary>
        /// HTTP/S response
        /// </summary>
        private string httpRsp = null;

        /// <summary>
        /// Transaction ID
        /// </summary>
        private int txnId = 0;

        /// <summary>
        /// Returns the HTTP/S response message that follows the
        /// response header lines.
        /// </summary>
        public virtual string Msg
        {
            get { return httpRsp; }
        }

        /// <summary>
        /// Returns cookies received on HTTP/S response
        /// </summary>
        public virtual ArrayList Cookies
        {
            get { return vCookies; }
        }

        /// <summary>
        /// Constructor to initialize HTTP/S connection
        /// </summary>
        /// <param name="txnId">Transaction ID</param>
        /// <param name="appCfg">Application configuration</param>
        /// <param name="tlog">Logger</param>
        /// <param name="srHost">Requester host</param>
        /// <param name="rPort">Requester port</param>
        /// <param name="srURL">Requester URL</param>
        /// <param name="sProxyHost">Proxy server host</param>
        /// <param name="iProxyPort">Proxy server port</param>
        public SSLWebConn( int txnId, Configuration appCfg, TLog tlog, string srHost, int rPort, string srURL, string sProxyHost, int iProxyPort )
        {
            this.txnId = txnId;
            this.appCfg = appCfg;
            this.tlog = tlog;
            this.srHost = srHost;
            this.rPort = rPort;
            this.srURL = srURL;
            this.sProxyHost = sProxyHost;
            this.iProxyPort = iProxyPort;

            // TLS 1.0 is the only protocol offered; openConn builds its SecurityOptions from this
            // value.
            secProt = SecureProtocol.Tls1;
 
        } // SSLWebConn()

        /// <summary>
        /// Open HTTP/S connection
        /// </summary>
        /// <returns>0 if successful</returns>
        public virtual int openConn()
        {
            int errCode = 0;

            if ( errCode == 0 )
            {
                try
                {
                    url = new Url( "https://" + srHost + srURL );
                    SecurityOptions opts = new SecurityOptions( secProt );
                    opts.Certificate = null;
                    opts.Entity = ConnectionEnd.Client;
                    // OnVerify checks the certificate against socket.CommonName, which is set here
                    // to the URL host.
                    opts.CommonName = url.Host;
                    // With manual verification, every server certificate is passed to OnVerify,
                    // which decides whether the handshake goes on.
                    opts.VerificationType = CredentialVerification.Manual;
                    opts.Verifier = new CertVerifyEventHandler( this.OnVerify );
                    opts.Flags = SecurityFlags.Default;
                    opts.AllowedAlgorithms = SslAlgorithms.RSA_3DES_168_SHA | SslAlgorithms.RSA_AES_128_SHA | SslAlgorithms.RSA_AES_256_SHA | SslAlgorithms.NULL_COMPRESSION;
                    secSock = new SecureSocket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp, opts );
                    // Only the first resolved address is tried. Any failure in this block returns
                    // -1 and leaves Cookies null.
                    secSock.Connect( new IPEndPoint( Dns.Resolve( url.Host ).AddressList[0], url.Port ) );
                }
                catch ( Exception exp )
                {
                    Console.WriteLine( "Exception occurred while connecting: " + exp.ToString() );
                    errCode = -1;
                }
            }

            // Initialize cookie arraylist
            if ( errCode == 0 )
            {
                // sendRcvMsg adds to this list, so openConn must succeed before each exchange.
                vCookies = new ArrayList();
            }

            return errCode;

        } // openConn()

        /// <summary>
        /// Close HTTP/S connection
        /// </summary>
        /// <returns>0 if successful</returns>
        public virtual int closeConn()
        {
            int errCode = 0;

            return errCode;

        } // closeConn()

        /// <summary>
        /// Sends/receives HTTP message
        /// </summary>
        /// <param name="httpReq">HTTP request to be sent</param>
        /// <returns>0 if transaction is successful</returns>
        public virtual int sendRcvMsg( string httpReq )
        {
            // One request and one response per connection: the socket is shut down and closed at
            // the end, so openConn is needed again before the next call.
            int errCode = 0;
            string[] flds;
            string resp = null;
            int cnt = 0;

            // Reset HTTP message
            httpRsp = "";


            // Send HTTP request
            if ( errCode == 0 )
            {
                try
                {
                    // The request is encoded as ASCII, so any non-ASCII character is sent as '?'.
                    byte[] bytes = Encoding.ASCII.GetBytes( httpReq );
                    int offset = secSock.Send( bytes, 0, bytes.Length, SocketFlags.None );
                    // Send may accept fewer bytes than asked, so the remainder is re-sent from the
                    // new offset until every byte is out.
                    while ( offset != bytes.Length )
                        offset = offset + secSock.Send( bytes, offset, bytes.Length - offset, SocketFlags.None );
                }
                catch ( Exception exp )
                {
                    Console.WriteLine( "Exception occurred while sending: " + exp.ToString() );
                    errCode = -1;
                }
            }

            // Receive the HTTP response
            if ( errCode == 0 )
            {
                try
                {
                    resp = "";
                    byte[] bytes = new byte[4096];
                    int bytesReceived = secSock.Receive( bytes );
                    // The response ends only when Receive returns 0, which happens when the server
                    // closes its side.
                    while ( bytesReceived != 0 )
                    {
                        resp = resp + Encoding.ASCII.GetString( bytes, 0, bytesReceived );
                        bytesReceived = secSock.Receive( bytes );
                    }
                }
                catch ( Exception exp )
                {
                    Console.WriteLine( "Exception occurred while receiving: " + exp.ToString() );
                    errCode = -1;
                }
            }

            // Shut down connection
            try
            {
                secSock.Shutdown( SocketShutdown.Both );
            }
            catch ( Exception exp )
            {
                Console.WriteLine( "Exception occurred while shutting the connection down: " + exp.ToString() );
                errCode = -1;
            }
            // Close runs even when sending, receiving or shutdown failed.
            secSock.Close();

            // Parse HTTP response header and message
            if ( errCode == 0 )
            {
                // An empty response leaves errCode at 0 and Msg empty.
                if ( resp.Length > 0 )
                {
                    int offset = 0;
                    int idx = 1;
                    string s = "";

                    while ( idx > 0 )
                    {
                        // Get the HTTP response header fields
                        idx = resp.IndexOf( "\n", offset );
                        if ( idx == -1 ) break;
                        // The length leaves out the character before '\n', which is the '\r' of a
                        // CRLF line end. For example, "A: 1\r\n" at offset 0 gives "A: 1".
                        s = resp.Substring( offset, idx - offset - 1 );
                        // A blank line ends the headers, and offset then points at the first
                        // character of the body.
                        if ( s.Length == 0 ) { offset = idx + 1; break; }

                        // The line is split at the first colon only, so values that contain colons
                        // stay whole.
                        flds = s.Split( new Char[] { ':' }, 2 );
                        if ( flds.Length == 2 )
                        {
                            tlog.debug( ">> [" + cnt + "] '" + flds[ 0 ] + "'=" + flds[ 1 ], 4 );
                            // Header names are matched case-sensitively, so only the exact name
                            // Set-Cookie is collected.
                            if ( flds[ 0 ].Trim().Equals( "Set-Cookie" ) )
                            {
                                vCookies.Add( flds[ 1 ].Trim() );
                            }
                        }
                        else
                            tlog.debug( ">> [" + cnt + "] " + flds[ 0 ], 4 );

                        // Compare the message error code 
                        if ( flds[ 0 ].Trim().Equals( "Error-Code" ) )
                        {
                            errCode = Int32.Parse( flds[ 1 ].Trim() );
                        }

                        offset = idx + 1;
                    }

                    // Get the HTTP response message
                    httpRsp = resp.Substring( offset );
                }
            }

            return errCode;

        } // sendRcvMsg()

        /// <summary>
        /// Called when verification is done, to enable to user to perform custom verification on the certificate.
        /// </summary>
        /// <param name="socket">The SecureSocket that fired the event.</param>
        /// <param name="remote">The remote certificate.</param>
        /// <param name="chain">The certificate chain.</param>
        /// <param name="e">A VerifyEventArgs that indicates the result of the internal verification.</param>
        protected void OnVerify( SecureSocket socket, Certificate remote, CertificateChain chain, VerifyEventArgs e )
        {
            CertificateChain verif = new CertificateChain( remote );
            Console.WriteLine( "\r\nServer Certificate:\r\n-------------------" );
            Console.WriteLine( remote.ToString( true ) );
            Console.Write( "\r\nServer Certificate Verification:\r\n--------------------------------\r\n    -> " );
            CertificateStatus status = verif.VerifyChain( socket.CommonName, AuthType.Server );
            Console.WriteLine( status.ToString() + "\r\n" );
            // The handshake continues only if the chain built from the remote certificate verifies
            // for the host name set in openConn.
            e.Valid = ( status == CertificateStatus.ValidCertificate );
        } // OnVerify()

	}
}
