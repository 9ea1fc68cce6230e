/*
 * Static data access for the report designer, with every query and command sent through the shared
 * localDM. It reads and writes reports (rep_report), their parameter lists (rep_paramlist), the
 * objects and display elements attached to each list (rep_object, rep_ElementList), a vocabulary
 * of groups (rep_vocab) and stored template files (rep_xls). Removals delete child rows before
 * parent rows. Most methods catch every exception and report failure as false, -1, 0, null or an
 * empty result instead of throwing. String values are passed through Quote before being placed
 * inside quoted SQL literals.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace ecReport
{
    public abstract class ReportDataModule
    {
		/// <summary>
		/// Shared by every method here, so it has to be assigned before any of them is called.
		/// </summary>
		public static ARM.DM localDM;

		/// <summary>
		/// Doubles each single quote so the value can sit inside a '...' SQL literal, so O'Neil
		/// becomes O''Neil. Null passes through as null.
		/// </summary>
		private static string Quote(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// paramListId is assigned from localDM.GetMaxInt before the insert runs, so the caller
		/// receives that id even if the insert then returns false.
		/// </summary>
		public static bool InsertParam(ref int paramListId, int reportRef, int paramRef, string paramCoord, string dataCoord, int dataDirect, int objDirect, string groupFieldName, int useInsert)
		{
			try
			{
				paramListId = localDM.GetMaxInt("paramListId", "rep_paramlist");
				return localDM.ExecCommand("insert into rep_paramlist (paramListId, reportRef, paramRef, paramCoord, dataCoord, dataDirect, objDirect, groupFieldName, useInsert) values ({0},{1},{2},'{3}','{4}',{5},{6},'{7}',{8})",
					paramListId, reportRef, paramRef, Quote(paramCoord), Quote(dataCoord), dataDirect, objDirect, Quote(groupFieldName), useInsert);
			}
			catch{}
			return false;
		}

		/// <summary>
		/// paramListId is the last format argument ({8}) and is used only in the where clause, so
		/// the row's own id is never changed.
		/// </summary>
		public static bool EditParam(int paramListId, int reportRef, int paramRef, string paramCoord, string dataCoord, int dataDirect, int objDirect, string groupFieldName, int useInsert)
		{
			try
			{
				return localDM.ExecCommand("update rep_paramlist set reportRef = {0}, paramRef = {1}, paramCoord = '{2}', dataCoord = '{3}', dataDirect = {4}, objDirect = {5}, groupFieldName = '{6}', useInsert={7} where paramListId = {8}",
					reportRef, paramRef, Quote(paramCoord), Quote(dataCoord), dataDirect, objDirect, Quote(groupFieldName), useInsert, paramListId);
			}
			catch{}

			return false;
		}

		/// <summary>
		/// Deletes objects, then element lists, then parameter lists of the report, and only then
		/// the report row. The return value comes from the last delete alone, and the results of
		/// the first three are ignored.
		/// </summary>
		public static bool RemoveReport(int reportId)
		{
			try
			{
				localDM.ExecCommand("delete from rep_object where o_plid in (select paramlistId from rep_paramlist where reportRef = {0})", reportId);
				localDM.ExecCommand("delete from rep_elementlist where paramlistref in (select paramlistId from rep_paramlist where reportRef = {0})", reportId);
				localDM.ExecCommand("delete from rep_paramlist where reportref = {0}", reportId);
				return localDM.ExecCommand("delete from rep_report where r_id = {0}", reportId);
			}
			catch{}
			return false;
		}

		/// <summary>
		/// Builds a fresh DataSet for each call. The result table is read back under the alias
		/// passed to ExecQry, as GetReportParams does with its own alias.
		/// </summary>
		public static DataSet Exec(string alias, string sql, params object[] args)
		{
			DataSet _ds = new DataSet();
			localDM.ExecQry(_ds, alias, sql, args);
			return _ds;
		}

		/// <summary>
		/// Fills the given report in place from the first matching row, joined with its group name
		/// and its stored file's extension. If there is no row, or if any parse fails, the
		/// exception is swallowed, so the report keeps its earlier values or is only partly filled.
		/// </summary>
		public static void GetReportParams(DbReport report)
		{
			try
			{
				DataSet _ds = new DataSet();
				localDM.ExecQry(_ds, "GetReportParams", "select r.*, v.voc_txt, x.x_ext from rep_report r left join rep_vocab v on  r.r_gid = v.voc_id and v.voc_gid = 0 left join rep_xls x on x.x_id = r.r_xls where r.r_id = {0}", report.Id);

				if(_ds.Tables["GetReportParams"].Rows.Count > 0)
				{
					report.Name = _ds.Tables["GetReportParams"].Rows[0]["r_name"].ToString();
					report.GroupName = _ds.Tables["GetReportParams"].Rows[0]["voc_txt"].ToString();
                    // Stored paths use '|' where a backslash belongs, so a|b.xls becomes a\b.xls.
                    report.TemplateFile = _ds.Tables["GetReportParams"].Rows[0]["r_template"].ToString().Replace('|', '\\');
					report.Info = _ds.Tables["GetReportParams"].Rows[0]["r_info"].ToString();
					// int.Parse on a DBNull column throws, because ToString gives an empty string.
					// Fields after that point are then left unset.
					report.GroupId = int.Parse(_ds.Tables["GetReportParams"].Rows[0]["r_gid"].ToString());
					report.PageNum = int.Parse(_ds.Tables["GetReportParams"].Rows[0]["r_pagenum"].ToString());
					report.DocMode = int.Parse(_ds.Tables["GetReportParams"].Rows[0]["r_docmode"].ToString());
					report.ReportXls = int.Parse(_ds.Tables["GetReportParams"].Rows[0]["r_xls"].ToString());
					report.UseSelect = int.Parse(_ds.Tables["GetReportParams"].Rows[0]["r_choosefid"].ToString());
					report.CopyRow = int.Parse(_ds.Tables["GetReportParams"].Rows[0]["r_copyRow"].ToString());
					report.CoordRow = _ds.Tables["GetReportParams"].Rows[0]["r_coordRow"].ToString();
					report.CntTypeRow = int.Parse(_ds.Tables["GetReportParams"].Rows[0]["r_cntTypeRow"].ToString());
					report.CopyCol = int.Parse(_ds.Tables["GetReportParams"].Rows[0]["r_copyCol"].ToString());
					report.CoordCol = _ds.Tables["GetReportParams"].Rows[0]["r_coordCol"].ToString();
					report.CntTypeCol = int.Parse(_ds.Tables["GetReportParams"].Rows[0]["r_cntTypeCol"].ToString());
					report.Ext = _ds.Tables["GetReportParams"].Rows[0]["x_ext"].ToString();
				}
				else
				{
					// This exception is caught just below, so a missing report leaves the object
					// untouched.
					throw new Exception("Ошибка при выполнении запроса");
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Counts the objects attached to each parameter list of the report whose parameter group
		/// has voc_gid 1, and takes the largest count. With lists of 3 and 5 objects, the result is
		/// 5.
		/// </summary>
		public static int GetObjectCount(int reportId)
		{
            int count = localDM.GetNumber("select coalesce(max(cnt), 0) as cnt from (select count(*) as cnt from rep_paramlist, rep_param, rep_vocab, rep_object where paramRef=p_id and p_gid=voc_id and voc_gid=1 and reportRef={0} and paramListId=o_plid group by paramListId) t", reportId);
            if (count == 0)
            {
                // When no list has objects, the result falls back to the total row count of
                // t_fiders.
                count = localDM.GetNumber("select count(*) as cnt from t_fiders", new object[0]);
            }
			return count;
		}

		public static DataSet GetGroupParams(string alias, int gid)
		{
			DataSet _ds = new DataSet();
			localDM.ExecQry(_ds, alias, "select * from rep_param where p_gid = {0} order by p_id", gid);
			return _ds;
		}

		public static DataSet GetVocGroup(string alias, int voc_gid)
		{
			DataSet _ds = new DataSet();
			localDM.ExecQry(_ds, alias, "select * from rep_vocab where voc_gid = {0} order by voc_id", voc_gid);
			return _ds;
		}

        public static DataSet GetParamElements(string alias, int pId)
		{
			DataSet _ds = new DataSet();
            // The union adds a fixed 'nogroup' row with npp 0, so it sorts ahead of the real
            // elements, which all have npp 1.
            localDM.ExecQry(_ds, alias, "(select paramRef, elementName, fieldName, 1 as npp from rep_paramElements e where paramRef = {0} union select {0}, 'Без разбивки', 'nogroup', 0) order by npp, ElementName", pId);
			return _ds;
		}

		public static DataSet GetElementList(string alias, int paramListId)
		{
			DataSet _ds = new DataSet();
			localDM.ExecQry(_ds, alias, "select * from rep_ElementList where paramListRef = {0}", paramListId);
			return _ds;
		}

		public static DataTable GetParamList(int reportId)
		{
			return localDM.ExecQryNE("select paramListId, p_name from rep_paramlist, rep_param where paramRef = p_id and reportRef = {0} order by paramListId", reportId);
		}

		public static DataTable GetElementsList(int paramListId)
		{
			// Maps isShow codes 1–3 to text labels. Rows with isShow 0 are filtered out, so the
			// 'Не выводить' label never appears in the result.
			return localDM.ExecQryNE("select ElementName, isShow, case isShow when 0 then 'Не выводить' when 1 then 'В заголовок' when 2 then 'В данные' when 3 then 'В данные один раз' else null end as isShowTxt from rep_ElementList el, rep_paramElements pe, rep_paramlist pl where el.FieldName = pe.FieldName and el.paramListRef = pl.paramListId and pe.paramRef = pl.paramRef and paramListId = {0} and isShow <> 0 order by ElementName", paramListId);
		}

		/// <summary>
		/// Rows[0] throws when nothing matches, and that exception is turned into a null return.
		/// </summary>
		public static DataRow GetParam(int paramListId)
		{
			try
			{
				return localDM.ExecQryNE("select * from rep_paramlist left join rep_param on p_id = paramRef where paramListId = {0}", paramListId).Rows[0];
			}
			catch{}
			return null;
		}

		/// <summary>
		/// Returns the list's object ids as a comma-separated string for SQL in-lists. For ids 5
		/// and 7, the text builds to "5, 7, " and is trimmed to "5, 7".
		/// </summary>
		public static string GetObjectList(int plId)
		{
			try
			{
				// With no rows, this "0, " seed is kept and trimmed to "0". Once rows exist, the
				// seed is cleared, so if all of them are 0 the result is an empty string.
				string objects = "0, ";
				DataTable _dt = GetObjectsTable(plId);
				if(_dt.Rows.Count > 0)
				{
					objects = string.Empty;
				}

				foreach(DataRow dr in _dt.Rows)
				{
					// dr[0] is o_id, so ids equal to 0 are skipped.
					if(dr[0].ToString() != "0")
					{
						objects += dr["o_id"] + ", ";
					}
				}

				return objects.Trim(new char[]{',', ' '});
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Collects the same ids as GetObjectList, skipping 0, as raw column values. On an
		/// exception it returns whatever was added before the failure.
		/// </summary>
		public static ArrayList GetObjectListArray(int plId)
		{
			ArrayList arrObjects = new ArrayList();
			try
			{
				DataTable _dt = GetObjectsTable(plId);

				foreach(DataRow dr in _dt.Rows)
				{
					if(dr[0].ToString() != "0")
					{
						arrObjects.Add(dr[0]);
					}
				}
			}
			catch{}
			return arrObjects;
		}

		private static DataTable GetObjectsTable(int plId)
		{
            return localDM.ExecQryNE("select o_id, o_plid from rep_object, t_fiders where idFiders = o_id and o_plid = {0}", plId);
		}

		/// <summary>
		/// Returns true whenever no exception is thrown, whatever the three commands return. The
		/// rows are deleted children first.
		/// </summary>
		public static bool RemoveParam(int paramListId)
		{
			try
			{
				localDM.ExecCommand("delete from rep_object where o_plid = {0}", paramListId);
				localDM.ExecCommand("delete from rep_ElementList where paramListRef = {0}", paramListId);
				localDM.ExecCommand("delete from rep_paramlist where paramListId = {0}", paramListId);

				return true;
			}
			catch{}
			return false;
		}

		/// <summary>
		/// objects is the comma-separated id text from GetObjectList.
		/// </summary>
		public static bool InsertObjects(int plid, string objects)
		{
			try
			{
				if(objects.Length != 0)
				{
					// The leading comma joins the list to the literal 0 in the in-clause, so "5,
					// 7" becomes in (0,5, 7) and an empty string becomes in (0).
					objects = ("," + objects);
				}
				foreach(char c in objects)
				{
					// Any character other than a digit, comma, space or minus rejects the whole
					// input before anything is executed.
					if(!char.IsDigit(c) && c != ',' && c != ' ' && c != '-')
					{
						return false;
					}
				}
                // Only ids that exist in t_fiders are inserted.
                return localDM.ExecCommand("insert into rep_object(o_id, o_plid) select idFiders, {0} from t_fiders where idFiders in (0{1})", plid, objects);
			}
			catch{}
			return false;
		}

		public static bool RemoveObjects(int plid)
		{
			try
			{
				return localDM.ExecCommand("delete from rep_object where o_plid = {0}", plid);
			}
			catch{}
			return false;
		}

		public static bool InsertElement(int paramListId, string fieldName, int isShow, int rowNum, int colNum, int sortInd)
		{
			try
			{
				return localDM.ExecCommand("insert into rep_ElementList(paramListRef, fieldName, isShow, rowNum, colNum, sortInd) values ({0}, '{1}', {2}, {3}, {4}, {5})", paramListId, Quote(fieldName), isShow, rowNum, colNum, sortInd);
			}
			catch{}
			return false;
		}

		public static bool RemoveElements(int paramListId)
		{
			try
			{
				return localDM.ExecCommand("delete from rep_ElementList where paramListRef = {0}", paramListId);
			}
			catch{}
			return false;
		}

		/// <summary>
		/// Returns the new id on success, -2 if the insert reports failure, or -1 on an exception.
		/// </summary>
		public static int InsertIntoVocab(string name, int gid, int param)
		{
			try
			{
                // The id is the largest non-negative voc_id in group 0 plus one, whatever gid is
                // passed. If the existing maximum is 4, the new row gets 5.
                int id = localDM.GetNumber("select max(voc_id)+1 from rep_vocab where voc_gid = 0 and voc_id >= 0", new object[0]);
                return (localDM.ExecCommand("insert into rep_vocab (voc_gid, voc_id, voc_txt, voc_param) values ({0},{1},'{2}',{3})", gid, id, Quote(name), param))
					   ? id
					   : -2;
			}
			catch{}
			return -1;
		}

		/// <summary>
		/// Returns 0 on success and -1 otherwise. The row must match gid, id and param together.
		/// </summary>
		public static int EditVocab(int id, int gid, string name, int param)
		{
			try
			{
				return localDM.ExecCommand("update rep_vocab set voc_txt = '{0}' where voc_gid = {1} and voc_id = {2} and voc_param = {3}",
										   Quote(name), gid, id, param) ? 0 : -1;
			}
			catch{}
			return -1;
		}

		/// <summary>
		/// Deletes the group's objects, parameter lists and reports, then recurses into each
		/// subgroup before deleting the group's own vocabulary row.
		/// </summary>
		public static bool RemoveGroup(int id)
		{
			try
			{
				localDM.ExecCommand("delete from rep_object where o_plid in (select paramlistid from rep_paramlist where reportref in (select r_id from rep_report where r_gid = {0}))", id);
				localDM.ExecCommand("delete from rep_paramlist where reportref in (select r_id from rep_report where r_gid = {0})", id);
				localDM.ExecCommand("delete from rep_report where r_gid = {0}", id);

                // Subgroups are vocabulary rows in voc_gid 0 whose voc_param is this group's id.
                // Each recursive call catches its own errors, and its result is ignored here.
                foreach (DataRow dr in localDM.ExecQryNE("select voc_id from rep_vocab where voc_gid = {0} and voc_param = {1}", 0, id).Rows)
				{
					RemoveGroup((int)dr["voc_id"]);
				}

				localDM.ExecCommand("delete from rep_vocab where voc_gid = {0} and voc_id = {1}", 0, id);

				return true;
			}
			catch{}

			return false;
		}

		/// <summary>
		/// Uses localDM.GetMaxInt on rep_xls as the new id and returns it.
		/// </summary>
		public static int File2Blob(string path, string name)
		{
            return File2Blob(path, name, localDM.GetMaxInt("x_id", "rep_xls"));
		}

		public static int File2Blob(string path, string name, int id)
		{
			// An id of -1 skips the insert and is returned unchanged.
			if(id != -1)
			{
				// Name and extension are written into the SQL text, and {0} is left for Img2Blob.
				// Path.GetExtension gives ".xls" for a.xls, and trimming the dot stores "xls".
				localDM.Img2Blob(path, "insert into rep_xls (x_id, x_name, x_bytes, x_ext) values (" + id.ToString() + ", '" + Quote(name) + "', {0}, '" + Quote(Path.GetExtension(path).Trim(new char[]{'.'})) + "')");
			}

			return id;
		}

		public static bool DeleteBlob(int id)
		{
			try
			{
				return localDM.ExecCommand("delete from rep_xls where x_id = {0}", id);
			}
			catch{}

			return false;
		}

        public static void UpdateBlob(string path, string name, int id)
        {
            // Name and id are written into the text, and {0} is left for UpdateBlobFile.
            localDM.UpdateBlobFile(path, "update rep_xls set x_name = '" + Quote(name) + "', x_bytes={0} where x_id=" + id.ToString());
        }

        public static long Blob2File(string path, int id, bool overide)
        {
            // The overide flag is inverted before it is passed to Blob2Image.
            return localDM.Blob2Image(path, "select x_bytes from rep_xls where x_id = " + id.ToString(), !overide);
        }

		/// <summary>
		/// Returns 0 when the query throws.
		/// </summary>
		public static int GetVocParam(int voc_id, int type)
		{
			try
			{
				return localDM.GetNumber("select voc_param from rep_vocab where voc_id = {0} and voc_gid = {1}", voc_id, type);
			}
			catch{}
			return 0;
		}

		/// <summary>
		/// Returns 0 when the query throws.
		/// </summary>
		public static int GetParamGroup(int pid)
		{
			try
			{
				return localDM.GetNumber("select p_gid from rep_param where p_id = {0}", pid);
			}
			catch{}
			return 0;
		}
    }
}
