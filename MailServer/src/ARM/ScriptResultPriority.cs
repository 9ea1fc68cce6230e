/*
 * Script result priority, with None at -1 below Low, Middle and High (0 to 2).
 */
namespace ARM
{
 namespace Common
 {
 public enum ScriptResultPriority
 {
 	None = -1,
 	Low = 0,
 	Middle = 1,
 	High = 2,
 }
 }
}
