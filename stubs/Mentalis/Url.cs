// A small stand-in replacement for the Url helper that SSLWebConn.cs uses alongside the
// Mentalis.org Security Library, written from its callers. It is not the original helper:
// it reads the URL with System.Uri.
using System;

/// <summary>
/// Host and port of a URL.
/// </summary>
public sealed class Url
{
    private Uri m_uri;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="url">Absolute URL</param>
    public Url( string url )
    {
        m_uri = new Uri( url );
    }

    /// <summary>
    /// Host name
    /// </summary>
    public string Host
    {
        get { return m_uri.Host; }
    }

    /// <summary>
    /// Port, or the protocol's default port (443 for https)
    /// </summary>
    public int Port
    {
        get { return m_uri.Port; }
    }
}
