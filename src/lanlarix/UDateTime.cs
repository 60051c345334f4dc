/*
 * Formats parts of a calendar reading as zero-padded strings or integers, and converts and
 * compares date strings between mm/dd/yyyy and yyyy/mm/dd. Each formatting property creates its
 * own GregorianCalendar and reads fields through SupportClass.CalendarManager, using the field
 * constants declared here. Composite properties such as HH12MM_AP and HH24MMSS reuse smaller
 * properties, and each of those reads its own calendar. The month is treated as zero-based:
 * readers add 1, and getCalendar subtracts 1 before setting. The string helpers work by fixed
 * character positions, so input must match the stated layout.
 */
using System;

namespace ValviVex.lanlarix
{     
	[System.Runtime.InteropServices.ComVisible(false)] 
	public class UDateTime
	{
		/// <summary>
		/// These are field selectors passed to CalendarManager.Get. HOUR is used as the 12-hour
		/// field and HOUR_OF_DAY as the 24-hour field, as HH12s and AMPM show.
		/// </summary>
		internal const int YEAR = 0;
		internal const int MONTH = 1;
		internal const int DATE = 2;
		internal const int HOUR = 3;
		internal const int MINUTE = 4;
		internal const int SECOND = 5;
		internal const int HOUR_OF_DAY = 8;

		/// <summary>
		/// Returns month then day with no separator, each padded to two digits; for example, a
		/// single-digit day 5 becomes "05".
		/// </summary>
		static public String MMDD
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();
				
