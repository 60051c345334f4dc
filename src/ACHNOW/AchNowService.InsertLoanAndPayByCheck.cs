#pragma warning disable 1591

namespace ValviVex.ACHNOW {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class AchNowService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts the PRENOTE request without blocking the caller. Unlike the other operations
        /// here, its 22 strings carry no amount: they run from credentials and account identity
        /// through check number and date to the contact fields. userState is handed back untouched
        /// in the completion event args, and it is the value that the base class's
        /// CancelAsync(userState) matches when cancelling a pending call.
        /// </summary>
        public void AchNowInsertPRENOTETransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The delegate is built on first use and kept in the field, so later calls reuse one
            // SendOrPostCallback instead of allocating a new one each time. The check and
            // assignment are not locked, so two threads may each build one, but both delegates
            // point at the same handler and either stored value behaves the same.
            if ((this.AchNowInsertPRENOTETransactionOperationCompleted == null)) {
                this.AchNowInsertPRENOTETransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertPRENOTETransactionOperationCompleted);
            }
            // InvokeAsync queues the request and returns at once. When the reply or a failure
            // arrives, the base class posts the cached callback through the synchronization
            // context captured when the call started, so in a UI app the handler runs on the
            // starting thread. The operation name selects the SOAP mapping used to serialize the
            // array, so the name must match exactly and the values must follow that operation's
            // parameter order.
            this.InvokeAsync("AchNowInsertPRENOTETransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        TransactionType,
                        CheckNumber,
                        CheckDate,
                        DiscretionaryData,
                        PaymentRelatedInformation,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone}, this.AchNowInsertPRENOTETransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the InvokeCompletedEventArgs built by InvokeAsync for a finished PRENOTE call,
        /// carrying the result array, any exception, the cancelled flag and the caller's userState.
        /// </summary>
        private void OnAchNowInsertPRENOTETransactionOperationCompleted(object arg) {
            // With no subscriber attached, the outcome, including any Error, is dropped without
            // notice, so handlers must be attached before the call starts for failures to be seen.
            if ((this.AchNowInsertPRENOTETransactionCompleted != null)) {
                // A direct cast, not an as-cast: any other argument type throws
                // InvalidCastException on the posting thread instead of being ignored.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied across unchanged into the
                // typed event args. Nothing is thrown here even when Error is set, so a fault from
                // the service reaches the application only through this event.
                this.AchNowInsertPRENOTETransactionCompleted(this, new AchNowInsertPRENOTETransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The first attribute argument is the SOAPAction header value. Literal use with Wrapped
        /// style means the request body is one element named after the method in RequestNamespace,
        /// with one child element per parameter named exactly as the C# parameter. Renaming a
        /// parameter therefore changes what goes over the wire, even though the C# code still
        /// compiles.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertPBRTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertPBRTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Invoke blocks until the response arrives or the base class Timeout elapses, and
            // reports problems by throwing, such as a SoapException for a SOAP fault, rather than
            // by returning an error value. PBR sends 27 strings, the widest set here. Between
            // DiscretionaryData and Reference it adds TransactionTypeCode and four Foreign fields.
            // Amount and TransactionDate are sent exactly as given, with no parsing or checking
            // beforehand.
            object[] results = this.Invoke("AchNowInsertPBRTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        TransactionType,
                        Amount,
                        IndividualIdNumber,
                        TransactionDate,
                        DiscretionaryData,
                        TransactionTypeCode,
                        ForeignRDFIId,
                        ForeignPaymentAmount,
                        ForeignTraceNumber,
                        ForeignReceiversAccountNumber,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone});
            // results holds the deserialized outputs, with the return value at index 0. Because
            // the return element is declared nillable, a nil element comes back as null rather
            // than an exception, so callers must null-check before reading fields.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards every argument unchanged and appends a null userState. Calls started this way
        /// therefore cannot be told apart by userState in the completion handler.
        /// </summary>
        public void AchNowInsertPBRTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // The argument order must mirror the longer overload's signature exactly. Because all
            // 27 values are strings, a swapped pair still compiles and silently sends the wrong
            // values in the wrong elements.
            this.AchNowInsertPBRTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, TransactionType, Amount, IndividualIdNumber, TransactionDate, DiscretionaryData, TransactionTypeCode, ForeignRDFIId, ForeignPaymentAmount, ForeignTraceNumber, ForeignReceiversAccountNumber, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Builds the same request as AchNowInsertPBRTransaction but returns immediately; the
        /// response or error arrives later through the AchNowInsertPBRTransactionCompleted event.
        /// </summary>
        public void AchNowInsertPBRTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The PBR completion delegate is built once and reused. Concurrent first calls may
            // each create one, but every copy targets the same handler.
            if ((this.AchNowInsertPBRTransactionOperationCompleted == null)) {
                this.AchNowInsertPBRTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertPBRTransactionOperationCompleted);
            }
            // The name string ties this call to the SOAP mapping of AchNowInsertPBRTransaction, so
            // both the string and the array order must stay in step with that method's
            // 27-parameter signature.
            this.InvokeAsync("AchNowInsertPBRTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        TransactionType,
                        Amount,
                        IndividualIdNumber,
                        TransactionDate,
                        DiscretionaryData,
                        TransactionTypeCode,
                        ForeignRDFIId,
                        ForeignPaymentAmount,
                        ForeignTraceNumber,
                        ForeignReceiversAccountNumber,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone}, this.AchNowInsertPBRTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Relays a finished PBR call to subscribers of AchNowInsertPBRTransactionCompleted,
        /// wrapping the base class's completion data in the PBR-specific event args.
        /// </summary>
        private void OnAchNowInsertPBRTransactionOperationCompleted(object arg) {
            // No subscriber means the response and any exception are discarded.
            if ((this.AchNowInsertPBRTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is passed along, not thrown, so a failed PBR call shows up as a populated
                // Error on the event args.
                this.AchNowInsertPBRTransactionCompleted(this, new AchNowInsertPBRTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same binding shape as PBR: only the SOAPAction and method name differ. The response
        /// element has the same name, so it deserializes to the same
        /// AchNowInsertTransactionResponse type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertCBRTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertCBRTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // CBR sends the same 27 strings in the same order as PBR, so the two requests differ
            // only in the operation name. A change to one parameter list would normally need the
            // matching change in the other.
            object[] results = this.Invoke("AchNowInsertCBRTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        TransactionType,
                        Amount,
                        IndividualIdNumber,
                        TransactionDate,
                        DiscretionaryData,
                        TransactionTypeCode,
                        ForeignRDFIId,
                        ForeignPaymentAmount,
                        ForeignTraceNumber,
                        ForeignReceiversAccountNumber,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone});
            // A nil response deserializes to null and passes through this cast unchanged, so null
            // is a possible result here.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Starts CBR in the background with a null userState, leaving the completion event as the
        /// only way to get the result.
        /// </summary>
        public void AchNowInsertCBRTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Same 27 strings in the same order as the CBR signature; any mismatch still compiles
            // because every parameter is a string.
            this.AchNowInsertCBRTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, TransactionType, Amount, IndividualIdNumber, TransactionDate, DiscretionaryData, TransactionTypeCode, ForeignRDFIId, ForeignPaymentAmount, ForeignTraceNumber, ForeignReceiversAccountNumber, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Returns as soon as the CBR request is queued. userState comes back in the event args, so
        /// it can link a completion to the record that started it.
        /// </summary>
        public void AchNowInsertCBRTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The CBR callback field is filled once and reused for later calls, so each call does
            // not allocate a new delegate.
            if ((this.AchNowInsertCBRTransactionOperationCompleted == null)) {
                this.AchNowInsertCBRTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertCBRTransactionOperationCompleted);
            }
            // The name string must match AchNowInsertCBRTransaction exactly, since it selects
            // which method's SOAP mapping serializes this array.
            this.InvokeAsync("AchNowInsertCBRTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        TransactionType,
                        Amount,
                        IndividualIdNumber,
                        TransactionDate,
                        DiscretionaryData,
                        TransactionTypeCode,
                        ForeignRDFIId,
                        ForeignPaymentAmount,
                        ForeignTraceNumber,
                        ForeignReceiversAccountNumber,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone}, this.AchNowInsertCBRTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handles the finished CBR call and raises AchNowInsertCBRTransactionCompleted if anyone
        /// listens.
        /// </summary>
        private void OnAchNowInsertCBRTransactionOperationCompleted(object arg) {
            // Skipped entirely when no handler is attached, so errors from this call then go
            // unnoticed.
            if ((this.AchNowInsertCBRTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Cancelled and Error are forwarded as-is, so handlers should inspect both before
                // reading a result.
                this.AchNowInsertCBRTransactionCompleted(this, new AchNowInsertCBRTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// GL uses the same Literal, Wrapped binding and the same response element as the other
        /// insert operations, only under its own SOAPAction.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertGLTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertGLTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // GL sends 23 strings. It drops PBR's Amount, IndividualIdNumber, TransactionDate,
            // TransactionTypeCode and four Foreign fields, and instead carries CheckAmount,
            // CheckNumber, CheckDate and PaymentRelatedInformation. With CheckAmount = "12.50",
            // that exact text becomes the CheckAmount element's content.
            object[] results = this.Invoke("AchNowInsertGLTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        TransactionType,
                        CheckAmount,
                        CheckNumber,
                        CheckDate,
                        DiscretionaryData,
                        PaymentRelatedInformation,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone});
            // Index 0 is the AchNowInsertTransactionResp element. It may be null when the service
            // sends a nil element.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the userState overload with null. The GL request goes out the same way
        /// either way; only the completion token differs.
        /// </summary>
        public void AchNowInsertGLTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // The 23 arguments pass through in declaration order, with CheckAmount, CheckNumber
            // and CheckDate kept together as in the signature.
            this.AchNowInsertGLTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, TransactionType, CheckAmount, CheckNumber, CheckDate, DiscretionaryData, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Non-blocking GL call; the outcome arrives through AchNowInsertGLTransactionCompleted on
        /// the captured synchronization context.
        /// </summary>
        public void AchNowInsertGLTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Lazily creates the GL completion delegate; once set, the field is never cleared
            // here.
            if ((this.AchNowInsertGLTransactionOperationCompleted == null)) {
                this.AchNowInsertGLTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertGLTransactionOperationCompleted);
            }
            // The array must list the 23 values in the same order as AchNowInsertGLTransaction's
            // parameters, because serialization follows position within the mapped method.
            this.InvokeAsync("AchNowInsertGLTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        TransactionType,
                        CheckAmount,
                        CheckNumber,
                        CheckDate,
                        DiscretionaryData,
                        PaymentRelatedInformation,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone}, this.AchNowInsertGLTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the base class's generic completion data into GL-specific event args for
        /// subscribers.
        /// </summary>
        private void OnAchNowInsertGLTransactionOperationCompleted(object arg) {
            // Without subscribers the GL result and any exception are dropped.
            if ((this.AchNowInsertGLTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array is handed over unchanged; Error is passed along rather
                // than thrown.
                this.AchNowInsertGLTransactionCompleted(this, new AchNowInsertGLTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Loan maps to its own SOAPAction but returns the same AchNowInsertTransactionResp element
        /// as the other insert operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertLoanTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertLoanTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Loan's parameter list matches GL's exactly: 23 strings in the same order. The two
            // requests differ only in operation name, and the values are sent without any check.
            object[] results = this.Invoke("AchNowInsertLoanTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        TransactionType,
                        CheckAmount,
                        CheckNumber,
                        CheckDate,
                        DiscretionaryData,
                        PaymentRelatedInformation,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone});
            // Returns the nillable insert response from index 0, so null is possible and must be
            // handled by the caller.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Starts the Loan call with a null userState, so its completion carries no caller token.
        /// </summary>
        public void AchNowInsertLoanTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Passes the 23 strings straight through; keeping this order matters because no type
            // check can catch a swap.
            this.AchNowInsertLoanTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, TransactionType, CheckAmount, CheckNumber, CheckDate, DiscretionaryData, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Queues the Loan request and returns. The caller's userState comes back unchanged in
        /// AchNowInsertLoanTransactionCompletedEventArgs.
        /// </summary>
        public void AchNowInsertLoanTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The cached Loan callback is created only when the field is still null.
            if ((this.AchNowInsertLoanTransactionOperationCompleted == null)) {
                this.AchNowInsertLoanTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertLoanTransactionOperationCompleted);
            }
            // The name must stay identical to the Loan method so the matching SOAP mapping is used
            // for this 23-value array.
            this.InvokeAsync("AchNowInsertLoanTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        TransactionType,
                        CheckAmount,
                        CheckNumber,
                        CheckDate,
                        DiscretionaryData,
                        PaymentRelatedInformation,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone}, this.AchNowInsertLoanTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion relay for Loan. It runs through the synchronization context captured when the
        /// call started.
        /// </summary>
        private void OnAchNowInsertLoanTransactionOperationCompleted(object arg) {
            // No subscribers means the Loan outcome, including failures, is silently lost.
            if ((this.AchNowInsertLoanTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Every completion field is copied into the typed args; nothing is inspected or
                // thrown here.
                this.AchNowInsertLoanTransactionCompleted(this, new AchNowInsertLoanTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// PayByCheck returns a different element, AchNowPayByCheckResp, mapped to its own
        /// AchNowPayByCheckResponse type rather than the shared insert response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowPayByCheck", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowPayByCheckResp", IsNullable=true)]
        public AchNowPayByCheckResponse AchNowPayByCheck(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Sends 22 strings with no TransactionType or DiscretionaryData. PaymentTypeCode sits
            // between CheckDate and PaymentRelatedInformation, so array position and signature
            // order must keep that placement.
            object[] results = this.Invoke("AchNowPayByCheck", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        CheckAmount,
                        CheckNumber,
                        CheckDate,
                        PaymentTypeCode,
                        PaymentRelatedInformation,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone});
            // The nillable return element means a null AchNowPayByCheckResponse can come back
            // without any exception.
            return ((AchNowPayByCheckResponse)(results[0]));
        }
        
        /// <summary>
        /// Convenience form that supplies a null userState for the PayByCheck call.
        /// </summary>
        public void AchNowPayByCheckAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // The 22 arguments are forwarded in signature order, with PaymentTypeCode kept in
            // tenth place.
            this.AchNowPayByCheckAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, CheckAmount, CheckNumber, CheckDate, PaymentTypeCode, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Background PayByCheck. Unlike the insert operations, its completion args wrap a
        /// pay-by-check result rather than an insert response.
        /// </summary>
        public void AchNowPayByCheckAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Builds the PayByCheck callback once; later calls reuse the stored delegate.
            if ((this.AchNowPayByCheckOperationCompleted == null)) {
                this.AchNowPayByCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowPayByCheckOperationCompleted);
            }
            // The name selects AchNowPayByCheck's mapping, whose 22-parameter order this array
            // must follow exactly.
            this.InvokeAsync("AchNowPayByCheck", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        CheckAmount,
                        CheckNumber,
                        CheckDate,
                        PaymentTypeCode,
                        PaymentRelatedInformation,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone}, this.AchNowPayByCheckOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AchNowPayByCheckCompleted with the finished call's results, error, cancelled flag
        /// and userState.
        /// </summary>
        private void OnAchNowPayByCheckOperationCompleted(object arg) {
            // If nothing listens, the PayByCheck outcome is discarded without notice.
            if ((this.AchNowPayByCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Errors are forwarded inside the event args, not thrown, so handlers must check
                // Error themselves.
                this.AchNowPayByCheckCompleted(this, new AchNowPayByCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// ModifyARC has its own SOAPAction and returns the AchNowModifyTransactionResp element as
        /// AchNowModifyTransactionResponse.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyARCTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyARCTransaction(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // TransactionId goes third, right after the credentials; the remaining 19 values then
            // follow in signature order. It sends 22 strings with no TransactionType or
            // PaymentRelatedInformation, and DiscretionaryData follows CheckDate.
            object[] results = this.Invoke("AchNowModifyARCTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        CheckAmount,
                        CheckNumber,
                        CheckDate,
                        DiscretionaryData,
                        Reference,
                        ConsumerInHouseId,
                        PrivateData,
                        AddressLine1,
                        AddressLine2,
                        City,
                        State,
                        Zip,
                        HomePhone,
                        WorkPhone,
                        CellPhone});
            // Index 0 holds the modify response, which is null when the service returns a nil
            // element.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Starts ModifyARC in the background with no userState; the result is delivered only
        /// through the operation's completion event.
        /// </summary>
        public void AchNowModifyARCTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // The trailing null fills the userState parameter of the longer overload.
            // TransactionId must stay in third place here, since a shift among these same-typed
            // strings would still compile.
            this.AchNowModifyARCTransactionAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, CheckAmount, CheckNumber, CheckDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
    }
}

#pragma warning restore 1591
