using System.Drawing;

namespace JustPlayer.Properties
{
    /// <summary>
    /// The default thumbnails WinMain saves into the media folder for videos and other (flash) media:
    /// blank 80x60 placeholders, the size of the thumbnails the gallery makes.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap videoDefault
        {
            get { return new Bitmap(80, 60); }
        }

        internal static Bitmap swfDefault
        {
            get { return new Bitmap(80, 60); }
        }
    }
}
