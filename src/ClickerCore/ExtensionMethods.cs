/*
 * Formats a long for display as a shortened number: the first threshold it reaches, from
 * quadrillions down to thousands, picks the divisor and suffix. The quotient is shown with one
 * decimal (ToShortString) or two (ToShortString2F). Values under 1000, including every negative
 * value, are printed in full.
 */
using System;


namespace ClickerCore
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Example: 1234567 passes the million test, and 1234567 / 1e6 = 1.234567 gives "1.2 M".
        /// The decimal separator follows the current culture.
        /// </summary>
        public static String ToShortString(this long value)
        {
            if (value >= 1000000000000000L)
            {
                return ((float)(value / 1e15)).ToString("F1") + " Q";
            }
            if (value >= 1000000000000L)
            {
                return ((float)(value / 1e12)).ToString("F1") + " T";
            }
            if (value >= 1000000000L)
            {
                return ((float)(value / 1e9)).ToString("F1") + " B";
            }
            if (value >= 1000000L)
            {
                return ((float)(value / 1e6)).ToString("F1") + " M";
            }
            if (value >= 1000L)
            {
                return ((float)(value / 1000.0)).ToString("F1") + " K";
            }
            return value.ToString();
        }

        /// <summary>
        /// Uses the same thresholds as ToShortString with two decimals, so 1234567 gives "1.23 M".
        /// </summary>
        public static String ToShortString2F(this long value)
        {
            if (value >= 1000000000000000L)
            {
                return ((float)(value / 1e15)).ToString("F2") + " Q";
            }
            if (value >= 1000000000000L)
            {
                return ((float)(value / 1e12)).ToString("F2") + " T";
            }
            if (value >= 1000000000L)
            {
                return ((float)(value / 1e9)).ToString("f2") + " B";
            }
            if (value >= 1000000L)
            {
                return ((float)(value / 1e6)).ToString("F2") + " M";
            }
            if (value >= 1000L)
            {
                return ((float)(value/1000.0)).ToString("F2") + " K";
            }
            return value.ToString();
        }
    }
}
