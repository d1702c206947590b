namespace IconDeveloper
{
    /// <summary>
    /// Shell folder ids passed to SHGetFolderPath.
    /// </summary>
    public enum CSIDL
    {
        CSIDL_COMMON_DOCUMENTS = 0x2E
    }
}
