/*
 * Pins down the exact strings Formatter and Converter produce for numbers, durations and Unix
 * times, including separators, rounding and which units appear.
 */
using System;
using Evtedor.Utils;
using Xunit;

namespace Evtedor.Tests
{
    /// <summary>
    /// How the views write numbers and times.
    /// </summary>
    public class ViewsTests
    {
        [Fact]
        public void NumbersAreGroupedByThreeAndLargeAmountsClippedToThousands()
        {
            // Groups of three are joined by spaces, and a minus sign stays in front of the first
            // group.
            Assert.Equal("1 234 567", Formatter.SplitNumber(1234567L));
            Assert.Equal("-1 000", (-1000).SplitNumber());
            // 9999 is kept whole and grouped, while 12345 is cut to 12 K and the remainder
            // dropped.
            Assert.Equal("9 999", Formatter.ClipThousands(9999, " "));
            Assert.Equal("12 K", Formatter.ClipThousands(12345, " "));
            Assert.Equal("1.5", 1.5f.FloatToString());
            // SmartRound keeps one decimal for 2.46 but none for 12.4, so the precision it keeps
            // depends on the size of the value.
            Assert.Equal("2.5", Formatter.SmartRound(2.46f));
            Assert.Equal("12", Formatter.SmartRound(12.4f));
        }

        [Fact]
        public void TimesShowHoursAndDaysOnlyWhenThereAreAnyOrWhenAsked()
        {
            // Hours appear only when non-zero by default: 3723 s is 1 h 2 min 3 s, while 123 s
            // shows minutes and seconds only.
            Assert.Equal("01:02:03", Converter.MsToFormatedString(3723000));
            Assert.Equal("02:03", Converter.MsToFormatedString(123000));
            // Passing false for both flags forces the day and hour fields to appear even when they
            // are zero.
            Assert.Equal("0d 00:02:03", Converter.MsToFormatedString(123000, false, false));
            // The short form shows only the largest whole unit: 90 s is 1m, and two days plus 5 s
            // is 2d.
            Assert.Equal("1m", Converter.MsToFormatedStringShort(90000));
            Assert.Equal("2d", Converter.MsToFormatedStringShort(2 * 86400000L + 5000));
        }

        [Fact]
        public void UnixTimesRoundTripAndTheWeekStartsOnMonday()
        {
            DateTime time = Converter.GetDateTimeFromUnixTime(1700000000123);
            // The millisecond part, 123, survives the round trip.
            Assert.Equal(1700000000123, Converter.GetUnixTimeFromDateTime(time));
            // Holds whatever the current date is, since the start of the week is computed from
            // today.
            Assert.Equal(DayOfWeek.Monday, Converter.GetStartOfWeekDateTime().DayOfWeek);
        }
    }
}
