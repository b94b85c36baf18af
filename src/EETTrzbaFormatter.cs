namespace JaltaTor.EETLibrary
{
    using System;

    /// <summary>
    /// Helper for formatting data into EET specific types.
    /// </summary>
    public static class EETTrzbaFormatter
    {
        /// <summary>
        /// Helper for formatting date into EET Transkace specific form.
        /// </summary>
        /// <param name="date">Date and time to be formatted</param>
        internal static string GetDateAsText(DateTime date)
        {
            // K writes the offset only for local or UTC kinds; an unspecified DateTime gets no
            // offset and the signed string changes.
            return date.ToString("yyyy-MM-ddTHH:mm:ssK", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Formats decimal number as a string in EN-US format - dot as decimal separator.
        /// </summary>
        /// <param name="value">Decimal value to be formatted as string</param>
        internal static string GetMoneyAsTextInEN_USFormat(decimal value)
        {
            // The fixed culture keeps the separator a dot; values round to two places.
            return value.ToString("0.00", System.Globalization.CultureInfo.GetCultureInfo("en-US"));
        }

        /// <summary>
        /// Helper for creation of EET specific date and time.
        /// </summary>
        /// <param name="date">Date and time indicating when transaction happened</param>
        /// <returns>EET specific DateTime</returns>
        public static DateTime FormatDate(DateTime date)
        {
            // Round trip through text drops fractions of a second, so the value matches what is
            // signed.
            return TimeZoneInfo.ConvertTime(DateTime.Parse(GetDateAsText(date), System.Globalization.CultureInfo.InvariantCulture), TimeZoneInfo.Local);
        }

        /// <summary>
        /// Helper for formatting money value into EET specific value - rounded to 2 decimals.
        /// </summary>
        /// <param name="value">Decimal value to be formatted</param>
        /// <returns>EET specific decimal value</returns>
        public static decimal FormatMoney(decimal value)
        {
            // Rounds half to even by default, so 2.345 becomes 2.34.
            return decimal.Round(1.00M * value, 2);
        }
    }
}
