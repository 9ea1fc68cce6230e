/*
 * Holds small shared enums for transfer direction, tree sort order, and the state and type of
 * tasks.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ARM
{
    /// <summary>
    /// Direction is carried by sign: -1 for sending, +1 for receiving, 0 when unknown.
    /// </summary>
    public enum TrDirs
    {
        SENDING = -1,
        RECEIVING = 1,
        UNKNOWN = 0,
    }

    public enum TreeSortOrder
    {
        None = -1,
        Number = 0,
        Alphabet = 1,
    }

	public enum eTaskState
	{
		/// <summary>
		/// Only None uses a plain Description text; every other state carries an LDescription key
		/// instead.
		/// </summary>
		[Description("---")]
		None		= 0,		// Не определен
		[LDescription("eTaskState1")]
		New			= 1,		// Создан
		[LDescription("eTaskState2")]
		Confirmed	= 2,		// Утвержден
		[LDescription("eTaskState3")]
		InProcess		= 3,		// Выполняется
		[LDescription("eTaskState4")]
		DoneWithError	= 4,		// Завершен с ошибкой
		[LDescription("eTaskState5")]
		Done			= 5,		// Успешно выполнен
	}

    /// <summary>
    /// Each read takes an odd value and its matching set takes the next even value, e.g. GetRelay 1
    /// and SetRelay 2.
    /// </summary>
    public enum eTaskType
    {
        [Description("---")]
        None = 0,                                // Не определен
        [LDescription("eGetRelay")]
        GetRelay = 1,                            // Чтение реле
        [LDescription("eSetRelay")]
        SetRelay = 2,                            // Установка реле
        [LDescription("eGetThreshold")]
        GetThreshold = 3,                        // Чтение порогов
        [LDescription("eSetThreshold")]
        SetThreshold = 4,                        // Установка порогов
    }


}
