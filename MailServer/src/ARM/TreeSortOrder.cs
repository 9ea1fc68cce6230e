/*
 * Tree sort order: none (-1), by number, alphabet or meter number.
 */
namespace ARM
{
  
    public enum TreeSortOrder
    {
        None = -1,
        Number = 0,
        Alphabet = 1,
        MeterNumber = 2,
    }

}
