/*
 * Holds the tag strings that name the fields of an authorization request message, and has no
 * behaviour of its own. Each tag is a public static readonly string holding a decimal number, so
 * the values are set once when the type is initialized and stay the same afterwards. The string
 * type matches the field key that GENRequest.setField and getField use for their message
 * dictionary.
 */
namespace ValviVex.evnerix.gen {
    using ValviVex.lanlarix;
    using ValviVex.tlog;
	
    /// <summary> GenReqAuth  class
    /// This class maintains a request authorization message
    /// </summary>
    
    [System.Runtime.InteropServices.ComVisible(false)]
    public class GENReqAuth 
    {
        /// <summary>
        /// The class has no instance state, so creating an instance gives access to nothing that
        /// the static members do not already offer.
        /// </summary>
        public GENReqAuth() {}
		
        /// <summary>
        /// The tag values are not contiguous; some numbers between neighbouring constants have no
        /// constant, so nothing here can be found by counting from a known tag.
        /// </summary>
        public static readonly string FCQ_A_AUTH_CODE       		= "1"; //  ( value len 6)
        public static readonly string FCQ_A_MERCHANT_NUMBER 		= "6";
        public static readonly string FCQ_A_CARDHOLDER_ID_CODE     	= "17"; // (fld 3.17 value len 1)
        public static readonly string FCQ_A_USER_MEMO          		= "18"; // (fld 3.18 value len 3)
        public static readonly string FCQ_A_ACCOUNT_NUM         	= "30"; //(fld 3.30)
        public static readonly string FCQ_A_EXPIRATION_DATE      	= "31";
        public static readonly string FCQ_A_TRACK_1           		= "32";
        public static readonly string FCQ_A_TRACK_2          		= "33";
        public static readonly string FCQ_A_SEQ_NUM       			= "36"; //(fld 3.36)
        public static readonly string FCQ_A_TRAN_AMT       			= "40";
        public static readonly string FCQ_A_TIP_AMOUNT       		= "41";
	
        /// <summary>
        /// Comparisons against these tags must use the string value: "45" and 45 are not
        /// interchangeable, and a value with leading zeros such as "045" is a different key.
        /// </summary>
        public static readonly string FCQ_A_SALES_TAX_AMOUNT    	= "45";
        public static readonly string FCQ_A_LOCAL_TAX_FLAG      	= "46"; //(fld 3.46)
        public static readonly string FCQ_A_SHIP_ZIP            	= "47"; //(fld 3.47)
        public static readonly string FCQ_A_BATCH_NO        		= "53"; //(fld 3.53)
        public static readonly string FCQ_A_PIN_BLOCK           	= "68"; //(fld 3.68)
        public static readonly string FCQ_A_CARDHOLDER_ID_DATA    	= "72"; //(fld 3.72)
        public static readonly string FCQ_A_REQUESTED_ACI     		= "85"; //(fld 3.85)
        public static readonly string FCQ_A_CUSTOMER_REFERENCE_NUMBER  = "88"; //fld 3.88
        public static readonly string FCQ_A_HOTEL_STAY_DUR    		= "104"; //Hotel Stay Duration
	
        public static readonly string FCQ_A_CVV2            		= "200";
        public static readonly string FCQ_A_CARD_TYPE        		= "202"; // set to "DI" for Discover transaction
        public static readonly string FCQ_A_TRAN_REPEAT          	= "210"; //(fld 3.210)
	
        public static readonly string FCQ_A_PT_TXN_CODE         	= "220";
	
        /// <summary>
        /// The five tags from 230 to 234 share the PT_HT name prefix and are numbered
        /// consecutively, unlike most of the other groups in this class.
        /// </summary>
        public static readonly string FCQ_A_PT_HT_ARRIVAL_DATE     	= "230";
        public static readonly string FCQ_A_PT_HT_DEPART_DATE  		= "231";
        public static readonly string FCQ_A_PT_HT_SALE_CODE      	= "232";
        public static readonly string FCQ_A_PT_HT_EXT_CHARGES    	= "233";
        public static readonly string FCQ_A_PT_HT_EXT_CHARGES_AMT  = "234";
        public static readonly string FCQ_A_PT_AVS_ADDR     		= "240"; //(fld 3.240)
        public static readonly string FCQ_A_PT_AVS_ZIP     	  	= "241"; //(fld 3.241)
        public static readonly string FCQ_A_PT_CVD_PI       		= "242"; //(fld 3.242)
	
        /// <summary>
        /// Tags 250 to 258 are consecutive except that 252 has no constant here.
        /// </summary>
        public static readonly string FCQ_A_PIN_ENABLE     	   	= "250"; //(fld 3.250)
        public static readonly string FCQ_A_KSN                	= "251"; //(fld 3.251)
        public static readonly string FCQ_A_CASH_BACK            	= "253"; //(fld 3.253)
        public static readonly string FCQ_A_CUST_DEFINED_DATA   	= "254"; //(fld 3.254)
        public static readonly string FCQ_A_RECUR_SUBMISSION   	= "255"; //(fld 3.255)
        public static readonly string FCQ_A_REST_REF_CODE      	= "256"; //(fld 3.256)
        public static readonly string FCQ_A_REST_CHARGE_DESC    	= "257"; //(fld 3.257)
	
        /// <summary>
        /// This is the highest tag number defined in the class.
        /// </summary>
        public static readonly string FCQ_A_SERVER_CLERK_NO   		= "258"; //(fld 3.258)
    }
}
