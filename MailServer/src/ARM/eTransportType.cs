/*
 * Transport kinds: e-mail, FTP, UPPD, MMS, DB function, and DataHub at 100. Each is tagged with an
 * LDescription key ending in its number.
 */
using ARM.UI;
namespace ARM
{
  public enum eTransportType
  {
      [LDescription("eTransportType0")]
      Unknown = 0,
      [LDescription("eTransportType1")]
      EMail = 01,
      [LDescription("eTransportType2")]
      FTP = 02,
      [LDescription("eTransportType3")]
      UPPD = 03,
      [LDescription("eTransportType4")]
      MMS = 04,
      [LDescription("eTransportType5")]
      DBFunc = 05,

      [LDescription("eTransportType100")]
      DataHub = 100,
  }
}
