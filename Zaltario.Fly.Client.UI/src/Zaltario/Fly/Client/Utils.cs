/*
 * Validates discount percentages, normalizes typed numbers whatever separator the user used, and
 * rounds amounts to the configured currency decimals. The rounding rule depends on the configured
 * region.
 */
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Client.UI.PresentationModels;
using System;

namespace Zaltario.Fly.Client
{
    public static class Utils
    {
        /// <summary>
        /// Returns an empty string when the value is valid. A discount of exactly 100 needs
        /// AllowOneHundrethPercentDiscount.
        /// </summary>
        public static string CheckDiscount(decimal discountPercent)
        {
            string errorMessage = string.Empty;

            if (discountPercent < 0)
                errorMessage = PmStrings.Default[StringId.DiscountLowerThanZero];
            else if (discountPercent > 100)
                errorMessage = PmStrings.Default[StringId.DiscountOverOneHundreth];
            else if (discountPercent == 100 && !ClientConfiguration.Default.Configuration.AllowOneHundrethPercentDiscount)
                errorMessage = PmStrings.Default[StringId.DiscountOverMaxValue];

            return errorMessage;
        }

        /// <summary>
        /// Text must not be null. Input that fails to parse returns 0.
        /// </summary>
        public static decimal CleanUpClientEntry(string text)
        {
            decimal result = 0;

            var decimalSeparator = PmPreferences.Default.Language == SupportedLanguage.English ? "." : ",";

            var parts = text.Split(new char[] { ',', '.' });
            if (parts.Length == 1)
            {
                decimal.TryParse(parts[0], out result);
            }
            else if (parts.Length == 2)
            {
                decimal.TryParse(parts[0] + decimalSeparator + parts[1], out result);
            }
            else
            {
                // With three or more parts, only the last one becomes the fraction. For example,
                // "1.234,56" gives "1234" plus the separator plus "56", which is 1234.56.
                string combinedInput = string.Empty;

                for (int i = 0; i < parts.Length; i++)
                {
                    if (i == parts.Length - 1)
                    {
                        combinedInput += decimalSeparator;
                    }

                    combinedInput += parts[i];
                }

                decimal.TryParse(combinedInput, out result);
            }

            return result;
        }

        /// <summary>
        /// Region ids 2 and 11 round halves up, while all other regions use Math.Round.
        /// </summary>
        public static decimal GetRoundedDecimal(decimal value)
        {
            var regionId = ClientConfiguration.Default.Configuration.RegionId;
            var isHrvAut = (regionId == 2 || regionId == 11);

            return RoundOff(value, ClientConfiguration.Default.Configuration.CurrencyDecimals, isHrvAut);
        }

        /// <summary>
        /// For example, with 2 decimals, 2.345 gives p = 234.5 and a fraction of 0.5, so the result
        /// is 235, which is 2.35.
        /// </summary>
        private static decimal RoundOff(decimal vrednost, decimal zaokruzitiNa, bool naVise)
        {
            if (naVise)
            {
                decimal p = vrednost * (decimal)Math.Pow(10, (double)zaokruzitiNa);
                decimal d = Math.Floor(p);

                if (Frac(p) >= 0.5M)
                    d = d + 1;

                return d * (decimal)Math.Pow(10, -(double)zaokruzitiNa);
            }
            else
            {
                // Math.Round on decimal rounds halves to even, so 2.345 with 2 decimals gives
                // 234.5, then 234, which is 2.34.
                return Math.Round(vrednost * (decimal)Math.Pow(10, (double)zaokruzitiNa)) * (decimal)Math.Pow(10, -(double)zaokruzitiNa);
            }
        }

        private static decimal Frac(decimal value)
        {
            return value - Math.Floor(value);
        }
    }
}
