namespace Common
{
  /// <summary>
  /// Only NOTHING has an explicit value. The others count up from it, so MATH is 1 and
  /// TAILED_MT_DAY is 7.
  /// </summary>
  public enum ERoundType
  {
      /// <summary>
      /// Nothing
      /// </summary>
      NOTHING = 0,
      /// <summary>
      /// MATH.ROUND
      /// </summary>
      MATH,
      /// <summary>
      /// TRUNCATE
      /// </summary>
      TRUNC,
      /// <summary>
      /// Tailed TRUNCATE 
      /// </summary>
      TAILED_TRUNC,
      /// <summary>
      /// Tailed MATH.ROUND for a DEVREGION_63
      /// </summary>
      TAILED_MATH,
      /// <summary>
      /// Tailed MATH.ROUND for a DEVREGION_32
      /// </summary>
      TAILED_MATH_TRANSIT,
      /// <summary>
      /// Inverted Tailed MATH.ROUND for a DEVREGION_32
      /// </summary>
      INVERTED_TMT,
      /// <summary>
      /// Tailed MATH.ROUND for a DEVREGION_63, but *10 
      /// </summary>
      TAILED_MT_DAY,
      NONE = NOTHING,
  }
}
