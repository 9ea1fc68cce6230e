/*
 * Data direction (unknown, out, in or database), each with an LDescription key.
 */
using ARM.UI;

namespace ARM
{
  public enum eDirection
  {
      [LDescription("eDirectionU")]
      Unknown = 0,
      [LDescription("eDirectionO")]
      OUT = 01,
      [LDescription("eDirectionI")]
      IN = 02,
      [LDescription("eDirectionDB")]
      DB = 03,
  }
}
