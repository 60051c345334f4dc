#pragma warning disable 1591

namespace ValviVex.ACHNOW {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class AchNowService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The action and both namespaces must match the service contract exactly. With Literal use
        /// and Wrapped style, the parameters go out as child elements of one wrapper element named
        /// after the operation. The result is read back from the AchNowModifyTransactionResp
        /// element, which IsNullable lets arrive as nil, and that yields a null return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyBOCTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyBOCTransaction(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Invoke blocks the calling thread until the reply arrives. It looks up serialization
            // metadata by this name string, so the string must equal the method's own name, and
            // the array must follow the signature order because values are written by position. A
            // server fault is thrown as SoapException, and a null argument is left out of the
            // request rather than sent as an empty element.
            object[] results = this.Invoke("AchNowModifyBOCTransaction", new object[] {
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
            // Invoke returns the return value followed by any out parameters. This method has
            // none, so results[0] is the only element and holds the parsed response, or null when
            // the element came back nil.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the userState overload with null. The completion event therefore carries no
        /// caller state, and this call cannot be picked out by CancelAsync with a state object.
        /// </summary>
        public void AchNowModifyBOCTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowModifyBOCTransactionAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, CheckAmount, CheckNumber, CheckDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }

        /// <summary>
        /// Starts the ARC modify operation and returns before the server answers. The response, any
        /// fault and any cancellation reach the caller only through the
        /// AchNowModifyARCTransactionCompleted event, not as a return value or thrown exception.
        /// </summary>
        public void AchNowModifyARCTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The callback delegate is built on the first call and then kept in the field, so
            // later calls reuse it. The check takes no lock, so two threads making the first call
            // together may each build one, and both delegates wrap the same handler.
            if ((this.AchNowModifyARCTransactionOperationCompleted == null)) {
                this.AchNowModifyARCTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyARCTransactionOperationCompleted);
            }
            // InvokeAsync takes the operation name, the arguments in signature order, the stored
            // callback and userState. It records the synchronization context current at this
            // point, so in a UI application the callback runs on the thread that started the call.
            this.InvokeAsync("AchNowModifyARCTransaction", new object[] {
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
                        CellPhone}, this.AchNowModifyARCTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous ARC call ends. It turns the untyped callback argument into
        /// the typed event arguments that subscribers receive.
        /// </summary>
        private void OnAchNowModifyARCTransactionOperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is dropped without notice. The
            // cast and the event arguments are only built when someone is listening.
            if ((this.AchNowModifyARCTransactionCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs, so this cast matches
                // what the ARC async method registers. Registering this handler with some other
                // caller would break that assumption.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied unchanged into the typed
                // arguments. Subscribers should check Error and Cancelled before reading any
                // response from them.
                this.AchNowModifyARCTransactionCompleted(this, new AchNowModifyARCTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Starts the BOC modify operation without blocking, in the same steps as the ARC method
        /// above. It uses its own stored callback and its own completion event, so BOC and ARC
        /// completions are raised on different events.
        /// </summary>
        public void AchNowModifyBOCTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The BOC callback must point at OnAchNowModifyBOCTransactionOperationCompleted.
            // Pointing it at another handler would raise the wrong operation's event.
            if ((this.AchNowModifyBOCTransactionOperationCompleted == null)) {
                this.AchNowModifyBOCTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyBOCTransactionOperationCompleted);
            }
            // The name must be that of the attributed synchronous BOC method, because InvokeAsync
            // finds the serialization metadata by it. The 22 arguments must match that method's
            // signature order.
            this.InvokeAsync("AchNowModifyBOCTransaction", new object[] {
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
                        CellPhone}, this.AchNowModifyBOCTransactionOperationCompleted, userState);
        }

        /// <summary>
        /// Raises AchNowModifyBOCTransactionCompleted from the raw completion data, on the context
        /// recorded when the call started.
        /// </summary>
        private void OnAchNowModifyBOCTransactionOperationCompleted(object arg) {
            // No subscriber means the BOC outcome is discarded, errors included.
            if ((this.AchNowModifyBOCTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the same four values as the ARC handler, but in the BOC-specific event
                // argument type that subscribers of this event expect.
                this.AchNowModifyBOCTransactionCompleted(this, new AchNowModifyBOCTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The empty string appended to the action leaves it unchanged, ending in the operation
        /// name. The scanner methods take one RawMicr string where the BOC method takes ABA,
        /// AccountNumber, AccountType and CheckNumber, which leaves 19 parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyARCSCANNERTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyARCSCANNERTransaction(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // RawMicr is sent as given. Nothing here splits or checks it, so its format is
            // entirely up to the caller. The array keeps the signature order: RawMicr at index 4
            // and CheckAmount at index 5.
            object[] results = this.Invoke("AchNowModifyARCSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
            // Same single-element result as the other synchronous calls. A nil response element
            // gives null, so callers should test before reading fields.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards null as userState. The completion event then carries no caller state, and this
        /// call cannot be singled out by CancelAsync.
        /// </summary>
        public void AchNowModifyARCSCANNERTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowModifyARCSCANNERTransactionAsync(UserId, Password, TransactionId, AccountName, RawMicr, CheckAmount, CheckDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Starts the ARC scanner modify operation without blocking. Its outcome arrives only
        /// through AchNowModifyARCSCANNERTransactionCompleted.
        /// </summary>
        public void AchNowModifyARCSCANNERTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Builds the ARC scanner callback on first use and keeps it for later calls. As in the
            // other async methods, no lock guards this check.
            if ((this.AchNowModifyARCSCANNERTransactionOperationCompleted == null)) {
                this.AchNowModifyARCSCANNERTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyARCSCANNERTransactionOperationCompleted);
            }
            // The operation name must match the synchronous ARC scanner method so InvokeAsync
            // finds the right metadata. The 19 arguments follow its signature order.
            this.InvokeAsync("AchNowModifyARCSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
                        CellPhone}, this.AchNowModifyARCSCANNERTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the ARC scanner call. It builds the typed arguments only when the
        /// event has a subscriber.
        /// </summary>
        private void OnAchNowModifyARCSCANNERTransactionOperationCompleted(object arg) {
            if ((this.AchNowModifyARCSCANNERTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes Results, Error, Cancelled and UserState through unchanged in the ARC
                // scanner event argument type.
                this.AchNowModifyARCSCANNERTransactionCompleted(this, new AchNowModifyARCSCANNERTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The parameter list matches the ARC scanner method one for one. Only the operation name
        /// and action decide which server operation receives the request, so choosing the wrong
        /// method sends identical data to the other operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyBOCSCANNERTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyBOCSCANNERTransaction(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Same 19-element array as the ARC scanner call, in the same order. Only the operation
            // name passed to Invoke differs.
            object[] results = this.Invoke("AchNowModifyBOCSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
            // Returns the single deserialized response, or null when the reply element was nil.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the userState overload with a null state object.
        /// </summary>
        public void AchNowModifyBOCSCANNERTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowModifyBOCSCANNERTransactionAsync(UserId, Password, TransactionId, AccountName, RawMicr, CheckAmount, CheckDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Starts the BOC scanner modify operation and returns at once. The result comes only
        /// through AchNowModifyBOCSCANNERTransactionCompleted.
        /// </summary>
        public void AchNowModifyBOCSCANNERTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Lazy, unlocked creation of the BOC scanner callback, reused by every later call on
            // this instance.
            if ((this.AchNowModifyBOCSCANNERTransactionOperationCompleted == null)) {
                this.AchNowModifyBOCSCANNERTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyBOCSCANNERTransactionOperationCompleted);
            }
            // The name must equal the synchronous BOC scanner method name, and the arguments must
            // keep its signature order.
            this.InvokeAsync("AchNowModifyBOCSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
                        CellPhone}, this.AchNowModifyBOCSCANNERTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the BOC scanner call. With no subscriber the outcome, errors
        /// included, is discarded.
        /// </summary>
        private void OnAchNowModifyBOCSCANNERTransactionOperationCompleted(object arg) {
            if ((this.AchNowModifyBOCSCANNERTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the four completion values into the BOC scanner event argument type
                // without change.
                this.AchNowModifyBOCSCANNERTransactionCompleted(this, new AchNowModifyBOCSCANNERTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The POP scanner method has the ARC scanner parameters plus TerminalCity and
        /// TerminalState. These sit between CheckDate and DiscretionaryData, giving 21 parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyPOPSCANNERTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyPOPSCANNERTransaction(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // TerminalCity is index 7 and TerminalState index 8, after CheckDate at 6. Placing
            // them elsewhere in the array would send values under the wrong element names.
            object[] results = this.Invoke("AchNowModifyPOPSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
            // Returns the single deserialized response, or null for a nil reply element.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards null as userState to the full overload below.
        /// </summary>
        public void AchNowModifyPOPSCANNERTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowModifyPOPSCANNERTransactionAsync(UserId, Password, TransactionId, AccountName, RawMicr, CheckAmount, CheckDate, TerminalCity, TerminalState, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Starts the POP scanner modify operation without blocking. Its outcome arrives only
        /// through AchNowModifyPOPSCANNERTransactionCompleted.
        /// </summary>
        public void AchNowModifyPOPSCANNERTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // The POP scanner callback is created once, on first use, and reused afterwards.
            if ((this.AchNowModifyPOPSCANNERTransactionOperationCompleted == null)) {
                this.AchNowModifyPOPSCANNERTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyPOPSCANNERTransactionOperationCompleted);
            }
            // Same 21 arguments in the same order as the synchronous POP scanner call, plus the
            // stored callback and userState.
            this.InvokeAsync("AchNowModifyPOPSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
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
                        CellPhone}, this.AchNowModifyPOPSCANNERTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the POP scanner call. It builds the typed arguments only when the
        /// event has a subscriber.
        /// </summary>
        private void OnAchNowModifyPOPSCANNERTransactionOperationCompleted(object arg) {
            if ((this.AchNowModifyPOPSCANNERTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the POP scanner event with the raw results, error, cancellation flag and
                // caller state.
                this.AchNowModifyPOPSCANNERTransactionCompleted(this, new AchNowModifyPOPSCANNERTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The RCK scanner method has the POP scanner parameters plus ServiceFeeAmount right after
        /// CheckAmount, giving 22 strings. The fee travels as text like every other amount.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyRCKSCANNERTransaction" +
            "", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyRCKSCANNERTransaction(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string ServiceFeeAmount, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // CheckAmount sits at index 5 and ServiceFeeAmount at index 6. Swapping them in the
            // array would send the fee value in the CheckAmount element, because values are
            // written by position.
            object[] results = this.Invoke("AchNowModifyRCKSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
                        AccountName,
                        RawMicr,
                        CheckAmount,
                        ServiceFeeAmount,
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
            // Returns the single deserialized response, or null when the reply element was nil.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the userState overload with a null state object.
        /// </summary>
        public void AchNowModifyRCKSCANNERTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string ServiceFeeAmount, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowModifyRCKSCANNERTransactionAsync(UserId, Password, TransactionId, AccountName, RawMicr, CheckAmount, ServiceFeeAmount, CheckDate, TerminalCity, TerminalState, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Starts the RCK scanner modify operation and returns before the reply. The outcome comes
        /// only through AchNowModifyRCKSCANNERTransactionCompleted.
        /// </summary>
        public void AchNowModifyRCKSCANNERTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string RawMicr, string CheckAmount, string ServiceFeeAmount, string CheckDate, string TerminalCity, string TerminalState, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Unlocked lazy creation of the RCK scanner callback, kept in its field for reuse.
            if ((this.AchNowModifyRCKSCANNERTransactionOperationCompleted == null)) {
                this.AchNowModifyRCKSCANNERTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyRCKSCANNERTransactionOperationCompleted);
            }
            // The operation name must match the synchronous RCK scanner method, and the 22
            // arguments must keep its order, fee at index 6.
            this.InvokeAsync("AchNowModifyRCKSCANNERTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
                        AccountName,
                        RawMicr,
                        CheckAmount,
                        ServiceFeeAmount,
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
                        CellPhone}, this.AchNowModifyRCKSCANNERTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the RCK scanner call. Without a subscriber the outcome, errors
        /// included, is dropped.
        /// </summary>
        private void OnAchNowModifyRCKSCANNERTransactionOperationCompleted(object arg) {
            if ((this.AchNowModifyRCKSCANNERTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw completion values in the RCK scanner event argument type
                // unchanged.
                this.AchNowModifyRCKSCANNERTransactionCompleted(this, new AchNowModifyRCKSCANNERTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The TEL method keeps the BOC layout of 22 parameters. Amount, IndividualIdNumber and
        /// TransactionDate take indexes 7 to 9, where the check methods have CheckAmount,
        /// CheckNumber and CheckDate.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyTELTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyTELTransaction(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // Element names come from these parameter names, so this request sends Amount and
            // TransactionDate elements rather than the check-named ones. The values are passed in
            // signature order.
            object[] results = this.Invoke("AchNowModifyTELTransaction", new object[] {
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
            // Returns the single deserialized response, or null when the reply element was nil.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
        
        /// <summary>
        /// Forwards null as userState. The completion event then carries no caller state.
        /// </summary>
        public void AchNowModifyTELTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            this.AchNowModifyTELTransactionAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, Amount, IndividualIdNumber, TransactionDate, DiscretionaryData, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }
        
        /// <summary>
        /// Starts the TEL modify operation without blocking. Its outcome arrives only through
        /// AchNowModifyTELTransactionCompleted.
        /// </summary>
        public void AchNowModifyTELTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState) {
            // Creates the TEL callback once on first use, without a lock, and reuses it
            // afterwards.
            if ((this.AchNowModifyTELTransactionOperationCompleted == null)) {
                this.AchNowModifyTELTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyTELTransactionOperationCompleted);
            }
            // The name must equal the synchronous TEL method name so the metadata, including the
            // Amount and TransactionDate element names, is found. The arguments keep its order.
            this.InvokeAsync("AchNowModifyTELTransaction", new object[] {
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
                        CellPhone}, this.AchNowModifyTELTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for the TEL call. It builds the typed arguments only when the event
        /// has a subscriber.
        /// </summary>
        private void OnAchNowModifyTELTransactionOperationCompleted(object arg) {
            if ((this.AchNowModifyTELTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the TEL event with the raw results, error, cancellation flag and caller
                // state copied unchanged.
                this.AchNowModifyTELTransactionCompleted(this, new AchNowModifyTELTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The RCK method has the BOC parameter list plus ServiceFeeAmount between CheckAmount and
        /// CheckNumber, giving 23 strings. It shares the namespaces and response element of the
        /// other methods.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyRCKTransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable=true)]
        public AchNowModifyTransactionResponse AchNowModifyRCKTransaction(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string ServiceFeeAmount, string CheckNumber, string CheckDate, string DiscretionaryData, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone) {
            // CheckAmount is index 7, ServiceFeeAmount index 8 and CheckNumber index 9. Every
            // later field sits one place further than in the BOC array, so copying that array here
            // would misalign each value from CheckNumber on.
            object[] results = this.Invoke("AchNowModifyRCKTransaction", new object[] {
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
                        CellPhone});
            // Returns the single deserialized response, or null when the reply element was nil.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }
    }
}

#pragma warning restore 1591
