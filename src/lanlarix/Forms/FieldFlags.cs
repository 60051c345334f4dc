/*
 * Stores on/off options for card checks, business kind and entry mode in three public bool arrays:
 * m_flag for feature options, b_flag for a single business kind and i_flag for entry options, with
 * t_flag holding a name for each m_flag slot at the same index. Each property reads and writes one
 * fixed slot, and some setters keep rules between slots: full and partial AVS exclude each other,
 * and the AVS and CVV display flags turn on only when their base check is already on. The
 * business-kind setters apply a preset only while BusinessChange is true, and then reset it, so a
 * caller sets BusinessChange before each kind change. clear resets every array, and the copy
 * constructor copies the three bool arrays.
 */
using System;

using System.Windows.Forms;


namespace ValviVex.lanlarix.Forms
{
    /*
     *  FieldFlags class is used to setup a GUI for a specific purpose.
     *  1. CVV is for validation of cvv2/cvc2 / cid code values from
     *     card holder.
     *  
     *  2. SmallTicket - Small ticket transactions.
     *     
     *  3. FullAVS - Address Verification and Zip Code 
     *     Verification.
     *     
     *  4. PartialAVS - Partial Address Verification.
     *     
     *  5. LevelII - Fields And Verify For Commercial/Corporate Cards
     * 
     *  6. Counter Tips - Has To do With Restaurants 
     *     - Where Tips are Included from Counter  
     * 
     *  7. ClerkServer - Restaurants Feature 
     *     - Where a Clerk Needs to Close Out Payment on Behalf of a Table
     * 
     *     
     *  8. HasEmail   - Is an email required.
     *  
     *  9. HasMinMax  - Does Transaction Prompt For Min and Max Credits.
     *  
     * 10. HasPhone   - Is a phone number required.
     * 
     */
    
    
    
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
    public class FieldFlags
    {
        /// <summary>
        /// One-shot switch read by the business-kind setters: setting a kind to true while this is
        /// true applies that kind's preset and sets this back to false, so each preset needs its
        /// own BusinessChange = true first.
        /// </summary>
        private bool m_BusinessChange;

        public bool BusinessChange
        {
            get
            {
                return m_BusinessChange;
            }
            set
            {
                m_BusinessChange = value;
            }
        }

        public bool isCVV
        { 
            
            get 
            {
                bool tmp = m_flag[0];
                return tmp;
            } 

            set 
            { 
                m_flag[0] = value;   
            } 
        }
        
        
        public bool isSmallTicket
        { 
            
            get 
            {
                bool tmp = m_flag[1];
                return tmp;
            } 

            set 
            { 
                m_flag[1] = value; 
            } 
        }
        
        public bool isFullAVS
        {

            
            get { return m_flag[2]; }
            // Turning full AVS on clears partial AVS (slot 3); turning it off leaves partial AVS
            // as it was, so these two setters never leave both true but can leave both false.
            set { 
                
                m_flag[2] = value;
                
                if (m_flag[2])
                 m_flag[3] = false;
            
            }
        }
        
        public bool isPartialAVS
        {

            get { return m_flag[3]; }
            // Mirror of isFullAVS: turning partial AVS on clears full AVS (slot 2).
            set { m_flag[3] = value;
                if (m_flag[3])
                 m_flag[2] = false;
            }
        }

        public bool isLevelII
        {

            get { return m_flag[4]; }
            set { m_flag[4] = value; }
        }

        public bool isClerkServer
        {

            get { return m_flag[5]; }
            set { m_flag[5] = value; }
        }

        public bool isCounterTips
        {

            get { return m_flag[6]; }
            set { m_flag[6] = value; }
        }


        public bool isEmail
        {

            get { return m_flag[7]; }
            set { m_flag[7] = value; }
        }

        public bool isMinMax
        {

            get { return m_flag[8]; }
            set { m_flag[8] = value; }
        }

        public bool isPhone
        {

            get { return m_flag[9]; }
            set { m_flag[9] = value; }
        }

