using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace About
{
    /// <summary>
    /// A folder in the folder tree; the root, marked IsComputer, lists this computer's drives.
    /// </summary>
    public sealed class FolderNode : FileNode
    {
        private List<FolderNode> subFolders;
        private List<FileNode> subFiles;

        public FolderNode() : base(string.Empty)
        {
        }

        public FolderNode(string fullPath) : base(fullPath)
        {
        }

        public bool IsComputer { get; set; }

        /// <summary>
        /// The folders below, read when first asked.
        /// </summary>
        public List<FolderNode> SubFolders
        {
            get
            {
                return subFolders ?? (subFolders = ReadNodes(() => IsComputer
                    ? DriveInfo.GetDrives().Where(drive => drive.IsReady).Select(drive => drive.Name)
                    : Directory.GetDirectories(FullPath), path => new FolderNode(path)));
            }
        }

        /// <summary>
        /// The files in the folder, read when first asked, so that the same nodes come back each time.
        /// </summary>
        public List<FileNode> SubFiles
        {
            get
            {
                return subFiles ?? (subFiles = ReadNodes(() => IsComputer
                    ? Enumerable.Empty<string>()
                    : Directory.GetFiles(FullPath), path => new FileNode(path)));
            }
        }

        /// <summary>
        /// A node for each path listed; a folder that can't be read has none.
        /// </summary>
        private static List<T> ReadNodes<T>(Func<IEnumerable<string>> list, Func<string, T> node)
        {
            try
            {
                return list().Select(node).ToList();
            }
            catch (Exception)
            {
                return new List<T>();
            }
        }
    }
}
