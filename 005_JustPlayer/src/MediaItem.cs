/*
 * Plain data holder describing one media entry by file name, duration, provider and file type;
 * each property reads and writes its backing field directly, with no validation or change
 * notification.
 */
namespace JustPlayer
{
    public class MediaItem
    {
        private string fileName;
        private int duration;
        private string provider;
        private string fileType;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public int Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        public string Provider
        {
            get { return provider; }
            set { provider = value; }
        }

        public string FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }


        /// <summary>
        /// Leaves the string properties null and Duration zero, so callers must set them afterward.
        /// </summary>
        public MediaItem()
        { }

        public MediaItem(string fileName, int duration,string provider,string fileType)
        {
            this.FileName = fileName;
            this.Duration = duration;
            this.Provider = provider;
            this.FileType = fileType;
        }
    }
}
