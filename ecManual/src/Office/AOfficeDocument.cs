using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Office
{

    #region Родительский класс

    /// <summary>
    /// Абстрактный класс для работы с документами офиса
    /// </summary>
    public abstract class AOfficeDocument
    {
        /// <summary>
        /// Последнее исключение
        /// </summary>
        public Exception LastException;

        /// <summary>
        /// Имя шаблона используемого при создании документа
        /// </summary>
        public string Template { get; protected set; }

        /// <summary>
        /// Имя офисного документа, соответствует имени файла минус расширение
        /// Если документ создается без шаблона, то для формы имени используется имя по умолчанию + расширение по умолчанию
        /// </summary>
        public string Name { get; protected set; }

        /// <summary>
        /// Признак того, что приложение офиса запущено и документ открыт
        /// </summary>
        public bool Opened { get; protected set; }

        /// <summary>
        /// Индикатор того, что офис установлен в операционной системе
        /// </summary>
        /// <returns></returns>
        public bool IsInstalled()
        {
            try
            {
                LastException = null;
                // With throwOnError true an unregistered ProgID throws instead of returning null,
                // so a false result always comes from the catch and its cause stays in
                // LastException.
                return Type.GetTypeFromProgID(GetAppId(), true) != null;
            }
            catch (Exception e)
            {
                LastException = e;
                return false;
            }
        }

        /// <summary>
        /// Создать документ на основании имени файла шаблона и открыть документ
        /// </summary>
        public bool Create(string template)
        {
            // Both shorthand overloads open page 1.
            return Create(template, 1);
        }

        /// <summary>
        /// Создать документ на основании шаблона по умолчанию и открыть его
        /// </summary>
        public bool Create()
        {
            return Create(null, 1);
        }

        /// <summary>
        /// Вернуть документ для таблицы на форме
        /// </summary>
        /// <param name="dg">Таблица на форме</param>
        /// <returns>объект AOfficeDocument или null</returns>
        public static AOfficeDocument GetInstance(DataGridView dg)
        {
            // A null grid gives null rather than a SimpleGrid.
            if (dg != null)
            {
                return new SimpleGrid(dg);
            }
            return null;
        }

        /// <summary>
        /// Вернуть документ по расширению имени файла
        /// </summary>
        /// <param name="fileName">Имя файла</param>
        /// <returns>объект AOfficeDocument или null</returns>
        public static AOfficeDocument GetInstance(string fileName)
        {
            // The checks run in this order, so an extension accepted by more than one class goes
            // to the first. An unknown extension gives null.
            if (OOoCalc.IsCorrectExt(fileName))
            {
                return new OOoCalc();
            }
            if (MsExcel.IsCorrectExt(fileName))
            {
                return new MsExcel();
            }
            if (MsWord.IsCorrectExt(fileName))
            {
                return new MsWord();
            }
            return null;
        }

        /// <summary>
        /// Создать документ на основании имени файла шаблона с заданной страницей
        /// </summary>
        public virtual bool Create(string template, int page)
        {
            // The base only records the names and opens nothing; page is ignored here and left to
            // overrides. Without a template the path becomes the temp folder plus the default name
            // and template extension, e.g. name N and extension e give "<temp>\N.e".
            try
            {
                LastException = null;
                Template = template;
                if (!string.IsNullOrEmpty(template))
                {
                    Name = Path.GetFileNameWithoutExtension(template);
                }
                else
                {
                    Name = GetDefaultDocumentName();
                    Template = Path.Combine(Path.GetTempPath(), Name + "." + GetDefaultTemplateExt());
                }
                return true;
            }
            catch (Exception e)
            {
                LastException = e;
            }
            return false;
        }

        /// <summary>
        /// Метод освобождения всех объектов. Документ и приложение офиса закрываются с освобождением памяти
        /// </summary>
        public abstract void Release();

        /// <summary>
        /// Метод показа окна документа и приложения офиса если они были открыты
        /// </summary>
        public abstract void Show();

        /// <summary>
        /// Метод закрытия документа, приложение оставляется как было до закрытия документа
        /// </summary>
        public abstract void Close();

        /// <summary>
        /// Метод закрытия приложения офиса. Все документы закрываются без сохранения
        /// </summary>
        public abstract void Quit();

        /// <summary>
        /// Сохранение документа в заданный файл
        /// </summary>
        public virtual bool Save(string outFile)
        {
            if (string.IsNullOrEmpty(outFile))
            {
                return false;
            }
            try
            {
                // The existing target is deleted before anything is written, and the directory is
                // created. True only means the path is ready; overrides write the file themselves.
                // Any failure returns false without setting LastException.
                if (File.Exists(outFile))
                {
                    File.Delete(outFile);
                }
                string directory = Path.GetDirectoryName(outFile);
                if (directory != null && !Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Вернуть идентификатор приложения офиса (ProgID)
        /// </summary>
        /// <returns></returns>
        protected abstract string GetAppId();

        /// <summary>
        /// Вернуть расширение файла по умолчанию для файла-шаблона
        /// </summary>
        /// <returns></returns>
        public abstract string GetDefaultTemplateExt();

        /// <summary>
        /// Вернуть расширение файла по умолчанию для файла-шаблона
        /// </summary>
        /// <returns></returns>
        public abstract string GetDefaultTemplateExtX();

        /// <summary>
        /// Вернуть расширение документа по умолчанию
        /// </summary>
        /// <returns></returns>
        public abstract string GetDefaultDocumentExt();

        /// <summary>
        /// Вернуть имя документа по умолчанию
        /// </summary>
        /// <returns></returns>
        public abstract string GetDefaultDocumentName();

        /// <summary>
        /// Заменить в документе текст
        /// </summary>
        /// <param name="findStr">текст для поиска</param>
        /// <param name="objects">Двухмерный массив с 'текстом'</param>
        /// <param name="mode">Режим вставки ячеек DOWN|RIGHT</param>
        public abstract void Replace(string findStr, object[,] objects, InsertMode mode);

        public abstract void Merge();
        public abstract void MergeCells(int topLeftRow, int topLeftCol, int bottomRightRow, int bottomRightCol);
        /// <summary>
        /// None, Down and Right have the values 0, 1 and 2. SetCellValue takes the mode as an int,
        /// where 0 is None.
        /// </summary>
        public enum InsertMode
        {
            None,
            Down,
            Right
        };
    }
    #endregion

    #region Дочерний класс для работы с электронными таблицами (унаследованный от AOfficeDocument

    /// <summary>
    /// Абстрактный класс для работы с электронными таблицами офиса
    /// </summary>
    public abstract class ATableDocument : AOfficeDocument
    {
        /// <summary>
        /// Имя рабочего листа для сохранения строк перед вставкой данных
        /// </summary>
        protected const string defaultBackupSheetName = "_backup_";

        /// <summary>
        /// Вставить прямоугольник значений в заданную позицию позиции
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="objects"></param>
        /// <param name="insert">режим вставки InsertMode или 0</param>
        public abstract void SetCellValue(int row, int col, object[,] objects, int insert, bool setVal);
        public abstract void SetCellValue(int row, int col, object[,] objects, int insert);

        /// <summary>
        /// Удалить диапазон ячеек документа
        /// </summary>
        /// <param name="range">Адрес диапазона ячеек в формате A1:B2</param>
        /// <param name="mode">0 - без смещения, 1 - со смещением вверх, 2 - со смещением влево</param>
        /// <returns>Результат удаления</returns>
        public abstract bool RemoveRange(string range, DeleteMode mode);

        /// <summary>
        /// Скопировать и вставить диапазон ячеек в текущем Sheet'e
        /// </summary>
        /// <param name="range">адрес копируемого диапазона ячеек в формате A1:B2</param>
        /// <param name="cnt">кол-во вставок-копий указываемого диапазона ячеек</param>
        public abstract void CopyRange(string range, int cnt, InsertMode mode);

        /// <summary>
        /// Скопировать и вставить диапазон ячеек в текущем Sheet'e
        /// </summary>
        /// <param name="range">Диапазон ячеек в фомате [col, row, col, row] для копирования</param>
        /// <param name="cnt">кол-во вставок-копий указываемого диапазона ячеек</param>
        public abstract void CopyRange(int[] range, int cnt, InsertMode mode);

        /// <summary>
        /// Резервное копирование строки во времянный Sheet для последующего восстановления
        /// </summary>
        /// <param name="range">Адрес диапазона ячеек в формате A1:B2</param>
        public abstract void BackupRange(string range);

        /// <summary>
        /// Восстановление строки из Sheet'a резервного копирования
        /// </summary>
        /// <param name="ragne">Адрес диапазона ячеек в формате A1:B2</param>
        public abstract void RestoreRange(string ragne);

        /// <summary>
        /// Поискать строку по документу
        /// </summary>
        /// <param name="searchString"></param>
        /// <returns></returns>
        public abstract int[] SearchCell(string searchString);

        /// <summary>
        /// Признак отключения автоматического расчета формул, пока документ скрыт
        /// </summary>
        public bool DisableCalculationsOnHide { get; set; }
        public abstract void ClearSelection();
        public abstract void SetRangeValue(int topleftrow, int topleftcol, int bottomrightrow, int bottomrightrowcol, object[,] vals);

        /// <summary>
        /// Вернуть координаты последних используемых ячеек
        /// </summary>
        /// <returns>Послединие координаты используемых ячеек</returns>
        public abstract int[] GetLastUsedCellXY();

        public override string GetDefaultDocumentName()
        {
            return defaultName;
        }
        /// <summary>
        /// Вернуть массив значений в заданном диапозоне
        /// </summary>
        /// <param name="topleftcol">Левый верхний угол, колонка</param>
        /// <param name="topleftrow">Левый верхний угол, строка</param>
        /// <param name="bottomrightcol">Правый нижний угол, колонка</param>
        /// <param name="bottomrightrow">Правый нижний угол, строка</param>
        /// <returns></returns>
        public abstract object[,] GetRangeValues(
                                                    int topleftcol,
                                                    int topleftrow,
                                                    int bottomrightcol,
                                                    int bottomrightrow
                                                    );

        public abstract void CopyCol(int index);
        public abstract object CreateSheet(string name,bool hidden);
        public abstract void RemoveColumn(string findMarker);
        public abstract void RemoveRow(string findMarker);
        public abstract void SetCellNumberFormat(int row, int col, int decPlaces);
        public abstract void SetCellTextFormat(int row, int col);
        /// <summary>
        /// Вызывает макрос в книге.
        /// </summary>
        /// <param name="makroName">Имя макроса</param>
        public abstract void ExecMacro(string makroName);
        public abstract void SetCellColor(int row, int col, Color color);
        public abstract void SetRangeBorder(int row, int col, int borderType);
        public abstract void SetColumnHeader(string header, int col);
        public abstract void OpenSheet(int page);
        public void SetCellValue(int row, int col, object[,] value)
        {
            // Insert mode 0, the value of InsertMode.None.
            SetCellValue(row, col, value, 0);
        }
        public void SetCellValue(int row, int col, object value)
        {
            // A single value is wrapped in a 1×1 array so the rectangle overload can be reused.
            SetCellValue(row, col, new object[1, 1] { { value } }, 0);
        }

        /// <summary>
        /// Режим удаления диапозона ячеек с последующим смещением в заданном направлении
        /// </summary>
        public enum DeleteMode
        {
            /// <summary>
            /// None, Up and Left are 0, 1 and 2, matching the numeric modes in the RemoveRange
            /// description.
            /// </summary>
            None,
            Up,
            Left
        };

        protected ATableDocument()
        {
            // Defaults to true, so formulas are not recalculated while the document is hidden
            // unless a caller turns this off.
            DisableCalculationsOnHide = true;
        }

        /// <summary>
        /// Вернуть объект из других [MsExcel or OOoCalc] без явного указания
        /// </summary>
        /// <returns>объект ATableDocument или null</returns>
        public static ATableDocument GetInstance()
        {
            ATableDocument _td;

            // With UseOpenOffice set, only OOoCalc is tried and there is no fallback to Excel.
            // Otherwise Excel is preferred and OOoCalc is used when Excel is not registered. Null
            // means neither is available. The config value must be a bool, or the cast throws.
            if ((bool)ARM.MainVar.GetConfigValue("UseOpenOffice", false))
            {
                _td = new OOoCalc();
                if (!_td.IsInstalled()) _td = null;
            }
            else
            {
                _td = new MsExcel();
                if (!_td.IsInstalled())
                {
                    _td = new OOoCalc();
                    if (!_td.IsInstalled()) _td = null;
                }
            }
            return _td;
        }

        /// <summary>
        /// Номер колонки в имя колонки
        /// </summary>
        /// <param name="column"></param>
        /// <returns></returns>
        public static string Number2CollumnName(int column)
        {
            string columnName = "";
            decimal dividend = column;
            while (dividend > 0)
            {
                decimal modulo = (dividend - 1) % 26;
                columnName = ((char)(65 + modulo)).ToString() + columnName;
                dividend = ((dividend - (modulo + 1)) / 26);
            }
            return columnName;
        }

        /// <summary>
        /// Имя колонки в номер
        /// </summary>
        /// <param name="columnString"></param>
        /// <returns></returns>
        public static int CollumnName2Number(string columnString)
        {
            int retVal = 0;
            for (int iChar = 0; iChar < columnString.Length; iChar++)
            {
                // Inverse of Number2CollumnName and case-insensitive: "AB" is 1*26 + 2 = 28. An
                // empty string gives 0.
                retVal += (columnString.ToUpper()[iChar] - 64) * (int)Math.Pow(26, columnString.Length - (iChar + 1));
            }
            return retVal;
        }

        /// <summary>
        /// Read once when the type is initialized, so a later change of UI culture does not change
        /// the default name.
        /// </summary>
        private static readonly string defaultName = ARM.Properties.CommonResource.txtTable;
    }

    #endregion

    #region Дочерний класс для работы с текстовыми таблицами (унаследованный от AOfficeDocument

    /// <summary>
    /// Абстрактный класс для работы с текстовыми документами офиса
    /// </summary>
    public abstract class ATextDocument : AOfficeDocument
    {
        public override string GetDefaultDocumentName()
        {
            return defaultName;
        }

        /// <summary>
        /// Read once when the type is initialized, so a later change of UI culture does not change
        /// the default name.
        /// </summary>
        private static readonly string defaultName = ARM.Properties.CommonResource.txtDoc;
    }
    #endregion
}
