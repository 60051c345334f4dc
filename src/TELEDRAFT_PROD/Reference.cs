namespace ValviVex.TELEDRAFT_PROD {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="TeledraftEncSoapBinding", Namespace="http://capitalpath.com/teledraft/soapv2")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(BankSettlement))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TeledraftResponse))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(TeledraftSettlement))]
    public class TeledraftEncService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback enterTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback enterTransaction2OperationCompleted;
        
        private System.Threading.SendOrPostCallback getTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback cancelTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback enterRecurringTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback listTransactionIDsOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public TeledraftEncService() {
            this.Url = global::ValviVex.Properties.Settings.Default.ValviVex_TELEDRAFT_PROD_TeledraftEncService;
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
        
        public event enterTransactionCompletedEventHandler enterTransactionCompleted;
        
        public event enterTransaction2CompletedEventHandler enterTransaction2Completed;
        
        public event getTransactionCompletedEventHandler getTransactionCompleted;
        
        public event cancelTransactionCompletedEventHandler cancelTransactionCompleted;
        
        public event enterRecurringTransactionCompletedEventHandler enterRecurringTransactionCompleted;
        
        public event listTransactionIDsCompletedEventHandler listTransactionIDsCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://capitalpath.com/teledraft/soapv2", ResponseNamespace="http://capitalpath.com/teledraft/soapv2")]
        [return: System.Xml.Serialization.SoapElementAttribute("enterTransactionReturn")]
        public EnterTransactionResponse enterTransaction(EnterTransactionInput enterTransactionInput) {
            object[] results = this.Invoke("enterTransaction", new object[] {
                        enterTransactionInput});
            return ((EnterTransactionResponse)(results[0]));
        }
        
        public void enterTransactionAsync(EnterTransactionInput enterTransactionInput) {
            this.enterTransactionAsync(enterTransactionInput, null);
        }
        
        public void enterTransactionAsync(EnterTransactionInput enterTransactionInput, object userState) {
            if ((this.enterTransactionOperationCompleted == null)) {
                this.enterTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenterTransactionOperationCompleted);
            }
            this.InvokeAsync("enterTransaction", new object[] {
                        enterTransactionInput}, this.enterTransactionOperationCompleted, userState);
        }
        
        private void OnenterTransactionOperationCompleted(object arg) {
            if ((this.enterTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.enterTransactionCompleted(this, new enterTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://capitalpath.com/teledraft/soapv2", ResponseNamespace="http://capitalpath.com/teledraft/soapv2")]
        [return: System.Xml.Serialization.SoapElementAttribute("enterTransaction2Return")]
        public EnterTransaction2Response enterTransaction2(EnterTransaction2Input enterTransaction2Input) {
            object[] results = this.Invoke("enterTransaction2", new object[] {
                        enterTransaction2Input});
            return ((EnterTransaction2Response)(results[0]));
        }
        
        public void enterTransaction2Async(EnterTransaction2Input enterTransaction2Input) {
            this.enterTransaction2Async(enterTransaction2Input, null);
        }
        
        public void enterTransaction2Async(EnterTransaction2Input enterTransaction2Input, object userState) {
            if ((this.enterTransaction2OperationCompleted == null)) {
                this.enterTransaction2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnenterTransaction2OperationCompleted);
            }
            this.InvokeAsync("enterTransaction2", new object[] {
                        enterTransaction2Input}, this.enterTransaction2OperationCompleted, userState);
        }
        
        private void OnenterTransaction2OperationCompleted(object arg) {
            if ((this.enterTransaction2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.enterTransaction2Completed(this, new enterTransaction2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://capitalpath.com/teledraft/soapv2", ResponseNamespace="http://capitalpath.com/teledraft/soapv2")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTransactionReturn")]
        public GetTransactionResponse getTransaction(GetTransactionInput getTransactionInput) {
            object[] results = this.Invoke("getTransaction", new object[] {
                        getTransactionInput});
            return ((GetTransactionResponse)(results[0]));
        }
        
        public void getTransactionAsync(GetTransactionInput getTransactionInput) {
            this.getTransactionAsync(getTransactionInput, null);
        }
        
        public void getTransactionAsync(GetTransactionInput getTransactionInput, object userState) {
            if ((this.getTransactionOperationCompleted == null)) {
                this.getTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTransactionOperationCompleted);
            }
            this.InvokeAsync("getTransaction", new object[] {
                        getTransactionInput}, this.getTransactionOperationCompleted, userState);
        }
        
        private void OngetTransactionOperationCompleted(object arg) {
            if ((this.getTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTransactionCompleted(this, new getTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://capitalpath.com/teledraft/soapv2", ResponseNamespace="http://capitalpath.com/teledraft/soapv2")]
        [return: System.Xml.Serialization.SoapElementAttribute("cancelTransactionReturn")]
        public CancelTransactionResponse cancelTransaction(CancelTransactionInput cancelTransactionInput) {
            object[] results = this.Invoke("cancelTransaction", new object[] {
                        cancelTransactionInput});
            return ((CancelTransactionResponse)(results[0]));
        }
        
        public void cancelTransactionAsync(CancelTransactionInput cancelTransactionInput) {
            this.cancelTransactionAsync(cancelTransactionInput, null);
        }
        
        public void cancelTransactionAsync(CancelTransactionInput cancelTransactionInput, object userState) {
            if ((this.cancelTransactionOperationCompleted == null)) {
                this.cancelTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OncancelTransactionOperationCompleted);
            }
            this.InvokeAsync("cancelTransaction", new object[] {
                        cancelTransactionInput}, this.cancelTransactionOperationCompleted, userState);
        }
        
        private void OncancelTransactionOperationCompleted(object arg) {
            if ((this.cancelTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cancelTransactionCompleted(this, new cancelTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://capitalpath.com/teledraft/soapv2", ResponseNamespace="http://capitalpath.com/teledraft/soapv2")]
        [return: System.Xml.Serialization.SoapElementAttribute("enterRecurringTransactionReturn")]
        public EnterRecurringTransactionResponse enterRecurringTransaction(EnterRecurringTransactionInput enterRecurringTransactionInput) {
            object[] results = this.Invoke("enterRecurringTransaction", new object[] {
                        enterRecurringTransactionInput});
            return ((EnterRecurringTransactionResponse)(results[0]));
        }
        
        public void enterRecurringTransactionAsync(EnterRecurringTransactionInput enterRecurringTransactionInput) {
            this.enterRecurringTransactionAsync(enterRecurringTransactionInput, null);
        }
        
        public void enterRecurringTransactionAsync(EnterRecurringTransactionInput enterRecurringTransactionInput, object userState) {
            if ((this.enterRecurringTransactionOperationCompleted == null)) {
                this.enterRecurringTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenterRecurringTransactionOperationCompleted);
            }
            this.InvokeAsync("enterRecurringTransaction", new object[] {
                        enterRecurringTransactionInput}, this.enterRecurringTransactionOperationCompleted, userState);
        }
        
        private void OnenterRecurringTransactionOperationCompleted(object arg) {
            if ((this.enterRecurringTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.enterRecurringTransactionCompleted(this, new enterRecurringTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://capitalpath.com/teledraft/soapv2", ResponseNamespace="http://capitalpath.com/teledraft/soapv2")]
        [return: System.Xml.Serialization.SoapElementAttribute("transactionIDs")]
        public string[] listTransactionIDs(ListTransactionIDsInput listTransactionIDsInput) {
            object[] results = this.Invoke("listTransactionIDs", new object[] {
                        listTransactionIDsInput});
            return ((string[])(results[0]));
        }
        
        public void listTransactionIDsAsync(ListTransactionIDsInput listTransactionIDsInput) {
            this.listTransactionIDsAsync(listTransactionIDsInput, null);
        }
        
        public void listTransactionIDsAsync(ListTransactionIDsInput listTransactionIDsInput, object userState) {
            if ((this.listTransactionIDsOperationCompleted == null)) {
                this.listTransactionIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlistTransactionIDsOperationCompleted);
            }
            this.InvokeAsync("listTransactionIDs", new object[] {
                        listTransactionIDsInput}, this.listTransactionIDsOperationCompleted, userState);
        }
        
        private void OnlistTransactionIDsOperationCompleted(object arg) {
            if ((this.listTransactionIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listTransactionIDsCompleted(this, new listTransactionIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class EnterTransactionInput {
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public Credentials Credentials {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Name {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Street1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Street2 {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string StateCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string City {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Zip {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Phone {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string RoutingNumber {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string AccountNumber {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string DriverLicenseStateCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string DriverLicenseNumber {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string CustomerCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string AcctTypeCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CheckAmount {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string MerchantTransactionID {
            get;
            set;
        }
        
        public bool ATMVerify {
            get;
            set;
        }
        
        public bool ClearTransaction {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string CreditDebit {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string OrigDebitTransID {
            get;
            set;
        }
        
        public bool DeclineNoAnswer {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class Credentials {
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string username {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string password {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class ListTransactionIDsInput {
        
        private Credentials credentialsField = new Credentials();
        
        private string merchantTransIDField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public Credentials Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string MerchantTransID {
            get {
                return this.merchantTransIDField;
            }
            set {
                this.merchantTransIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class EnterRecurringTransactionResponse {
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public Credentials Credentials {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string TransactionID {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string TDResponseCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string TDResponseDesc {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string PreauthResponseCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string PreauthResponseDesc {
            get;
            set;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class EnterRecurringTransactionInput {
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public Credentials Credentials {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Name {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Street1 {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Street2 {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string StateCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string City {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Zip {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Phone {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string RoutingNumber {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string AccountNumber {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string DriverLicenseStateCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string DriverLicenseNumber {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string CustomerCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string AcctTypeCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string MerchantTranPrefix {
            get;
            set;
        }
        
        public bool ATMVerify {
            get;
            set;
        }
        
        public bool ClearTransaction {
            get;
            set;
        }
        
        public bool DeclineNoAnswer {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> TotalAmount {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> NumPayments {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PayRegular {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PayFirst {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> PayLast {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> StartDate {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<bool> PayNowSw {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string ScheduleCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> EveryXWeek {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string DowCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> DayOfMonth {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> DayOfMonth2 {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<int> EveryXMonth {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string WomCD {
            get;
            set;
        }
    }
}
