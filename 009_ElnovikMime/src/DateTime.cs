/*
 * Holds a header date as separate year, month, day, hour, minute, second and zone fields, and
 * converts it to and from RFC 822 date text and seconds since 1970. Parse reads the raw body bytes
 * through ParseRfc822Date and falls back to 1970-01-01 00:00:00 +0000 on any ParseException.
 * Assemble runs only after a change and writes the fields back out through SerializeRfc822Date,
 * adding a computed day name. Calendar math goes through Julian day numbers: ymd_to_jdn and
 * jdn_to_ymd convert dates, while BrokendownToScalar and ScalarToBrokendown add the time of day.
 */
using System;

using Elnovik.Base;

namespace Elnovik.Mime
{
  public class DateTime : FieldBody
  {
    /// <summary>
    /// A new body starts at the null value, 1970-01-01 00:00:00 with zone 0.
    /// </summary>
    public DateTime() { SetNullValue(); }
    public DateTime(DateTime other) : base(other)
      { mYear   = other.mYear;
        mMonth  = other.mMonth;
        mDay    = other.mDay;
        mHour   = other.mHour;
        mMinute = other.mMinute;
        mSecond = other.mSecond;
        mZone   = other.mZone; }
    /// <summary>
    /// Only stores the raw text; the fields stay at the null value until Parse runs.
    /// </summary>
    public DateTime(ByteString bstr) : base(bstr) { SetNullValue(); }

    public override Object Clone() { return new DateTime(this); }

    private void SetNullValue()
      { mYear   = 1970;
        mMonth  = 1;
        mDay    = 1;
        mHour   = 0;
        mMinute = 0;
        mSecond = 0;
        mZone   = 0; }

    /// <summary>
    /// Clears the modified flag first so a freshly parsed body is not reassembled; any
    /// ParseException from malformed or truncated text resets all fields to the null value.
    /// </summary>
    public override void Parse()
    {
      mIsModified = false;
      mText = null;
      try { ParseRfc822Date(mString); }
      catch (ParseException) { SetNullValue(); }
    }

    public override void Assemble()
    {
      if (mIsModified) {
        mString = ByteString.Empty;
        mText = null;
        // Eight slots indexed by the YEAR to DAY_OF_WEEK constants, the layout SerializeRfc822Date
        // reads.
        int[] values = new int[DAY_OF_WEEK + 1];
				// The weekday is derived from the date on each call rather than stored.
				int day_of_the_week = DayOfTheWeek;
        values[YEAR]   = mYear;
        values[MONTH]  = mMonth;
        values[DAY]    = mDay;
        values[HOUR]   = mHour;
        values[MINUTE] = mMinute;
        values[SECOND] = mSecond;
        values[ZONE]   = mZone;
        values[DAY_OF_WEEK] = day_of_the_week;
        mText = SerializeRfc822Date(values);
        mString = mText;
        // no need to recompose the value; String==Text
        MaybeFold();
        mIsModified = false;
      }
    }

    // UTC
    public long AsPosixTime()
    {
      // Treats the fields as if they were UTC, then subtracts the zone minutes to reach real UTC
      // seconds: 1970-01-01 10:00:00 +0200 gives 36000 - 120*60 = 28800.
      long scalarValue = BrokendownToScalar(mYear, mMonth, mDay, mHour, mMinute, mSecond);
      if (scalarValue != -1)
        scalarValue -= mZone*60;
      else
        scalarValue = 0;
      return scalarValue;
    }

    public void FromPosixTime(long posixTime, bool convertToLocal)
    {
      // Splits the UTC seconds into fields either as UTC with zone 0, or as local wall time with
      // the machine's offset for that moment.
      _FromPosixTime(posixTime, convertToLocal);
      Modified = true;
    }

