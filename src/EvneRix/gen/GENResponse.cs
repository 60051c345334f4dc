using System;
namespace ValviVex.evnerix.gen
{
	using tlog = ValviVex.tlog.TLog;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class GENResponse:GENMessage
	{
        private tlog tlog = null;

        /// <summary>
        /// Response Code
        /// </summary>
        public const System.String FCR_A_RESPONSE_CODE = "0";

        /// <summary>
        /// Approval Code
        /// </summary>
        public const System.String FCR_A_APPROVAL_CODE = "1";

        /// <summary>
        /// Response Message (use of this field is DISCOURAGED, please use code and key)
        /// </summary>
        public const System.String FCR_A_RESPONSE_MESSAGE = "2";

        /// <summary>
        /// Local Transaction Date
        /// </summary>
        public const System.String FCR_A_LOCAL_TRAN_DATE = "3";

        /// <summary>
        /// Local Transaction Time
        /// </summary>
        public const System.String FCR_A_LOCAL_TRAN_TIME = "4";

        /// <summary>
        /// Account Data Source
        /// </summary>
        public const System.String FCR_A_ACCOUNT_DATA_SRC = "34";

        /// <summary>
        /// Transaction Code returned by Host
        /// </summary>
        public const System.String FCR_A_AUTH_TRAN_CODE = "35";

        /// <summary>
        /// Returned Authorization Characteristic Indicator
        /// </summary>
        public const System.String FCR_A_RETURNED_ACI = "38";

        /// <summary>
        /// Authorization Source Code
        /// </summary>
        public const System.String FCR_A_AUTHORIZATION_SOURCE_CODE = "39";

        /// <summary>
        /// Batch Number
        /// </summary>
        public const System.String FCR_A_BATCH_NUM = "53";

        public static readonly System.String FCR_A_CARDHOLDER_ID_CODE = GENReqAuth.FCQ_A_CARDHOLDER_ID_CODE;

        /// <summary> User specified field that if present will be returned in the response.
        /// </summary>
        public static readonly System.String FCR_A_USER_MEMO = GENReqAuth.FCQ_A_USER_MEMO;

        /// <summary> 
        /// Unique Transaction number to identify the transaction for support issues
        /// </summary>
        public static readonly System.String FCR_A_SEQ_NUM = GENReqAuth.FCQ_A_SEQ_NUM;

        /// <summary>
        /// AVS result code
        /// </summary>
        public const System.String FCR_A_AVS_RESULT_CODE = "75";

        /// <summary>
        /// Network ID
        /// </summary>
        public const System.String FCR_A_NETWORK_ID = "76";

        /// <summary>
        /// Retrieval Reference Number
        /// </summary>
        public const System.String FCR_A_RETRIEVAL_REF_NUM = "79";

        /// <summary>
        /// Return Transaction Identifier (Used for Visa only)
        /// </summary>
        public const System.String FCR_A_TRANSACTION_IDENTIFIER = "80";

        /// <summary>
        /// Validation Code (Used for Visa only)
        /// </summary>
        public const System.String FCR_A_VALIDATION_CODE = "81";
		
		/// <summary>
        /// Requested Authorization Characteristic Indicator
		/// </summary>
		public static readonly System.String FCR_A_REQUESTED_ACI = GENReqAuth.FCQ_A_REQUESTED_ACI;

        /// <summary>
        /// Customer Reference Number
        /// </summary>
        public static readonly System.String FCR_A_CUSTOMER_REFERENCE_NUMBER = GENReqAuth.FCQ_A_CUSTOMER_REFERENCE_NUMBER;

        /// <summary>
        /// Sales Tax Amount
        /// </summary>
        public static readonly System.String FCR_A_SALES_TAX_AMOUNT = GENReqAuth.FCQ_A_SALES_TAX_AMOUNT;

        /// <summary>
        /// Local Tax Flag, allows caller to determine if tax amount was included in the total.
        /// </summary>
        public static readonly System.String FCR_A_LOCAL_TAX_FLAG = GENReqAuth.FCQ_A_LOCAL_TAX_FLAG;

        /// <summary>
        /// Ship to ZIP code with Left Justified alpha characters
        /// </summary>
        public static readonly System.String FCR_A_SHIP_ZIP = GENReqAuth.FCQ_A_SHIP_ZIP;

        /// <summary>
        /// CVV Response Code
        /// </summary>
        public const System.String FCR_A_CVV_RESPONSE_CODE = "201";

        /// <summary>
        /// Card Type
        /// </summary>
        public const System.String FCR_A_CARD_TYPE = "202";

        /// <summary>
        /// Interchange Compliance Indicator
        /// </summary>
        public const System.String FCR_A_INTCHG_DATA = "211";

        /// <summary>
        /// Trace Number
        /// </summary>
        public const System.String FCR_A_TRACE_NO = "252";

        /// <summary>
        /// Surcharge amount
        /// </summary>
        public const System.String FCR_A_SURCHARGE = "254";

        /// <summary>
        /// Settle Batch Response Code
        /// </summary>
        public const System.String FCR_S_BATCH_RESP_CODE = "54";

        /// <summary>
        /// Settle Batch Response Message
        /// </summary>
        public const System.String FCR_S_BATCH_RESP_MSG = "55";

        /// <summary>
        /// Number of batch records
        /// </summary>
        public static readonly System.String FCR_S_BATCH_REC_COUNT = GENReqSettle.FCQ_S_TRLR_BATCH_NUM_RECS;

        /// <summary>
        /// Hash of batch amount fields - Used to validate that all settlement records are accounted for 
        /// </summary>
        public static readonly System.String FCR_S_BATCH_NET_DEPOSIT = GENReqSettle.FCQ_S_TRLR_BATCH_HASHING_TOTAL;

		public GENResponse(System.String msg, tlog tlog)
		{
            this.tlog = tlog;
            tlog.debug(">> GEN Response Msg: '" + msg + "'.");
            buildMessage(msg, tlog);
		}

		public GENResponse(GENHeader ghdr)
		{
			this.ghdr = ghdr;
		}

		public virtual void  setField(System.String field, sbyte value_Renamed)
		{
			setField(field, ((char) value_Renamed).ToString());
		}

		public virtual void  setField(System.String field, System.String value_Renamed)
		{
			if (value_Renamed == null)
                messageData.Remove(field);
			else
                messageData.Add(field, value_Renamed);
		}

		public virtual System.String getField(System.String field)
		{
			return (System.String) messageData[field];
		}
		
        /// <summary>
        /// Returns the String representation of the GENResponse.
        /// </summary>
        public override System.String ToString()
        {
            System.Text.StringBuilder stringRep = new System.Text.StringBuilder();
            ghdr.set_txnType('1');
            stringRep.Append(ghdr.ToString());
            foreach (System.Collections.DictionaryEntry kValue in messageData)
            {
                stringRep.Append('[');
                stringRep.Append(kValue.Key);
                stringRep.Append(']');
                stringRep.Append(kValue.Value);
            }
            return stringRep.ToString();
        }


	}
}
