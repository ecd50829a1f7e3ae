/*
 * Shortens large numbers with a k or m suffix, grouping digits with spaces and keeping up to two
 * decimals.
 */
using System.Globalization;

namespace VeldaVik.Common.Formatting
{
    public class ShorteningFormatter : IFormatter<float>
    {
        private const float Thousand = 1_000;
        private const float Milion = 1_000_000;

        private readonly NumberFormatInfo format = new NumberFormatInfo { NumberGroupSeparator = " " };

        public string Format(float value)
        {
            // The comparisons are strict, so exactly 1,000,000 takes the thousand branch and
            // prints "1 000k". Negative values always take the last branch.
            if (value > Milion)
            {
                value /= Milion;
                // For example, 1,500,000 becomes 1.5 and prints "1.5m".
                return value.ToString("#,##0.##m", format);
            }
            else if (value > Thousand)
            {
                value /= Thousand;
                return value.ToString("#,##0.##k", format);
            }
            else
            {
                return value.ToString("#,##0", format);
            }
        }
    }
}