    public void SetValuesLocal(int year, int month, int day, int hour, int minute, int second)
    {
      // The machine time zone's offset at this wall time, daylight saving included, becomes the
      // zone; Hours and Minutes share the offset's sign, so -05:30 gives -300 - 30 = -330.
      System.DateTime dt = new System.DateTime(year, month, day, hour, minute, second);
      TimeZone tz = TimeZone.CurrentTimeZone;
      TimeSpan offset = tz.GetUtcOffset(dt);
      int iOffset = (60*offset.Hours + offset.Minutes);

      mYear   = year;
      mMonth  = month;
      mDay    = day;
      mHour   = hour;
      mMinute = minute;
      mSecond = second;
      mZone   = iOffset;
      Modified = true;
    }
    public void SetValuesLiteral(int year, int month, int day, int hour, int minute, int second, int zoneOffset)
    {
      _SetValuesLiteral(year, month, day, hour, minute, second, zoneOffset);
      Modified = true;
    }
    private void _SetValuesLiteral(int year, int month, int day, int hour, int minute, int second, int zoneOffset)
    {
      mYear   = year;
      mMonth  = month;
      mDay    = day;
      mHour   = hour;
      mMinute = minute;
      mSecond = second;
      mZone   = zoneOffset;
    }

    public int Year
      { get { return mYear; } }
    public int Month
      { get { return mMonth; } }
    public int Day
      { get { return mDay; } }
    public int Hour
      { get { return mHour; } }
    public int Minute
      { get { return mMinute; } }
    public int Second
      { get { return mSecond; } }
    public int Zone
      { get { return mZone; } }
    public int DayOfTheWeek
      { get
        {
          // Numbering Sunday as 0 matches DAY_NAMES: for 1970-01-01 the day number 2440588 gives
          // 2440589 % 7 = 4, Thursday.
          int jdn = ymd_to_jdn(mYear, mMonth, mDay);
          int day_of_the_week = (jdn + 1) % 7;
          return day_of_the_week;
        } }

    private void _FromPosixTime(long utcScalar, bool convertToLocal)
    {
      // The result carries no time zone kind, so ToLocalTime below treats it as UTC.
      System.DateTime utcDT = ScalarToBrokendown(utcScalar);
      if (convertToLocal) {
        System.DateTime localDT = utcDT.ToLocalTime();
        TimeZone tz = TimeZone.CurrentTimeZone;
        TimeSpan offset = tz.GetUtcOffset(localDT);
        int iOffset = (60*offset.Hours + offset.Minutes);
        string zoneName = "";
        if (tz.IsDaylightSavingTime(localDT))
          zoneName = tz.DaylightName;
        else
          zoneName = tz.StandardName;
        mYear   = localDT.Year;
        mMonth  = localDT.Month;
        mDay    = localDT.Day;
        mHour   = localDT.Hour;
        mMinute = localDT.Minute;
        mSecond = localDT.Second;
        mZone   = iOffset;
        mZoneName = zoneName;
      }
      else {
        mYear   = utcDT.Year;
        mMonth  = utcDT.Month;
        mDay    = utcDT.Day;
        mHour   = utcDT.Hour;
        mMinute = utcDT.Minute;
        mSecond = utcDT.Second;
        mZone   = 0;
        mZoneName = "UTC";
      }
    }

