using System;

namespace ElgamaDC
{
    /// <summary>
    /// Тип счетчика, как его видит концентратор данных
    /// </summary>
    public enum eMeterType
    {
        emUndefined,
        emG1,
        emG3,
        em430,
        UnknownMeter
    }

    /// <summary>
    /// Результат выполнения запроса к концентратору
    /// </summary>
    public enum ResponseType
    {
        OK
    }

    /// <summary>
    /// Вид запроса к концентратору
    /// </summary>
    public enum RequestType
    {
    }

    /// <summary>
    /// Операция над счетчиком в концентраторе
    /// </summary>
    public enum Operation
    {
    }

    /// <summary>
    /// Параметр счетчика: ключ и значение
    /// </summary>
    public class cParameter
    {
        public string ParamKey { get; set; }
        public string ParamValue { get; set; }
    }

    /// <summary>
    /// Учетные данные пользователя концентратора
    /// </summary>
    public class cUserData
    {
    }
}
