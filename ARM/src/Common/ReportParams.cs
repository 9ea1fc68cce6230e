namespace Common
{
    /// <summary>
    /// Report settings passed into Param. The selFiders and selGroups values of "-1" mean no
    /// explicit selection.
    /// </summary>
    public class ReportParams
    {
        public int reportId; 
        public int? groupId;
        public string reportName = "noName";
        public string groupName = "noGroup";
        public int docMode;
        public string templateFile = "";
        public int copyRow;
        public string info = "";
        public int cntTypeRow;
        public int pageNum = 1; //копирование по вертикали на n листов
        public int copyCol;
        public int cntTypeCol;
        public int reportXls = -1; //режим: xls или xlsx - по умолчанию
        public string coordRow = "";
        public string coordCol = "";
        public int chooseFiders; //для выбора из справочников
        public string ext = string.Empty;
        public string selFiders = "-1"; // Список id выделенных объектов (для вывода в отчет данных с объектов)
        /// <summary>
        /// This holds a comma-separated list of ids, which is split in Param.GetObjects when the
        /// parameter's sql mode is not 0.
        /// </summary>
        public string selGroups = "-1"; // Список id выделенных групп (для вывода в отчет данных с групп). Если nothing, тогда "-1".
        public string denome = "";
        public string sha1 = "";
    }
}