    /// <summary>
    /// Reads a fixed layout: any text up to the first digit, a one- or two-digit day, a
    /// three-letter month, a four-digit year, hh:mm with optional :ss, then a +hhmm or -hhmm offset
    /// or GMT. Each separator position is stepped over by one byte. Running off the end of the
    /// array becomes a ParseException.
    /// </summary>
    private void ParseRfc822Date(ByteString bstr)
    {
      // Each month's three letters packed into one int, one byte per letter in lower case, so the
      // input month is matched with a single compare.
      int[] monthValues = {
                            0x6a616e, //jan
                            0x666562, //feb
                            0x6d6172, //mar
                            0x617072, //apr
                            0x6d6179, //may
                            0x6a756e, //jun
                            0x6a756c, //jul
                            0x617567, //aug
                            0x736570, //sep
                            0x6f6374, //oct
                            0x6e6f76, //nov
                            0x646563, //dec
                        };
      byte[] buf = bstr.Data;
      int offset = bstr.Offset;
      try {
        /* get the date */
        byte c;
        // skip day of the week
        c = buf[offset];
        // Skips everything that is not a digit, such as a leading day name, so the day name is
        // neither required nor compared.
        while ((c < '0') || ('9' < c))
          c = buf[++offset];
        int day = (c - '0');
        ++offset;
        c = buf[offset];
        if (('0' <= c) && (c <= '9')) {
          day *= 10;
          day += (c - '0');
          ++offset;
        }
        if ((day < 1) || (31 < day))
          throw new ParseException();
        int month = -1;
        int monthValue;
        // Steps over the one byte between day and month; the next three bytes are packed high to
        // low into monthValue.
        ++offset;
        c = buf[offset];
        monthValue = ((int)c) & 0xFF;
        ++offset;
        c = buf[offset];
        monthValue <<= 8;
        monthValue += (((int)c) & 0xFF);
        ++offset;
        c = buf[offset];
        monthValue <<= 8;
        monthValue += (((int)c) & 0xFF);
        // Setting bit 0x20 in each byte lower-cases ASCII letters, so 'JAN', 'Jan' and 'jan' match
        // the same entry.
        monthValue |= 0x202020;
        for (int i = 0; i < 12; ++i) {
          if (monthValues[i] == monthValue) {
            month = i + 1;
            break;
          }
        }
        if (month < 0)
          throw new ParseException();
        // Two steps: past the last month letter, then over the separator to the first year digit.
        // Exactly four year digits are required, so a two-digit year fails on the separator that
        // follows it.
        ++offset;
        ++offset;
        c = buf[offset];
        if ((c < '0') || ('9' < c))
          throw new ParseException();
        int year = (c - '0');
        ++offset;
        c = buf[offset];
        if ((c < '0') || ('9' < c))
          throw new ParseException();
        year *= 10;
        year += (c - '0');
        ++offset;
        c = buf[offset];
        if ((c < '0') || ('9' < c))
          throw new ParseException();
        year *= 10;
        year += (c - '0');
        ++offset;
        c = buf[offset];
        if ((c < '0') || ('9' < c))
          throw new ParseException();
        year *= 10;
        year += (c - '0');
        ++offset;
        ++offset;
        /* get the time */
        c = buf[offset];
        if ((c < '0') || ('9' < c))
          throw new ParseException();
        int hour = (c - '0');
        ++offset;
        c = buf[offset];
        if ((c < '0') || ('9' < c))
          throw new ParseException();
        hour *= 10;
        hour += (c - '0');
        ++offset;
        c = buf[offset];
        // The byte read just before this check is the hour-minute separator, which is stepped over
        // without being compared.
        if ((hour < 0) || (23 < hour))
          throw new ParseException();
        ++offset;
        c = buf[offset];
        if ((c < '0') || ('9' < c))
          throw new ParseException();
        int min = (c - '0');
        ++offset;
        c = buf[offset];
        if ((c < '0') || ('9' < c))
          throw new ParseException();
        min *= 10;
        min += (c - '0');
        ++offset;
        if ((min < 0) || (59 < min))
          throw new ParseException();
        // Seconds are optional; when absent the byte read is already past the space before the
        // zone, so the position steps back onto that space for the zone's increment below.
        int sec = 0;
        ++offset;
        c = buf[offset];
        if (('0' <= c) && (c <= '9')) {
          sec = (c - '0');
          ++offset;
          c = buf[offset];
          if ((c < '0') || ('9' < c))
            throw new ParseException();
          sec *= 10;
          sec += (c - '0');
          ++offset;
          if ((sec < 0) || (60 < sec))
            throw new ParseException();
        }
        else
          --offset;
        /* get the zone */
        int zoneOffset = 0;
        ++offset;
        c = buf[offset];
        // A sign is followed by exactly four digits, hours then minutes.
        if ((c == '+') || (c == '-')) {
          int sign = 1;
          if (c == '-')
            sign = -1;
          ++offset;
          c = buf[offset];
          if ((c < '0') || ('9' < c))
            throw new ParseException();
          zoneOffset = (c - '0');
          ++offset;
          c = buf[offset];
          if ((c < '0') || ('9' < c))
            throw new ParseException();
          zoneOffset *= 10;
          zoneOffset += (c - '0');
          ++offset;
          c = buf[offset];
          if ((c < '0') || ('9' < c))
            throw new ParseException();
          // Digits hhmm become minutes as ((h1*10 + h2)*6 + m1)*10 + m2: +0130 gives (1*6 + 3)*10
          // + 0 = 90, and -0500 gives -300.
          zoneOffset *= 6;
          zoneOffset += (c - '0');
          ++offset;
          c = buf[offset];
          if ((c < '0') || ('9' < c))
            throw new ParseException();
          zoneOffset *= 10;
          zoneOffset += (c - '0');
          zoneOffset *= sign;
        }
        else if (c == 'G') {
          ++offset;
          c = buf[offset];
          if (c != 'M')
            throw new ParseException();
          ++offset;
          c = buf[offset];
          if (c != 'T')
            throw new ParseException();
          ++offset;
          zoneOffset = 0;
        }
        // Fields are assigned only here, after the whole date has been read, so a failure part-way
        // never leaves a mix of old and new values.
        mYear   = year;
        mMonth  = month;
        mDay    = day;
        mHour   = hour;
        mMinute = min;
        mSecond = sec;
        mZone   = zoneOffset;
      }
      catch (IndexOutOfRangeException) { throw new ParseException(); }
    }
    /// <summary>
    /// Writes 'Ddd, D Mon YYYY hh:mm:ss +hhmm' into a 32-byte buffer whose longest output is 31
    /// bytes; 1970-01-01 at zone 0 gives 'Thu, 1 Jan 1970 00:00:00 +0000'.
    /// </summary>
    private ByteString SerializeRfc822Date(int[] values)
    {
      byte[] buf = new byte[32];
      int bufPos = 0;
      // Day of week
      ByteString dayOfWeek = DAY_NAMES[values[DAY_OF_WEEK]];
      buf[bufPos++] = dayOfWeek[0];
      buf[bufPos++] = dayOfWeek[1];
      buf[bufPos++] = dayOfWeek[2];
      buf[bufPos++] = (byte)',';
      buf[bufPos++] = (byte)' ';
      // Day month
      byte c;
      // A zero tens digit is dropped, so day 5 is written as '5' and day 10 as '10'.
      c = (byte)((values[DAY]/10)%10);
      if (c != 0)
        buf[bufPos++] = (byte)('0' + c);
      c = (byte)(values[DAY]%10);
      buf[bufPos++] = (byte)('0' + c);
      buf[bufPos++] = (byte)' ';
      // Month
      ByteString month = MONTH_NAMES[values[MONTH] - 1];
      buf[bufPos++] = month[0];
      buf[bufPos++] = month[1];
      buf[bufPos++] = month[2];
      buf[bufPos++] = (byte)' ';
      // Year
      c = (byte)((values[YEAR]/1000)%10);
      buf[bufPos++] = (byte)('0' + c);
      c = (byte)((values[YEAR]/100)%10);
      buf[bufPos++] = (byte)('0' + c);
      c = (byte)((values[YEAR]/10)%10);
      buf[bufPos++] = (byte)('0' + c);
      c = (byte)((values[YEAR]%10));
      buf[bufPos++] = (byte)('0' + c);
      buf[bufPos++] = (byte)' ';
      // hour
      c = (byte)((values[HOUR]/10)%10);
      buf[bufPos++] = (byte)('0' + c);
      c = (byte)((values[HOUR]%10));
      buf[bufPos++] = (byte)('0' + c);
      buf[bufPos++] = (byte)':';
      // minute
      c = (byte)((values[MINUTE]/10)%10);
      buf[bufPos++] = (byte)('0' + c);
      c = (byte)((values[MINUTE]%10));
      buf[bufPos++] = (byte)('0' + c);
      buf[bufPos++] = (byte)':';
      // second
      c = (byte)((values[SECOND]/10)%10);
      buf[bufPos++] = (byte)('0' + c);
      c = (byte)((values[SECOND]%10));
      buf[bufPos++] = (byte)('0' + c);
      // zone
      byte sign = (values[ZONE] < 0) ? (byte)'-' : (byte)'+';
      // The sign is written separately and the magnitude is split into hours and minutes: -330
      // gives '-', 5 and 30, written as -0530.
      int zoneValue = (values[ZONE] < 0) ? (0 - mZone) : (mZone);
      int zoneHour = (zoneValue/60)%24;
      int zoneMin = (zoneValue) % 60;
      buf[bufPos++] = (byte)' ';
      buf[bufPos++] = sign;
      c = (byte)((zoneHour/10)%10);
      buf[bufPos++] = (byte)('0' + c);
      c = (byte)((zoneHour)%10);
      buf[bufPos++] = (byte)('0' + c);
      c = (byte)((zoneMin/10)%10);
      buf[bufPos++] = (byte)('0' + c);
      c = (byte)((zoneMin)%10);
      buf[bufPos++] = (byte)('0' + c);
      ByteString str = new ByteString(buf, 0, bufPos);
      return str;
    }


