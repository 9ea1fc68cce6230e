using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ARM;

namespace Common
{
	/// <summary>
	/// Базовый класс для представления таблицы ms_tasksparam
	/// </summary>
	public class MSTaskParam
	{
		public int TaskId { get; set; }
		public string ParamDenom { get; set; }
		public string Value { get; set; }

		/// <summary>
		/// Имена стандартных параметров
		/// </summary>
		public static string ComplicatedMaket				= "COMPLICATED_MAKET";
		public static string CreateAddFileFidersFromRP		= "CREATE_ADDFILE";
		public static string AddFileUseESign				= "ADDFILE_USE_ESIGN";
		public static string AddFileESignId					= "ADDFILE_ESIGN_ID";
		public static string TypeChooseMaketList			= "TypeChooseMaketList";
		public static string ChooseRuleMaketList			= "ChooseRuleMaketList";
		public static string ChooseUzelMakeList				= "ChooseUzelMakeList";
		public static string ChooseUzelSprav				= "ChooseUzelSprav";
		public static string ChooseSpravValue				= "ChooseSpravValue";
		public static string DataSourcesMaketList			= "DataSourcesMaketList";

		/// <summary>
		/// Создание экземпляра класса
		/// </summary>
		/// <param name="taskId"> Id задания </param>
		/// <param name="paramDenom"> Имя параметра </param>
		/// <param name="value"> Значение параметра </param>
		public MSTaskParam(int taskId, string paramDenom, object value)
		{
			this.TaskId = taskId;
			this.ParamDenom = paramDenom;
			// value must not be null; ToString is called directly and throws on null.
			this.Value = value.ToString();
		}

		/// <summary>
		/// Создание экземпляра класса
		/// </summary>
		/// <param name="row"> Строка ResultSet получения данных по SQL запросу </param>
		public MSTaskParam(DataRow row)
		{
			// A missing or unreadable idtask becomes 0.
			this.TaskId = dbManager.GetInt(row["idtask"], 0);
			this.ParamDenom = row["paramname"].ToString();
			this.Value = row["val"].ToString();
		}

		/// <summary>
		/// Singtone вставка в БД
		/// </summary>
		/// <returns> Факт вставки </returns>
		public bool Insert()
		{
			// Wraps this instance in a one-element array and reuses the batch insert.
			return Insert(new MSTaskParam[] { this });
		}

		#region Статичные методы

		/// <summary>
		/// Получение списка параметров по Id задач
		/// </summary>
		/// <param name="taskIds"> IDs задач </param>
		/// <returns> Список при успехе и null при неуспехе </returns>
		public static List<MSTaskParam> LoadList(IEnumerable<int> taskIds)
		{
			// An empty or null list returns an empty list, not null, so callers can tell "nothing
			// asked" from a query failure, which returns null.
			if (taskIds == null || taskIds.Count() <= 0)
				return new List<MSTaskParam>();

			// The ids are joined as text into the IN list, e.g. {3, 7} gives "idtask in (3, 7)";
			// they are ints, so no quoting is needed.
			var dt = MainVar.localDM.ExecQryNE("SELECT * FROM ms_tasksparam WHERE idtask in ({0})", string.Join(", ", taskIds));
			if (dt == null)
				return null;

			return dt.Rows.Cast<DataRow>().Select(r => new MSTaskParam(r)).ToList();
		}

		/// <summary>
		/// Получение списка параметров по Id задачи
		/// </summary>
		/// <param name="taskId"> Id задачи </param>
		/// <returns> Список при успехе и null при неуспехе </returns>
		public static List<MSTaskParam> LoadList(int taskId)
		{
			return LoadList((new int[] { taskId }));
		}
		/// <summary>
		/// Возвращает SQL запрос на удаление дополнительных параметров
		/// </summary>
		/// <param name="taskId"> Id задания </param>
		/// <returns></returns>
		public static string GetDeleteQuery(int taskId)
		{
			// The trailing semicolon and space let this be joined with other statements in one
			// batch.
			return $"DELETE FROM ms_tasksparam WHERE idtask = {taskId}; ";
		}
		
