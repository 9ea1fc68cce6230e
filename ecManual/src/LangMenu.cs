/*
 * Builds language submenus with uk, en and ru items under a given root for one of three scopes:
 * database language, this module's language, or the language of all modules' config files. Each
 * item's Tag holds its ISO code, and an item is checked when that code equals the scope's current
 * language. Clicks are routed by scope. A module click switches the language and calls the
 * constructor's callback, then rebuilds the module menu. A database click runs a per-language SQL
 * script after the user confirms. An all-modules click does the module switch and then rewrites
 * activeLanguage in the .cfg files. Handlers rebuild menus through roots stored by CreateLangMenu,
 * so each scope's menu must be created before its items are clicked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Linq;

namespace ARM
{
    public class LangMenu
    {
        public enum LangType { DataBase, Module, AllModules }

        /// <summary>
        /// Roots remembered per scope so click handlers can rebuild the same menu; each stays null
        /// until CreateLangMenu runs for its scope.
        /// </summary>
        ToolStripMenuItem dbRoot;
        ToolStripMenuItem appRoot;
        ToolStripMenuItem allRoot;
        /// <summary>
        /// Callback invoked after the module language has been switched.
        /// </summary>
        Action setLandFunc;
        public LangMenu(Action setLang)
        {
            setLandFunc = setLang;
        }

        private ToolStripMenuItem CreateItem(string text, string tag, string currLang, LangType type)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text) { Tag = tag };

            // For AllModules currLang is empty, so no item is checked and the Checked guard in
            // mnLangClick never skips those clicks.
            item.Checked = (currLang == tag);

            switch (type)
            {
                case LangType.DataBase:
                    item.Click += new EventHandler(mnDBLangClick);
                    break;
                case LangType.Module:
                    item.Click += new EventHandler(mnLangClick);
                    break;
                case LangType.AllModules:
                    item.Click += new EventHandler(mnAllLangClick);
                    break;
            }

            return item;

        }

        public void CreateLangMenu(ToolStripMenuItem root, LangType type)
        {
            switch (type)
            {
                case LangType.DataBase:
                    dbRoot = root;
                    break;
                case LangType.Module:
                    appRoot = root;
                    break;
                case LangType.AllModules:
                    allRoot = root;
                    break;
            }

            // Clearing first lets a rebuild after a click replace the items instead of appending a
            // second set.
            root.DropDownItems.Clear();
            // Every listed scope overwrites this default, so "ru" survives only for an enum value
            // outside the three cases.
            string currLang = "ru";
            switch (type)
            {
                case LangType.DataBase:
                    currLang = MainVar.localDM.GetParamStr("DB_LANG");
                    break;
                case LangType.Module:
                    currLang = Config.Instance.activeLanguage;
                    break;
                case LangType.AllModules:
                    currLang = string.Empty;
                    break;
            }

            root.DropDownItems.Add(CreateItem(ARM.Properties.CommonResource.mnUkLang, "uk", currLang, type));
            root.DropDownItems.Add(CreateItem(ARM.Properties.CommonResource.mnEnLang, "en", currLang, type));
            root.DropDownItems.Add(CreateItem(ARM.Properties.CommonResource.mnRuLang, "ru", currLang, type));
        }

        private void mnLangClick(object sender, EventArgs e)
        {
            // Clicking the already active language does nothing.
            if ((sender as ToolStripMenuItem).Checked)
                return;

            string lang = (sender as ToolStripMenuItem).Tag.ToString();
            ILanguageTemplate languege = Languages.List.Find(element => element.ISOCode == lang);
            // An ISO code missing from Languages.List falls back to English in both the config and
            // the loaded language.
            if (languege == null)
            {
                Config.Instance.activeLanguage = "en";
                languege = Languages.List.Find(element => element.ISOCode == "en");
            }
            else
                Config.Instance.activeLanguage = lang;

            MainVar.SetLanguage(languege);
            setLandFunc();
            
            // Rebuilding moves the checkmark to the new language; this relies on appRoot having
            // been set by an earlier Module CreateLangMenu call.
            CreateLangMenu(appRoot, LangType.Module);
        }

        private void mnDBLangClick(object sender, EventArgs e)
        {
            if ((sender as ToolStripMenuItem).Checked)
                return;

            string lang = (sender as ToolStripMenuItem).Tag.ToString();
            // The script folder is relative to the working directory, and the menu is rebuilt only
            // on success, so a declined or failed change keeps the old checkmark.
            if (SetDataBaseLanguage(lang, @".\DataBase\Update\", (sender as ToolStripMenuItem).Text))
                CreateLangMenu(dbRoot, LangType.DataBase);
        }

        /// <summary>
        /// Returns false without running anything when there is no local DM, when the script file
        /// is missing, or when the user does not confirm (No is the default button); any exception
        /// also returns false.
        /// </summary>
        private bool SetDataBaseLanguage(string dbLang, string scriptPath, string descr)
        {
            if (MainVar.localDM == null)
                return false;

            try
            {
                // For example, dbLang "en" gives .\DataBase\Update\dblang_en.sql.
                string scriptName = scriptPath + "dblang_" + dbLang + ".sql";
                if (!File.Exists(scriptName))
                    return false;

                string currLang = MainVar.localDM.GetParamStr("DB_LANG");
                if (MessageBox.Show(string.Format(ARM.Properties.CommonResource.wQLang, descr), ARM.Properties.CommonResource.wSetLang, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return false;

                if (MainVar.cDB_TYPE == "PG")
                {
                    // For PG the whole Windows-1251 file is sent as a single command.
                    string script = File.ReadAllText(scriptName, Encoding.GetEncoding(1251));
                    return MainVar.localDM.ExecCommand(script);
                }
                else
                {
                    // For other database types, statements are built up by appending lines as they
                    // are and are executed each time a line ends with ';'.
                    StreamReader SR = new StreamReader(scriptName, Encoding.GetEncoding(1251));
                    string SQL = "";
                    while (!SR.EndOfStream)
                    {
                        string line = SR.ReadLine();

                        if (line == null)
                            break;
                        // Skipping blank lines also keeps the last-character check below from
                        // indexing an empty string.
                        if (line == null || line.Trim().Length == 0)
                            continue;

                        // Only a ';' that is the very last character ends a statement, so a line
                        // like "x; " with trailing spaces does not.
                        bool newSql = line[line.Length - 1] == ';';
                        SQL = SQL + line;
                        if (newSql)
                        {
                            // For ORA, trailing spaces and semicolons are removed before
                            // execution; other types send the text as accumulated.
                            if (MainVar.cDB_TYPE == "ORA")
                                SQL = SQL.TrimEnd(new char[] { ' ', ';' });
                            // Stops at the first failing statement and leaves the rest of the
                            // script unrun.
                            if (!MainVar.localDM.ExecCommand(SQL))
                                return false;
                            SQL = "";
                        }
                        // Lets the UI process messages between lines of a long script.
                        Application.DoEvents();
                    }
                    // Text after the last terminating ';' is never executed.
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        private void mnAllLangClick(object sender, EventArgs e)
        {
            // Declining here changes neither this module nor any config file.
            if (MessageBox.Show(ARM.Properties.CommonResource.wQLangAll, ARM.Properties.CommonResource.wSetLangAll, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            string lang = (sender as ToolStripMenuItem).Tag.ToString();
            // Applies the language to this module through the same path as a module-scope click.
            mnLangClick(sender, e);
            try
            {
                // Collects the .cfg files in the config directory, searching only the top level in
                // multi-user mode and all subdirectories otherwise, and skips Conf.cfg. A failure
                // on one file is ignored and the loop moves to the next file, and a failure while
                // listing the files is ignored as well.
                Directory.GetFiles(Path.GetDirectoryName(MainVar.GetConfPath(null)), "*.cfg", GlobalConfig.Instance.MultiUser ? SearchOption.TopDirectoryOnly : SearchOption.AllDirectories).Where(f=>Path.GetFileName(f)!="Conf.cfg").ToList().ForEach(f =>
                {
                    try
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(f);
                        XmlNodeList nl = doc.GetElementsByTagName("activeLanguage");
                        // Files without an activeLanguage element are left unchanged; when there
                        // are several, only the first is rewritten.
                        if (nl.Count > 0)
                        {
                            nl.Cast<XmlNode>().First().InnerText = lang;
                            doc.Save(f);
                        }
                    }
                    catch { }
                });
            }
            catch { }
        }
    }
}
