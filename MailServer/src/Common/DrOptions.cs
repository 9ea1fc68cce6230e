namespace Common
{
    /// <summary>
    /// Direction codes (dr) of the archive: active energy 1/2, reactive 3/4.
    /// </summary>
    public static class DrOptions
    {
        public enum Dr { Received = 1, Delivered = 2 }
        public enum DrRp { Received = 3, Delivered = 4 }
    }
}
