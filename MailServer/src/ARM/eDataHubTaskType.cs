/*
 * DataHub task kinds, each tagged with an LDescription key ending in its number.
 */
using ARM.UI;

namespace ARM
{
  public enum eDataHubTaskType
  {
      [LDescription("eDataHubTaskType0")]
      Unknown = 0,
      [LDescription("eDataHubTaskType1")]
      XML_PointList = 1,
      [LDescription("eDataHubTaskType2")]
      XML_Hours = 2,
  }
}
