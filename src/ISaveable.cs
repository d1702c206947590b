namespace IconDeveloper
{
    /// <summary>
    /// A window whose document can be saved; the main window's Save, Save As and Exit use it.
    /// </summary>
    public interface ISaveable
    {
        void Save();
        void SaveAs();
        bool Saved { get; }
        string FileName { get; }
    }
}
