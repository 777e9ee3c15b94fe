using System;
using System.IO;
using System.Xml.Serialization;

namespace DBBackupApp.Class
{
    public class SaveDataXML
    {
        /// <summary>
        /// Save Data Type: Server and Agent App
        /// </summary>
        /// <param name="obj">Object to Serialize</param>
        /// <param name="filename">XML filename</param>
        public static void SaveData(object obj, string filename)
        {
            string dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Ask4DBBackup";
            if (!Directory.Exists(dir))
            {
                // Try to create the directory.
                Directory.CreateDirectory(dir);
            }

            string path = System.IO.Path.Combine(dir, filename);

            // Uses the runtime type of obj, so a null obj throws here before the file is opened.
            XmlSerializer xsSubmit = new XmlSerializer(obj.GetType());

            // An existing file with this name is overwritten, not appended to.
            using (TextWriter twsubmit = new StreamWriter(path))
                xsSubmit.Serialize(twsubmit, obj);

        }


    }
}
