using System;
using System.Runtime.CompilerServices;

namespace ValviVex
{
    /// <summary>
    /// Helpers for the code converted from Java: Java-style stream reads, the byte and text
    /// conversions of String.getBytes and new String(byte[]), and a calendar manager that gives a
    /// System.Globalization.Calendar the date a java.util.Calendar would hold.
    /// </summary>
    public class SupportClass
    {
        /// <summary>
        /// Kind of transaction a message format carries (Voicemode.BaseFormat.Type); no caller
        /// names a value.
        /// </summary>
        public enum TransactionType
        {
        }

        /// <summary>
        /// State of a message format: OK until an error code other than "OK" is set.
        /// </summary>
        public enum TransactionState
        {
            OK,
            ERROR
        }

        #region Streams
        /// <summary>
        /// Reads up to count bytes from source into target starting at start, like Java's
        /// InputStream.read(byte[], int, int): returns the number of bytes read, 0 when count is 0,
        /// and -1 when the stream is at its end.
        /// </summary>
        public static int ReadInput(System.IO.Stream source, ref sbyte[] target, int start, int count)
        {
            if (count == 0)
                return 0;

            byte[] receiver = new byte[count];
            int bytesRead = source.Read(receiver, 0, count);

            // Java reports the end of the stream as -1, not as 0 bytes read.
            if (bytesRead == 0)
                return -1;

            for (int i = 0; i < bytesRead; i++)
                target[start + i] = unchecked((sbyte)receiver[i]);

            return bytesRead;
        }
        #endregion

        #region Conversions
        /// <summary>
        /// One byte per character, as Java's getBytes does for the single-byte messages here
        /// (ISO-8859-1); a character above 255 becomes '?'. A null string gives null.
        /// </summary>
        public static byte[] ToByteArray(string sourceString)
        {
            if (sourceString == null)
                return null;
            return System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(sourceString);
        }

        /// <summary>
        /// The same bits as unsigned bytes, e.g. -1 becomes 255. A null array gives null.
        /// </summary>
        public static byte[] ToByteArray(sbyte[] sbyteArray)
        {
            if (sbyteArray == null)
                return null;
            byte[] byteArray = new byte[sbyteArray.Length];
            for (int i = 0; i < sbyteArray.Length; i++)
                byteArray[i] = unchecked((byte)sbyteArray[i]);
            return byteArray;
        }

        /// <summary>
        /// The same bits as signed bytes (Java's byte), e.g. 255 becomes -1. A null array gives
        /// null.
        /// </summary>
        public static sbyte[] ToSByteArray(byte[] byteArray)
        {
            if (byteArray == null)
                return null;
            sbyte[] sbyteArray = new sbyte[byteArray.Length];
            for (int i = 0; i < byteArray.Length; i++)
                sbyteArray[i] = unchecked((sbyte)byteArray[i]);
            return sbyteArray;
        }

        /// <summary>
        /// One character per byte (ISO-8859-1), the reverse of ToByteArray(string).
        /// </summary>
        public static char[] ToCharArray(byte[] byteArray)
        {
            return System.Text.Encoding.GetEncoding("ISO-8859-1").GetChars(byteArray);
        }
        #endregion

        #region Calendar
        /// <summary>
        /// Keeps a date for each Calendar object, as a java.util.Calendar keeps its own: a calendar
        /// first read holds the moment of that read (Java's Calendar.getInstance()), and Set
        /// replaces its date. Field ids are UDateTime's own (MONTH zero-based, HOUR 0-11,
        /// HOUR_OF_DAY 0-23).
        /// </summary>
        public class CalendarManager
        {
            public static CalendarManager manager = new CalendarManager();

            /// <summary>
            /// Date held for each calendar; an entry goes with its calendar when it is collected.
            /// </summary>
            private ConditionalWeakTable<System.Globalization.Calendar, CalendarDate> m_dates =
                new ConditionalWeakTable<System.Globalization.Calendar, CalendarDate>();

            private class CalendarDate
            {
                public DateTime Value = DateTime.Now;
            }

            private CalendarDate getDate(System.Globalization.Calendar cal)
            {
                return m_dates.GetValue(cal, delegate(System.Globalization.Calendar c) { return new CalendarDate(); });
            }

            /// <summary>
            /// Value of one field of the calendar's date, read through that calendar.
            /// </summary>
            public int Get(System.Globalization.Calendar cal, int field)
            {
                DateTime dt = getDate(cal).Value;
                switch (field)
                {
                    case lanlarix.UDateTime.YEAR:
                        return cal.GetYear(dt);
                    case lanlarix.UDateTime.MONTH:
                        return cal.GetMonth(dt) - 1;
                    case lanlarix.UDateTime.DATE:
                        return cal.GetDayOfMonth(dt);
                    case lanlarix.UDateTime.HOUR:
                        return cal.GetHour(dt) % 12;
                    case lanlarix.UDateTime.MINUTE:
                        return cal.GetMinute(dt);
                    case lanlarix.UDateTime.SECOND:
                        return cal.GetSecond(dt);
                    case lanlarix.UDateTime.HOUR_OF_DAY:
                        return cal.GetHour(dt);
                    default:
                        throw new ArgumentOutOfRangeException("field", field, "Unknown calendar field");
                }
            }

            /// <summary>
            /// Sets the calendar's year, zero-based month and day, keeping its time of day. Like a
            /// lenient java.util.Calendar, a month or day out of range rolls over, e.g. month 12
            /// is January of the next year and day 0 the last day of the month before.
            /// </summary>
            public void Set(System.Globalization.Calendar cal, int year, int month, int day)
            {
                CalendarDate held = getDate(cal);
                DateTime dt = cal.ToDateTime(year, 1, 1, 0, 0, 0, 0);
                dt = cal.AddMonths(dt, month);
                dt = cal.AddDays(dt, day - 1);
                held.Value = dt + held.Value.TimeOfDay;
            }
        }
        #endregion
    }
}
