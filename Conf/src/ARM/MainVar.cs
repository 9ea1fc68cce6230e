/*
 * Declares the shared enums and small types used in the ARM namespace: data periods, database
 * transfer direction, tree sort order, application access levels and application ids, message
 * severities, SQL operation codes, a readout record and a delegate with a by-ref argument. Most
 * enums rely on implicit numbering, so the position of a member fixes its value.
 */
using System.Windows.Forms;
using System.Management;
using Npgsql;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.CodeDom.Compiler;
using System.Security.Cryptography;

namespace ARM
{
    /// <summary>
    /// Members are numbered 0 to 5 in order, so default(MaketDataType) is Hours, not None.
    /// </summary>
    public enum MaketDataType
    {
        Hours,
        HalfHours,
        Metrages,
        Month,
        Period,
        None
    }

    /// <summary>
    /// The sign carries the direction: negative for writing to the database, positive for reading
    /// from it, and zero when it is unknown.
    /// </summary>
    public enum TrDirs
    {
        SENDING = -1,  //запихуиваем в БД
        RECEIVING = 1, //достаем из БД      
        UNKNOWN = 0
    }

    /// <summary>
    /// None is -1, so default(TreeSortOrder) is Number (0), not None.
    /// </summary>
    public enum TreeSortOrder
    {
        None = -1,
        Number = 0,
        Alphabet = 1,
        MeterNumber = 2
    }

    public enum AnalyisType
    {
        Analysis = 0,
        Details = 1
    }

    public enum FormulaEditorMode
    {
        Loss,
        CalculatedData
    }

    /// <summary>
    /// Equals and GetHashCode are redeclared here, but every class already satisfies them through
    /// object.
    /// </summary>
    public interface ILanguageTemplate
    {
        string Name { get; set; }

        string NativeName { get; set; }

        string ISOCode { get; set; }

        string Culture { get; set; }

        bool Equals(object obj);

        int GetHashCode();
    }

    /// <summary>
    /// Unknown is 0, so an unassigned value reads as Unknown.
    /// </summary>
    public enum PointRunType
    {
        Unknown,    //не определен иным способом
        Automatic,  //автоматически
        Manual,     //ручками
        Remote,     //вход с УСПД
        Reserv      //резерв
    }

    public enum IBSReqStatus
    {
        /// <summary>
        /// Первичка
        /// </summary>
        Primary,
        /// <summary>
        /// Новое
        /// </summary>
        New,
        /// <summary>
        /// Одобренное
        /// </summary>
        Accepted, 
        /// <summary>
        /// Отклоненное
        /// </summary>
        Rejected
    }

    /// <summary>
    /// DISABLED has the same value as NO_ACCESS, so the two compare equal. FULL_ACCESS is 65535
    /// (0xFFFF, all 16 bits set). FULL_ACCESS_NOUSER is 61439 (0xEFFF) and differs from it only in
    /// bit 0x1000.
    /// </summary>
    public enum AppAccess : int
    {
        NO_ACCESS = 0,
        DISABLED = NO_ACCESS,
        READ_ONLY = 1,
        FULL_ACCESS_NOUSER = 61439,
        FULL_ACCESS = 65535
    };

    /// <summary>
    /// Every id is explicit. They run upward from 100, the last two sit at 199 and 198, and NONE is
    /// -1.
    /// </summary>
    public enum AppList : int
    {
        NONE = -1,
        ALL = 100,
        ARM = 101,
        CONF = 102,
        REQUESTER = 103,
        GEN_REPORT = 104,
        REPLICATOR = 105,
        MAILSERV = 106,
        MNEMOSCHEMES = 107,
        HASPMANAGER = 108,
        MANUAL = 109,
        BACKUP_DB = 110,
        DATAGEN = 111,
        MONITOR = 112,
        ecWEB = 113,
        DB_INSPECTOR = 114,
        IBS = 115,
        ecFileService = 116,
        ecBaseFunc = 117,
        DATASERVER = 118,
        ecServicesManager = 119,
        ecBalance_04 = 120,
        ecScada = 121,
        ecPayment = 122,
        APIServer = 123,
        APIClient = 124,
        Veldavo_Reimport = 199,
        Veldavo_Dashboard_OL = 198
    };

    /// <summary>
    /// This is a mutable value type, so each assignment or argument passes an independent copy.
    /// </summary>
    public struct Autoread
    {        
        public int dr;
        public int zn;
        public string val;        
        public int rcode;
    }

    /// <summary>
    /// Numbering starts at 1 (WARNING=2 through TRACE=5), so default(MsgType) is 0, which matches
    /// no named member.
    /// </summary>
    public enum MsgType
    { 
        ERROR = 1,
        WARNING,
        MSG,
        DEBUG,
        TRACE
    }

    /// <summary>
    /// Values count up from 101, so t_Schet_Delete is 125. t_Shina_Insert restarts at 151, leaving
    /// 126-150 free. If more than 25 members are added to the first block, they reach 151 and
    /// silently duplicate the t_Shina values.
    /// </summary>
    public enum SQL : int
    {
        sp_Shina_Insert = 101,
        sp_Shina_Update,
        sp_Shina_Delete,
        sp_TypeFiders_Insert,
        sp_TypeFiders_Update,
        sp_TypeFiders_Delete,
        sp_TypeSchet_Insert,
        sp_TypeSchet_Update,
        sp_TypeSchet_Delete,
        sp_GRCom_Insert,
        sp_GRCom_Update,
        sp_GRCom_Delete,
        sp_TypePort_Insert,
        sp_TypePort_Update,
        sp_TypePort_Delete,
        gr_Descr_Insert,
        gr_Descr_Update,
        gr_Descr_Delete,
        t_Objects_Insert,
        t_Objects_Update,
        t_Objects_Delete,
        t_Schet_Insert,
        t_Schet_Update,
        t_Schet_Mark_Delete,
        t_Schet_Delete,
        t_Shina_Insert = 151,
        t_Shina_Update,
        t_Shina_Delete
    };
}

/// <summary>
/// This works like Func, but the fourth argument is passed by ref, so the callee can write a second
/// result back to the caller. Func cannot declare ref parameters.
/// </summary>
internal delegate TResult RefFunc<T1, T2, T3, T4, TResult>(T1 arg1, T2 arg2, T3 arg3, ref T4 arg4);