        public bool isAVSFatal
        {

            
            get { return m_flag[10]; }
            
            // Stored true only if full or partial AVS is already on when this is set, so an AVS
            // mode must be chosen first. Example: setting true while slots 2 and 3 are false
            // stores false. Turning AVS off later does not clear this flag.
            set { 
                m_flag[10] = value && (m_flag[2] || m_flag[3]); 
            }
        }

        public bool isAVSDispl
        {

            
            get { return m_flag[11]; }
            
            // Same gate as isAVSFatal: true only while slot 2 or 3 is on at the moment of the set.
            set { 
                m_flag[11] = value && (m_flag[2] || m_flag[3]); 
            }
        }
        
        public bool isCVVDispl
        {

             
            get { return m_flag[12]; }

            // Stored true only if isCVV (slot 0) is already true; turning CVV off later, including
            // through a business preset, leaves this value unchanged.
            set
            {
                m_flag[12] = value && m_flag[0];
            }
        }


        public bool isLimitCredit
        {
            get { return m_flag[13]; }
            set { m_flag[13] = value; }
        }

        public bool isFullPageEP
        {
            get { return m_flag[14]; }
            set { m_flag[14] = value; }
        }

        public bool isACHAVS
        {
            get { return m_flag[15]; }
            set { m_flag[15] = value; }
        }


        public bool isACHPhone
        {
            get { return m_flag[16]; }
            set { m_flag[16] = value; }
        }

        public bool isEPPreAuth
        {
            get { return m_flag[17]; }
            set { m_flag[17] = value; }
         }

        public bool isAllowInitialPayment
        {
            get { return m_flag[18]; }
            set { m_flag[18] = value; }
        }

        public bool isKeyed
        {
            // Only i_flag slots 0 and 1 have properties here.
            get { return i_flag[0]; }
            set { i_flag[0] = value; }
        }

        public bool isMasking
        {
            get { return i_flag[1]; }
            set { i_flag[1] = value; }
        }
       
        
        /*  Business Rules
         *  
         *  1. Retail
         * 
         *  2. Medical
         * 
         *  3. Restaurant - Tips Maybe Involved
         * 
         *  4. Lodging
         * 
         *  5. Moto - Mail Order / Telephone Order Business
         * 
         *  6. Retailwmoto - Retail w/ Mail Order / Telephone Order 
         *     Business
         *  
         *  
         */

        public bool isRetail
        {
            get { return b_flag[0]; }
            set 
            { 
                // With BusinessChange set, selecting retail clears the other five kinds, turns
                // partial AVS on (which clears full AVS) and turns CVV off. Without BusinessChange
                // only slot 0 changes, so several kinds can be true at once.
                b_flag[0] = value; 

                if (
                        b_flag[0]
                        &&
                        m_BusinessChange
                        )
                {

                    setbflags(0);
                    isPartialAVS = true;
                    isCVV = false;
                    m_BusinessChange = false;
                
                }
            }
        }

        public bool isMedical
        {
            get { return b_flag[1]; }
            set { 
                // Same preset as retail for slot 1: sole kind, partial AVS on, CVV off.
                b_flag[1] = value; 

                if (
                        b_flag[1]
                        &&
                        m_BusinessChange
                        )
                {

                    setbflags(1);
                    isPartialAVS = true;
                    isCVV = false;
                    m_BusinessChange = false;
                }

            }
        }

        public bool isRestaurant
        {
            get { return b_flag[2]; }
            set 
            { 
                // Same preset as retail for slot 2.
                b_flag[2] = value; 

                if (
                        b_flag[2]
                        &&
                        m_BusinessChange
                        )
                {

                    setbflags(2);
                    isPartialAVS = true;
                    isCVV = false;
                    m_BusinessChange = false;
                }

            }
        }

        public bool isLodging
        {
            get { return b_flag[3]; }
            // Lodging only makes itself the sole kind; the AVS and CVV flags keep their current
            // values.
            set { b_flag[3] = value;

            if (
                    b_flag[3]
                    &&
                    m_BusinessChange
                    )
            {
                    setbflags(3);
                    m_BusinessChange = false;
            }
            
            
            }
        }
        
