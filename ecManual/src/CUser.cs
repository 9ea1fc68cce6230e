/*
 * Pairs an application code with an access level, and declares the two enums those fields take.
 */
using Oracle.DataAccess.Client;
using Npgsql;
using MySql.Data.MySqlClient;

namespace ARM
{
	public struct sUserAccess					// Параметры доступа пользователя к функциям (наборам вкладок и права доступа к ним)
	{
		public AppList appId;		// Идентификатор функции/вкладки
		public AppAccess appAccess;	// Уровень доступа к функции/вкладке
	}

	/// <summary>
	/// Application codes run from 101 upward. NONE (-1) and ALL (100) sit outside that run, and the
	/// two Veldavo codes take 198 and 199.
	/// </summary>
	public enum AppList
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
        Veldavo_Dashboard_OL = 198,
	}

    public enum AppAccess
    {
        NO_ACCESS   = 0x0000,
        READ_ONLY   = 0x0001,
        /// <summary>
        /// Differs from FULL_ACCESS only in bit 0x1000, which is cleared here. Both values keep the
        /// READ_ONLY bit 0x0001 set.
        /// </summary>
        FULL_ACCESS_NOUSER = 0xEFFF,
        FULL_ACCESS = 0xFFFF
    }

}
