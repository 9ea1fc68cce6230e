/*
 * Mail connection security modes: none, auto, SSL on connect, or STARTTLS variants.
 */
namespace ARM
{
    public enum eMailSecure
    {
        None,
        Auto,
        SslOnConnect,
        StartTls,
        StartTlsWhenAvailable,
    }
}