        public bool isMoto
        {
            get { return b_flag[4]; }
            
            set 
            { 
                // Moto preset turns full AVS on (clearing partial) and CVV on, so isCVVDispl and
                // the AVS display flags can be set true afterwards.
                b_flag[4] = value;

                if (
                        b_flag[4]
                        &&
                        m_BusinessChange
                        )
                {
                    
                    setbflags(4);
                    isFullAVS = true;
                    isCVV = true;
                    m_BusinessChange = false;
                }
            }
        }

        public bool isRetailwMoto
        {
            get { return b_flag[5]; }
            set
            {
                // Same preset as isMoto for slot 5.
                b_flag[5] = value;

                if (
                        b_flag[5]
                        &&
                        m_BusinessChange
                        )
                {
                    
                    setbflags(5);
                    isFullAVS = true;
                    isCVV = true;
                    m_BusinessChange = false;
                }
            }
        }

        /// <summary>
        /// Public arrays, so writing an element directly skips the setter rules. Properties here
        /// use m_flag slots 0 to 18 and b_flag slots 0 to 5.
        /// </summary>
        public bool[] m_flag = new bool[20];
        public String[] t_flag = new String[20];
        public bool[] b_flag = new bool[6];
        public bool[] i_flag = new bool[10];
       

        public FieldFlags()
        {
            // Field initializers have already allocated the arrays when this runs, so clear only
            // resets their values.
            clear();
        }

        /// <summary>
        /// Sets every business kind except index isflg to false and leaves isflg itself untouched
        /// rather than setting it; an index outside 0 to 5 clears all six.
        /// </summary>
        public void setbflags( int isflg)
        {
            for (int t = 0; t < b_flag.Length; t++)
            {
                if (t != isflg)
                    b_flag[t] = false;
            }
        }

        /// <summary>
        /// Copies values element by element into this object's own arrays, so later changes to
        /// either object don't reach the other. t_flag is rebuilt by clear rather than copied, and
        /// BusinessChange starts false. Values come across as they are, without passing through the
        /// setter rules.
        /// </summary>
        public FieldFlags(FieldFlags f)
        {
            clear();

            for (int k = 0; k < m_flag.Length; k++)
            {
                m_flag[k] = f.m_flag[k];
            }

            for (int t = 0; t < b_flag.Length; t++)
            {
                b_flag[t] = f.b_flag[t];
            }

            for (int t = 0; t < i_flag.Length; t++)
            {
                i_flag[t] = f.i_flag[t];
            }

        }

        /// <summary>
        /// m_flag and t_flag share one loop because both have 20 slots. BusinessChange is not reset
        /// here.
        /// </summary>
        public void clear()
        {
            for (int k = 0; k < m_flag.Length; k++)
            {
                m_flag[k] = false;
                t_flag[k] = "";
            }

            // Only slots 0 to 18 get names, so t_flag[19] stays empty.
            t_flag[0] = "isCVV";
            t_flag[1] = "isSmallTicket";
            t_flag[2] = "isFullAVS";
            t_flag[3] = "isPartialAVS";
            t_flag[4] = "isLevelII";
            t_flag[5] = "isClerkServer";
            t_flag[6] = "isCounterTips";
            t_flag[7] = "isEmail";
            t_flag[8] = "isMinMax";
            t_flag[9] = "isPhone";
            t_flag[10] = "isAVSFatal";
            t_flag[11] = "isAVSDispl";
            t_flag[12] = "isCVVDispl";
            t_flag[13] = "isLimitCredit";
            t_flag[14] = "isFullPageEP";
            t_flag[15] = "isACHAVS";
            t_flag[16] = "isACHPhone";
            t_flag[17] = "isEPPreAuth";
            t_flag[18] = "isAllowPayment";

            for (int t = 0; t < b_flag.Length; t++)
            {
                b_flag[t] = false;
            }

            for (int t = 0; t < i_flag.Length; t++)
            {
                i_flag[t] = false;
            }
        }
    }
}
