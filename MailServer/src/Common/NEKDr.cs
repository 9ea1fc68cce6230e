/*
 * Byte-sized direction code: None is 0, In is 1 and Out is 2.
 */
namespace Common
{
    public enum NEKDr : byte { None, In, Out }
}
