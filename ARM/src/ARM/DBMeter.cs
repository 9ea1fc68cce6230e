using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ARM
{
    /// <summary>
    /// Writes and reads a metering point's start, end, bypass and autoread values in d_Autoread,
    /// keyed by feeder id and date, and mirrors start and end values through the start/end
    /// procedures keyed by meter id.
    /// </summary>
    public class DBMeter
    {
        readonly DM dm;
        readonly int idMeter;
        readonly int idFider;

        /// <summary>
        /// конструктор для приборов учета, в частности для работы с показаниями из автосчитывания
        /// </summary>
        /// <param name="idMeter_"></param>
        /// <param name="idFider_"></param>
        public DBMeter(DM dm_, int idMeter_, int idFider_)
        {
            dm = dm_;
            idMeter = idMeter_;
            idFider = idFider_;

            // A feeder id of 0 means "not given", so it is looked up from t_schet by the meter id;
            // every d_Autoread query below depends on it.
            if (idFider == 0)
            {
                idFider = dm.GetNumber("select idFiders from t_schet where idSchet={0}", new object[] { idMeter });
            }
        }

        /// <summary>
        /// Внесение нового значения начального показания
        /// </summary>
        /// <param name="newDT">Новое значение даты</param>
        /// <param name="oldDT">Старое значение даты</param>
        /// <param name="lAutoriad">Коллекция показаний</param>
        /// <returns></returns>
        public bool SetStartValue(DateTime newDT, DateTime oldDT, List<Autoread> lAutoriad)
        {
            //Удалить все записи из d_Autoread для старой даты
            if (oldDT != DateTime.MinValue)
            {
                // DateTime.MinValue in oldDT means no earlier start value exists, so there is
                // nothing to delete for it.
                dm.ExecCommand("delete from d_Autoread where idFiders={0} and dt={1} and rcode={2}", new object[] { idFider, MainVar.DateToDateTimeFormat(oldDT), 211 });
                // Убрать старые показания из таблиц начальных/конечных показаний
                dm.ExecProc(MainVar.Procedure.RemoveStartEndPerForMeterCommon, new object[] { idMeter, "VAL_POKAZ_START%" });//Удалить все старые записи начальных показаний для точки учета
            }
            //Запись в таблицу показаний с кодом 211
            foreach (Autoread aa in lAutoriad)
            {
                // Key is built from dr and, for a non-zero tariff zone, a "_T" suffix, e.g. dr=1,
                // zn=2 gives "VAL_POKAZ_START1_T2"; zn=0 gives "VAL_POKAZ_START1".
                string au_obozn = "VAL_POKAZ_START" + aa.dr.ToString();
                if (aa.zn != 0)
                    au_obozn = au_obozn + "_T" + aa.zn;
                string redact = ARM.Properties.CommonResource.mnData;
                // Zones other than 1 to 3, including 0, keep the general label.
                switch (aa.zn)
                {
                    case 1: redact = ARM.Properties.CommonResource.mnDataPeak; break;
                    case 2: redact = ARM.Properties.CommonResource.mnDataHalfpeak; break;
                    case 3: redact = ARM.Properties.CommonResource.mnDataNight; break;
                }
                // The text value is stored even when it does not parse as a number; only parseable
                // values also reach d_Autoread below.
                dm.ExecProc(MainVar.Procedure.UpdateStartEndPerForMeter, new object[] { idMeter, au_obozn, aa.val, redact });
                double au_val;
                if (double.TryParse(aa.val, out au_val))
                {
                    // The value is written with the invariant number format, so the SQL text
                    // always uses a dot as the decimal separator.
                    string sql = MainVar.MakeExecSQL("AddToData", idFider + ", '" + newDT.ToString(MainVar.cDTime) + "', " + au_val.ToString(CultureInfo.InvariantCulture) + ", 1, 1, " + aa.dr + ", 8, " + aa.zn + ", 255, 211, 0");
                    dm.ExecCommand(sql);
                }
            }
            return true;
        }

        /// <summary>
        /// Внесение нового значения конечного показания
        /// </summary>
        /// <param name="newDT">Новое значения даты</param>
        /// <param name="oldDT">Старое значения даты</param>
        /// <param name="lAutoriad">Коллекция показаний</param>
        /// <returns></returns>
        public bool SetEndValue(DateTime newDT, DateTime oldDT, List<Autoread> lAutoriad)
        {
            //Удалить все записи из d_Autoread для старой даты
            dm.ExecCommand("delete from d_Autoread where idFiders={0} and dt={1} and rcode={2}", new object[] { idFider, MainVar.DateToDateTimeFormat(oldDT), 212 });
            // Unlike SetStartValue, old end values are always removed, even when oldDT is
            // DateTime.MinValue.
            dm.ExecProc(MainVar.Procedure.RemoveStartEndPerForMeterCommon, new object[] { idMeter, "VAL_POKAZ_END%" });//Удалить все старые записи конечных показаний для точки учета
            //Запись в таблицу показаний с кодом 212
            foreach (Autoread aa in lAutoriad)
            {
                string au_obozn = "VAL_POKAZ_END" + aa.dr.ToString();
                if (aa.zn != 0)
                    au_obozn = au_obozn + "_T" + aa.zn;
                // Zones other than 1 to 3 keep this label.
                string redact = ARM.Properties.CommonResource.mRemoveDateData;
                switch (aa.zn)
                {
                    case 1: redact = ARM.Properties.CommonResource.mnDataPeak2; break;
                    case 2: redact = ARM.Properties.CommonResource.mnDataHalfpeak2; break;
                    case 3: redact = ARM.Properties.CommonResource.mnDataNight2; break;
                }
                dm.ExecProc(MainVar.Procedure.UpdateStartEndPerForMeter, new object[] { idMeter, au_obozn, aa.val, redact });
                double au_val;
                if (double.TryParse(aa.val, out au_val))
                {
                    string sql = MainVar.MakeExecSQL("AddToData", idFider + ", '" + newDT.ToString(MainVar.cDTime) + "', " + au_val + ", 1, 1, " + aa.dr + ", 8, " + aa.zn + ", 255, 212, 0");
                    dm.ExecCommand(sql);
                }
            }
            return true;
        }

        /// <summary>
        /// Внесение значений начального показания для байпаса и показания точки учета
        /// </summary>
        /// <param name="newDT">Новое значение даты</param>
        /// <param name="oldDT">Старое значение даты</param>
        /// <param name="valMeter">Начатьное показание для точки учета</param>
        /// <param name="valBypass">Начатьное показание для байпаса</param>
        /// <returns></returns>
        public bool SetBypassStart(DateTime newDT, DateTime oldDT, List<Autoread> valMeter, List<Autoread> valBypass)
        {
            //Удалить все записи из d_Autoread для старой даты
            if (oldDT != DateTime.MinValue)
                dm.ExecCommand("delete from d_Autoread where idFiders={0} and dt={1} and (rcode={2} or rcode_tech={3})", new object[] { idFider, MainVar.DateToDateTimeFormat(oldDT), 221, 223 });

            //Запись в таблицу показаний с кодом 223 и 221
            foreach (Autoread aa in valBypass)
            {
                // Bypass readings go in with 1 and code 223 in the same argument positions where
                // meter readings use 2 and code 221.
                double au_val;
                if (double.TryParse(aa.val, out au_val))
                {
                    string sql = MainVar.MakeExecSQL("AddToData", idFider + ", '" + newDT.ToString(MainVar.cDTime) + "', " + au_val + ", 1, 1, " + aa.dr + ", 8, " + aa.zn + ", 1, 223, 0");
                    dm.ExecCommand(sql);
                }
            }
            // Values that fail to parse are skipped silently, and the method still returns true.
            foreach (Autoread aa in valMeter)
            {
                double au_val;
                if (double.TryParse(aa.val, out au_val))
                {
                    string sql = MainVar.MakeExecSQL("AddToData", idFider + ", '" + newDT.ToString(MainVar.cDTime) + "', " + au_val + ", 1, 1, " + aa.dr + ", 8, " + aa.zn + ", 2, 221, 0");
                    dm.ExecCommand(sql);
                }
            }
            return true;
        }

        /// <summary>
        /// Внесение конечных показаний для байпаса и показания точки учета
        /// </summary>
        /// <param name="newDT">Новое значение даты</param>
        /// <param name="oldDT">Старое значение даты</param>
        /// <param name="valMeter">Конечное показание для точки учета</param>
        /// <param name="valBypass">Конечное показание для байпаса</param>
        /// <returns></returns>
        public bool SetBypassStop(DateTime newDT, DateTime oldDT, List<Autoread> valMeter, List<Autoread> valBypass)
        {
            //Удалить все записи из d_Autoread для старой даты
            if (oldDT != DateTime.MinValue)
                dm.ExecCommand("delete from d_Autoread where idFiders={0} and dt={1} and (rcode={2} or rcode_tech={3})", new object[] { idFider, MainVar.DateToDateTimeFormat(oldDT), 222, 224 });

            //Запись в таблицу показаний с кодом 224 и 222
            foreach (Autoread aa in valBypass)
            {
                // Bypass readings use 1 and code 224, meter readings 2 and code 222.
                double au_val;
                if (double.TryParse(aa.val, out au_val))
                {
                    string sql = MainVar.MakeExecSQL("AddToData", idFider + ", '" + newDT.ToString(MainVar.cDTime) + "', " + au_val + ", 1, 1, " + aa.dr + ", 8, " + aa.zn + ", 1, 224, 0");
                    dm.ExecCommand(sql);
                }
            }
            foreach (Autoread aa in valMeter)
            {
                double au_val;
                if (double.TryParse(aa.val, out au_val))
                {
                    string sql = MainVar.MakeExecSQL("AddToData", idFider + ", '" + newDT.ToString(MainVar.cDTime) + "', " + au_val + ", 1, 1, " + aa.dr + ", 8, " + aa.zn + ", 2, 222, 0");
                    dm.ExecCommand(sql);
                }
            }
            return true;
        }

        /// <summary>
        /// Получение значений показаний
        /// </summary>
        /// <param name="dt">дата на которую получаем</param>
        /// <returns></returns>
        public List<Autoread> GetAutoreadVal(DateTime dt)
        {
            List<Autoread> lVal = new List<Autoread>();
            // Only rows at exactly this date are returned; one row can yield two entries, one per
            // main and technical code.
            DataTable dtVal = dm.ExecQry("select * from d_autoread where idFiders={0} and dt={1}", new object[] { idFider, MainVar.DateToDateTimeFormat(dt) });
            foreach (DataRow drVal in dtVal.Rows)
            {
                // An empty column means that code is not set on the row, so no entry is added for
                // it.
                if (drVal["rcode"].ToString() != "")
                    lVal.Add(new Autoread() { dr = int.Parse(drVal["dr"].ToString()), rcode = int.Parse(drVal["rcode"].ToString()), val = drVal["zn1"].ToString() });
                if (drVal["rcode_tech"].ToString() != "")
                    lVal.Add(new Autoread() { dr = int.Parse(drVal["dr"].ToString()), rcode = int.Parse(drVal["rcode_tech"].ToString()), val = drVal["zn1_tech"].ToString() });
            }
            return lVal;
        }

        /// <summary>
        /// Внесение значений показаний из автосчитывания
        /// </summary>
        /// <param name="newDT">Новое значения даты</param>
        /// <param name="oldDT">Старое значения даты</param>
        /// <param name="lAutoriad">Коллекция показаний</param>
        /// <returns></returns>
        public bool SetAutoreadVal(DateTime newDT, DateTime oldDT, List<Autoread> lAutoriad, MainVar.Rcode rcode)
        {
            //Удалить все записи из d_Autoread для старой даты
            if (oldDT != DateTime.MinValue)
                dm.ExecCommand("delete from d_Autoread where idFiders={0} and dt={1} and rcode={2}", new object[] { idFider, MainVar.DateToDateTimeFormat(oldDT), (int)rcode });
            // DateTime.MinValue in newDT makes this a delete-only call.
            if (newDT != DateTime.MinValue)
                foreach (Autoread aa in lAutoriad)
                {
                    double au_val;
                    if (double.TryParse(aa.val, out au_val))
                    {
                        // Unlike the start and end setters, the code written here is the one
                        // passed in, so the delete and insert always use the same code.
                        string sql = MainVar.MakeExecSQL("AddToData", idFider + ", '" + newDT.ToString(MainVar.cDTime) + "', " + au_val + ", 1, 1, " + aa.dr + ", 8, " + aa.zn + ", 255, " + (int)rcode + ", 0");
                        dm.ExecCommand(sql);
                    }
                }
            return true;
        }
    }
}
