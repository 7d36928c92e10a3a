using System;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;
namespace RenreVo
{
    public class FontConfig    //字体配置
    {
         public string  Name = "Arial";
         public float Size = 10f;
         public int R = 255;
         public int G = 0;
         public int B = 0;

         public bool  Bold=false;
         public bool  Italic = false;
         public bool  Underline =false;

        /// <summary>
        /// Not written to XML; it is built from the fields on each call.
        /// </summary>
        [XmlIgnore]
        public Font font
        {
            get
            {
                FontStyle fs = FontStyle.Regular;
                if (Bold)
                {
                    fs |= FontStyle.Bold;
                }
                if (Italic)
                {
                    fs |= FontStyle.Italic;
                }
                if (Underline)
                {
                    fs |= FontStyle.Underline;
                }
                Font tempfont = null;  //字体配置
                try
                {
                    // Falls back to Arial 12 regular if this name, style or size is rejected.
                    using (FontFamily family = new FontFamily(Name))
                        tempfont = new Font(family, Size, fs);
                }
                catch (Exception)
                {
                    tempfont = new Font("Arial", 12, FontStyle.Regular);  //配置异常时候用标准字体配置
                }

                // Each call makes a new Font, and no caller shown here disposes it.
                return tempfont;
            }
           
        }
    }
    /// <summary>
    /// 温度配置
    /// </summary>
    public class TemperatureConfig
    {
        public string DesText = "T";
        public FontConfig fc = new FontConfig();
    }
    /// <summary>
    /// 湿度配置
    /// </summary>
    public class HumidityConfig
    {
        public string DesText = "H";
        public FontConfig fc = new FontConfig();
    }

    /// <summary>
    /// 获取配置参数
    /// </summary>
    [Serializable]
    public class BaseConfig
    {
        
        public FormConfig fc = new FormConfig();      
        public MonitorConifg mc = new MonitorConifg();
        public TemperatureConfig tc = new TemperatureConfig();
        public HumidityConfig hc = new HumidityConfig();
        /// <summary>
        /// 当前配置文件信息，保存用的路径
        /// </summary>
        [NonSerialized]
        private string path;
        /// <summary>
        /// 保存数据
        /// </summary>
        public void Save()
        {
            // Save writes to the path given to Load, also for a config from the fallback.
            XmlSerializer xs = new XmlSerializer(this.GetType());

            // FileMode.Create overwrites the whole file.
            FileStream fs = new FileStream(path, FileMode.Create);

            xs.Serialize(fs, this);
            fs.Flush();
            fs.Close();
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="path">文件路径</param>
        /// <returns></returns>
        public static BaseConfig Load(string path)
        {
            // Any failure (missing file, bad XML, locked file) gives a default config bound to the
            // same path.
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(BaseConfig));

                // The stream is closed also when Deserialize throws.
                using (FileStream fs = new FileStream(path, FileMode.Open))
                {
                    BaseConfig item = xs.Deserialize(fs) as BaseConfig;

                    fs.Flush();
                    fs.Close();

                    item.path = path;

                    return item;
                }
            }
            catch (Exception)
            {
                // Defaults are returned, not written to disk until Save.
                BaseConfig item = new BaseConfig();
                item.path = path;
                return item;
            }

        }
    }
}
