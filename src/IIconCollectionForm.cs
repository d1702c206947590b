using System.Drawing.IconLib;

namespace IconDeveloper
{
    /// <summary>
    /// A window holding icons whose image formats the main window's Add menu works on.
    /// </summary>
    public interface IIconCollectionForm
    {
        void NewIconFormat(int width, int height, int bit);
        void RemoveImage();
        void ExportImage();
        void AddImage();
        void Add(SingleIcon singleIcon);
        string IconCollectionName { get; }
        IconCollectionManager IconCollectionManager { get; }
    }
}
