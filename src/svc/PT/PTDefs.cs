using System;
namespace ValviVex.svc.PT
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class PTDefs
    {
        /// <summary>
        /// System Indicator Section
        /// </summary>
        public const System.String c_sSystemIndicator = "K.";

        /// <summary> System Indicator Section for Debit
        /// </summary>
        public const System.String c_sSystemIndicatorDebit = "L.";

        /// <summary>
        /// Router Indicator Section
        /// </summary>
        public const System.String c_sRouterIndicator = "A02000";

        /// <summary>
        /// Transaction Sequence Flag
        /// </summary>
        public const System.String c_sTxnSeqFlag = "1";

        /// <summary>
        /// Following FILLER_2 Bytes
        /// </summary>
        public const System.String c_sFiller = "000";

        /// <summary>
        /// Batch Sequence Number
        /// </summary>
        public const System.String c_sBatchSequenceNumber = "000";

        /// <summary>
        /// Transaction Class
        /// </summary>
        public const System.String c_sTxnClass = "F";

        /// <summary>
        /// Pin Capability Code
        /// </summary>
        public const System.String c_sPINCapCode = "1";

        /// <summary>
        /// Filler within Local Retrieval Reference
        /// </summary>
        public const System.String c_sFiller_LRR_Num = "00000000";

        public const System.String ENTRY_DATA_SRC_UNKNOWN = "01";
        public const System.String ENTRY_DATA_SRC_MANUAL = "02";
        public const System.String ENTRY_DATA_SRC_T2 = "03";
        public const System.String ENTRY_DATA_SRC_T1 = "04";

        //constants for Message Detail - VISA 

        // Industry Code - Restaurant Section
        public const System.String c_R_IndustryCode_TCRestaurant = "002";

        // Industry Code - Lodging Section
        public const System.String c_R_IndustryCode_TCLodging = "003";

        // Industry code - Retail Section
        public const System.String c_R_IndustryCode_TCRetail = "004";

        // Industry Code - DM Section
        public const System.String c_R_IndustryCode_TCDM = "007";


        // TC tranCode values
        // Invoice Number
        public const System.String c_R_InvoiceNum = "000000";

        // ItemCodeList
        public const System.String c_R_ItemCodeList = "00000000000000000000";

        public PTDefs()
        {
        }
    }
}
