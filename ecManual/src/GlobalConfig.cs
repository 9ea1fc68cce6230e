/*
 * Holds two global flags stored as XML in global.cfg and exposes them through a lazily loaded,
 * lock-guarded shared instance. The first Instance access reads the file; any read or deserialize
 * failure falls back to defaults with both flags false and writes them back through Save.
 * getConfPath uses the application base directory, or its parent when the base is a UTILS folder
 * with no config of its own. Reload drops the cached instance so the next access reads the file
 * again.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace ARM
{
    /// <summary>
    /// Класс реализует глобальные параметры. Хранятся в файле global.cfg.
    /// </summary>
    public class GlobalConfig
    {
        /// <summary>
        /// Текущая реализация системы реализована для соединения нескольких операторов
        /// </summary>
        public bool MultiUser;

        /// <summary>
        /// Вывод окна выбора базы данных при каждом запуске
        /// </summary>
        public bool UseDBSelect;

        /// <summary>
        /// Cached shared instance; it is null until the first Instance access and again after
        /// Reload.
        /// </summary>
        private static GlobalConfig instance;
        private static readonly object lockFlag = new object();

        /// <summary>
        /// текущий глобальный экземпляр
        /// </summary>
        [XmlIgnore]
        public static GlobalConfig Instance
        {
            get
            {
                lock (lockFlag)
                {
                    if (instance == null)
                    {
                        try
                        {
                            using (FileStream fs = new FileStream(getConfPath(), FileMode.Open, FileAccess.Read))
                            {
                                XmlSerializer xs = new XmlSerializer(typeof(GlobalConfig));
                                instance = (GlobalConfig)xs.Deserialize(fs);
                            }
                        }
                        catch
                        {
                            // A missing file and malformed XML both end here, so the defaults are
                            // written out and later starts read them back.
                            instance = new GlobalConfig();
                            instance.Save();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Обнулить залоченные в параметрах значения
        /// </summary>
        public static void Reload()
        {
            instance = null;
        }

        /// <summary>
        /// Write errors are swallowed, so a caller cannot tell whether the file was written;
        /// FileMode.Create replaces any existing file.
        /// </summary>
        public void Save()
        {
            try
            {
                using (FileStream fs = new FileStream(getConfPath(), FileMode.Create))
                {
                    XmlSerializer xs = new XmlSerializer(typeof(GlobalConfig));
                    xs.Serialize(fs, instance);
                }
            }
            catch
            {
                // ignored
            }
        }

        static string getConfPath()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "global.cfg");
            // Example: a base directory ending in Utils\ with no global.cfg inside resolves to
            // global.cfg in its parent folder; any exception keeps the base-directory path.
            try
            {
                //если это UTILS
                if (AppDomain.CurrentDomain.BaseDirectory.ToUpper().EndsWith(Path.DirectorySeparatorChar + "UTILS" + Path.DirectorySeparatorChar))
                    if (!File.Exists(path))
                        path = Path.Combine(Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)).FullName, "global.cfg");
            }
            catch { }
            return path;
        }

        /// <summary>
        /// Checks the same resolved path the loader uses, including the UTILS fallback.
        /// </summary>
        public static bool Exist()
        {
            return File.Exists(getConfPath());
        }
    }
}
