using System.Windows.Forms;

namespace pink.main
{
    /// <summary>
    /// Called when the search finds the item
    /// </summary>
    /// <param name="item">The full path of the item found</param>
    public delegate void OnItemFound(string item);

    /// <summary>
    /// Called when the search finds a file
    /// </summary>
    /// <param name="file">The full path of the file found</param>
    public delegate void OnProcessFile(string file);

    /// <summary>
    /// Called when the search finds a directory
    /// </summary>
    /// <param name="directory">The full path of the directory found</param>
    public delegate void OnProcessDirectory(string directory);
}
