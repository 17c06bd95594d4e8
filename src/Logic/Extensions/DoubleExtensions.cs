/*
 * Helpers that format numbers with three decimals and parse them in the invariant culture, so a
 * dot is the decimal separator whatever the machine's culture is.
 */
using System.Globalization;

namespace DorreNex.Logic.Extensions
{
    public static class DoubleExtensions
    {
        public static string ToF3(this double input)
        {
            return input.ToString("F3", CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// An int is formatted the same way, so 5 becomes 5.000.
        /// </summary>
        public static string ToF3(this int input)
        {
            return input.ToString("F3", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Throws on null or on text that is not an invariant-culture number.
        /// </summary>
        public static double ToNum(this string input)
        {
            return double.Parse(input, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Not an extension method. Blank text or a lone dash gives 0.000; otherwise invariant
        /// parsing is tried first and Turkish culture second, so 1,5 fails the first and becomes
        /// 1.500.
        /// </summary>
        public static string ToInvariantF3(string text)
        {
            if (string.IsNullOrWhiteSpace(text) || text == "-")
            {
                return "0.000";
            }

            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
            {
                return value.ToString("F3", CultureInfo.InvariantCulture);
            }

            if (double.TryParse(text, NumberStyles.Any, new CultureInfo("tr-TR"), out value))
            {
                return value.ToString("F3", CultureInfo.InvariantCulture);
            }

            return "0.000";
        }

        public static int ToInt(this string input)
        {
            return int.Parse(input, CultureInfo.InvariantCulture);
        }

        public static bool IsValidInt(this string input)
        {
            return int.TryParse(input, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out _);
        }
    }
}
