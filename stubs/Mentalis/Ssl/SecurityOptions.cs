// A small stand-in replacement for the members of the Mentalis.org Security Library
// (Org.Mentalis.Security) that SSLWebConn.cs uses, written from its callers. It is not the
// original library: the options below are the ones SSLWebConn.cs sets, and the cipher and
// flag options are accepted and ignored.
using System;
using Org.Mentalis.Security.Certificates;

namespace Org.Mentalis.Security.Ssl
{
    /// <summary>
    /// Protocols a secure connection may use. Ssl3 is accepted and ignored; Tls1 allows
    /// TLS 1.0, 1.1 and 1.2.
    /// </summary>
    [Flags]
    public enum SecureProtocol
    {
        /// <summary>SSL 3.0 (ignored)</summary>
        Ssl3 = 1,
        /// <summary>TLS</summary>
        Tls1 = 2
    }

    /// <summary>
    /// Which end of the connection this side is.
    /// </summary>
    public enum ConnectionEnd
    {
        /// <summary>Client side</summary>
        Client
    }

    /// <summary>
    /// How the remote certificate is verified.
    /// </summary>
    public enum CredentialVerification
    {
        /// <summary>The Verifier delegate decides</summary>
        Manual
    }

    /// <summary>
    /// Connection flags (accepted and ignored).
    /// </summary>
    public enum SecurityFlags
    {
        /// <summary>No flags</summary>
        Default
    }

    /// <summary>
    /// Cipher suites the connection may use (accepted and ignored; SslStream chooses).
    /// </summary>
    [Flags]
    public enum SslAlgorithms
    {
        /// <summary>RSA, RC4 128 bit, SHA</summary>
        RSA_RC4_128_SHA = 1,
        /// <summary>RSA, RC4 40 bit, MD5</summary>
        RSA_RC4_40_MD5 = 2,
        /// <summary>RSA, 3DES 168 bit, SHA</summary>
        RSA_3DES_168_SHA = 4,
        /// <summary>RSA, AES 128 bit, SHA</summary>
        RSA_AES_128_SHA = 8,
        /// <summary>RSA, AES 256 bit, SHA</summary>
        RSA_AES_256_SHA = 16,
        /// <summary>No compression</summary>
        NULL_COMPRESSION = 32
    }

    /// <summary>
    /// Called to verify the remote certificate; setting e.Valid decides the handshake.
    /// </summary>
    /// <param name="socket">The SecureSocket being connected</param>
    /// <param name="remote">The remote certificate</param>
    /// <param name="chain">The remote certificate's chain</param>
    /// <param name="e">Result of the verification</param>
    public delegate void CertVerifyEventHandler( SecureSocket socket, Certificate remote, CertificateChain chain, VerifyEventArgs e );

    /// <summary>
    /// Result of a certificate verification.
    /// </summary>
    public class VerifyEventArgs : EventArgs
    {
        private bool m_valid;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="valid">Result of the built-in verification</param>
        public VerifyEventArgs( bool valid )
        {
            m_valid = valid;
        }

        /// <summary>
        /// True if the remote certificate is accepted
        /// </summary>
        public bool Valid
        {
            get { return m_valid; }
            set { m_valid = value; }
        }
    }

    /// <summary>
    /// Settings of a secure connection.
    /// </summary>
    public class SecurityOptions
    {
        private SecureProtocol m_protocol;
        private Certificate m_certificate;
        private ConnectionEnd m_entity;
        private string m_commonName;
        private CredentialVerification m_verificationType;
        private CertVerifyEventHandler m_verifier;
        private SecurityFlags m_flags;
        private SslAlgorithms m_allowedAlgorithms;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="protocol">Protocols the connection may use</param>
        public SecurityOptions( SecureProtocol protocol )
        {
            m_protocol = protocol;
        }

        /// <summary>
        /// Protocols the connection may use
        /// </summary>
        public SecureProtocol Protocol
        {
            get { return m_protocol; }
        }

        /// <summary>
        /// Local certificate (a client sends none)
        /// </summary>
        public Certificate Certificate
        {
            get { return m_certificate; }
            set { m_certificate = value; }
        }

        /// <summary>
        /// Which end of the connection this side is
        /// </summary>
        public ConnectionEnd Entity
        {
            get { return m_entity; }
            set { m_entity = value; }
        }

        /// <summary>
        /// Host name the server's certificate must carry
        /// </summary>
        public string CommonName
        {
            get { return m_commonName; }
            set { m_commonName = value; }
        }

        /// <summary>
        /// How the remote certificate is verified
        /// </summary>
        public CredentialVerification VerificationType
        {
            get { return m_verificationType; }
            set { m_verificationType = value; }
        }

        /// <summary>
        /// Verifier called for the remote certificate
        /// </summary>
        public CertVerifyEventHandler Verifier
        {
            get { return m_verifier; }
            set { m_verifier = value; }
        }

        /// <summary>
        /// Connection flags (ignored)
        /// </summary>
        public SecurityFlags Flags
        {
            get { return m_flags; }
            set { m_flags = value; }
        }

        /// <summary>
        /// Allowed cipher suites (ignored)
        /// </summary>
        public SslAlgorithms AllowedAlgorithms
        {
            get { return m_allowedAlgorithms; }
            set { m_allowedAlgorithms = value; }
        }
    }
}
