namespace ValviVex.ACHNOW {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="AchNowServiceSoap", Namespace="https://www.achnow.us/AchNowWebService/AchNowService")]
    public partial class AchNowService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback AchNowInsertARCTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertBOCTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertARCSCANNERTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertBOCSCANNERTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertPOPSCANNERTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertRCKSCANNERTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertTELTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertRCKTransactionOperationCompleted;

        private System.Threading.SendOrPostCallback AchNowInsertWEBTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertPOPTransactionOperationCompleted;

        private System.Threading.SendOrPostCallback AchNowInsertPPDTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertCCDTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertPRENOTETransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertPBRTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertCBRTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertGLTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowInsertLoanTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowPayByCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyARCTransactionOperationCompleted;

        private System.Threading.SendOrPostCallback AchNowModifyBOCTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyARCSCANNERTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyBOCSCANNERTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyPOPSCANNERTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyRCKSCANNERTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyTELTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyRCKTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyWEBTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyPOPTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyPPDTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyCCDTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyPRENOTETransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyPBRTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyCBRTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowModifyPayByCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowDeleteTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowProcessTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowProcessTransactionsAsXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowRetrieveTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowRetrieveSettlementTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowExtractReturnsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowChangePasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowAccuityVerificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertTransactionWithConsumerInHouseIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback PayByCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback ModifyTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ChangePasswordOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExtractReturnsByReturnDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExtractReturnsByReturnDateAsXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExtractReturnsBySubmitDateOperationCompleted;
        
        private System.Threading.SendOrPostCallback ExtractReturnsBySubmitDateAsXMLOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProcessTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ProcessTransactionsAsXmlOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RetrieveSettlementTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback AchNowTokenizationOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public AchNowService() {
            this.Url = global::ValviVex.Properties.Settings.Default.ValviVex_ACHNOW_AchNowService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event AchNowInsertARCTransactionCompletedEventHandler AchNowInsertARCTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertBOCTransactionCompletedEventHandler AchNowInsertBOCTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertARCSCANNERTransactionCompletedEventHandler AchNowInsertARCSCANNERTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertBOCSCANNERTransactionCompletedEventHandler AchNowInsertBOCSCANNERTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertPOPSCANNERTransactionCompletedEventHandler AchNowInsertPOPSCANNERTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertRCKSCANNERTransactionCompletedEventHandler AchNowInsertRCKSCANNERTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertTELTransactionCompletedEventHandler AchNowInsertTELTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertRCKTransactionCompletedEventHandler AchNowInsertRCKTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertWEBTransactionCompletedEventHandler AchNowInsertWEBTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertPOPTransactionCompletedEventHandler AchNowInsertPOPTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertPPDTransactionCompletedEventHandler AchNowInsertPPDTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertCCDTransactionCompletedEventHandler AchNowInsertCCDTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertPRENOTETransactionCompletedEventHandler AchNowInsertPRENOTETransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertPBRTransactionCompletedEventHandler AchNowInsertPBRTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertCBRTransactionCompletedEventHandler AchNowInsertCBRTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertGLTransactionCompletedEventHandler AchNowInsertGLTransactionCompleted;
        
        /// <remarks/>
        public event AchNowInsertLoanTransactionCompletedEventHandler AchNowInsertLoanTransactionCompleted;
        
        /// <remarks/>
        public event AchNowPayByCheckCompletedEventHandler AchNowPayByCheckCompleted;
        
        /// <remarks/>
        public event AchNowModifyARCTransactionCompletedEventHandler AchNowModifyARCTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyBOCTransactionCompletedEventHandler AchNowModifyBOCTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyARCSCANNERTransactionCompletedEventHandler AchNowModifyARCSCANNERTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyBOCSCANNERTransactionCompletedEventHandler AchNowModifyBOCSCANNERTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyPOPSCANNERTransactionCompletedEventHandler AchNowModifyPOPSCANNERTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyRCKSCANNERTransactionCompletedEventHandler AchNowModifyRCKSCANNERTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyTELTransactionCompletedEventHandler AchNowModifyTELTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyRCKTransactionCompletedEventHandler AchNowModifyRCKTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyWEBTransactionCompletedEventHandler AchNowModifyWEBTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyPOPTransactionCompletedEventHandler AchNowModifyPOPTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyPPDTransactionCompletedEventHandler AchNowModifyPPDTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyCCDTransactionCompletedEventHandler AchNowModifyCCDTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyPRENOTETransactionCompletedEventHandler AchNowModifyPRENOTETransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyPBRTransactionCompletedEventHandler AchNowModifyPBRTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyCBRTransactionCompletedEventHandler AchNowModifyCBRTransactionCompleted;
        
        /// <remarks/>
        public event AchNowModifyPayByCheckCompletedEventHandler AchNowModifyPayByCheckCompleted;
        
        /// <remarks/>
        public event AchNowDeleteTransactionCompletedEventHandler AchNowDeleteTransactionCompleted;
        
        /// <remarks/>
        public event AchNowProcessTransactionsCompletedEventHandler AchNowProcessTransactionsCompleted;
        
        /// <remarks/>
        public event AchNowProcessTransactionsAsXmlCompletedEventHandler AchNowProcessTransactionsAsXmlCompleted;
        
        /// <remarks/>
        public event AchNowRetrieveTransactionsCompletedEventHandler AchNowRetrieveTransactionsCompleted;
        
        /// <remarks/>
        public event AchNowRetrieveSettlementTransactionsCompletedEventHandler AchNowRetrieveSettlementTransactionsCompleted;
        
        /// <remarks/>
        public event AchNowExtractReturnsCompletedEventHandler AchNowExtractReturnsCompleted;
        
        /// <remarks/>
        public event AchNowChangePasswordCompletedEventHandler AchNowChangePasswordCompleted;
        
        /// <remarks/>
        public event AchNowAccuityVerificationCompletedEventHandler AchNowAccuityVerificationCompleted;
        
        /// <remarks/>
        public event InsertTransactionCompletedEventHandler InsertTransactionCompleted;
        
        /// <remarks/>
        public event InsertTransactionWithConsumerInHouseIdCompletedEventHandler InsertTransactionWithConsumerInHouseIdCompleted;
        
        /// <remarks/>
        public event PayByCheckCompletedEventHandler PayByCheckCompleted;
        
        /// <remarks/>
        public event ModifyTransactionCompletedEventHandler ModifyTransactionCompleted;
        
        /// <remarks/>
        public event DeleteTransactionCompletedEventHandler DeleteTransactionCompleted;
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
