/*
 * Appends an English ordinal suffix to an integer.
 */
namespace CalsaLio.Utils
{
  public static class NumbersUtils
  {
    public static string AddOrdinal(this int number)
    {
      // The endings 11 to 13 are checked first so 112 gives "112th" while 22 gives "22nd";
      // negative numbers leave negative remainders and always take "th".
      switch (number % 100)
      {
        case 11:
        case 12:
        case 13:
          return $"{number:0}th";
      }
      switch (number % 10)
      {
        case 1:
          return $"{number:0}st";
        case 2:
          return $"{number:0}nd";
        case 3:
          return $"{number:0}rd";
        default:
          return $"{number:0}th";
      }
    }
  }
}
