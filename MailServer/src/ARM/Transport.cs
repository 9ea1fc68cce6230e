using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Базовый класс транспорта ASDU
    /// </summary>
    public abstract class Transport
    {
        #region Свойства
        /// <summary>
        /// Параметры транспорта
        /// </summary>
        public Dictionary<string, string> Params = new Dictionary<string, string>();
        /// <summary>
        /// Объект БД
        /// </summary>
        private DM dm = null;
        /// <summary>
        /// Идентификатор транспорта
        /// </summary>
        public int? idTransport = null;
        /// <summary>
        /// Имя (описание) транспорта
        /// </summary>
        public string Name = null;
        /// <summary>
        /// Тип транспорта
        /// </summary>
        public eTransportType TransportType = eTransportType.Unknown;
        /// <summary>
        /// Направление транспорта
        /// </summary>
        public eDirection Direction = eDirection.Unknown;
        /// <summary>
        /// Признак необходимости создания дампа с данными полученными/отправленными по транспорту
        /// </summary>
        public bool UseDump = true;
        /// <summary>
        /// Родительсая периодическая задача
        /// </summary>
        public ExecPoint ParentTask = null;
        /// <summary>
        /// Необходимые для выполнения обмена параметры
        /// </summary>
        public Dictionary<string, object> ExchangeParams = null;
        /// <summary>
        /// Текст ошибки
        /// </summary>
        private string error = null;

        #endregion

        #region Конструкторы
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public Transport()
        {
        }
        /// <summary>
        /// Конструктор транспорта ASDU
        /// </summary>
        /// <param name="_dm">Объект БД</param>
        /// <param name="idTr">Идентификатор транспорта</param>
        public Transport(DM _dm, object idTr, bool isNew = false)
        {
            // The database object is kept even when no identifier is given, so a new transport can
            // still be saved later through SaveTransport.
            dm = _dm;

            // A null or DBNull identifier means there is no stored record to read; with isNew the
            // identity fields are reset to their defaults, otherwise the field initial values stay
            // as they are.
            if (idTr == null || idTr is DBNull)
            {
                if (isNew)
                {
                    idTransport = null;
                    TransportType = eTransportType.Unknown;
                    Name = null;
                    Direction = eDirection.Unknown;
                }
                return;
            }

            // Settings are read from the database only for an existing transport; any failure
            // while reading is swallowed, leaving whatever fields were already filled.
            if (!isNew)
                try
                {
                    // The identifier is parsed from its text form, so it may arrive as a boxed
                    // int, long or string; a non-numeric value throws and the catch below leaves
                    // idTransport null.
                    idTransport = int.Parse(idTr.ToString());

                    #region параметры транспорта

                    IDataReader rdr = dm.Select("select * from dts_transport where idtransport=" + idTransport.ToString());
                    // Only the first matching row is used; if no row exists, the type, name and
                    // direction keep their Unknown or null defaults.
                    if (rdr.Read())
                    {
                        TransportType = (eTransportType)Convert.ToInt32(rdr["typeTr"]);
                        Name = rdr["nameTr"].ToString();
                        Direction = FuncClass.CharToDirection(rdr["direction"].ToString());
                    }
                    rdr.Close();


                    // The reader is reused for the parameter table; the first reader must be
                    // closed before this point because a second open reader on the same connection
                    // may fail.
                    rdr = dm.Select("select * from dts_tr_param where idtransport=" + idTransport.ToString());
                    while (rdr.Read())
                    {
                        if (Params == null) Params = new Dictionary<string, string>();

                        object valP = rdr["val"];
                        // Parameters with a null, DBNull or empty value are skipped, so GetParam
                        // falls back to its default for them instead of returning an empty string.
                        if (valP != null && !(valP is DBNull) && valP.ToString() != string.Empty)
                        {
                            // Dictionary.Add throws on a duplicate parameter name, and the catch
                            // then stops loading the remaining parameters.
                            Params.Add(rdr["param"].ToString(), valP.ToString());
                        }
                    }
                    rdr.Close();

                    #endregion
                }
                catch { }
        }
        #endregion

        #region Виртуальные методы
        /// <summary>
        /// Отправить данные
        /// </summary>
        /// <param name="err">Текст сообщения об ошибке</param>
        /// <returns>Признак успешности передачи данных</returns>
        public virtual bool SendData(out string err)
        {
            // The base class transfers nothing and reports failure with no error text; derived
            // transports override this.
            err = null;
            return false;
        }

        /// <summary>
        /// Получить данные
        /// </summary>
        /// <param name="err">Текст сообщения об ошибке</param>
        /// <returns>Признак успешности получения данных</returns>
        public virtual bool ReceiveData(out string err)
        {
            err = null;
            return false;
        }
        #endregion

        #region Полезные функции
        /// <summary>
        /// Последняя ошибка
        /// </summary>
        public string Error
        {
            get
            {
                // Never returns null, so callers can show or compare the text without a null
                // check.
                return error == null ? "" : error;
            }
        }

        /// <summary>
        /// Appends one INSERT per parameter to the same batch, separated by semicolons, so the
        /// record and its parameters are written by a single ExecCommand call. Single quotes are
        /// doubled to keep the SQL literals intact.
        /// </summary>
        private void addParamSqls(int id, ref string sqls)
        {
            if (this.Params != null && this.Params.Count > 0)
            {
                foreach (var item in Params)
                {
                    // Entries with an empty key or value are not saved, which matches the
                    // constructor skipping empty values on load.
                    if (!string.IsNullOrEmpty(item.Key) && !string.IsNullOrEmpty(item.Value))
                        sqls = string.Format("{0};\r\nInsert into dts_tr_param (idtransport,param,val) values ({1},'{2}','{3}')",
                            sqls, id, item.Key.Replace("'", "''"), item.Value.Replace("'", "''"));
                }
            }
        }

        /// <summary>
        /// Сохранение параметров транспорта в базе данных
        /// </summary>
        /// <returns>Идентификатор транспорта, не равен null в случае успешного срабатывания метода</returns>
        public virtual int? SaveTransport()
        {
            try
            {
                error = null;

                // A transport with no identifier is inserted as a new record; otherwise its record
                // is updated and its parameter rows are deleted and rewritten.
                if (!idTransport.HasValue)
                {
                    //вставка новой записи
                    //формируем код транспорта
                    int _id = dm.GetMaxInt("idtransport", "dts_transport");

                    string __sqls = string.Format("Insert into dts_transport (idtransport,nametr,typetr,direction) values ({0},{1},{2},'{3}')",
                        _id, FuncClass.IsNull(Name, true, true), (int)TransportType, FuncClass.DirectionToChar(Direction));

                    //готовим запись параметров
                    addParamSqls(_id, ref __sqls);

                    // The identifier is assigned only after the batch succeeds, so a failed insert
                    // leaves the transport still counted as new.
                    if (dm.ExecCommand(__sqls))
                        idTransport = _id;

                }
                else
                {
                    //обновление записи
                    string __sqls = string.Format(@"Update dts_transport set nametr={1},typetr={2},direction='{3}' where idtransport={0};
        Delete from dts_tr_param where idtransport={0}",
                        idTransport, FuncClass.IsNull(Name, true, true), (int)TransportType, FuncClass.DirectionToChar(Direction));

                    //готовим запись параметров
                    addParamSqls(idTransport.Value, ref __sqls);

                    // A failed update clears the identifier, so the method returns null to signal
                    // failure; after that a later save would insert a new record.
                    if (!dm.ExecCommand(__sqls))
                        idTransport = null;
                }

                return idTransport;
            }
            catch (Exception ex)
            {
                // The exception text is kept for the Error property, and null is returned as on
                // any other failure.
                error = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Создать транспорт
        /// </summary>
        /// <param name="dm">Объект БД</param>
        /// <param name="idTr">Идентификатор транспорта</param>
        /// <returns></returns>
        public static Transport CreateTransport(DM dm, object idTr, bool isNew = false, eTransportType newType = eTransportType.Unknown)
        {
            // Loading an existing transport needs an identifier; without one there is nothing to
            // read.
            if (!isNew)
                if (idTr == null || idTr is DBNull) return null;

            try
            {
                // A known newType overrides the type stored in the database, which is read only
                // when neither isNew nor an explicit type is given.
                eTransportType tType = (isNew || newType != eTransportType.Unknown) ? newType : (eTransportType)dm.GetNumberNE("select typeTr from dts_transport where idtransport={0}", idTr);

                // No case returns an instance yet, so every type currently yields null.
                switch (tType)
                {
                    default:
                        return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Поверить наличие параметра pName и вернуть его bool значение или defValue, в случае, если не удалось - или нет ключа, или не bool значение
        /// </summary>
        /// <param name="pName">Ключ параметра</param>
        /// <param name="defValue">defValue, в случае, если не удалось - или нет ключа, или не bool значение</param>
        /// <returns></returns>
        public bool IsBoolParam(string pName, bool defValue)
        {
            return ARM.FuncClass.IsBoolParam(Params, pName, defValue);
        }

        /// <summary>
        /// Вернуть значение параметра pName или defValue, в случае, если не удалось - или нет ключа, или значенеи null или пустое
        /// </summary>
        /// <param name="pName">Ключ параметра</param>
        /// <param name="defValue">defValue, в случае, если не удалось - или нет ключа, или значенеи null или пустое</param>
        /// <returns></returns>
        public string GetParam(string pName, string defValue = null)
        {
            return ARM.FuncClass.GetParam(Params, pName, defValue);
        }


        public object GetExchangeParam(string pName, object defValue = null)
        {
            return ARM.FuncClass.GetParam(ExchangeParams, pName, defValue);
        }


        #endregion


    }
}
