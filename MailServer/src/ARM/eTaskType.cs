/*
 * Declares three enums: task kinds (eTaskType), eSpTypeParam with Unknown, Task and Transport, and
 * database-function task kinds. The eTaskType numbers UPPD 3, MMS 4, DBFunc 5 and DataHub 100
 * match those of eTransportType. Each LDescription key ends in its member's number.
 */
using ARM.UI;
namespace ARM
{
  public enum eTaskType
  {
      [LDescription("eTaskType0")]
      Unknown = 0,
      [LDescription("eTaskType1")]
      StandartMaket = 01,
      [LDescription("eTaskType2")]
      XMLMaket = 02,
      [LDescription("eTaskType3")]
      UPPD = 03,
      [LDescription("eTaskType4")]
      MMS = 04,
      [LDescription("eTaskType5")]
      DBFunc = 05,

      [LDescription("eTaskType100")]
      DataHub =100,
  }

  public enum eSpTypeParam
  {
      Unknown,
      Task,
      Transport
  }

  public enum eDBFuncTaskType
  {
      [LDescription("eDBFuncTaskType0")]
      Unknown = 0,
      [LDescription("eDBFuncTaskType1")]
      FillFromBaseGrAndPower = 01,
  }
}
