/*
 * Loads scheduled tasks from XML files in the configured scheduler folder and saves a task back to
 * such a file. taskLoad reloads the configuration, then deserializes each file in the folder as
 * DeParsingTaskInfo. It wraps each result with its file path in a new AbstractTask, hands it to
 * ARM.Program.dispatcher and logs each success or failure. taskSave serializes what the task's
 * AddSerializableInfo returns into a .sch file under the same folder.
 */
using System;
using System.Text;
using ARM;
using Common;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using ARM.Properties;

namespace MailServer.Dispatcher
{
    /// <summary>
    /// Класс загрузки задачи.
    /// </summary>
    public static class taskLoader
    {
        /// <summary>
        /// Загрузка тасков.
        /// </summary>
        public static void taskLoad()
        {
            // currFile starts empty, so if the outer catch fires before any file is opened it logs
            // an empty name.
            string currFile = "";
            try
            {
                Config.Reload();
                // A missing or empty folder loads nothing and logs nothing.
                if (Directory.Exists(Config.Instance.schedulerPath) && (Directory.GetFiles(Config.Instance.schedulerPath).Length != 0))
                {
                    foreach (string fileName in Directory.GetFiles(Config.Instance.schedulerPath))
                    {
                        // Each file has its own try, so a file that cannot be opened or does not
                        // deserialize is logged under its own name and the loop goes on to the
                        // next file.
                        try
                        {
                        using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open))
                        {
                            // currFile is set only after the stream has opened.
                            currFile = fileName;
                            XmlReaderSettings settings = new XmlReaderSettings();
                            XmlSerializer ser = new XmlSerializer(typeof(DeParsingTaskInfo));
                            XmlReader reader = XmlReader.Create(fs, settings);
                            DeParsingTaskInfo newTaskInfo = (DeParsingTaskInfo)ser.Deserialize(reader);
                            // The full file path goes into the task together with the deserialized
                            // info.
                            ARM.Program.dispatcher.AddTask(new AbstractTask(newTaskInfo, fileName));
                            WWErrors.ToConsole(1, 0, string.Format(CommonResource.logLoadTaskSucc, newTaskInfo.simpleName, fileName));
                        }
                        }
                        catch (Exception ex)
                        {
                            WWErrors.ToConsole(1, 0, string.Format(CommonResource.cError + CommonResource.logLoadTaskFail, fileName), ex);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A file that fails is logged inside the loop and loading goes on with the rest;
                // this catch covers other errors, and currFile names the last file touched.
                WWErrors.ToConsole(1, 0, string.Format(CommonResource.cError + CommonResource.logLoadTaskFail, currFile), e);
            }
        }

        /// <summary>
        /// Сохранение тасков.
        /// </summary>
        /// <param name="task">Информация о таске.</param>
        /// <param name="fileName">Имя файла.</param>
        public static void taskSave(AbstractTask task, string fileName)
        {
            try
            {
                if (!Directory.Exists(Config.Instance.schedulerPath))
                {
                    Directory.CreateDirectory(Config.Instance.schedulerPath);
                }
                if (Directory.Exists(Config.Instance.schedulerPath + fileName))
                {
                    Directory.Delete(Config.Instance.schedulerPath + fileName);
                }
                // FileMode.Create replaces a file of the same name. The path is the folder, a
                // backslash, the name and ".sch": folder C:\sched and name t1 give
                // C:\sched\t1.sch.
                using (FileStream fs = new FileStream(Config.Instance.schedulerPath + "\\" + fileName + ".sch", FileMode.Create))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(DeParsingTaskInfo));
                    XmlWriterSettings settings = new XmlWriterSettings();
                    // Code page 1251 is used for the bytes and is named in the XML declaration,
                    // and taskLoad's default reader settings take the encoding from that
                    // declaration.
                    settings.Encoding = Encoding.GetEncoding(1251);
                    XmlWriter writer = XmlWriter.Create(fs, settings);
                    ser.Serialize(writer, task.AddSerializableInfo());
                    // The writer is not disposed, so Flush is what pushes its buffered output into
                    // the stream before the stream closes.
                    writer.Flush();
                    fs.Close();
                }
            }
            catch (Exception e)
            {
                // Errors are only logged, and the caller gets no sign that the save failed.
                WWErrors.ToConsole(1, 0, CommonResource.cError + fileName, e);
            }
        }
    }
}
