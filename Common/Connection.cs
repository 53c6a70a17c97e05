namespace Common
{
    /// <summary>
    /// Connection state; senders wait while InternetConnection is false.
    /// </summary>
    public static class Connection
    {
        public static bool InternetConnection { get; set; } = true;
    }
}
