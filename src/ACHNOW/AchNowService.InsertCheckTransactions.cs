/*
 * Client-side SOAP proxy for a remote check-payment service. Each insert operation posts one check
 * transaction and returns the service's AchNowInsertTransactionResponse. Every insert operation
 * comes in three forms that share one route. The blocking method hands its arguments to Invoke and
 * casts the first result. The short Async overload forwards with a null userState. The full Async
 * overload creates one SendOrPostCallback per operation on first use and calls InvokeAsync; when
 * the request finishes, that callback unpacks InvokeCompletedEventArgs and raises the matching
 * completed event if anyone has subscribed. The single-letter fields hold the subscriber lists for
 * the other operations' completed events, and their add and remove accessors lock the proxy
 * instance while they change them.
 */
namespace ValviVex.ACHNOW {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class AchNowService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscriber list behind ChangePasswordCompleted. It is null until the first handler is
        /// added, and the accessors below are the only code here that assigns it.
        /// </summary>
        private ChangePasswordCompletedEventHandler bx;
        
        /// <summary>
        /// Subscriber list behind ExtractReturnsByReturnDateCompleted, changed only through that
        /// event's add and remove accessors.
        /// </summary>
        private ExtractReturnsByReturnDateCompletedEventHandler bz;
        
        /// <summary>
        /// Handlers for the XML form of the return-date extract. This field is separate from the
        /// one above, so subscribing to one form never receives the other form's completion.
        /// </summary>
        private ExtractReturnsByReturnDateAsXMLCompletedEventHandler ca;
        
        /// <summary>
        /// Handlers for ExtractReturnsBySubmitDateCompleted. Like the other fields here, it starts
        /// null and becomes null again once its last handler is removed.
        /// </summary>
        private ExtractReturnsBySubmitDateCompletedEventHandler cb;
        
        /// <summary>
        /// Handlers for the XML form of the submit-date extract. It is paired with the field above
        /// in the same way as the two return-date fields.
        /// </summary>
        private ExtractReturnsBySubmitDateAsXMLCompletedEventHandler cc;
        
        /// <summary>
        /// Handlers for ProcessTransactionsCompleted, reached only through that event's accessors.
        /// </summary>
        private ProcessTransactionsCompletedEventHandler cd;
        
        /// <summary>
        /// Handlers for ProcessTransactionsAsXmlCompleted. Its delegate type differs from the field
        /// above, so a handler written for one cannot be added to the other.
        /// </summary>
        private ProcessTransactionsAsXmlCompletedEventHandler ce;
        
        /// <summary>
        /// Handlers for RetrieveTransactionsCompleted.
        /// </summary>
        private RetrieveTransactionsCompletedEventHandler cf;
        
        /// <summary>
        /// Handlers for RetrieveSettlementTransactionsCompleted. This list is kept apart from the
        /// plain retrieve list above.
        /// </summary>
        private RetrieveSettlementTransactionsCompletedEventHandler cg;
        
        /// <summary>
        /// Handlers for AchNowTokenizationCompleted, changed only by the accessors of that event.
        /// </summary>
        private AchNowTokenizationCompletedEventHandler ci;
        
        /// <remarks/>
        public event ChangePasswordCompletedEventHandler ChangePasswordCompleted {
            // Synchronized makes this accessor take the lock on the proxy instance. Two threads
            // subscribing at once therefore cannot lose a handler in the read, combine and write
            // that += performs. Any other code that locks this proxy object will also block this
            // accessor until it releases the lock.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.bx += value; }
            // Takes the same instance lock. Removing a handler that was never added leaves the
            // list unchanged, and removing the last one sets the field back to null.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.bx -= value; }
        }
        
        /// <remarks/>
        public event ExtractReturnsByReturnDateCompletedEventHandler ExtractReturnsByReturnDateCompleted {
            // Same locking pattern as the ChangePassword accessors. A handler added twice is
            // stored twice and runs twice per raise.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.bz += value; }
            // A single removal of a handler added twice drops only its last occurrence, so one
            // copy keeps running.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.bz -= value; }
        }
        
        /// <remarks/>
        public event ExtractReturnsByReturnDateAsXMLCompletedEventHandler ExtractReturnsByReturnDateAsXMLCompleted {
            // Locks the same instance as every other accessor here, so subscriptions to different
            // events also wait on one another.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.ca += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.ca -= value; }
        }
        
        /// <remarks/>
        public event ExtractReturnsBySubmitDateCompletedEventHandler ExtractReturnsBySubmitDateCompleted {
            // Adding and removing handlers for the submit-date extract follows the same combine
            // and remove rules as the accessors above.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.cb += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.cb -= value; }
        }
        
