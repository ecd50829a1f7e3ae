/*
 * Formats integers with a space between thousand groups, so 1234567 becomes "1 234 567".
 */
using System.Globalization;

namespace VeldaVik.Common.Formatting
{
    public class IntFormatter : IFormatter<int>
    {
        private readonly NumberFormatInfo format = new NumberFormatInfo { NumberGroupSeparator = " " };
        
        public string Format(int value)
        {
            return value.ToString("#,##0", format);
        }
    }
}
