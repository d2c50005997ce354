/*
 * Builds FolderNode trees over a temporary folder and checks the subfolders and files it lists,
 * that repeated reads return the same FileNode objects, and that checking a file raises a change
 * notification. A folder that does not exist yields empty lists instead of an error, and a
 * computer node lists folders but no files.
 */
using System.IO;
using About;
using Xunit;

public class FolderTreeTests
{
    [Fact]
    public void AFolderListsItsSubfoldersAndFilesAndOneThatCannotBeReadListsNone()
    {
        string folder = TestFiles.NewFolder();
        Directory.CreateDirectory(Path.Combine(folder, "2024"));
        File.WriteAllText(Path.Combine(folder, "scan.tif"), string.Empty);
        FolderNode node = new FolderNode(folder);

        Assert.Equal("2024", Assert.Single(node.SubFolders).Title);
        FileNode file = Assert.Single(node.SubFiles);
        Assert.Equal("scan.tif", file.Title);
        Assert.Equal(Path.Combine(folder, "scan.tif"), file.FullPath);
        // The same nodes come back, so that the file list finds the ones it holds.
        Assert.Same(file, node.SubFiles[0]);
        Assert.PropertyChanged(file, "IsChecked", () => file.IsChecked = true);

        // The path is never created, so both lists must come back empty rather than throw.
        FolderNode missing = new FolderNode(Path.Combine(folder, "gone"));
        Assert.Empty(missing.SubFolders);
        Assert.Empty(missing.SubFiles);

        // A computer node has no path, so it lists at least one folder but never any files.
        FolderNode computer = new FolderNode { IsComputer = true };
        Assert.NotEmpty(computer.SubFolders);
        Assert.Empty(computer.SubFiles);
    }
}