    /// <summary>
    /// Integer-only Gregorian date to Julian day number: the year is shifted to begin in March so
    /// the leap day falls last, then centuries, years within the century and months are turned into
    /// day counts; 1970-01-01 gives 2440588, the value of JDN_JAN_1_1970.
    /// </summary>
    private static int ymd_to_jdn(int year, int month, int day)
    {
      // algorithm from http://www.faqs.org/faqs/calendars/faq/part2/section-21.html
      int century;
      // Negative years get one extra, so year -1 directly precedes year 1 with no year zero
      // between them.
      if (year < 0)
        century = (year + 4801);
      else
        century = (year + 4800);
      int month_;
      // January and February count as months 10 and 11 of the previous March-based year.
      if (month > 2)
        month_ = (month - 3);
      else {
        month_ = (month + 9);
        century -= 1;
      }
      int julianDayNumber = (((century/100)*DAYS_PER_400_YEARS/4)
                             +((century%100)*DAYS_PER_4_YEARS/4)
                             +(month_*DAYS_PER_5_MONTHS+2)/5 + day - JDN_OFFSET );
      return julianDayNumber;
    }
    /// <summary>
    /// Undoes ymd_to_jdn with the same March-based year and day-count constants, then maps months
    /// back to January-based numbering.
    /// </summary>
    private static System.DateTime jdn_to_ymd(int jdn)
    {
      int tmp = (jdn + JDN_OFFSET)*4-1;
      int year = tmp / DAYS_PER_400_YEARS;
      tmp = ((tmp % DAYS_PER_400_YEARS)/4)*4 + 3;
      year = year*100 + tmp / DAYS_PER_4_YEARS;
      int dayOfYear = (tmp % DAYS_PER_4_YEARS) / 4 + 1;
      tmp = dayOfYear*5 - 3;
      int month = tmp / DAYS_PER_5_MONTHS;
      int day = (tmp % DAYS_PER_5_MONTHS) / 5 + 1;
      if (month < 10)
        month += 3;
      else {
        month -= 9;
        year += 1;
      }
      // Removes the 4800-year shift; results at or below zero move down one so the output skips
      // year zero, mirroring ymd_to_jdn.
      year -= 4800;
      if (year <= 0)
        year -= 1;
      System.DateTime dt = new System.DateTime(year, month, day);
      return dt;
    }
    /// <summary>
    /// Seconds since 1970-01-01 00:00:00 with the fields taken as UTC: 1970-01-02 01:00:00 gives
    /// (1*24 + 1)*3600 = 90000.
    /// </summary>
    private static long BrokendownToScalar(int year, int month, int day, int hour, int minute, int second)
    {
      int jdn = ymd_to_jdn(year, month, day);
      long scalar = jdn - JDN_JAN_1_1970;
      scalar = scalar * 24 + hour;
      scalar = scalar * 60 + minute;
      scalar = scalar * 60 + second;
      return scalar;
    }
    private static System.DateTime ScalarToBrokendown(long scalarTime)
    {
      // C# division truncates toward zero, so adding two days keeps the quotient and remainder
      // non-negative for times down to two days before 1970: -1 gives 172799, so day -1 and second
      // 86399, which is 1969-12-31 23:59:59.
      long remainder = scalarTime + (2*24*60*60);
      int jdn = (int)(remainder / (24*60*60));
      jdn -= 2;
      int sod = (int)(remainder % (24*60*60)); // seconds of day
      jdn += JDN_JAN_1_1970;
      System.DateTime dt = jdn_to_ymd(jdn);
      int hour = (sod / 3600) % 24;
      int min = (sod / 60) % 60;
      int sec = (sod % 60);
      dt = new System.DateTime(dt.Year, dt.Month, dt.Day, hour, min, sec);
      return dt;
    }


