using System;
using ARM;

namespace Common
{
    /// <summary>
    /// Column and Format describe one field of a file format, in the way FormatType defines it.
    /// </summary>
    public class FormatPart   // Разбивка формата файла на компоненты (для более удобной работы с ними)
    {
        public FormatType Type
        {
            get;
            set;
        }
        public int Column
        {
            get;
            set;
        }
        public string Format
        {
            get;
            set;
        }
        public FormatPart(FormatType type, int column, string format = "")
        {
            Type = type;
            Column = column;
            Format = format;
        }
    }
}
