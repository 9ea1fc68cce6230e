namespace Common
{
    /// <summary>
    /// Secure options of a mail transport beyond MailKit's SecureSocketOptions (0-4): OAuth2 logins.
    /// </summary>
    public enum SecureMailOptions
    {
        SocketOptionsAutoDetectWithOAuth2Google = 5,
        SocketOptionsAutoDetectWithOAuth2Microsoft365 = 6
    }
}
