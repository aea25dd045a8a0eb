/*
 * Keeps the program's settings (wave scale, user details and window bounds) as one shared Config
 * that is read from and written to an XML file. LoadConfigs builds this instance once, either from
 * the file or from defaults. Save writes it back to the path that the load recorded.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace MP3Recorder
{
    public class Config
    {
        
        /// <summary>
        /// This field is private, so XmlSerializer neither writes nor reads it, and LoadConfigs
        /// sets it again after every load.
        /// </summary>
        private string FileName; 
        private Config() {

            FileName = Application.StartupPath +  @"\Config.xml";
            WaveScale = 50;
            nID = "";
            sEmail = "user@mail.example";
            sName = "示例用户";
            sRegCode = "";
            bShowWave = true ;
            wwidth = 800;
            wheight = 480;
            // Centers the window on the first screen: a 1920-wide work area gives (1920-800)/2 =
            // 560.
            wleft = (Screen.AllScreens[0].WorkingArea.Width - wwidth)/2;
            wtop = (Screen.AllScreens[0].WorkingArea.Height - wheight)/2;
        }
        public int WaveScale { get; set; }
        public String sEmail { get; set; }
        public String sName { get; set; }
        public String sRegCode { get; set; }
        public String nID { get; set; }
        public Boolean bShowWave { get; set; }
        public int wleft { get; set; }
        public int wtop { get; set; }
        public int wwidth { get; set; }
        public int wheight { get; set; }
        static Config config = null;
        public static Config LoadConfigs(string _FileName) {
            // Later calls return the cached instance and ignore their argument.
            if (config != null) return config;
            if (!File.Exists(_FileName)) { 
                config = new Config(); 
                config.FileName = _FileName;
                return config;
            }
            XmlSerializer s = new XmlSerializer(typeof(Config));
            try
            {
                using (FileStream fs = File.Open(_FileName, FileMode.Open))
                {

                    config = s.Deserialize(fs) as Config;
                    config.FileName = _FileName;
                    return config;
                }
            } catch {
                // Any read or parse failure falls back to the defaults, and the next Save writes
                // those defaults over the file.
                config = new Config();
                config.FileName = _FileName;
                return config;
            }

      

        }
        public void Save() { 
            // File.Create replaces any existing file, so the whole XML document is written fresh.
            using(FileStream fs = File.Create(FileName)) {

                XmlSerializer s = new XmlSerializer(typeof(Config));
                s.Serialize(fs,this);
                fs.Close();
            }
           
        }
    }
}
