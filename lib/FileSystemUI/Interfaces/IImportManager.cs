using System.Collections.Generic;
using FileSystemUI.ViewModels;

namespace FileSystemUI.Interfaces
{
    /// <summary>
    /// A cloud drive as the dialog shows it: the top folders, whose children the provider loads
    /// as folders are selected or expanded.
    /// </summary>
    public interface IImportManager
    {
        List<FileSystemFolderViewModel> GetFullDriveHierarchy();
    }
}
