using System.Collections.Generic;
using System.IO;

/// <summary>
/// Various file helper methods
/// </summary>
public static class FileSearch
{
    /// <summary>
    /// Get files in a directory with a specified set of search patterns
    /// </summary>
    public static IEnumerable<string> FindFiles(string path, IEnumerable<string> allowedExtensions)
    {
        // Results from every pattern are appended, so a file matched by two patterns appears
        // twice.
        var filesList = new List<string>();

        foreach (var allowedExt in allowedExtensions)
        {
            // A pattern or path that Directory.GetFiles rejects is skipped, and the other patterns
            // still run.
            try
            {  
                filesList.AddRange(Directory.GetFiles(path, allowedExt));
            }
            catch  {}
        }

        return filesList;
    }
}
