/*
 * Kind of date for a clock change; None and NoDayLightSavingTime are aliases of RegularDate.
 */
using System.Windows.Forms;

namespace ARM.UI {
  public enum EDayLightSavingType {
    SummerToWinter,
    WinterToSummer,
    RegularDate,
    None = RegularDate,
    NoDayLightSavingTime = RegularDate,
  }
}
