/*
 * Collects card-swipe text one chunk at a time and, once a full two-track swipe has arrived,
 * splits it into last name, first name, account number, expiration and raw track strings. readCard
 * appends each chunk to a shared buffer. It calls parseData only when the buffer holds the "%B"
 * start, the "?;" track break and a later "?". After parsing it clears the buffer and pointers and
 * raises Done. parseData writes the public properties, whose setters turn null into an empty
 * string, and reset drops a partial swipe without touching those properties.
 */
using System;
using System.Windows.Forms;
using ValviVex.lanlarix;

namespace ValviVex.lanlarix
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class CardSwipe
	{
		/// <summary>
		/// Starts with an empty buffer, empty fields, zeroed pointers and Done false.
		/// </summary>
		public CardSwipe()
		{
            clearSwipeText();
            clearFields();
            resetPointers();
            Done = false;
		}

        public const string EOS = "?";
        /// <summary>
        /// BOS opens track 1; parseData skips its two characters to reach the first account digit.
        /// </summary>
        public const string BOS = "%B";
        /// <summary>
        /// The first "^" ends the account number and starts the name; the last "^" ends the name
        /// and is followed by four expiration characters.
        /// </summary>
        private const string NAM = "^";                        // name separator
        private const string NAMSEP = "/";                     // firstname separator
        /// <summary>
        /// parseData adds 2 to its position to skip both characters and land on the first track 2
        /// character.
        /// </summary>
        private const string EOT1 = "?;";                      // end of track 1
        private const string EOA = "=";                        // end of account and beginning of exp. date

        // Pointers where data is extracted
        int      lnameptr;
        int      fnameptr;
        int      eonameptr;
        int      acctptr;
        int      expdateptr;
        int      track1ptr;
        int      track2ptr;
        int      eoaptr;
        int      bosptr;
        int      eosptr;
        /// <summary>
        /// Holds everything received since the last complete swipe or reset; readCard appends to it
        /// and parseData reads the full text from it.
        /// </summary>
        string   swipedText;
        // Where the results are placed
        string   m_LastName;
        string   m_FirstName;
        string   m_ExpirationDate;
        string   m_ExpirationYear;
        string   m_ExpirationMonth;
        string   m_AccountNo;
        string   m_Track1;
        string   m_Track2;
        bool     m_Done;

        /// <summary>
        /// Like every string property here, the setter stores "" for null, so these properties
        /// never return null after construction.
        /// </summary>
        public string LastName
        {
            get
            {
                return this.m_LastName;
            }
            set
            {
                if (value == null)
                    this.m_LastName = "";
                else
                {
                    this.m_LastName = value;
                }
            }
        }
        public string FirstName
        {
            get
            {
                return this.m_FirstName;
            }
            set
            {
                if (value == null)
                    this.m_FirstName = "";
                else
                {
                    this.m_FirstName = value;
                }
            }
        }
        public string ExpirationDate
        {
            get
            {
                return this.m_ExpirationDate;
            }
            set
            {
                if (value == null)
                    this.m_ExpirationDate = "";
                else
                {
                    this.m_ExpirationDate = value;
                }
            }
        }
        public string ExpirationYear
        {
            get
            {
                return this.m_ExpirationYear;
            }
            set
            {
                if (value == null)
                    this.m_ExpirationYear = "";
                else
                {
                    this.m_ExpirationYear = value;
                }
            }
        }
        public string ExpirationMonth
        {
            get
            {
                return this.m_ExpirationMonth;
            }
            set
            {
                if (value == null)
                    this.m_ExpirationMonth = "";
                else
                {
                    this.m_ExpirationMonth = value;
                }
            }
        }

        public string AccountNo
        {
            get
            {
                return this.m_AccountNo;
            }
            set
            {
                if (value == null)
                    this.m_AccountNo = "";
                else
                {
                    this.m_AccountNo = value;
                }
            }
        }
        public string Track1
        {
            get
            {
                return this.m_Track1;
            }
            set
            {
                if (value == null)
                    this.m_Track1 = "";
                else
                {
                    this.m_Track1 = value;
                }
            }
        }
        public string Track2
        {
            get
            {
                return this.m_Track2;
            }
            set
            {
                if (value == null)
                    this.m_Track2 = "";
                else
                {
                    this.m_Track2 = value;
                }
            }
        }
        public bool Done
        {
            get
            {
                return this.m_Done;
            }
            set
            {
                if (value == true)
                    this.m_Done = true;
                else
                    this.m_Done = false;
            }
        }
        #region Clear Functions
            private void clearSwipeText()
            {
                swipedText = "";
            }
            /// <summary>
            /// Goes through the property setters; parseData calls it first so values from an
            /// earlier swipe never mix with a new one.
            /// </summary>
            private void clearFields()
            {
                this.LastName         = "";
                this.FirstName        = "";
                this.ExpirationDate   = "";
                this.ExpirationYear   = "";
                this.ExpirationMonth  = "";
                this.AccountNo        = "";
                this.Track1           = "";
                this.Track2           = "";
            }
            private void resetPointers()
            {
                lnameptr              = 0;
                fnameptr              = 0;
                eonameptr             = 0;
                expdateptr            = 0;
                acctptr               = 0;
                track1ptr             = 0;
                track2ptr             = 0;
                eoaptr                = 0;
                bosptr                = 0;
            }
        #endregion
        #region Swipe Card Reading Functions
            /// <summary>
            /// The chunk ch is appended whole, so it may carry several characters. Until all three
            /// markers are present the method returns false and keeps buffering.
            /// </summary>
            public bool readCard(string ch, object obj)
            {
                TextBox dummy_sc = new TextBox();
                swipedText = swipedText + ch;
                int bos = swipedText.IndexOf(BOS);
                int eos = swipedText.LastIndexOf("?");
                int eot = swipedText.IndexOf(EOT1);

                // For "%B123^DOE/J^YYMM?;123=YYMM?" bos is 0, eot is 16 and eos is 26, so parsing
                // runs; without the final "?" eos equals eot and the method keeps waiting.
                if (bos >= 0 && eot > 0 && eos > eot)
                {
                    parseData(swipedText);
                    // Processes pending Windows messages before the buffer is cleared.
                    SendKeys.Flush();
                    clearSwipeText();
                    resetPointers();
                    // readCard only ever raises Done; it goes back to false through reset,
                    // including the reset done inside parseData's error path.
                    Done = true;
                    return true;
                }
                else
                    return false;
                
            }
            /// <summary>
            /// Traced on "%B123^DOE/J^YYMM?;123=YYMM?": lnameptr 5, fnameptr 9, eonameptr 11,
            /// acctptr 2, track1ptr 1, track2ptr 18, eosptr 26.
            /// </summary>
            private void parseData(String sw)
            {
                clearFields();
                try
                {
                    lnameptr   = sw.IndexOf(NAM);
                    // Only the first "/" counts. When there is none, fnameptr is set equal to
                    // eonameptr, which the name test below reads as no first name.
                    fnameptr   = sw.IndexOf(NAMSEP);
                    eonameptr  = sw.LastIndexOf(NAM);
                    if (fnameptr < 0)
                        fnameptr = eonameptr;      // we do not have a first name

                    bosptr     = sw.IndexOf(BOS);
                    // acctptr skips "%B", track1ptr points at the "B" so Track1 leaves out only
                    // the "%", and eoaptr reuses the first "^" as the end of the account number.
                    acctptr    = bosptr + 2;       
                    track2ptr  = sw.IndexOf(EOT1) + 2; 
                    track1ptr  = acctptr - 1;
                    eosptr     = sw.LastIndexOf("?"); 
                    eoaptr     = lnameptr;
                    expdateptr = eoaptr;

                    if (fnameptr > 0 && lnameptr > 0 && fnameptr != eonameptr)
                    {
                        // In the example LastName is Substring(6, 3) = "DOE" and FirstName is
                        // Substring(10, 1) = "J"; without a first name, everything between the two
                        // "^" becomes LastName.
                        LastName  = sw.Substring(lnameptr + 1, fnameptr - lnameptr - 1);
                        FirstName = sw.Substring(fnameptr + 1, eonameptr - fnameptr - 1);
                    }
                    else if (lnameptr > 0)
                    {
                        LastName  = sw.Substring(lnameptr + 1, eonameptr - lnameptr - 1);
                        FirstName = "";
                    }
                    if (acctptr > 0 && eoaptr > acctptr)
                    {
                        // In the example AccountNo is Substring(2, 3) = "123".
                        AccountNo = sw.Substring(acctptr, eoaptr - acctptr);
                    }
                    if (eonameptr > 0)
                    {
                        // The four characters after the last "^" are read year first, then month,
                        // and ExpirationDate reorders them as "MM/YY".
                        ExpirationYear  = sw.Substring(eonameptr + 1, 2);
                        ExpirationMonth = sw.Substring(eonameptr + 3, 2);
                        ExpirationDate  = sw.Substring(eonameptr + 3, 2) + "/" + sw.Substring(eonameptr + 1, 2);
                    }
                    if (track2ptr > 0)
                    {
                        // track2ptr - 2 is the "?" of "?;", so Track1 runs from "B" up to but not
                        // including it ("B123^DOE/J^YYMM"), and Track2 stops before the last "?"
                        // ("123=YYMM").
                        Track1 = sw.Substring(track1ptr, track2ptr - track1ptr - 2);   // omit the leading "%"
                        if (eosptr > track2ptr)
                            Track2 = sw.Substring(track2ptr, eosptr - track2ptr);
                        else
                            Track2 = "";
                    }
                    else if (track1ptr > 0)
                    {
                        Track1 = sw.Substring(track1ptr, eosptr - 1);   // omit the leading "%" and the ending "?" 
                        Track2 = "";
                    }
                }
                catch (Exception ex)
                {
                    // Any Substring that runs past the end, for example fewer than four characters
                    // after the last "^", lands here. The fields are blanked and the buffer reset,
                    // and readCard still goes on to set Done and return true.
                    clearFields();
                    this.reset();
                }
            }
            /// <summary>
            /// Drops a partial swipe and lowers Done, but leaves the parsed properties as they
            /// were.
            /// </summary>
            public void reset()
            {
                clearSwipeText();
                resetPointers();
                Done = false;
            }
        #endregion
	}
}
