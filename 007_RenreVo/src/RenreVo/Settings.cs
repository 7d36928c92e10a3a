/*
 * Holds the application's settings as one XML-serializable object tree. BaseConfig owns the window
 * geometry, colour and splitter positions, the monitor polling settings (interval, unit and port),
 * and a label text plus font description for each of the temperature and humidity readings. Load
 * reads the tree from a file and always returns an object, falling back to defaults on any
 * failure, and it records the file path in a private field. Save writes the whole tree back to
 * that recorded path, so a config must come from Load before Save is called.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;

namespace RenreVo
{
    public class FormConfig
    {
        public int Left = 0;
        public int Top = 0;
        public int Width = 144;
        public int Height = 64;
        public bool IsTransparent = false;
        public int R = 0;
        public int G = 0;
        public int B = 0;
        public int XSplitter = 20;
        public int YSplitter = 50;
    }

    public class MonitorConifg
    {
        public int Interval = 2;
        public string Tempunit = "℉";
        public string Port = "COM1";
    }
    public class FontConfig
    {
        /// <summary>
        /// XmlIgnore keeps the Font object out of the file, so only Name, Size, the style flags and
        /// the colour fields persist. Each read builds a separate Font object. Example: with Bold
        /// and Underline set, the style is Regular|Bold|Underline, which equals Bold|Underline
        /// because Regular is zero.
        /// </summary>
        [XmlIgnore]
        public Font font
        {
            get
            {
                FontStyle style = FontStyle.Regular;
                if (Bold)
                    style |= FontStyle.Bold;
                if (Italic)
                    style |= FontStyle.Italic;
                if (Underline)
                    style |= FontStyle.Underline;
                Font tempfont = null;
                try
                {
                    // An unknown name, or a size or style that is rejected, falls back to Arial 12.
                    using (FontFamily family = new FontFamily(Name))
                        tempfont = new Font(family, Size, style);
                }
                catch (Exception)
                {
                    tempfont = new Font("Arial", 12f, FontStyle.Regular);
                }
                return tempfont;
            }
        }
        public string Name="Arial";
        public float Size=10;
        public int R = 255;
        public int G = 0;
        public int B = 0;
        public bool Bold = false;
        public bool Italic = false;
        public bool Underline = false;
    }
    public class TemperatureConfig
    {
        public string DesText = "T";
        public FontConfig fc = new FontConfig();
    }
    public class HumidityConfig
    {
        public string DesText = "H";
        public FontConfig fc = new FontConfig();
    }
    [Serializable]
    public class BaseConfig
    {
        public FormConfig fc = new FormConfig();
        public MonitorConifg mc = new MonitorConifg();
        public TemperatureConfig tc=new TemperatureConfig();
        public HumidityConfig hc=new HumidityConfig();
        /// <summary>
        /// The field is private, so XmlSerializer skips it whatever the attribute says. Load fills
        /// it from its argument, not from the file.
        /// </summary>
        [NonSerialized]
        private string path;
        public void Save()
        {
            XmlSerializer serializer = new XmlSerializer(this.GetType());
            // FileMode.Create truncates an existing file, so the whole tree replaces the previous
            // contents.
            FileStream fsSave = new FileStream(path, FileMode.Create);
            serializer.Serialize(fsSave, this);
            fsSave.Flush();
            fsSave.Close();
        }
        public static BaseConfig Load(string path)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(BaseConfig));
                using (FileStream fsSave = new FileStream(path, FileMode.Open))
                {
                    // A root that is not a BaseConfig gives null, which throws below and falls to
                    // the defaults. Malformed XML throws here, and the stream is closed all the same.
                    BaseConfig myparas = serializer.Deserialize(fsSave) as BaseConfig;
                    fsSave.Flush();
                    fsSave.Close();
                    myparas.path = path;
                    return myparas;
                }
            }
            catch (Exception)
            {
                BaseConfig myparas = new BaseConfig();
                myparas.path = path;
                return myparas;
            }
        }
    }
}
