namespace ARM.Common
{
    /// <summary>
    /// Member names must match the imlSort image keys, because the image is looked up by
    /// value.ToString().
    /// </summary>
    public enum TreeSortOrder : int
    {
        Alphabet = 0,
        Number
    }
}
