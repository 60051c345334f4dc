/*
 * Sends insert requests for several kinds of ACH entries to the AchNowService SOAP endpoint,
 * through a SoapHttpClientProtocol. Each request carries credentials, bank account fields, fields
 * specific to that entry kind and consumer contact data, all as strings. Each operation has a
 * blocking method that hands the values, in parameter order, to Invoke and casts the first result
 * to AchNowInsertTransactionResponse. All insert operations share that response type. The Async
 * overloads keep a lazily built SendOrPostCallback in a per-operation field and call InvokeAsync;
 * the matching On...OperationCompleted method then copies the base class's completion data into a
 * typed argument and raises the operation's Completed event.
 */
namespace ValviVex.ACHNOW {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class AchNowService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The attribute supplies the SOAPAction header and the request and response namespaces.
        /// With Literal use and the Wrapped style, each parameter becomes a child element named
        /// after it, under one element named after the operation. The return attribute expects the
        /// reply inside an element called AchNowInsertTransactionResp and allows that element to be
        /// nil. Every insert operation in this class uses the same namespaces and the same return
        /// element name, so a change to either on the server side affects all of them together.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertTELTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertTELTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Invoke looks up this method's metadata by the name passed here, so the string must
            // stay equal to the C# method name. Renaming one without the other fails at run time,
            // not at build time. Values are matched to parameters by position: UserId is index 0,
            // Password 1 and ABA 3. Swapping two entries sends each value under the other's
            // element name with no error. The call blocks until the reply arrives. An error reply
            // from the server surfaces as a SoapException, not as a response object.
            object[] results = this.Invoke("AchNowInsertTELTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        Amount,
                        IndividualIdNumber,
                        TransactionDate,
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
            // results[0] holds the deserialized return element. Because that element is declared
            // nullable, a nil reply casts to null and does not throw, so callers must check for
            // null before reading the response. The method has no out or ref parameters, so no
            // other entry of results carries data.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Starts the same TEL request without blocking and passes a null user state. The outcome
        /// is then only available through the AchNowInsertTELTransactionCompleted event. With no
        /// token, nothing in the event arguments tells two outstanding TEL calls apart.
        /// </summary>
        public void AchNowInsertTELTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowInsertTELTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, Amount, IndividualIdNumber, TransactionDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// userState is carried unchanged into the completion arguments. It is also the key that
        /// CancelAsync uses to single out this call.
        /// </summary>
        public void AchNowInsertTELTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The delegate is built on the first asynchronous TEL call and kept in the field for
            // later calls, so each call does not allocate a new one. It always targets
            // OnAchNowInsertTELTransactionOperationCompleted.
            if ((this.AchNowInsertTELTransactionOperationCompleted == null)) {
                this.AchNowInsertTELTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertTELTransactionOperationCompleted);
            }
            // InvokeAsync returns at once. When the exchange ends, the base class posts the
            // callback through the synchronization context that was current when this method ran,
            // so a call started on a UI thread completes on that thread. The array must keep the
            // same 21 values in the same order as the blocking method, because both are matched
            // against the parameter list of AchNowInsertTELTransaction.
            this.InvokeAsync("AchNowInsertTELTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        Amount,
                        IndividualIdNumber,
                        TransactionDate,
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
                        CellPhone}, this.AchNowInsertTELTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs through the context captured when the asynchronous call began. arg is the base
        /// class's InvokeCompletedEventArgs. Its Results array, Error, Cancelled flag and user
        /// state are copied into the TEL-specific argument type, so handlers get a typed view of
        /// the same outcome.
        /// </summary>
        private void OnAchNowInsertTELTransactionOperationCompleted(object arg) {
            // If AchNowInsertTELTransactionCompleted has no handler when the call completes, the
            // outcome, including any error, is dropped without notice. A handler must be in place
            // before completion, not before the start.
            if ((this.AchNowInsertTELTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event is raised for success, error and cancellation alike, so a handler
                // should look at Error and Cancelled before using the response. The proxy itself
                // is passed as sender.
                this.AchNowInsertTELTransactionCompleted(this, new AchNowInsertTELTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uses CheckAmount, ServiceFeeAmount, CheckNumber and CheckDate in place of TEL's Amount,
        /// IndividualIdNumber and TransactionDate. The fields before and after that group match
        /// TEL. The SOAPAction, namespaces and return element follow the same pattern as the other
        /// inserts.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertRCKTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertRCKTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string ServiceFeeAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Positions differ from TEL: DiscretionaryData sits at index 10 instead of 9, because
            // four fields come between AccountType and DiscretionaryData here where TEL has three.
            // The array holds 22 values. Both amounts are passed as strings, so their format is up
            // to the caller and the server; the proxy converts nothing.
            object[] results = this.Invoke("AchNowInsertRCKTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        CheckAmount,
                        ServiceFeeAmount,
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
            // A nil AchNowInsertTransactionResp arrives here as null, as with the other inserts.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state. Callers who need to match completions to requests, or
        /// to cancel one call with CancelAsync, should use the overload that takes userState.
        /// </summary>
        public void AchNowInsertRCKTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string ServiceFeeAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowInsertRCKTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, CheckAmount, ServiceFeeAmount, CheckNumber, CheckDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Same flow as the TEL overload. The RCK callback field is separate from the other
        /// operations' fields, so each operation's completions go only to its own event.
        /// </summary>
        public void AchNowInsertRCKTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string ServiceFeeAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Built on the first asynchronous RCK call and reused afterwards. It always targets
            // OnAchNowInsertRCKTransactionOperationCompleted.
            if ((this.AchNowInsertRCKTransactionOperationCompleted == null)) {
                this.AchNowInsertRCKTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertRCKTransactionOperationCompleted);
            }
            // The 22 values must mirror the order in AchNowInsertRCKTransaction, because
            // InvokeAsync matches them against that method's parameters by position.
            this.InvokeAsync("AchNowInsertRCKTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        CheckAmount,
                        ServiceFeeAmount,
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
                        CellPhone}, this.AchNowInsertRCKTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion is reported to AchNowInsertRCKTransactionCompleted only when it has a handler.
        /// Otherwise the result and any error are discarded.
        /// </summary>
        private void OnAchNowInsertRCKTransactionOperationCompleted(object arg) {
            if ((this.AchNowInsertRCKTransactionCompleted != null)) {
                // This callback is only ever passed to InvokeAsync, which supplies an
                // InvokeCompletedEventArgs, so the cast matches what arrives.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers receive this proxy as sender, so one handler attached to several
                // proxies can tell which one finished.
                this.AchNowInsertRCKTransactionCompleted(this, new AchNowInsertRCKTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes PaymentTypeCode and PaymentRelatedInformation where TEL has DiscretionaryData.
        /// Amount, IndividualIdNumber and TransactionDate keep the same slots as in TEL.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertWEBTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertWEBTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Index 9 is PaymentTypeCode and index 10 is PaymentRelatedInformation. That pushes
            // Reference to index 11, one later than in TEL, for 22 values in total.
            object[] results = this.Invoke("AchNowInsertWEBTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        Amount,
                        IndividualIdNumber,
                        TransactionDate,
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
            // A nil reply element becomes null here, so the caller checks before use.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state. The result is delivered only through
        /// AchNowInsertWEBTransactionCompleted.
        /// </summary>
        public void AchNowInsertWEBTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowInsertWEBTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, Amount, IndividualIdNumber, TransactionDate, PaymentTypeCode, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// userState is handed to InvokeAsync unchanged. It shows up again in the completion
        /// arguments and can be passed to CancelAsync.
        /// </summary>
        public void AchNowInsertWEBTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Created once on the first asynchronous WEB call and reused, always pointing at
            // OnAchNowInsertWEBTransactionOperationCompleted.
            if ((this.AchNowInsertWEBTransactionOperationCompleted == null)) {
                this.AchNowInsertWEBTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertWEBTransactionOperationCompleted);
            }
            // The order must match AchNowInsertWEBTransaction exactly. Here PaymentTypeCode and
            // PaymentRelatedInformation sit between TransactionDate and Reference.
            this.InvokeAsync("AchNowInsertWEBTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        Amount,
                        IndividualIdNumber,
                        TransactionDate,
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
                        CellPhone}, this.AchNowInsertWEBTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion is reported to AchNowInsertWEBTransactionCompleted only when it has a handler.
        /// </summary>
        private void OnAchNowInsertWEBTransactionOperationCompleted(object arg) {
            // With no handler attached at completion, the result and any error of this WEB call
            // are dropped.
            if ((this.AchNowInsertWEBTransactionCompleted != null)) {
                // Only InvokeAsync is given this callback, and it passes an
                // InvokeCompletedEventArgs, so the cast matches the argument received.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are passed through as received, so a handler
                // checks Error and Cancelled before using the response.
                this.AchNowInsertWEBTransactionCompleted(this, new AchNowInsertWEBTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends TerminalCity and TerminalState between CheckDate and DiscretionaryData. These are
        /// separate from the consumer's City and State later in the list. Since all are strings,
        /// passing one pair in the other's place would not be caught here.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertPOPTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertPOPTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // 23 values go out here. TerminalCity is index 9 and TerminalState index 10, while the
            // consumer's City and State are indexes 17 and 18.
            object[] results = this.Invoke("AchNowInsertPOPTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        CheckAmount,
                        CheckNumber,
                        CheckDate,
                        TerminalCity,
                        TerminalState,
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
            // A nil response element casts to null, as in the other inserts.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state. The outcome is only seen through
        /// AchNowInsertPOPTransactionCompleted.
        /// </summary>
        public void AchNowInsertPOPTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowInsertPOPTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, CheckAmount, CheckNumber, CheckDate, TerminalCity, TerminalState, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// userState goes to InvokeAsync unchanged and comes back in the completion arguments.
        /// </summary>
        public void AchNowInsertPOPTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Built on the first asynchronous POP call and kept for later ones. It always targets
            // OnAchNowInsertPOPTransactionOperationCompleted.
            if ((this.AchNowInsertPOPTransactionOperationCompleted == null)) {
                this.AchNowInsertPOPTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertPOPTransactionOperationCompleted);
            }
            // The 23 values must keep the order of AchNowInsertPOPTransaction, including the
            // terminal pair ahead of DiscretionaryData.
            this.InvokeAsync("AchNowInsertPOPTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        ABA,
                        AccountNumber,
                        AccountType,
                        CheckAmount,
                        CheckNumber,
                        CheckDate,
                        TerminalCity,
                        TerminalState,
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
                        CellPhone}, this.AchNowInsertPOPTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion is reported to AchNowInsertPOPTransactionCompleted only when it has a handler.
        /// </summary>
        private void OnAchNowInsertPOPTransactionOperationCompleted(object arg) {
            // Without a handler at completion time, this POP call's outcome, including any error,
            // is discarded.
            if ((this.AchNowInsertPOPTransactionCompleted != null)) {
                // The callback is only registered with InvokeAsync, which supplies an
                // InvokeCompletedEventArgs, so the cast matches.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event fires for success, error and cancellation alike, with this proxy as
                // sender.
                this.AchNowInsertPOPTransactionCompleted(this, new AchNowInsertPOPTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds TransactionType right after AccountType and carries both DiscretionaryData and
        /// PaymentRelatedInformation. Its parameter list is the same as CCD's, so the two differ
        /// only in operation name and SOAPAction.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertPPDTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertPPDTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // 23 values: TransactionType at index 6, CheckAmount at 7, DiscretionaryData at 10 and
            // PaymentRelatedInformation at 11. The same positions apply to CCD.
            object[] results = this.Invoke("AchNowInsertPPDTransaction", new object[] {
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
            // A nil reply becomes null, so callers must check before reading the response.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state, so concurrent PPD completions cannot be told apart by
        /// token.
        /// </summary>
        public void AchNowInsertPPDTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowInsertPPDTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, TransactionType, CheckAmount, CheckNumber, CheckDate, DiscretionaryData, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// userState is passed through to InvokeAsync and returned in the completion arguments.
        /// </summary>
        public void AchNowInsertPPDTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Built once on the first asynchronous PPD call and reused, always targeting
            // OnAchNowInsertPPDTransactionOperationCompleted.
            if ((this.AchNowInsertPPDTransactionOperationCompleted == null)) {
                this.AchNowInsertPPDTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertPPDTransactionOperationCompleted);
            }
            // Order must match AchNowInsertPPDTransaction. Because it also matches CCD's list,
            // passing these values to the wrong operation would not be caught by position.
            this.InvokeAsync("AchNowInsertPPDTransaction", new object[] {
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
                        CellPhone}, this.AchNowInsertPPDTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion is reported to AchNowInsertPPDTransactionCompleted only when it has a handler.
        /// </summary>
        private void OnAchNowInsertPPDTransactionOperationCompleted(object arg) {
            // With no handler attached when the PPD call finishes, its result and any error are
            // lost.
            if ((this.AchNowInsertPPDTransactionCompleted != null)) {
                // The cast relies on InvokeAsync being the only place this callback is registered.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers should check Error and Cancelled first; the event is raised in every
                // outcome.
                this.AchNowInsertPPDTransactionCompleted(this, new AchNowInsertPPDTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same parameters, order and return element as the PPD insert. Only the operation name and
        /// SOAPAction differ, and both must stay in step with the C# method name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertCCDTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertCCDTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // 23 values, in the same positions as the PPD array, sent under the CCD operation.
            object[] results = this.Invoke("AchNowInsertCCDTransaction", new object[] {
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
            // A nil reply comes back as null.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null user state. The result arrives only through
        /// AchNowInsertCCDTransactionCompleted.
        /// </summary>
        public void AchNowInsertCCDTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowInsertCCDTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, TransactionType, CheckAmount, CheckNumber, CheckDate, DiscretionaryData, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// userState is handed to InvokeAsync unchanged and is what CancelAsync uses to find this
        /// call.
        /// </summary>
        public void AchNowInsertCCDTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Created on the first asynchronous CCD call and reused afterwards, always pointing at
            // OnAchNowInsertCCDTransactionOperationCompleted.
            if ((this.AchNowInsertCCDTransactionOperationCompleted == null)) {
                this.AchNowInsertCCDTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertCCDTransactionOperationCompleted);
            }
            // The 23 values must keep the order of AchNowInsertCCDTransaction so they line up with
            // its parameters.
            this.InvokeAsync("AchNowInsertCCDTransaction", new object[] {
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
                        CellPhone}, this.AchNowInsertCCDTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion is reported to AchNowInsertCCDTransactionCompleted only when it has a handler.
        /// </summary>
        private void OnAchNowInsertCCDTransactionOperationCompleted(object arg) {
            // If no handler is attached at completion, the CCD outcome is discarded, including any
            // error.
            if ((this.AchNowInsertCCDTransactionCompleted != null)) {
                // The only registration of this callback is through InvokeAsync, which passes an
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event is raised whether the call succeeded, failed or was cancelled, with
                // this proxy as sender.
                this.AchNowInsertCCDTransactionCompleted(this, new AchNowInsertCCDTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same fields as the PPD insert but without CheckAmount, so no amount is sent.
        /// TransactionType, CheckNumber and CheckDate are still passed.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertPRENOTETransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertPRENOTETransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // 22 values: CheckNumber is index 7, the slot PPD uses for CheckAmount, and each later
            // field sits one place earlier than in PPD.
            object[] results = this.Invoke("AchNowInsertPRENOTETransaction", new object[] {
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
                        CellPhone});
            // As with the other inserts, a nil response element casts to null.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Starts the PRENOTE request without blocking, with no user state.
        /// </summary>
        public void AchNowInsertPRENOTETransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // A null token is passed on, so the completion event carries no value to match it to
            // this call.
            this.AchNowInsertPRENOTETransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, TransactionType, CheckNumber, CheckDate, DiscretionaryData, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
    }
}
