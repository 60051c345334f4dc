/*
 * Names the string keys under which settlement requests store their fields, so that callers such
 * as the debit settlement builder can read them with getField. Several keys are taken from
 * GENReqAuth instead of given their own literal, so an authorization request and a settlement
 * request use the same key for those fields.
 */
using System;

namespace ValviVex.evnerix.gen
{
  [System.Runtime.InteropServices.ComVisible(false)]
  public class GENReqSettle
  {
    /// <summary>
    /// All members are static, so an instance carries no data.
    /// </summary>
    public GENReqSettle()
    {
    }
    public static readonly String	FCQ_S_RESP_CODE				= "0";	/**< Response code(text 2)*/
    public static readonly String	FCQ_S_AUTH_CODE				= "1";	/**< Authorization code(alpha 10)*/
    public static readonly String	FCQ_S_LOCAL_TRAN_DATE		= "3";	/**<  Local transaction date(numeric 8, MMDDCCYY)*/
    public static readonly String	FCQ_S_LOCAL_TRAN_TIME		= "4";	/**<  Local transaction time(numeric 8, hhmmss)*/
    /// <summary>
    /// Aliases the authorization key, so merchant number, account number, expiration date, sequence
    /// number and the other aliased fields are looked up under identical keys in both request
    /// types.
    /// </summary>
    public static readonly String	FCQ_S_MERCHANT_NUMBER		= GENReqAuth.FCQ_A_MERCHANT_NUMBER;	/**< 'merNum' Required (numeric 15)*/
    public static readonly String	FCQ_S_CARDHOLDER_ID_CODE	= "17";	/**<  Cardholder identification method code(numeric 1)*/
    public static readonly String	FCQ_S_ACCOUNT_NUM			= GENReqAuth.FCQ_A_ACCOUNT_NUM;	/**<  'accountNum' Account number(alphanumeric 22)*/
    public static readonly String	FCQ_S_EXPIRATION_DATE		= GENReqAuth.FCQ_A_EXPIRATION_DATE;	/**<  'expDate' (alphanumeric 4)*/
    public static readonly String	FCQ_S_ACCOUNT_DATA_SRC		= "34";	/**<  Account Data Source*/
    /// <summary>
    /// The debit settlement header checks this field in the trailer request and negates the batch
    /// total only when the value is exactly "CR".
    /// </summary>
    public static readonly String	FCQ_S_AUTH_TRAN_CODE		= "35";	/**<  Auth Tran Code, CR values (CR=Credit Card Refund, DK=Debit Card Refund & Cancel)*/
    public static readonly String	FCQ_S_SEQ_NUM				= GENReqAuth.FCQ_A_SEQ_NUM;	/**< Transaction sequence number(alphanumeric 3)*/
    public static readonly String	FCQ_S_RETURNED_ACI			= "38";	/**<  Returned ACI (A=Automated, U=Unidentified, N=Not Automated)*/
    public static readonly String	FCQ_S_AUTH_SRC_CODE			= "39";	/**<  Authorization Source code*/
    /// <summary>
    /// Required by the debit detail builder, which strips any minus sign after formatting, so the
    /// detail amount is always sent unsigned.
    /// </summary>
    public static readonly String	FCQ_S_SETTLE_AMT			= "40";
    public static readonly String	FCQ_S_TIP_AMT				= "41";
    public static readonly String	FCQ_S_AUTH_AMT				= "43";
    public static readonly String	FCQ_S_TOT_AUTH_AMT			= "44";
    public static readonly String	FCQ_S_SALES_TAX_AMOUNT		= GENReqAuth.FCQ_A_SALES_TAX_AMOUNT;
    public static readonly String	FCQ_S_LOCAL_TAX_FLAG		= GENReqAuth.FCQ_A_LOCAL_TAX_FLAG;
    public static readonly String	FCQ_S_SHIP_ZIP				= GENReqAuth.FCQ_A_SHIP_ZIP;
    public static readonly String	FCQ_S_BATCH_NUM				= "53";
    public static readonly String	FCQ_S_AVS_RESULT_CODE		= "75";
    public static readonly String	FCQ_S_NETWORK_ID			= "76";
    public static readonly String	FCQ_S_RETRIEVED_REF_NUM		= "79";
    public static readonly String	FCQ_S_TRAN_IDENT			= "80";
    public static readonly String	FCQ_S_VALID_CODE			= "81";
    public static readonly String	FCQ_S_REQUESTED_ACI			= GENReqAuth.FCQ_A_REQUESTED_ACI;
    public static readonly String	FCQ_S_CUSTOMER_REFERENCE_NUMBER	= GENReqAuth.FCQ_A_CUSTOMER_REFERENCE_NUMBER;
    public static readonly String	FCQ_S_MCSN					= "90";
    public static readonly String	FCQ_S_MCSC					= "91";
    public static readonly String	FCQ_S_HOTEL_CKIN_DATE		= "105";
    public static readonly String	FCQ_S_PURCH_ID				= "111";
    public static readonly String	FCQ_S_OPT_REIMB_ATTRIB		= "130";
    public static readonly String	FCQ_S_CARD_TYPE				= GENReqAuth.FCQ_A_CARD_TYPE;
    public static readonly String	FCQ_S_INTCHG_DATA			= "211";
    /// <summary>
    /// When this field is empty the debit detail builder falls back to transaction code "21"; only
    /// code "22" causes the cash-back field to be written.
    /// </summary>
    public static readonly String	FCQ_S_PT_TXN_CODE			= GENReqAuth.FCQ_A_PT_TXN_CODE;
    public static readonly String	FCQ_S_TRLR_BATCH_NUM_RECS	= "147";
    public static readonly String	FCQ_S_TRLR_BATCH_HASHING_TOTAL	= "148";
    /// <summary>
    /// Read from the trailer request, not from the batch request, to supply the hash total carried
    /// in both settlement headers.
    /// </summary>
    public static readonly String	FCQ_S_TRLR_BATCH_NET_DEPOSIT= "150";
    /// <summary>
    /// Required by the debit detail builder; a missing value makes it return null.
    /// </summary>
    public static readonly String	FCQ_S_TRACE_NO				= "252";
    public static readonly String	FCQ_S_CASH_BACK				= GENReqAuth.FCQ_A_CASH_BACK;
    public static readonly String	FCQ_S_SURCHARGE				= "254";
    public static readonly String	FCQ_S_REST_REF_CODE			= GENReqAuth.FCQ_A_REST_REF_CODE;
    public static readonly String	FCQ_S_REST_CHARGE_DESC		= GENReqAuth.FCQ_A_REST_CHARGE_DESC;
    public static readonly String	FCQ_S_SERVER_CLERK_NO		= GENReqAuth.FCQ_A_SERVER_CLERK_NO;
  }//GENReqSettle
}
