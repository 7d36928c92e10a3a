// Stand-in for the outside JElements player library (not part of the product; no package serves it).
// Only the members JustPlayer's play window calls. A plain player: PlayListElement reads a JustPlayer
// playlist (Playlist/MediaItem with fileName, type, duration) and shows each file from MediaPath in turn,
// a picture for its duration in seconds, a video to its end, and logs each item to LogPath when saveLog
// is set; it draws no entry effect and does not roll subtitles. CaptureElement has no capture device and
// JClock draws no clock face.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xml.Linq;

namespace JElements
{
    public class PlayListElement : ContentControl
    {
        public string MediaPath { get; set; }
        public string LogPath { get; set; }
        public bool saveLog;
        public int RollingSpeed { get; set; }

        List<XElement> items = new List<XElement>();
        int index = -1;
        readonly DispatcherTimer timer = new DispatcherTimer();

        public PlayListElement()
        {
            timer.Tick += delegate { Next(); };
        }

        public void Open(string playlistPath)
        {
            Stop();
            items = XDocument.Load(playlistPath).Root.Elements("MediaItem").ToList();
        }

        /// <summary>Plays the open list from its first item.</summary>
        public void Play()
        {
            Stop();
            Next();
        }

        public void Stop()
        {
            timer.Stop();
            index = -1;
            Content = null;
        }

        public void Paulse()
        {
            timer.Stop();
            MediaElement media = Content as MediaElement;
            if (media != null) media.Pause();
        }

        public void Resume()
        {
            if (index < 0) return;
            MediaElement media = Content as MediaElement;
            if (media != null) media.Play();
            else timer.Start();
        }

        void Next()
        {
            timer.Stop();
            if (items.Count == 0) return;
            index = (index + 1) % items.Count;
            XElement item = items[index];
            string file = MediaPath + "\\" + (string)item.Attribute("fileName");
            int duration;
            int.TryParse((string)item.Attribute("duration"), out duration);
            timer.Interval = TimeSpan.FromSeconds(Math.Max(duration, 1));
            if (((string)item.Attribute("type") ?? "").ToLower() == "video")
            {
                MediaElement media = new MediaElement { LoadedBehavior = MediaState.Manual, Source = new Uri(file) };
                media.MediaEnded += delegate { Next(); };
                // A video that can't be played is skipped after a second.
                media.MediaFailed += delegate { timer.Start(); };
                Content = media;
                media.Play();
            }
            else
            {
                Content = File.Exists(file) ? new Image { Source = new BitmapImage(new Uri(file)) } : null;
                timer.Start();
            }
            if (saveLog && !string.IsNullOrEmpty(LogPath))
            {
                File.AppendAllText(LogPath + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".log",
                    DateTime.Now.ToString("HH:mm:ss") + " " + file + Environment.NewLine);
            }
        }
    }

    /// <summary>Live video from a capture device; the stand-in has no device and shows nothing.</summary>
    public class CaptureElement : Control
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    /// <summary>The analogue clock of the play window; the stand-in draws nothing.</summary>
    public class JClock : Control
    {
    }
}