        /// <remarks/>
        public event ExtractReturnsBySubmitDateAsXMLCompletedEventHandler ExtractReturnsBySubmitDateAsXMLCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.cc += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.cc -= value; }
        }
        
        /// <remarks/>
        public event ProcessTransactionsCompletedEventHandler ProcessTransactionsCompleted {
            // ProcessTransactionsCompleted subscriptions are serialized on the proxy lock like the
            // rest.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.cd += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.cd -= value; }
        }
        
        /// <remarks/>
        public event ProcessTransactionsAsXmlCompletedEventHandler ProcessTransactionsAsXmlCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.ce += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.ce -= value; }
        }
        
        /// <remarks/>
        public event RetrieveTransactionsCompletedEventHandler RetrieveTransactionsCompleted {
            // Handlers added here go into the retrieve-transactions list only.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.cf += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.cf -= value; }
        }
        
        /// <remarks/>
        public event RetrieveSettlementTransactionsCompletedEventHandler RetrieveSettlementTransactionsCompleted {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.cg += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.cg -= value; }
        }
        
        /// <remarks/>
        public event AchNowTokenizationCompletedEventHandler AchNowTokenizationCompleted {
            // Tokenization completion handlers are guarded by the same instance lock.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { this.ci += value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { this.ci -= value; }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertARCTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertARCTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Invoke finds this operation's SOAP metadata by the name string, so the string must
            // equal the method's name. The style is wrapped and literal: each argument becomes a
            // child element of one wrapper element, named after the matching parameter by
            // position. The array order must therefore follow the signature. Here 21 values go
            // out, with ABA at index 3 and CellPhone at index 20. Amounts and dates travel as the
            // strings the caller gives, with no formatting or checking on this side.
            object[] results = this.Invoke("AchNowInsertARCTransaction", new object[] {
                        UserId,
                        Password,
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
            // Invoke returns the reply's values with the return value first. Because the return
            // element is declared nullable, a nil element in the reply arrives here as null, so
            // callers should check before reading fields. A SOAP fault surfaces as an exception
            // from Invoke and never reaches this line.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <remarks/>
        public void AchNowInsertARCTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Passes a null userState. The caller then has no token of its own to tell overlapping
            // calls of this operation apart in the completed event.
            this.AchNowInsertARCTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, CheckAmount, CheckNumber, CheckDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <remarks/>
        public void AchNowInsertARCTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The callback is built once and reused for every later asynchronous call of this
            // operation on this proxy. The null check is unlocked, so two racing first calls may
            // each build one, but both target the same method and behave alike.
            if ((this.AchNowInsertARCTransactionOperationCompleted == null)) {
                // InvokeAsync posts this callback through the synchronization context that was
                // current when the call started. In a UI application, the completion therefore
                // runs on the UI thread.
                this.AchNowInsertARCTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertARCTransactionOperationCompleted);
            }
            // Returns at once while the request runs in the background. userState comes back
            // unchanged in the completion arguments, so the caller can match each completion to
            // its call. The array must list the same 21 values in the same order as the blocking
            // method above.
            this.InvokeAsync("AchNowInsertARCTransaction", new object[] {
                        UserId,
                        Password,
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
                        CellPhone}, this.AchNowInsertARCTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous request ends, whether it succeeded, failed or was cancelled.
        /// </summary>
        private void OnAchNowInsertARCTransactionOperationCompleted(object arg) {
            // With no subscribers, the result is dropped without a trace, including any error.
            if ((this.AchNowInsertARCTransactionCompleted != null)) {
                // InvokeAsync posts InvokeCompletedEventArgs to this callback. Its Results array
                // has the same layout that the blocking method reads from index 0.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are forwarded rather than thrown, so a handler must inspect
                // them before using the result. The sender passed along is this proxy.
                this.AchNowInsertARCTransactionCompleted(this, new AchNowInsertARCTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertBOCTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertBOCTransaction(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Sends the same 21 fields in the same order as the ARC insert; only the operation
            // name string differs. That string must stay equal to this method's name so that
            // Invoke picks up the matching SOAP action.
            object[] results = this.Invoke("AchNowInsertBOCTransaction", new object[] {
                        UserId,
                        Password,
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
            // Reads the same response type, under the same nullable element, as the ARC insert. A
            // nil reply gives null here too.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <remarks/>
        public void AchNowInsertBOCTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Forwards with a null userState, exactly as the short ARC overload does.
            this.AchNowInsertBOCTransactionAsync(UserId, Password, AccountName, ABA, AccountNumber, AccountType, CheckAmount, CheckNumber, CheckDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <remarks/>
        public void AchNowInsertBOCTransactionAsync(string UserId, string Password, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // This callback is cached separately from the ARC one, so each operation raises only
            // its own completed event.
            if ((this.AchNowInsertBOCTransactionOperationCompleted == null)) {
                this.AchNowInsertBOCTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertBOCTransactionOperationCompleted);
            }
            // The array and its order must mirror the blocking BOC method, since both are mapped
            // to the same parameter list by position.
            this.InvokeAsync("AchNowInsertBOCTransaction", new object[] {
                        UserId,
                        Password,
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
                        CellPhone}, this.AchNowInsertBOCTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for BOC inserts. It is reached only through the callback cached for this
        /// operation.
        /// </summary>
        private void OnAchNowInsertBOCTransactionOperationCompleted(object arg) {
            // Nothing is raised when no one has subscribed, so failures of unobserved calls go
            // unseen.
            if ((this.AchNowInsertBOCTransactionCompleted != null)) {
                // The cast relies on InvokeAsync posting InvokeCompletedEventArgs to this
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the four values in the BOC-specific arguments type before raising the
                // event, so the event arguments keep the error and cancellation flags.
                this.AchNowInsertBOCTransactionCompleted(this, new AchNowInsertBOCTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertARCSCANNERTransac" +
            "tion", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertARCSCANNERTransaction(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // RawMicr takes the place of ABA, AccountNumber, AccountType and CheckNumber, so 18
            // values go out. RawMicr sits at index 3 and CheckAmount moves to index 4. The RawMicr
            // string is forwarded as given, without being split or checked here.
            object[] results = this.Invoke("AchNowInsertARCSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        RawMicr,
                        CheckAmount,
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
            // The response is read the same way as for the keyed-entry inserts, including a
            // possible null from a nil reply element.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <remarks/>
        public void AchNowInsertARCSCANNERTransactionAsync(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // The null userState leaves overlapping scanner calls indistinguishable to the
            // caller's handler.
            this.AchNowInsertARCSCANNERTransactionAsync(UserId, Password, AccountName, RawMicr, CheckAmount, CheckDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <remarks/>
        public void AchNowInsertARCSCANNERTransactionAsync(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // One callback per proxy for this operation, created on the first asynchronous call.
            if ((this.AchNowInsertARCSCANNERTransactionOperationCompleted == null)) {
                this.AchNowInsertARCSCANNERTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertARCSCANNERTransactionOperationCompleted);
            }
            // The 18 values must stay in the same order as the blocking scanner method. For
            // example, moving CheckDate ahead of CheckAmount would send the date inside the
            // CheckAmount element.
            this.InvokeAsync("AchNowInsertARCSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        RawMicr,
                        CheckAmount,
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
                        CellPhone}, this.AchNowInsertARCSCANNERTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for ARC scanner inserts.
        /// </summary>
        private void OnAchNowInsertARCSCANNERTransactionOperationCompleted(object arg) {
            // An unobserved completion, including one that failed, is discarded here.
            if ((this.AchNowInsertARCSCANNERTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results, error, cancellation and userState unchanged; raising the event
                // is left to the handler list.
                this.AchNowInsertARCSCANNERTransactionCompleted(this, new AchNowInsertARCSCANNERTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertBOCSCANNERTransacti" +
            "on", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertBOCSCANNERTransaction(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Sends the same 18 fields as the ARC scanner insert, in the same order. Only the
            // operation name string and the SOAP action differ.
            object[] results = this.Invoke("AchNowInsertBOCSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        RawMicr,
                        CheckAmount,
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
            // A nil reply element yields null here, as with the other inserts.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <remarks/>
        public void AchNowInsertBOCSCANNERTransactionAsync(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Delegates with a null userState.
            this.AchNowInsertBOCSCANNERTransactionAsync(UserId, Password, AccountName, RawMicr, CheckAmount, CheckDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <remarks/>
        public void AchNowInsertBOCSCANNERTransactionAsync(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The callback is cached per operation, so BOC scanner completions never reach ARC
            // scanner subscribers.
            if ((this.AchNowInsertBOCSCANNERTransactionOperationCompleted == null)) {
                this.AchNowInsertBOCSCANNERTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertBOCSCANNERTransactionOperationCompleted);
            }
            // The argument order must mirror the blocking BOC scanner method, since each value is
            // matched to its parameter by position.
            this.InvokeAsync("AchNowInsertBOCSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        RawMicr,
                        CheckAmount,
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
                        CellPhone}, this.AchNowInsertBOCSCANNERTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for BOC scanner inserts.
        /// </summary>
        private void OnAchNowInsertBOCSCANNERTransactionOperationCompleted(object arg) {
            // With no subscribers, the outcome is dropped.
            if ((this.AchNowInsertBOCSCANNERTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState pass through unchanged.
                this.AchNowInsertBOCSCANNERTransactionCompleted(this, new AchNowInsertBOCSCANNERTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertPOPSCANNERTransact" +
            "ion", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertPOPSCANNERTransaction(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // TerminalCity and TerminalState follow CheckDate, giving 20 values in total. If
            // TerminalCity were placed before CheckDate, the date value would go out inside the
            // TerminalCity element and the city value inside CheckDate.
            object[] results = this.Invoke("AchNowInsertPOPSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        RawMicr,
                        CheckAmount,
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
            // Cast as for the other inserts. A SOAP fault has already been thrown by Invoke before
            // this line.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <remarks/>
        public void AchNowInsertPOPSCANNERTransactionAsync(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Forwards all 20 values plus a null userState.
            this.AchNowInsertPOPSCANNERTransactionAsync(UserId, Password, AccountName, RawMicr, CheckAmount, CheckDate, TerminalCity, TerminalState, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <remarks/>
        public void AchNowInsertPOPSCANNERTransactionAsync(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The POP scanner callback is created on first use and reused afterwards.
            if ((this.AchNowInsertPOPSCANNERTransactionOperationCompleted == null)) {
                this.AchNowInsertPOPSCANNERTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertPOPSCANNERTransactionOperationCompleted);
            }
            // The order must match the blocking POP method, with the two terminal fields at
            // indexes 6 and 7.
            this.InvokeAsync("AchNowInsertPOPSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        RawMicr,
                        CheckAmount,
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
                        CellPhone}, this.AchNowInsertPOPSCANNERTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for POP scanner inserts.
        /// </summary>
        private void OnAchNowInsertPOPSCANNERTransactionOperationCompleted(object arg) {
            // The result is dropped when no handler is attached.
            if ((this.AchNowInsertPOPSCANNERTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Handlers receive the error and cancellation flags and must check them before
                // using the result.
                this.AchNowInsertPOPSCANNERTransactionCompleted(this, new AchNowInsertPOPSCANNERTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowInsertRCKSCANNERTransac" +
            "tion", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowInsertTransactionResp", IsNullable=true)]
        public AchNowInsertTransactionResponse AchNowInsertRCKSCANNERTransaction(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string ServiceFeeAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // ServiceFeeAmount sits between CheckAmount and CheckDate, giving 19 values. Swapping
            // it with CheckAmount would send the fee as the check amount and the amount as the
            // fee, since values are matched to parameters by position.
            object[] results = this.Invoke("AchNowInsertRCKSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        RawMicr,
                        CheckAmount,
                        ServiceFeeAmount,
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
            // Same nullable response element and cast as the other inserts.
            return ((AchNowInsertTransactionResponse)(results[0]));
        }
        
        /// <remarks/>
        public void AchNowInsertRCKSCANNERTransactionAsync(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string ServiceFeeAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Passes every argument through, with null as userState.
            this.AchNowInsertRCKSCANNERTransactionAsync(UserId, Password, AccountName, RawMicr, CheckAmount, ServiceFeeAmount, CheckDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <remarks/>
        public void AchNowInsertRCKSCANNERTransactionAsync(string UserId, string Password, string AccountName, string RawMicr, string CheckAmount, string ServiceFeeAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The RCK scanner callback is cached on the first call, like the others.
            if ((this.AchNowInsertRCKSCANNERTransactionOperationCompleted == null)) {
                this.AchNowInsertRCKSCANNERTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowInsertRCKSCANNERTransactionOperationCompleted);
            }
            // Keep ServiceFeeAmount at index 5 here, matching its place in the blocking method.
            this.InvokeAsync("AchNowInsertRCKSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        AccountName,
                        RawMicr,
                        CheckAmount,
                        ServiceFeeAmount,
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
                        CellPhone}, this.AchNowInsertRCKSCANNERTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion path for RCK scanner inserts, the last operation in this group.
        /// </summary>
        private void OnAchNowInsertRCKSCANNERTransactionOperationCompleted(object arg) {
            // Skips raising when no handler is attached, which discards any error from the call.
            if ((this.AchNowInsertRCKSCANNERTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds RCK-specific event arguments from the four values InvokeAsync supplied
                // and raises the event with this proxy as sender.
                this.AchNowInsertRCKSCANNERTransactionCompleted(this, new AchNowInsertRCKSCANNERTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
