namespace IconDeveloper
{
    /// <summary>
    /// Opens a file chosen from the Recent submenu.
    /// </summary>
    public interface IMRUClient
    {
        void OpenMRUFile(string fileName);
    }
}
