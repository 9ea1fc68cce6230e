/*
 * Numbers the applications of the suite. NONE is -1 and ALL is 100. Each single application takes
 * the next number, from ARM at 101 to APIClient at 124. sUserAccess pairs one of these with an
 * access level.
 */
namespace ARM
{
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
      APIServer=123,
      APIClient =124
 }
}
