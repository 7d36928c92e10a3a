using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;

namespace JustPlayer
{
    /// <summary>
    /// What a file picker shows: the folder at Path, its subfolders then its files as full paths, and
    /// the size the list draws their icons at (the picker's slider). A new Path clears the picker's
    /// icon cache.
    /// </summary>
    public class FolderModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        readonly Action clearCache;
        string path;
        List<string> items = new List<string>();
        double iconSize = 64;

        protected FolderModel(Action clearCache)
        {
            this.clearCache = clearCache;
        }

        public string Path
        {
            get { return path; }
            set
            {
                path = value;
                clearCache();
                items = new List<string>();
                // A folder that can't be read shows empty.
                try
                {
                    items.AddRange(Directory.GetDirectories(value));
                    items.AddRange(Directory.GetFiles(value));
                }
                catch (Exception) { }
                OnPropertyChanged("Path");
                OnPropertyChanged("Items");
            }
        }

        public List<string> Items
        {
            get { return items; }
        }

        public double IconSize
        {
            get { return iconSize; }
            set
            {
                iconSize = value;
                OnPropertyChanged("IconSize");
            }
        }

        void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }

    /// <summary>The folder and files GLFolderFilesSelector shows, to add media to the library.</summary>
    public class Model : FolderModel
    {
        public Model(GLFolderFilesSelector window)
            : base(window.ClearCache)
        {
        }
    }

    /// <summary>The folder and files GLFilesSelect shows, to pick the presentation to play.</summary>
    public class ModelFile : FolderModel
    {
        public ModelFile(GLFilesSelect window)
            : base(window.ClearCache)
        {
        }
    }
}
