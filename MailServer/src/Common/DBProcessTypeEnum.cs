/*
 * Database process kinds numbered from 0; Undef is an alias of None.
 */
namespace Common
{
  public enum DBProcessTypeEnum
  {
      None = 0,
      Graph,
      Autoread,  
      Paradox,
      Heat,
      Undef = None,
  }
}