				// Get gives the month counting from 0, so 1 is added before padding; index 0
				// becomes "01".
				String mmx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, MONTH) + 1);
				if (mmx.Length == 1)
					mmx = "0" + mmx;
								
				String ddx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, DATE));
				if (ddx.Length == 1)
					ddx = "0" + ddx;
				
				return mmx + ddx;
			}			
		}
		
		/// <summary>
		/// Int32.Parse undoes the padding, so the result is a plain number; for example, "03"
		/// parses back to 3.
		/// </summary>
		static public int MMi
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();
				
				String mmx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, MONTH) + 1);
				if (mmx.Length == 1)
					mmx = "0" + mmx;
					
				return System.Int32.Parse(mmx);
			}
		}
		
		static public String MMs
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();
				
				String mmx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, MONTH) + 1);
				if (mmx.Length == 1)
					mmx = "0" + mmx;
					
				return mmx;
			}
		}
		
		/// <summary>
		/// Returns the year as read, not two digits; padding a one-digit string does not change the
		/// parsed number.
		/// </summary>
		static public int YYi
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();
				
				String yyx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, YEAR));
				if (yyx.Length == 1)
					yyx = "0" + yyx;
					
				return System.Int32.Parse(yyx);
			}		
		}
		
		static public String YYs
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();
				
				// Substring(2, 2) below keeps the third and fourth characters, so a four-digit
				// year yields its last two digits. A year string shorter than four characters
				// throws ArgumentOutOfRangeException.
				String yyx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, YEAR));
				
				// 20000101
				yyx = yyx.Substring(2, (4) - (2));
				
				return yyx;
			}
		}
		
		static public String HH12s
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();

				int hh12x = SupportClass.CalendarManager.manager.Get(calx, HOUR);
				// An HOUR value of 0 is shown as "12"; 7 becomes "07" and 11 stays "11".
				if (hh12x == 0)
					return "12";
				else if (hh12x < 10)
					return "0" + hh12x;
				
				return System.Convert.ToString(hh12x);
			}
		}
		
		static public String AMPM
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();
				
				int hh24x = SupportClass.CalendarManager.manager.Get(calx, HOUR_OF_DAY);
				// Hours 0 through 11 of the 24-hour field are AM, and 12 through 23 are PM.
				if (hh24x < 12)
					return "AM";
				else
					return "PM";
			}		
		}
		
		static public String MinS
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();
				
				String minx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, MINUTE));
				if (minx.Length == 1)
					minx = "0" + minx;
						
				return minx;
			}		
		}
		
		/// <summary>
		/// Yields six digits with no separators; for example, hour 9, minute 5 and second 7 give
		/// "090507". Minutes come from MinS, which reads its own calendar.
		/// </summary>
		static public String HH24MMSS
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();
				
				String hh24x = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, HOUR_OF_DAY));
				if (hh24x.Length == 1)
					hh24x = "0" + hh24x;
					
				String minx = MinS;
				
				String secx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, SECOND));
				if (secx.Length == 1)
					secx = "0" + secx;
									
				return hh24x + minx + secx;
			}		
		}
		
		/// <summary>
		/// Joins three separately read properties; for example, HOUR 0 and minute 5 in the morning
		/// give "12:05 AM".
		/// </summary>
		static public String HH12MM_AP
		{
			get
			{
				return (HH12s + ":" + MinS + " " + AMPM);
			}		
		}
		
		/// <summary>
		/// The output uses separators: year/month/day, a space, then hour:minute:second, with each
		/// part after the year padded to two digits.
		/// </summary>
		static public String YYYYMMDD_HHMMSS
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();
				
				String mmx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, MONTH) + 1);
				if (mmx.Length == 1)
					mmx = "0" + mmx;
								
				String ddx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, DATE));
				if (ddx.Length == 1)
					ddx = "0" + ddx;
				
				String yyx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, YEAR));
				if (yyx.Length == 1)
					yyx = "0" + yyx;
				
				String hh24x = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, HOUR_OF_DAY));
				if (hh24x.Length == 1)
					hh24x = "0" + hh24x;
					
				String minx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, MINUTE));
				if (minx.Length == 1)
					minx = "0" + minx;
				
				String secx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, SECOND));
				if (secx.Length == 1)
					secx = "0" + secx;
					
				return yyx + "/" + mmx + "/" + ddx + " " + hh24x + ":" + minx + ":" + secx;
			}		
		}
		
		/// <summary>
		/// Uses the same fields as YYYYMMDD_HHMMSS, reordered so month/day/year comes first.
		/// </summary>
		static public String MMDDYYYY_HHMMSS
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();
				
				String mmx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, MONTH) + 1);
				if (mmx.Length == 1)
					mmx = "0" + mmx;
								
				String ddx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, DATE));
				if (ddx.Length == 1)
					ddx = "0" + ddx;
				
				String yyx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, YEAR));
				if (yyx.Length == 1)
					yyx = "0" + yyx;
				
				String hh24x = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, HOUR_OF_DAY));
				if (hh24x.Length == 1)
					hh24x = "0" + hh24x;
					
				String minx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, MINUTE));
				if (minx.Length == 1)
					minx = "0" + minx;
				
				String secx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, SECOND));
				if (secx.Length == 1)
					secx = "0" + secx;
					
				return mmx + "/" + ddx + "/" + yyx + " " + hh24x + ":" + minx + ":" + secx;
			}		
		}

        /// <summary>
        /// Produces mm/dd/yyyy, the layout that MMDDY4ToY4MMDD, MMDDY4ToMMDDY2 and compareDate
        /// expect.
        /// </summary>
        static public String MMDDYYYY
        {
            get
            {
                System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();

                String mmx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, MONTH) + 1);
                if (mmx.Length == 1)
                    mmx = "0" + mmx;

                String ddx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, DATE));
                if (ddx.Length == 1)
                    ddx = "0" + ddx;

                String yyx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, YEAR));
                if (yyx.Length == 1)
                    yyx = "0" + yyx;

                return mmx + "/" + ddx + "/" + yyx;
            }
        }
                
        static public String MMDDYY
		{
			get
			{
				System.Globalization.Calendar calx = new System.Globalization.GregorianCalendar();
				
				String mmx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, MONTH) + 1);
				if (mmx.Length == 1)
					mmx = "0" + mmx;
								
				String ddx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, DATE));
				if (ddx.Length == 1)
					ddx = "0" + ddx;
				
				String yyx = System.Convert.ToString(SupportClass.CalendarManager.manager.Get(calx, YEAR));
				if (yyx.Length == 1)
					yyx = "0" + yyx;
					
				// Only a four-character year is cut to its last two digits; a year of any other
				// length is kept whole.
				if (yyx.Length == 4)
					yyx = yyx.Substring(2);
				
				return mmx + "/" + ddx + "/" + yyx;
			}
		}

        /// <summary>
        /// changes dates of the form mm/dd/yyyy to yyyy/mm/dd
        /// </summary>
        static public String MMDDY4ToY4MMDD(String dateStr)
        {
            // Substring(6) is the year after the second slash and Substring(0, 5) is "mm/dd", so
            // "MM/DD/YYYY" becomes "YYYY/MM/DD".
            return dateStr.Substring(6) + "/" + dateStr.Substring(0, 5);
        }

        static public String MMDDY4ToMMDDY2(String dateStr)
        {
            // Keeps "mm/dd/" and drops the first two digits of the year, so "MM/DD/YYYY" becomes
            // "MM/DD/YY"; input shorter than eight characters throws.
            return dateStr.Substring(0, 6) + dateStr.Substring(8);
        }

        static public String Y4MMDDToMMDDY4(String dateStr)
        {            
            // Substring(5) is "mm/dd" and Substring(0, 4) is the year, which reverses
            // MMDDY4ToY4MMDD: "YYYY/MM/DD" becomes "MM/DD/YYYY".
            return dateStr.Substring(5) + "/" + dateStr.Substring(0, 4);
        }

        static public System.Globalization.Calendar getCalendar(String dtStr)
        {
            // yyyy/mm/dd
            int[] dtSegs = new int[3];
            // Any parse or Substring failure is swallowed. Segments parsed before the failure keep
            // their values and the rest stay 0; for example, a bad month leaves month and day at 0
            // with the year still set.
            try
            {
                dtSegs[0] = System.Int32.Parse(dtStr.Substring(0, 4));
                dtSegs[1] = System.Int32.Parse(dtStr.Substring(5, 2));
                dtSegs[2] = System.Int32.Parse(dtStr.Substring(8));
            }
            catch (Exception)
            { /* do nothing */ }
            
            System.Globalization.Calendar myCal = new System.Globalization.GregorianCalendar();            

            // The month is passed as parsed minus 1, matching the zero-based month that the
            // readers above add 1 to.
            SupportClass.CalendarManager.manager.Set(myCal, dtSegs[0], dtSegs[1] - 1, dtSegs[2]);

            return myCal;
        }

        static public int compareDate(String dtStr1, String dtStr2)
        {
            // convert dateStr to yyyy/mm/dd
            String sDate1 = MMDDY4ToY4MMDD(dtStr1);
            String sDate2 = MMDDY4ToY4MMDD(dtStr2);

            // In yyyy/mm/dd order the strings sort by year, then month, then day, so CompareTo
            // gives a negative, zero or positive result in date order. Comparing the raw
            // mm/dd/yyyy text would instead put a January date of a later year before a December
            // date of an earlier year.
            return sDate1.CompareTo(sDate2);
        }

        static public String getMonthAbbrev(int mth)
        {
            // Accepts 1 to 12 and returns null for anything else, including a zero-based month
            // index of 0; not every name has three letters (June, July, Sept).
            switch (mth)
            {
                case 1:
                    return "Jan";
                case 2:
                    return "Feb";
                case 3:
                    return "Mar";
                case 4:
                    return "Apr";
                case 5:
                    return "May";
                case 6:
                    return "June";
                case 7:
                    return "July";
                case 8:
                    return "Aug";
                case 9:
                    return "Sept";
                case 10:
                    return "Oct";
                case 11:
                    return "Nov";
                case 12:
                    return "Dec";
                default:
                    return null;
            }
        }

       
		
	} // end of class
}// end namespace
