namespace ValviVex.TELEDRAFT_PROD {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class EnterTransactionResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class EnterTransaction2Input {
        
        public EnterTransaction2Input() {
            this.Credentials = new Credentials();
        }
        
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
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string CreditDebit {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string ValidationType {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class EnterTransaction2Response {
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string TransactionID {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string ResponseCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string ResponseDesc {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class GetTransactionInput {
        
        public GetTransactionInput() {
            this.Credentials = new Credentials();
        }
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class GetTransactionResponse {
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string TransactionID {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string MerchantTransactionID {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Name {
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
        public string CreditDebit {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string StatusCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string ResponseCD {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string ResponseDesc {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class CancelTransactionInput {
        
        public CancelTransactionInput() {
            this.Credentials = new Credentials();
        }
        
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class CancelTransactionResponse {
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Code {
            get;
            set;
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string Description {
            get;
            set;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class BankSettlement {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class TeledraftResponse {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://capitalpath.com/teledraft/soapv2/types")]
    public class TeledraftSettlement {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class enterTransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal enterTransactionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EnterTransactionResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EnterTransactionResponse)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class enterTransaction2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal enterTransaction2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EnterTransaction2Response Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EnterTransaction2Response)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class getTransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal getTransactionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public GetTransactionResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((GetTransactionResponse)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class cancelTransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal cancelTransactionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public CancelTransactionResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((CancelTransactionResponse)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class enterRecurringTransactionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal enterRecurringTransactionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public EnterRecurringTransactionResponse Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((EnterRecurringTransactionResponse)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class listTransactionIDsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal listTransactionIDsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
}