		/// <summary>
		/// Удаляет из базы все данные о дополнительных параметрах заданий по ID
		/// </summary>
		/// <param name="taskId"> Id задания </param>
		public static bool DeleteAll(int taskId)
		{
			return MainVar.localDM.ExecCommandNE(GetDeleteQuery(taskId));
		}


		/// <summary>
		/// Формирование SQL запроса вставки дополнительных параметров
		/// </summary>
		/// <param name="pars"> Список параметров для вставки </param>
		/// <returns> SQL запрос </returns>
		public static string GetInsertQuery(IEnumerable<MSTaskParam> pars)
		{
			string newl = Environment.NewLine;
			// Single quotes are doubled so names like O'Brien stay inside the SQL literal. A null
			// list yields an empty string; a null value yields ''.
			return string.Join(newl, pars?.Select(p => $"INSERT INTO ms_tasksparam (idtask, paramname, val) VALUES ({ p.TaskId}, '{p.ParamDenom?.Replace("'", "''")}', '{ p.Value?.Replace("'", "''")}'); ") ?? new string[] { });
		}

		/// <summary>
		/// Вставка значений в БД
		/// </summary>
		/// <param name="pars"> Список параметров для вставки </param>
		/// <returns></returns>
		public static bool Insert(IEnumerable<MSTaskParam> pars)
		{
			// The whole batch runs as one command; the return value is what ExecCommandNE reports.
			return MainVar.localDM.ExecCommandNE(GetInsertQuery(pars));
		}

		#endregion
	}

	/// <summary>
	/// Дополнительные методы взаимодействия с List<MSTaskParam>
	/// </summary>
	public static class MSTaskParamListExtensions
	{
		/// <summary>
		/// Пытается получить значение параметра, в случае успеха преобразует значение поля val таблицы к типу T
		/// </summary>
		/// <typeparam name="T"> Возвращаемый тип выборки </typeparam>
		/// <param name="pars"> Список выборки из бд</param>
		/// <param name="taskId"> Id Задания </param>
		/// <param name="paramDenom"> Имя требуемого параметра </param>
		/// <param name="val"> Значение параметра, которое будет возвращено при успехе </param>
		/// <returns> Если параметр найден и операция прошла успешно true/false </returns>
		public static bool Get<T>(this List<MSTaskParam> pars, int taskId, string paramDenom, out T val)
		{
			val = default(T);

			// Only the first match is used; duplicate names for one task are ignored after it.
			var param = pars?.FirstOrDefault(p => p.TaskId == taskId && p.ParamDenom == paramDenom);
			if (param != null)
			{
				try
				{
					// ChangeType uses the current culture, so "1,5" and "1.5" parse differently
					// between locales. It cannot convert to a nullable type and fails here.
					val = (T)Convert.ChangeType(param.Value, typeof(T));
					return true;
				}
				catch (Exception exc)
				{
					// Any conversion failure becomes false with val left at default.
					return false;
				}

			}
			return false;
		}

		/// <summary>
		/// Пытается получить значение параметра, в случае успеха преобразует значение поля val таблицы к типу T
		/// </summary>
		/// <typeparam name="T"> Возвращаемый тип выборки </typeparam>
		/// <param name="pars"> Список выборки из бд</param>		
		/// <param name="taskId"> Id Задания </param>
		/// <param name="paramDenom"> Имя требуемого параметра </param>
		/// <param name="defaultVal"> Значение, возвращаемое при неуспехе </param>
		/// <returns> Значение параметра или defaultVal </returns>
		public static T Get<T>(this List<MSTaskParam> pars, int taskId, string paramDenom, T defaultVal)
		{
			var val = default(T);
			// defaultVal is returned both when the parameter is absent and when its text does not
			// convert.
			return pars.Get(taskId, paramDenom, out val) ? val : defaultVal;
		}

		/// <summary>
		/// Выборка всех дополнительных параметров по Id задания, если список не задан - возвращает null 
		/// </summary>
		/// <param name="taskId"> ID требуемого задания </param>
		/// <returns> Список параметров </returns>
		public static List<MSTaskParam> Get(this List<MSTaskParam> pars, int taskId)
		{
			// A null list gives null, while a list with no match gives an empty list.
			if (pars == null) return null;
			return pars.Where(p => p.TaskId == taskId).ToList();
		}
	}
}
