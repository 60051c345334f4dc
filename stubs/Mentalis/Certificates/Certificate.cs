// A small stand-in replacement for the members of the Mentalis.org Security Library
// (Org.Mentalis.Security) that SSLWebConn.cs uses, written from its callers. It is not the
// original library: a certificate wraps an X509Certificate2, and a chain is verified with
// X509Chain against the machine's trust store plus a host name check.
using System;
using System.Collections.Generic;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Org.Mentalis.Security.Certificates
{
    /// <summary>
    /// Purpose the certificate is checked for.
    /// </summary>
    public enum AuthType
    {
        /// <summary>A server's certificate</summary>
        Server
    }

    /// <summary>
    /// Result of a chain verification.
    /// </summary>
    public enum CertificateStatus
    {
        /// <summary>The chain is trusted and the certificate carries the server's name</summary>
        ValidCertificate,
        /// <summary>A certificate of the chain is outside its validity period</summary>
        Expired,
        /// <summary>A certificate of the chain is revoked</summary>
        Revoked,
        /// <summary>The chain does not end in a trusted root</summary>
        UntrustedRoot,
        /// <summary>The chain is invalid for another reason</summary>
        InvalidChain,
        /// <summary>The certificate does not carry the server's name</summary>
        NoCNMatch
    }

    /// <summary>
    /// An X.509 certificate.
    /// </summary>
    public class Certificate
    {
        private X509Certificate2 m_cert;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cert">The certificate</param>
        internal Certificate( X509Certificate cert )
        {
            m_cert = new X509Certificate2( cert );
        }

        /// <summary>
        /// The wrapped certificate
        /// </summary>
        internal X509Certificate2 X509
        {
            get { return m_cert; }
        }

        /// <summary>
        /// Describes the certificate.
        /// </summary>
        /// <param name="verbose">True for all fields</param>
        /// <returns>The description</returns>
        public string ToString( bool verbose )
        {
            return m_cert.ToString( verbose );
        }
    }

    /// <summary>
    /// The chain of a certificate up to a trusted root.
    /// </summary>
    public class CertificateChain
    {
        private Certificate m_cert;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cert">The end certificate of the chain</param>
        public CertificateChain( Certificate cert )
        {
            m_cert = cert;
        }

        /// <summary>
        /// Builds the chain against the machine's trust store and checks that the end
        /// certificate carries the server's host name (subject alternative names, else
        /// the subject's common name). Revocation is not checked.
        /// </summary>
        /// <param name="server">Host name of the server</param>
        /// <param name="type">Purpose of the certificate</param>
        /// <returns>ValidCertificate, or the reason the certificate is not valid</returns>
        public CertificateStatus VerifyChain( string server, AuthType type )
        {
            X509Chain chain = new X509Chain();
            chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            if ( !chain.Build( m_cert.X509 ) )
            {
                X509ChainStatusFlags flags = X509ChainStatusFlags.NoError;
                foreach ( X509ChainStatus status in chain.ChainStatus )
                    flags |= status.Status;

                if ( ( flags & X509ChainStatusFlags.Revoked ) != 0 )
                    return CertificateStatus.Revoked;
                if ( ( flags & X509ChainStatusFlags.NotTimeValid ) != 0 )
                    return CertificateStatus.Expired;
                if ( ( flags & ( X509ChainStatusFlags.UntrustedRoot | X509ChainStatusFlags.PartialChain ) ) != 0 )
                    return CertificateStatus.UntrustedRoot;
                return CertificateStatus.InvalidChain;
            }

            List<string> names = GetAltNames( m_cert.X509 );
            if ( names.Count == 0 )
                names.Add( m_cert.X509.GetNameInfo( X509NameType.SimpleName, false ) );
            foreach ( string name in names )
            {
                if ( MatchName( name, server ) )
                    return CertificateStatus.ValidCertificate;
            }
            return CertificateStatus.NoCNMatch;
        }

        /// <summary>
        /// Returns the DNS names and IP addresses of the subject alternative name extension.
        /// </summary>
        private static List<string> GetAltNames( X509Certificate2 cert )
        {
            List<string> names = new List<string>();
            X509Extension ext = cert.Extensions[ "2.5.29.17" ];
            if ( ext == null )
                return names;

            // GeneralNames ::= SEQUENCE OF GeneralName; dNSName is [2] IA5String, iPAddress is [7] OCTET STRING
            byte[] der = ext.RawData;
            int pos = 0;
            if ( der.Length < 2 || der[ pos++ ] != 0x30 )
                return names;
            int end = ReadLength( der, ref pos ) + pos;
            while ( pos < end )
            {
                byte tag = der[ pos++ ];
                int len = ReadLength( der, ref pos );
                if ( tag == 0x82 )
                    names.Add( Encoding.ASCII.GetString( der, pos, len ) );
                else if ( tag == 0x87 && ( len == 4 || len == 16 ) )
                {
                    byte[] addr = new byte[ len ];
                    Array.Copy( der, pos, addr, 0, len );
                    names.Add( new IPAddress( addr ).ToString() );
                }
                pos += len;
            }
            return names;
        }

        /// <summary>
        /// Reads a DER length.
        /// </summary>
        private static int ReadLength( byte[] der, ref int pos )
        {
            int len = der[ pos++ ];
            if ( len < 0x80 )
                return len;
            int count = len & 0x7f;
            len = 0;
            for ( int i = 0; i < count; i++ )
                len = ( len << 8 ) | der[ pos++ ];
            return len;
        }

        /// <summary>
        /// Compares a certificate name with the host name; "*." matches one left-most label.
        /// </summary>
        private static bool MatchName( string name, string host )
        {
            if ( String.IsNullOrEmpty( name ) || String.IsNullOrEmpty( host ) )
                return false;
            if ( String.Compare( name, host, StringComparison.OrdinalIgnoreCase ) == 0 )
                return true;
            if ( name.StartsWith( "*." ) )
            {
                int dot = host.IndexOf( '.' );
                return dot > 0 && String.Compare( name.Substring( 2 ), host.Substring( dot + 1 ), StringComparison.OrdinalIgnoreCase ) == 0;
            }
            return false;
        }
    }
}