    // day of the week is not part of the date in our representation. It
    // it only a serializatio issue.
    private const int YEAR  = 0;
    private const int MONTH = 1;
    private const int DAY   = 2;
    private const int HOUR  = 3;
    private const int MINUTE= 4;
    private const int SECOND= 5;
    private const int ZONE  = 6;
    private const int DAY_OF_WEEK = 7;

    /// <summary>
    /// Julian day number of 1970-01-01, the epoch that BrokendownToScalar and ScalarToBrokendown
    /// count from.
    /// </summary>
    private const int JDN_JAN_1_1970 = 2440588;
    private const int JDN_OFFSET = 32045;
    /// <summary>
    /// Days from March through July, 31+30+31+30+31, the five-month cycle the month formulas use.
    /// </summary>
    private const int DAYS_PER_5_MONTHS = (153);
    /// <summary>
    /// 4*365 + 1 days per four-year cycle, and the days in 400 Gregorian years, used to split off
    /// centuries and the years inside them.
    /// </summary>
    private const int DAYS_PER_4_YEARS = (1461);
    private const int DAYS_PER_400_YEARS = (146097);

    /// <summary>
    /// Indexed by DayOfTheWeek, with 0 for Sunday.
    /// </summary>
    private static readonly ByteString[] DAY_NAMES =
      { new ByteString("Sun"), // 0
        new ByteString("Mon"), // 1
        new ByteString("Tue"), // 2
        new ByteString("Wed"), // 3
        new ByteString("Thu"), // 4
        new ByteString("Fri"), // 5
        new ByteString("Sat")  // 6
      };

    private static readonly ByteString[] MONTH_NAMES =
      { new ByteString("Jan"), // 0
        new ByteString("Feb"), // 1
        new ByteString("Mar"), // 2
        new ByteString("Apr"), // 3
        new ByteString("May"), // 4
        new ByteString("Jun"), // 5
        new ByteString("Jul"), // 6
        new ByteString("Aug"), // 7
        new ByteString("Sep"), // 8
        new ByteString("Oct"), // 9
        new ByteString("Nov"), // 10
        new ByteString("Dec")  // 11
      };

    private int mYear;
    private int mMonth;
    private int mDay;
    private int mHour;
    private int mMinute;
    private int mSecond;
    /// <summary>
    /// Signed minutes from UTC, positive for offsets written with '+'.
    /// </summary>
    private int mZone;
    private string mZoneName;
  }
}
