/*
 * Sends requests that change an existing transaction on the remote AchNowService over SOAP, with
 * one operation per payment kind: RCK, WEB, POP, PPD, CCD, PRENOTE and PBR. Each operation has up
 * to three entry points. A blocking call passes the arguments to Invoke and casts the first result
 * to AchNowModifyTransactionResponse. A short async overload adds a null userState, and a full
 * async overload sends the same argument array through InvokeAsync. Async completions come back
 * through one private handler per operation; the full overload caches that handler in a
 * SendOrPostCallback field on first use, and the handler raises the matching Completed event.
 * Every parameter is a string and is sent exactly as given, so the caller must format amounts and
 * dates beforehand.
 */
namespace ValviVex.ACHNOW {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;


    public partial class AchNowService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Overload for callers that never need to match a completion to a particular call. It
        /// forwards all 23 RCK values unchanged and adds a null userState, so the completion event
        /// args later report a null UserState.
        /// </summary>
        public void AchNowModifyRCKTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string ServiceFeeAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // The trailing null fills the userState slot of the full overload below. Passing an
            // object there instead is the only way to get per-call context back in the completion
            // event.
            this.AchNowModifyRCKTransactionAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, CheckAmount, ServiceFeeAmount, CheckNumber, CheckDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Starts the RCK modification without blocking the caller. The result arrives later
        /// through AchNowModifyRCKTransactionCompleted, not as a return value. userState is passed
        /// to InvokeAsync and comes back unchanged in the completion args, so a caller with several
        /// modifications in flight can tell which one finished.
        /// </summary>
        public void AchNowModifyRCKTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string ServiceFeeAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The completion delegate must exist before InvokeAsync runs, because InvokeAsync
            // needs it to report the outcome. It is built on the first async RCK call and kept in
            // its field, so later calls reuse it instead of allocating a new one.
            if ((this.AchNowModifyRCKTransactionOperationCompleted == null)) {
                this.AchNowModifyRCKTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyRCKTransactionOperationCompleted);
            }
            // The array order is the wire contract. InvokeAsync pairs these elements by position
            // with the parameters of the proxy method named "AchNowModifyRCKTransaction". Swapping
            // two entries would silently send, for example, the CheckAmount value inside the
            // ServiceFeeAmount element. The name string must also match that method exactly.
            this.InvokeAsync("AchNowModifyRCKTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
                        CellPhone}, this.AchNowModifyRCKTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per async RCK request, whether the request succeeded, failed or was cancelled.
        /// arg is the completion object that the base class hands to callbacks registered through
        /// InvokeAsync.
        /// </summary>
        private void OnAchNowModifyRCKTransactionOperationCompleted(object arg) {
            // With no subscriber, the outcome is dropped. Any response is lost, and any error is
            // discarded rather than thrown. Async callers must therefore subscribe before the call
            // completes in order to see failures.
            if ((this.AchNowModifyRCKTransactionCompleted != null)) {
                // This cast is valid because the base class delivers an InvokeCompletedEventArgs
                // to every callback registered through InvokeAsync.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies Results, Error, Cancelled and UserState into the RCK-specific args so
                // subscribers get a typed view of the outcome. A transport or SOAP fault appears
                // in Error here instead of being raised as an exception, and the sender is this
                // proxy instance.
                this.AchNowModifyRCKTransactionCompleted(this, new AchNowModifyRCKTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Binds the blocking WEB call to its SOAP action in document/literal wrapped style. The
        /// request body is one element named after the operation, with one child element per
        /// parameter in declaration order. The response is read from an element named
        /// AchNowModifyTransactionResp. Because IsNullable is true, a nil response element
        /// deserializes to a null return value instead of an empty response object.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyWEBTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyWEBTransaction(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Invoke blocks the calling thread until the response arrives or the request fails. A
            // SOAP fault or HTTP failure surfaces as an exception from this line, not as a result.
            // The 23 values must stay in signature order, since serialization pairs them with
            // parameters by position; for example, Amount is the eighth element.
            object[] results = this.Invoke("AchNowModifyWEBTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
            // results[0] holds the deserialized AchNowModifyTransactionResp element. The operation
            // has no out or ref parameters, so that is the only entry, and it may be null when the
            // service returns a nil element.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards the 23 WEB values with a null userState. Use the full overload when several WEB
        /// modifications may be pending at once and their completions must be told apart.
        /// </summary>
        public void AchNowModifyWEBTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // The extra null argument selects the overload that takes userState and leaves
            // UserState null in the completion args.
            this.AchNowModifyWEBTransactionAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, Amount, IndividualIdNumber, TransactionDate, PaymentTypeCode, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Asynchronous counterpart of AchNowModifyWEBTransaction. It sends the same argument list
        /// but returns at once; the response or error reaches AchNowModifyWEBTransactionCompleted
        /// later, together with the userState given here.
        /// </summary>
        public void AchNowModifyWEBTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Creates the WEB completion delegate on the first async WEB call and stores it in its
            // field for reuse on every later call.
            if ((this.AchNowModifyWEBTransactionOperationCompleted == null)) {
                this.AchNowModifyWEBTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyWEBTransactionOperationCompleted);
            }
            // The elements follow the same order as the blocking WEB array, because InvokeAsync
            // serializes them against the parameters of the method named in the first argument. A
            // change to the WEB parameter list must update both arrays and both signatures
            // together.
            this.InvokeAsync("AchNowModifyWEBTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
                        CellPhone}, this.AchNowModifyWEBTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for async WEB calls. The base class calls it through the cached
        /// delegate after the request ends, succeeds or fails, or is cancelled.
        /// </summary>
        private void OnAchNowModifyWEBTransactionOperationCompleted(object arg) {
            // When nothing is subscribed, the completion, including any Error, is silently
            // ignored.
            if ((this.AchNowModifyWEBTransactionCompleted != null)) {
                // The base class supplies an InvokeCompletedEventArgs to callbacks given to
                // InvokeAsync, so this cast holds for every completion routed here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw outcome in AchNowModifyWEBTransactionCompletedEventArgs. Results
                // carries the response, Error any failure, and Cancelled whether the call was
                // cancelled before finishing.
                this.AchNowModifyWEBTransactionCompleted(this, new AchNowModifyWEBTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// POP version of the same SOAP binding. It shares the request and response namespaces and
        /// the AchNowModifyTransactionResp result element with the other operations, but has its
        /// own action. Its list also carries TerminalCity and TerminalState between CheckDate and
        /// DiscretionaryData.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyPOPTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyPOPTransaction(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Sends 24 values, with TerminalCity and TerminalState at positions 11 and 12. Adding
            // or moving a POP parameter means updating this array, the async array and both
            // signatures together, or values land in the wrong elements.
            object[] results = this.Invoke("AchNowModifyPOPTransaction", new object[] {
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
            // Returns null when the service sends a nil AchNowModifyTransactionResp element.
            // Faults never reach this line because Invoke has already thrown.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards the 24 POP values and adds a null userState.
        /// </summary>
        public void AchNowModifyPOPTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Passes the arguments through unchanged; only the final null is added.
            this.AchNowModifyPOPTransactionAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, CheckAmount, CheckNumber, CheckDate, TerminalCity, TerminalState, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Non-blocking POP modification. The outcome reaches AchNowModifyPOPTransactionCompleted
        /// along with the userState given here, and nothing is returned to the caller directly.
        /// </summary>
        public void AchNowModifyPOPTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Builds the POP completion delegate once, on the first async POP call, and reuses it
            // afterwards.
            if ((this.AchNowModifyPOPTransactionOperationCompleted == null)) {
                this.AchNowModifyPOPTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyPOPTransactionOperationCompleted);
            }
            // Uses the same 24 values in the same order as the blocking POP array. The
            // "AchNowModifyPOPTransaction" name tells InvokeAsync which method's SOAP binding and
            // parameter list to use.
            this.InvokeAsync("AchNowModifyPOPTransaction", new object[] {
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
                        CellPhone}, this.AchNowModifyPOPTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the outcome of each async POP request from the base class.
        /// </summary>
        private void OnAchNowModifyPOPTransactionOperationCompleted(object arg) {
            // The outcome is dropped when no handler is attached to
            // AchNowModifyPOPTransactionCompleted.
            if ((this.AchNowModifyPOPTransactionCompleted != null)) {
                // The cast holds because InvokeAsync always hands its callback an
                // InvokeCompletedEventArgs.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results, Error, Cancelled and UserState on to subscribers in POP-specific
                // args.
                this.AchNowModifyPOPTransactionCompleted(this, new AchNowModifyPOPTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// PPD binding. Unlike WEB and POP, it takes a TransactionType value right after
        /// AccountType. That is followed by CheckAmount, CheckNumber, CheckDate, DiscretionaryData
        /// and PaymentRelatedInformation, then the shared tail from Reference to CellPhone.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyPPDTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyPPDTransaction(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Sends 24 values, with TransactionType at position 8 and CheckAmount at position 9. A
            // fault or network failure is thrown from Invoke, not returned.
            object[] results = this.Invoke("AchNowModifyPPDTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
            // The single result entry is the response element, or null for a nil element.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards the 24 PPD values with a null userState.
        /// </summary>
        public void AchNowModifyPPDTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Passes the values through unchanged; only the trailing null is added.
            this.AchNowModifyPPDTransactionAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, TransactionType, CheckAmount, CheckNumber, CheckDate, DiscretionaryData, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Non-blocking PPD modification. The result or error arrives through
        /// AchNowModifyPPDTransactionCompleted, carrying the userState given here.
        /// </summary>
        public void AchNowModifyPPDTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The PPD completion delegate is created on the first async PPD call and reused by
            // later ones.
            if ((this.AchNowModifyPPDTransactionOperationCompleted == null)) {
                this.AchNowModifyPPDTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyPPDTransactionOperationCompleted);
            }
            // Must list the same 24 values in the same order as the blocking PPD array, because
            // elements are matched to the AchNowModifyPPDTransaction parameters by position.
            this.InvokeAsync("AchNowModifyPPDTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
                        CellPhone}, this.AchNowModifyPPDTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler the base class invokes when an async PPD request completes.
        /// </summary>
        private void OnAchNowModifyPPDTransactionOperationCompleted(object arg) {
            // With no subscriber, the PPD outcome is discarded, including any failure.
            if ((this.AchNowModifyPPDTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in PPD-specific args; the sender is this proxy instance.
                this.AchNowModifyPPDTransactionCompleted(this, new AchNowModifyPPDTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// CCD binding. Its signature and argument order are identical to PPD; only the SOAP action
        /// and the operation name differ. A call written against the wrong one of the two still
        /// compiles and serializes without complaint, but reaches a different remote operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyCCDTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyCCDTransaction(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Sends the same 24 values as PPD, in the same order, under the name
            // "AchNowModifyCCDTransaction".
            object[] results = this.Invoke("AchNowModifyCCDTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
            // Returns the typed response, or null for a nil response element.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards the 24 CCD values with a null userState.
        /// </summary>
        public void AchNowModifyCCDTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowModifyCCDTransactionAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, TransactionType, CheckAmount, CheckNumber, CheckDate, DiscretionaryData, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Non-blocking CCD modification. Completion is reported through
        /// AchNowModifyCCDTransactionCompleted with the userState given here.
        /// </summary>
        public void AchNowModifyCCDTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Builds the CCD completion delegate once and stores it for later async CCD calls.
            if ((this.AchNowModifyCCDTransactionOperationCompleted == null)) {
                this.AchNowModifyCCDTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyCCDTransactionOperationCompleted);
            }
            // Argument order must match the blocking CCD array and method signature, since
            // InvokeAsync serializes by position against that method.
            this.InvokeAsync("AchNowModifyCCDTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
                        CellPhone}, this.AchNowModifyCCDTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called by the base class when an async CCD request ends.
        /// </summary>
        private void OnAchNowModifyCCDTransactionOperationCompleted(object arg) {
            // If nothing is subscribed, the CCD result and any error are lost.
            if ((this.AchNowModifyCCDTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the base-class outcome into CCD-specific args for subscribers.
                this.AchNowModifyCCDTransactionCompleted(this, new AchNowModifyCCDTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// PRENOTE binding. It has the same shape as PPD but takes no amount parameter, so it sends
        /// 23 values with CheckNumber directly after TransactionType.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyPRENOTETransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyPRENOTETransaction(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Sends 23 values; CheckNumber is at position 9 and CheckDate at 10, one place earlier
            // than in PPD because there is no amount.
            object[] results = this.Invoke("AchNowModifyPRENOTETransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
            // The single result entry is the response, or null for a nil element.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards the 23 PRENOTE values with a null userState.
        /// </summary>
        public void AchNowModifyPRENOTETransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowModifyPRENOTETransactionAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, TransactionType, CheckNumber, CheckDate, DiscretionaryData, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Non-blocking PRENOTE modification. The outcome goes to
        /// AchNowModifyPRENOTETransactionCompleted along with this userState.
        /// </summary>
        public void AchNowModifyPRENOTETransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string CheckNumber, string CheckDate, string DiscretionaryData, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The PRENOTE completion delegate is created on the first async PRENOTE call and
            // reused afterwards.
            if ((this.AchNowModifyPRENOTETransactionOperationCompleted == null)) {
                this.AchNowModifyPRENOTETransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyPRENOTETransactionOperationCompleted);
            }
            // Uses the same 23 values in the same order as the blocking PRENOTE array, matched by
            // position to the AchNowModifyPRENOTETransaction parameters.
            this.InvokeAsync("AchNowModifyPRENOTETransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
                        CellPhone}, this.AchNowModifyPRENOTETransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Handler for completed async PRENOTE requests.
        /// </summary>
        private void OnAchNowModifyPRENOTETransactionOperationCompleted(object arg) {
            // The outcome is dropped when AchNowModifyPRENOTETransactionCompleted has no
            // subscriber.
            if ((this.AchNowModifyPRENOTETransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands Results, Error, Cancelled and UserState to subscribers in PRENOTE-specific
                // args.
                this.AchNowModifyPRENOTETransactionCompleted(this, new AchNowModifyPRENOTETransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// PBR binding, with the largest list at 28 values. It adds Amount, IndividualIdNumber and
        /// TransactionDate after TransactionType. It then adds TransactionTypeCode and four Foreign
        /// values between DiscretionaryData and Reference. ForeignPaymentAmount is a string like
        /// every other value and is sent exactly as given.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyPBRTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyPBRTransaction(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Sends 28 values. TransactionTypeCode is at position 13 and the Foreign values fill
            // positions 14 to 17, so Reference is at 18. Moving any of them shifts every later
            // element on the wire.
            object[] results = this.Invoke("AchNowModifyPBRTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
            // Returns the typed response, or null for a nil response element.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards the 28 PBR values with a null userState to the overload that takes userState.
        /// </summary>
        public void AchNowModifyPBRTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Only the trailing null is added; the 28 arguments keep the order of the blocking PBR
            // call.
            this.AchNowModifyPBRTransactionAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, TransactionType, Amount, IndividualIdNumber, TransactionDate, DiscretionaryData, TransactionTypeCode, ForeignRDFIId, ForeignPaymentAmount, ForeignTraceNumber, ForeignReceiversAccountNumber, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
    }
}
