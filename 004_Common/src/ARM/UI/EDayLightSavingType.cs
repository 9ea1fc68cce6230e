using System.Windows.Forms;
using BaseApi;
using ARM.Prompt;

namespace ARM.UI {
  /// <summary>
  /// Members are numbered by position: SummerToWinter is 0 and RegularDate is 2.
  /// </summary>
  public enum EDayLightSavingType {
    SummerToWinter,
    WinterToSummer,
    RegularDate,
  }
}
