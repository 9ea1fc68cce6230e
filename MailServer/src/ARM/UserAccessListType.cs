/*
 * Kinds of object a user access list can cover, numbered from 0.
 */
using System;

namespace ARM
{
  public enum UserAccessListType
  {
      Uzel,
      Func,
      Scheme,
      Group,
      Fider,
      Report,
      Maket,
      Transport
  }
}
