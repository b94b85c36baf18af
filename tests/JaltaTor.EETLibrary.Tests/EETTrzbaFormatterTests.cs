/*
 * Pins two EETTrzbaFormatter rules: dates lose their fraction of a second, and money amounts are
 * rounded to two places that are kept in the value.
 */
using System;
using System.Globalization;
using Xunit;

namespace JaltaTor.EETLibrary.Tests
{
    public class EETTrzbaFormatterTests
    {
        [Fact]
        public void FormatDateDropsFractionsOfASecond()
        {
            var date = new DateTime(2026, 12, 14, 10, 14, 30, 789, DateTimeKind.Local);

            // 10:14:30.789 must come back as 10:14:30 with Kind still Local, so the offset written
            // later does not change.
            DateTime formatted = EETTrzbaFormatter.FormatDate(date);

            Assert.Equal(new DateTime(2026, 12, 14, 10, 14, 30), formatted);
            Assert.Equal(DateTimeKind.Local, formatted.Kind);
        }

        [Fact]
        public void FormatMoneyRoundsToTwoPlaces()
        {
            // 34113.456 rounds to 34113.46. 12M prints as "12.00", so the decimal keeps a scale of
            // two and the amount is formatted the way it is signed in the PKP.
            Assert.Equal(34113.46M, EETTrzbaFormatter.FormatMoney(34113.456M));
            Assert.Equal("12.00", EETTrzbaFormatter.FormatMoney(12M).ToString(CultureInfo.InvariantCulture));
        }
    }
}
