/*
 * Updates the installed program files from the database when it publishes a version newer than the
 * local version file. Check gates on the check period, the version comparison, the update server
 * and the queue table, then asks the user. It starts a worker thread and blocks on a modal
 * progress form. The worker queues requests in t_update_b for files whose SHA1 differs, polls for
 * rows the server has filled with hex data, and stores them in the temp folder. It then copies
 * them over the program folder. updateFiles and isDoUp are static state passed from the download
 * stage to the replace stage.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Globalization;
using System.Threading;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;


namespace ARM
{
	public class Updater
	{
		#region Параметры модуля обновления
		/// <summary>
		/// Minimum gap between checks, measured from the version file's last access time.
		/// </summary>
		private static readonly TimeSpan checkPeriod = new TimeSpan(0, 0, 0, 1);
		private static readonly ecLogger logger;
		/// <summary>
		/// The byte value is written to the u_type column; only Update is used here.
		/// </summary>
		public enum CopyMode { Update, New, Delete };
		private static readonly String ecPath;
		private static readonly String versionPath;
		private static readonly String tempPath;
		private static readonly DM dm;

		/// <summary>
		/// Maps each downloaded temp path to its destination in ecPath. It is cleared at the start
		/// of every download.
		/// </summary>
		private static readonly Hashtable updateFiles;
		private static Version selfVerion, serverVerion;
		private static readonly ProgressForm _progressForm;
		/// <summary>
		/// fileProcent is each t_update row's share of the progress. For example, 7 rows give 100 /
		/// 7 = 14, so the running total ends at 98.
		/// </summary>
		private static int fileProcent, totalProcent;

		#endregion
		/// <summary>
		/// True only when every requested file arrived, or none was needed. Only then does
		/// ReplaceOldFiles write the server version to the version file.
		/// </summary>
		private static bool isDoUp = false;

		static Updater()
		{
			logger = new ecLogger(".updater");
			dm = MainVar.localDM;
			ecPath = Path.GetDirectoryName(Application.ExecutablePath) + Path.DirectorySeparatorChar;
			if (ecPath.EndsWith("Utils" + Path.DirectorySeparatorChar))
			{
				// For a program started from a Utils subfolder, "Utils" plus the separator (6
				// characters) is stripped. For example, "C:\App\Utils\" becomes "C:\App\".
				ecPath = ecPath.Remove(ecPath.Length - 6, 6);
			}
			versionPath = ecPath + "version";
			tempPath = Path.GetTempPath() + Path.DirectorySeparatorChar + @"EnergoCenterUpdate" + Path.DirectorySeparatorChar;
			updateFiles = new Hashtable();
			_progressForm = new ProgressForm(Properties.CommonResource.mECUpdate);
			logger.WinPtr = _progressForm.Handle;
		}

		public static void Check()
		{
			logger.ToLog(Properties.CommonResource.logCheckUpdates);
			try
			{
				// The conditions short-circuit left to right, so the database is queried only
				// after the version file gate. ExistNewVersion must also run before the prompt,
				// because it sets both versions shown there.
				if (!TimeToCheck() || !ExistNewVersion() || !MainVar.UpServerWorking() || !isTableExist()) return;
				if (MessageBox.Show(string.Format(Properties.CommonResource.mUpdateAvailable, selfVerion, serverVerion),
					Properties.CommonResource.mECUpdate, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
				// The worker starts before ShowDialog, which blocks this thread until the progress
				// form closes.
				Thread th = new Thread(UpdateInThread);
				th.Start();
				_progressForm.ShowDialog();
			}
			catch (Exception ex)
			{
				logger.ToLog(Properties.CommonResource.logUpdateError + " " + ex);
			}
			finally
			{
				logger.ToLog(Properties.CommonResource.logCheckUpdatesFinished);
			}
		}

		private static void UpdateInThread()
		{
			try
			{
				// The language is set on the worker thread so resource strings logged from here
				// use the configured language.
				MainVar.SetLanguage(Config.Instance.activeLanguage);
				Thread.Sleep(500);
				if (!DownloadFilesToTempFolder()) return;

				if (!ReplaceOldFiles(isDoUp)) return;

				logger.ToLog(Properties.CommonResource.logUpdateComplete);
			}
			catch (Exception ex)
			{
				logger.ToLog(Properties.CommonResource.logUpdateError + " " + ex);
			}
			finally
			{
				// Runs even after a failure, so progress always reaches 100.
				logger.ReportProgress(100);
			}
		}

		/// <summary>
		/// Stops at the first destination that cannot be cleared. Files already copied stay
		/// replaced, and the version file is not written. File.Copy does not overwrite, so it
		/// depends on TryDeleteFile having freed the path.
		/// </summary>
		private static bool ReplaceOldFiles(bool isDoUp)
		{
			logger.ToLog(Properties.CommonResource.logOldFilesReplace);
			foreach (var item in updateFiles.Keys)
			{
				var copyTo = (string)updateFiles[item];
				if (!TryDeleteFile(copyTo))
				{
					logger.ToLog(string.Format(Properties.CommonResource.logNoFileReplace, copyTo));
					return false;
				}

				File.Copy((string)item, copyTo);
				string partVersionInfo = "";
				try
				{
					// The version suffix in the log is optional; files without version info log
					// without it.
					var vInfo = FileVersionInfo.GetVersionInfo((string)item);
					if (vInfo.FileVersion != null)
					{
						partVersionInfo = string.Format(" ({0})", vInfo.FileVersion);
					}
				}
				catch
				{
				}
				logger.ToLog(string.Format("Файл {0}{1} переміщено в папку ЕнергоЦентр", copyTo, partVersionInfo));
			}
			// Файлы успешно скопированы
			if (isDoUp)
			{
				File.WriteAllText(versionPath, serverVerion.ToString());
			}
			return true;
		}

		private static string SqlStr(string value)
		{
			// Doubles single quotes for SQL literals: "a'b" becomes "a''b".
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Returns false only on an exception. Missing files still return true but leave isDoUp
		/// false. max(u_id) giving int.MinValue means no earlier request exists, so a new one
		/// starts with id 1. Otherwise the existing request is reused after its u_mode -1 rows are
		/// removed and its mode 10 rows are set to 1.
		/// </summary>
		private static bool DownloadFilesToTempFolder()
		{
			updateFiles.Clear();
			List<string> filesList = new List<string>();
			try
			{
				logger.ToLog(Properties.CommonResource.logUpdateStart);
				int rq_id = dm.GetNumberNE("select max(u_id) from t_update_b where u_type = {0}", (byte)CopyMode.Update);

				if (rq_id == int.MinValue)
				{
					logger.ToLog("Попередніх запитів на оновлення в базі не знайдено");
					rq_id = 1;
					var upDt = dm.ExecQryNE("select * from t_update");
					logger.ToLog(string.Format("В довіднику знайдено {0} модулів для оновлення", upDt.Rows.Count));
					fileProcent = upDt.Rows.Count == 0 ? 100 : 100 / upDt.Rows.Count;
					totalProcent = 0;
					foreach (DataRow dataRow in upDt.Rows)
					{
						totalProcent += fileProcent;
						var u_path = (string)dataRow["path"];
						var u_sha1 = (string)dataRow["sha1"];
						var u_mode = Convert.ToInt32(dataRow["update_mode"]);
						var upPathOnDisk = Path.Combine(ecPath, u_path);
						// Rows with update_mode 0 only refresh files already present. Other modes
						// also request files missing locally, because GetSha1 then returns an
						// empty string.
						if (u_mode == 0 && !File.Exists(upPathOnDisk))
						{
							logger.ToLog(string.Format(Properties.CommonResource.logUpdateFileNotFound, u_path));
							continue;
						}
						if (GetSha1(upPathOnDisk) != u_sha1)
						{
							logger.ToLog(Properties.CommonResource.logNeedUpdate + ": " + u_path, totalProcent);
							// A row with u_mode 0 is a pending request. The polling loop below
							// waits for the same path with u_mode 1.
							dm.ExecCommandNE("insert into t_update_b(u_id, u_path, u_mode, u_type) values({0}, '{1}', 0, {2}) ", rq_id, SqlStr(u_path), (byte)CopyMode.Update);
							if (!filesList.Contains(u_path))
							{
								filesList.Add(u_path);
							}
						}
						else
						{
							logger.ToLog(string.Format("Контрольна сума локального файлу {0} співпала з базою, оновлення не потрібне", u_path));
						}
					}
				}
				else
				{
					logger.ToLog("В базі знайдено попередні запити на оновлення");
					dm.ExecCommandNE("delete from t_update_b where u_mode = -1 and u_id = {0}", rq_id);
					dm.ExecCommandNE("update t_update_b set u_date = {0} where u_id = {1}", MainVar.DateToDateFormat(DateTime.Now), rq_id);
					dm.ExecCommandNE("update t_update_b set u_mode = 1 where u_id = {1} and u_mode = 10", MainVar.DateToDateFormat(DateTime.Now), rq_id);

					var upDt = dm.ExecQryNE("select * from t_update");
					logger.ToLog(string.Format("В довіднику знайдено {0} модулів для оновлення", upDt.Rows.Count));
					fileProcent = upDt.Rows.Count == 0 ? 100 : 100 / upDt.Rows.Count;
					totalProcent = 0;
					foreach (DataRow dataRow in upDt.Rows)
					{
						totalProcent += fileProcent;
						var u_path = (string) dataRow["path"];
						var u_sha1 = (string) dataRow["sha1"];
						var u_mode = Convert.ToInt32(dataRow["update_mode"]);
						var upPathOnDisk = Path.Combine(ecPath, u_path);
						if (u_mode == 0 && !File.Exists(upPathOnDisk))
						{
							logger.ToLog(string.Format(Properties.CommonResource.logUpdateFileNotFound, u_path));
							continue;
						}
						if (GetSha1(upPathOnDisk) != u_sha1)
						{
							logger.ToLog(Properties.CommonResource.logNeedUpdate + ": " + u_path, totalProcent);
							// The not-exists guard keeps a reused request from getting duplicate
							// rows for one path. MainVar.OraDual fills the {3} slot after the
							// select list.
							dm.ExecCommandNE(
								"insert into t_update_b (u_id, u_path, u_mode, u_type) " +
								"select {0}, '{1}', 0, {2} {3} " +
								"where not exists (select 1 from t_update_b where u_id={0} and u_path='{1}')", 
								rq_id, SqlStr(u_path), (byte)CopyMode.Update, MainVar.OraDual);
							if (!filesList.Contains(u_path))
							{
								filesList.Add(u_path);
							}
						}
						else
						{
							logger.ToLog(string.Format("Контрольна сума локального файлу {0} співпала з базою, оновлення не потрібне", u_path));
						}
					}
				}

				if (filesList.Count == 0)
				{
					logger.ToLog(Properties.CommonResource.mNoResults);
					isDoUp = true; // в БД нет файлов для обновления
					return true;
				}
				logger.ToLog("Надіслано запит на оновлення " + filesList.Count + " файлів");
				// At most 12 passes with 15 seconds between them, about three minutes of waiting.
				int tryCounter = 12; //нечего сильно доставать сервер
				while (tryCounter > 0)
				{
					if (tryCounter == 12)
					{
						logger.ToLog(Properties.CommonResource.lbMessage);
					}
					tryCounter--;
					// Walking backwards keeps RemoveAt(i) from skipping the next entry.
					for (int i = filesList.Count - 1; i >= 0; i--)
					{
						var fileName = filesList[i];
						var fs = dm.ExecQryNE("select * from t_update_b where u_id = {0} and u_mode = 1 and u_path = '{1}' ", rq_id, SqlStr(fileName));
						if (fs.Rows.Count == 0) continue;
						var fulFN = tempPath + fileName + ".zip";
						var dir = Path.GetDirectoryName(fulFN);
						if (!Directory.Exists(dir))
						{
							Directory.CreateDirectory(dir);
						}
						// In zip mode the archive is written next to the target name, then
						// unpacked into the same folder, which also deletes the archive.
						var gotLength = Blob2File(fileName, MainVar.UseZipUpdate ? fulFN : tempPath + fileName, rq_id, true);
						if (gotLength == -1)
						{
							logger.ToLog(string.Format(Properties.CommonResource.logFileLoadError, fileName));
							continue;
						}
						if (MainVar.UseZipUpdate)
						{
							logger.ToLog("Розпаковка файла: " + fulFN);
							UnzipArchive(fulFN, string.Empty);
						}

						// Keys stay unique because filesList holds each path once, and each path
						// is removed once fetched.
						updateFiles.Add(tempPath + fileName, ecPath + fileName);
						filesList.RemoveAt(i);
						logger.ToLog(Properties.CommonResource.logLoadComlete + ": " + fileName);
					}
					if (filesList.Count == 0) break;
					Thread.Sleep(1000*15);
				}
				if (filesList.Count > 0)
				{
					logger.ToLog(Properties.CommonResource.logNotFoundFiles);
					isDoUp = false;
					foreach (var fileName in filesList)
					{
						logger.ToLog(Properties.CommonResource.logFileLoadErr + ": " + fileName);
					}
				}
				else
				{
					isDoUp = true; // номер доступной версии теперь верный
				}
				logger.ToLog(Properties.CommonResource.logLoadComlete);
			}
			catch (Exception ex)
			{
				logger.ToLog(Properties.CommonResource.logFileLoadErr, ex);
				isDoUp = false; // номер доступной версии теперь неверный
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the number of bytes written, or -1 if writing fails. When overide is false and
		/// the file already exists, it returns that file's length without querying. Errors from the
		/// query or the hex parsing are not caught here.
		/// </summary>
		private static long Blob2File(string path, string tPath, int id, bool overide)
		{
			if (File.Exists(tPath) && !overide)
			{
				return new FileInfo(tPath).Length;
			}
			var binData = HexToBytes((string) dm.GetString(
				"select u_text from t_update_b where u_id = {0} and u_mode = 1 and u_path = '{1}'", id, SqlStr(path)));
			var len = binData.Length;
			try
			{
				var mode = overide ? FileMode.Create : FileMode.CreateNew;
				var fs = new FileStream(tPath,
					mode, FileAccess.Write,
					FileShare.Write);
				fs.Write(binData, 0, len);
				fs.Close();
			}
			catch (Exception ex)
			{
				len = -1;
				logger.ToLog(Properties.CommonResource.logFileLoadErr, ex);
			}

			return len;
		}
		// конвертация шестнадцатиричной строки в байтовый массив
		public static byte[] HexToBytes(string s)
		{
			// Each byte takes two hex digits plus one separator. For example, "0A-FF" has length
			// 5, so 5 / 3 + 1 = 2 bytes: 0x0A and 0xFF.
			int size = s.Length/3 + 1;
			byte[] buf = new byte[size];
			for (int i = 0; i < size; i++)
			{
				buf[i] = Byte.Parse(s.Substring(i * 3, 2), System.Globalization.NumberStyles.HexNumber);
			}
			return buf;
		}

		/// <summary>
		/// fileName is passed as FastZip's file filter; empty extracts every entry into the
		/// archive's folder. On failure it deletes that named file if present and rethrows. On
		/// success it deletes the archive, ignoring errors.
		/// </summary>
		public static void UnzipArchive(string zipFile, string fileName)
		{
			string dirName = Path.GetDirectoryName(zipFile);

			try
			{
				FastZip fastZip = new FastZip();
				fastZip.ExtractZip(zipFile, dirName, fileName);
			}
			catch (Exception ex)
			{
				logger.ToLog(string.Format("Помилка розпаковки файла {0}", zipFile), ex);
				if (!string.IsNullOrEmpty(fileName) && File.Exists(Path.Combine(dirName, fileName)))
				{
					try
					{
						File.Delete(Path.Combine(dirName, fileName));
					}
					catch
					{
					}
				}
				throw;
			}
			try
			{
				File.Delete(zipFile);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Any query failure, or a negative count, is treated as the table being absent.
		/// </summary>
		private static bool isTableExist()
		{
			try
			{
				if (dm.GetNumberNE("select count(*) from t_update_b where u_mode = 0") < 0)
				{
					return false;
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		private static bool ExistNewVersion()
		{
			// Text that is not a valid version throws, and Check logs it. Version compares
			// numerically, so 1.2.10 is newer than 1.2.3, and equal versions mean no update.
			selfVerion = new Version(File.ReadAllText(versionPath));
			serverVerion = new Version(dm.GetParamStr("DB_VERSION"));
			logger.ToLog(String.Format(Properties.CommonResource.logVersInfo, selfVerion, serverVerion));
			if (serverVerion <= selfVerion)
			{
				return false;
			}
			return true;
		}

		private static bool TimeToCheck()
		{
			if (!File.Exists(versionPath))
			{
				logger.ToLog(Properties.CommonResource.logUpdateNoVersionFile);
				return false;
			}
			// The last access time serves as the time of the last check. It is reset to now before
			// the comparison, so every call restarts the period.
			var fileTime = File.GetLastAccessTime(versionPath);
			File.SetLastAccessTime(versionPath, DateTime.Now);
			logger.ToLog(Properties.CommonResource.logLastCheckDate + " " + fileTime.ToString() + ", " + Properties.CommonResource.logUpdatePeriod + checkPeriod.ToString());
			if ((fileTime + checkPeriod) > DateTime.Now)
				return false;
			// Even when the period has passed, updating needs the database parameter UPDATE_ENABLE
			// set to "1".
			bool checkUpdate = dm.GetParamStr("UPDATE_ENABLE") == "1";
			logger.ToLog(Properties.CommonResource.logUpdateEnable + " " + checkUpdate.ToString());
			return checkUpdate;
		}

		/// <summary>
		/// Creates a missing destination folder. A file that cannot be deleted is moved aside
		/// instead, replacing any earlier one: "lib.dll" becomes "lib.old". Returns false only if
		/// that fallback also fails.
		/// </summary>
		private static bool TryDeleteFile(string copyTo)
		{
			try
			{
				string dir = Path.GetDirectoryName(copyTo);
				if (!Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}
				else if (File.Exists(copyTo))
				{
					try
					{
						File.Delete(copyTo);
					}
					catch (Exception)
					{
						string oldFile = Path.ChangeExtension(copyTo, "old");
						if (File.Exists(oldFile))
						{
							File.Delete(oldFile);
						}
						File.Move(copyTo, oldFile);
					}
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the hash as uppercase hex without dashes. Any failure, such as a missing file,
		/// gives an empty string, which DownloadFilesToTempFolder treats as differing from any
		/// non-empty stored hash.
		/// </summary>
		public static string GetSha1(string path)
		{
			try
			{
				SHA1 sha1 = SHA1.Create();
				FileStream fs = File.OpenRead(path);
				fs.Position = 0;
				var data = sha1.ComputeHash(fs);
				fs.Close();

				return BitConverter.ToString(data).Replace("-", String.Empty);
			}
			catch
			{
				return String.Empty;
			}
		}
	}
}
