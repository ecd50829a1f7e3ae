/*
 * Declares an empty static class with no members.
 */
namespace CalsaLio.Utils.Extensions
{
  public static class TypeExtensions
  {
  }
}
