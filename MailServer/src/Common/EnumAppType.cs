namespace Common
{
    /// <summary>
    /// Type of application mode
    /// </summary>
    public enum EnumAppType
    {
        /// <summary>
        /// Exe is 0 and is the default for an unset field.
        /// </summary>
        Exe,
        Service,
        TrayProcess = Exe
    }
}
