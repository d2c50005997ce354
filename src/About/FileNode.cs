using System.ComponentModel;
using System.IO;

namespace About
{
    /// <summary>
    /// A file in the folder tree and the file list.
    /// </summary>
    public class FileNode : INotifyPropertyChanged
    {
        private bool isChecked;

        public FileNode(string fullPath)
        {
            FullPath = fullPath;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string FullPath { get; }

        /// <summary>
        /// The file or folder name; a drive, which has none, shows its path.
        /// </summary>
        public string Title
        {
            get
            {
                string name = Path.GetFileName(FullPath);
                return name.Length > 0 ? name : FullPath;
            }
        }

        /// <summary>
        /// Tells the bound check box when the code changes it.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return isChecked;
            }
            set
            {
                isChecked = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsChecked"));
            }
        }
    }
}
