using System;
using System.Globalization;

namespace ARM
{
    /// <summary>
    /// Запись о лимите для относительной зоны субъекта ОРЭ
    /// </summary>
    public class LimitRecord : ICloneable
    {
        /// <summary>
        /// Ключ субъекта ОРЭ
        /// </summary>
        public int IdNode { get; set; }

        /// <summary>
        /// Вид зоны
        /// </summary>
        public int IdZoneKind { get; set; }

        /// <summary>
        /// Ключ зоны
        /// </summary>
        public int IdZone { get; set; }

        /// <summary>
        /// Тип лимита
        /// </summary>
        public int LimitType { get; set; }

        /// <summary>
        /// Дата начала действия
        /// </summary>
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Величина лимита
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="idNode">Ключ субъекта ОРЭ</param>
        /// <param name="idZoneKind">Вид зоны</param>
        /// <param name="idZone">Ключ зоны</param>
        /// <param name="limitType">Тип лимита</param>
        /// <param name="startDate">Дата начала действия</param>
        /// <param name="value">Величина лимита</param>
        public LimitRecord(int idNode, int idZoneKind, int idZone, int limitType, DateTime startDate, double value)
        {
            IdNode = idNode;
            IdZoneKind = idZoneKind;
            IdZone = idZone;
            LimitType = limitType;
            StartDate = startDate;
            Value = value;
        }

        /// <summary>
        /// Сохранить
        /// </summary>
        public bool Save()
        {
            // Every field, Value included, is written into the row, so the five key fields plus
            // the value fully describe one stored limit.
            string sql = string.Format(CultureInfo.InvariantCulture, @"
INSERT INTO t_limits (idnode, idzonekind, idzone, limittype, startdt, val)
VALUES ({0}, {1}, {2}, {3}, {4}, {5})", IdNode, IdZoneKind, IdZone, LimitType, MainVar.DateToDateFormat(StartDate), Value);
            return MainVar.localDM.ExecCommand(sql);
        }
        
        /// <summary>
        /// Удаление
        /// </summary>
        public bool Delete()
        {
            // Value is left out of the match: a row is identified by participant, zone kind, zone,
            // limit type and start date, whatever its value.
            string sql = "DELETE FROM t_limits WHERE idnode = {0} AND idzonekind = {1} AND idzone = {2} AND limittype = {3} AND startdt = {4}";
            // StartDate goes through the same date formatting as in Save so that the startdt
            // comparison matches how the row was written.
            return MainVar.localDM.ExecCommand(sql, IdNode, IdZoneKind, IdZone, LimitType, MainVar.DateToDateFormat(StartDate));
        }

        /// <summary>
        /// Клонирование
        /// </summary>
        public object Clone()
        {
            // All six fields are value types, so the copy shares no state with this record and can
            // be edited on its own.
            return new LimitRecord(IdNode, IdZoneKind, IdZone, LimitType, StartDate, Value);
        }
    }
}
