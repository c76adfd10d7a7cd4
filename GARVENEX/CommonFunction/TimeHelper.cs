/*
 * Converts between DateTime values and compact text forms: two-letter weekday codes, three-letter
 * English month codes, day-month-year strings with a two-digit year, and four-digit HHmm times
 * with optional day offsets. ChangeDateToWeekDate builds on TryParse(string, string, out
 * DateTime), and TryParse(DateTime, ...) relies on GetMonthEn. The lookup methods throw on codes
 * they do not know, while the private GetIntValue turns bad numbers into 0.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace GARVENEX.CommonFunction
{
    public sealed class TimeHelper
    {
        public static string ChangeDateToWeekDate(string date)
        {
            // A length of 4 fits a one-digit day plus month, 5 a two-digit day plus month, and 7 a
            // two-digit day, month and year. The 6-character form of a one-digit day with a year
            // is rejected here.
            if (date.Length != 4 && date.Length != 5 && date.Length != 7)
                throw new Exception("非法的日期格式：" + date);

            DateTime dt = new DateTime();
            TryParse(date, "0000", out dt);
            // The weekday code is the first two letters of the English DayOfWeek name, so Friday
            // gives "FR".
            string week = dt.DayOfWeek.ToString().Substring(0, 2).ToUpper();

            // Pads a one-digit day, so "5jan" becomes "05JAN" with the weekday code in front.
            if (date.Length == 4)
                date = "0" + date;

            date = week + date.ToUpper();

            return date;
        }

        public static string GetCurrentDay(DateTime dt)
        {
            // DayOfWeek numbers Sunday 0 through Saturday 6. These codes are the ones GetWeekDay
            // accepts, though GetWeekDay numbers Sunday as 7.
            switch (Convert.ToInt32(dt.DayOfWeek))
            {
                case 0:
                    return "SU";
                case 1:
                    return "MO";
                case 2:
                    return "TU";
                case 3:
                    return "WE";
                case 4:
                    return "TH";
                case 5:
                    return "FR";
                case 6:
                    return "SA";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 得到Et客人信息日期格式
        /// </summary>
        public static string GetEtermDateTime(DateTime dt)
        {
            // Invariant culture keeps month names in English on any locale. The day is zero-padded
            // and the month is in mixed case, such as "Jan", unlike the upper-case codes
            // elsewhere.
            return dt.ToString("ddMMMyy", DateTimeFormatInfo.InvariantInfo);
        }

        private static int GetIntValue(string str)
        {
            try
            {
                if (str.Length == 0)
                    return 0;

                if (int.Parse(str) == 0)
                    return 0;

                return int.Parse(str);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 获得月份
        /// </summary>
        public static int GetMonth(string monthStr)
        {
            // Upper-casing makes the match case-insensitive. Only three-letter codes map, so
            // anything else, including full month names, throws.
            monthStr = monthStr.ToUpper();

            switch (monthStr)
            {
                case "JAN":
                    return 1;
                case "FEB":
                    return 2;
                case "MAR":
                    return 3;
                case "APR":
                    return 4;
                case "MAY":
                    return 5;
                case "JUN":
                    return 6;
                case "JUL":
                    return 7;
                case "AUG":
                    return 8;
                case "SEP":
                    return 9;
                case "OCT":
                    return 10;
                case "NOV":
                    return 11;
                case "DEC":
                    return 12;
            }
            throw new Exception("月份转化错误，原因未知");
        }

        /// <summary>
        /// 获得月份数字
        /// </summary>
        public static string GetMonthEn(string monthInt)
        {
            // Matches exact text with no padding, so "01" throws. TryParse(DateTime, ...) passes
            // Month.ToString(), which is never padded.
            switch (monthInt)
            {
                case "1":
                    return "JAN";
                case "2":
                    return "FEB";
                case "3":
                    return "MAR";
                case "4":
                    return "APR";
                case "5":
                    return "MAY";
                case "6":
                    return "JUN";
                case "7":
                    return "JUL";
                case "8":
                    return "AUG";
                case "9":
                    return "SEP";
                case "10":
                    return "OCT";
                case "11":
                    return "NOV";
                case "12":
                    return "DEC";
            }

            throw new Exception("月份转化错误，原因未知");
        }

        public static string GetRangeTime(string timeFirst, string timeNext)
        {
            // Both inputs need at least four characters, or Substring throws.
            int hourFirst = GetIntValue(timeFirst.Substring(0, 2));
            int minuteFirst = GetIntValue(timeFirst.Substring(2, 2));

            int hourNext = GetIntValue(timeNext.Substring(0, 2));
            int minuteNext = GetIntValue(timeNext.Substring(2, 2));

            // An earlier end hour is treated as the next day. For example, "2330" to "0115" makes
            // hourNext 25, and 25:15 minus 23:30 gives "1小时45分". In this branch the span stays
            // under 24 hours, so ts.Days is never needed.
            if (hourFirst > hourNext)
                hourNext += 24;

            TimeSpan tsFirst = new TimeSpan(hourFirst, minuteFirst, 0);
            TimeSpan tsNext = new TimeSpan(hourNext, minuteNext, 0);

            TimeSpan ts = tsNext.Subtract(tsFirst);

            return ts.Hours.ToString() + "小时" + ts.Minutes.ToString() + "分";
        }

        /// <summary>
        /// 获取星期几
        /// </summary>
        public static int GetWeekDay(string dayStr)
        {
            dayStr = dayStr.ToUpper();

            switch (dayStr)
            {
                case "MO":
                    return 1;
                case "TU":
                    return 2;
                case "WE":
                    return 3;
                case "TH":
                    return 4;
                case "FR":
                    return 5;
                case "SA":
                    return 6;
                case "SU":
                    return 7;
            }
            throw new Exception("转化一周中的某天错误，原因未知");
        }

        /// <summary>
        /// 获取早安，下午好之类的问候信息
        /// </summary>
        public static string GetWelcomeString(DateTime dt)
        {
            int hour = dt.Hour;

            // Hours 0–6, 7–9, 10–12, 13–17, 18–19, 20–22 and 23 each get their own greeting, and
            // 13–14 and 15–17 return the same text.
            if (hour <= 6)
                return "凌晨好";
            else if (hour <= 9)
                return "早上好";
            else if (hour <= 12)
                return "中午好";
            else if (hour <= 14)
                return "下午好";
            else if (hour <= 17)
                return "下午好";
            else if (hour <= 19)
                return "傍晚好";
            else if (hour <= 22)
                return "晚上好";
            else
                return "夜深了";
        }

        /// <summary>
        /// Always returns true, and GetMonthEn cannot throw here because Month is 1 to 12. Day 5 of
        /// January gives "5JAN" followed by the year's last two digits.
        /// </summary>
        public static bool TryParse(DateTime dt, out string date, out string time)
        {
            // The day is not zero-padded; the time is four digits, so 9:05 becomes "0905".
            date = dt.Day.ToString() + GetMonthEn(dt.Month.ToString()) + dt.Year.ToString().Substring(2, 2);

            time = dt.Hour.ToString("00") + dt.Minute.ToString("00");

            return true;
        }

        public static bool TryParse(string date, string time, out DateTime dt)
        {
            int moreDay = 0;

            // A "+1" suffix marks the next day. It is stripped here, and one day is added after
            // parsing.
            if (time != null && time.EndsWith("+1"))
            {
                time = time.Substring(0, time.Length - 2);
                moreDay = 1;
            }

            dt = new DateTime();

            if (string.IsNullOrEmpty(time))
                time = "00:00";
            if (time.Length == 3)
                time = "0" + time;

            Regex reg1 = new Regex(@"^\d$", RegexOptions.IgnoreCase);
            Regex reg2 = new Regex(@"^\d{2}$", RegexOptions.IgnoreCase);
            // reg3 accepts one or two digits, three letters and an optional two-digit year,
            // ignoring case. Text that fails it throws instead of returning false.
            Regex reg3 = new Regex(@"^\d{1,2}[a-z]{3}(\d{2})?$", RegexOptions.IgnoreCase);

            if (reg1.IsMatch(date) || reg2.IsMatch(date))
                date = date.Substring(2);

            if (!reg3.IsMatch(date))
                throw new Exception("输入错误：日期格式错误");
            // An empty year group means no year was given, so the current year's last two digits
            // are appended.
            if (reg3.Match(date).Groups[1].Value == "")
                date += DateTime.Now.Year.ToString().Substring(2, 2);

            time = time.Insert(time.Length - 2, ":");
            date = date + " " + time;
            // For example, date "5JAN" with time "0905+1" becomes "5JAN" plus the current
            // two-digit year, a space and "09:05", which is then parsed with the invariant
            // culture. On success one day is added, and a failed parse returns false.
            if (!DateTime.TryParse(date, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out dt))
                return false;

            dt = dt.AddDays(moreDay);

            return true;
        }

        /// <summary>
        /// 分解时间
        /// </summary>
        /// <param name="time">"1030"</param>
        /// <param name="moreDay">加多少天</param>
        /// <param name="hour">加多少小时</param>
        /// <param name="minute">加多少分钟</param>
        /// <returns></returns>
        public static bool TryParseTimeHourMinute(string time, out int moreDay, out int hour, out int minute)
        {
            moreDay = 0;
            hour = 0;
            minute = 0;

            // The pattern is unanchored, so it only requires four digits somewhere in the text,
            // while hour and minute are always read from the first four characters. Null input
            // throws.
            if (!new Regex(@"\d\d\d\d([+-]\d)?", RegexOptions.IgnoreCase).IsMatch(time))
                return false;

            hour = Convert.ToInt32(time.Substring(0, 2));
            minute = Convert.ToInt32(time.Substring(2, 2));

            // Only text longer than five characters carries an offset. "1030+1" gives hour 10,
            // minute 30 and moreDay 1, and "1030-2" gives moreDay -2.
            if (time.Length > 5)
            {
                Regex reg = new Regex(@"([+-]\d)$", RegexOptions.IgnoreCase);
                string temp = reg.Match(time).Value;

                if (temp.StartsWith("+"))
                    moreDay = Convert.ToInt32(temp.Remove(0, 1));
                else if (temp.StartsWith("-"))
                    moreDay = -Convert.ToInt32(temp.Remove(0, 1));
            }

            return true;
        }
    }
}
