/*
 * Client-side SOAP proxy calls for the AchNow web service. Each remote operation comes in three
 * forms: a blocking method, two async starter overloads, and a private completion handler that
 * turns the base class's result into a typed event. A blocking method packs its arguments into an
 * object array in parameter order and passes it to the inherited Invoke. Invoke serializes a
 * wrapped document/literal request, sends it, and returns the deserialized response at index 0. An
 * async starter builds its SendOrPostCallback once and calls InvokeAsync with the same array; its
 * handler then repackages the results, error, cancellation flag and user state for subscribers.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace ValviVex.ACHNOW
{
    public partial class AchNowService : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        /// <summary>
        /// Starts the modify-PBR call without blocking and returns at once. The outcome arrives
        /// later, and only through the AchNowModifyPBRTransactionCompleted event. userState comes
        /// back unchanged in the event args and is the key CancelAsync uses for this call, so give
        /// concurrent calls distinct values when they must be told apart.
        /// </summary>
        public void AchNowModifyPBRTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState)
        {
            // The completion delegate is built the first time any PBR async call runs and is kept
            // in a field. Later calls reuse that one instance instead of allocating a new delegate
            // each time.
            if ((this.AchNowModifyPBRTransactionOperationCompleted == null))
            {
                this.AchNowModifyPBRTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyPBRTransactionOperationCompleted);
            }
            // The operation name must match a method of this class that carries the SOAP
            // attributes. The base class reads that method's metadata to build the request and
            // maps this array onto its parameters by position, so these 28 values must stay in the
            // same order as that signature.
            this.InvokeAsync("AchNowModifyPBRTransaction", new object[] {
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
                        CellPhone}, this.AchNowModifyPBRTransactionOperationCompleted, userState);
        }

        /// <summary>
        /// InvokeAsync runs this callback on the synchronization context that was current when the
        /// call started, such as a forms UI thread, so event handlers can work with that context's
        /// objects directly.
        /// </summary>
        private void OnAchNowModifyPBRTransactionOperationCompleted(object arg)
        {
            // With no subscriber attached, the result and any error are discarded and nothing is
            // thrown.
            if ((this.AchNowModifyPBRTransactionCompleted != null))
            {
                // The base class passes an InvokeCompletedEventArgs to this callback, which is why
                // the plain cast from object is used.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error holds the SoapException or WebException that the blocking path would have
                // thrown. Cancelled is true after CancelAsync is called with this call's
                // userState.
                this.AchNowModifyPBRTransactionCompleted(this, new AchNowModifyPBRTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The split literal is joined at compile time into one SOAPAction value. Wrapped style
        /// places the arguments as child elements, named after the parameters, inside one element
        /// named after the method, so renaming a parameter changes the XML that is sent. The
        /// response is read from an AchNowModifyTransactionResp element. IsNullable lets that
        /// element arrive as xsi:nil, in which case this method returns null instead of throwing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyCBRTransact" +
            "ion", RequestNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowModifyTransactionResp", IsNullable = true)]
        public AchNowModifyTransactionResponse AchNowModifyCBRTransaction(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone)
        {
            // Blocks the calling thread until the HTTP response has been read. A SOAP fault is
            // thrown from here as SoapException and a transport failure as WebException. The
            // arguments have the same 28 names and order as the PBR variant; only the operation
            // name and the response differ.
            object[] results = this.Invoke("AchNowModifyCBRTransaction", new object[] {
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
            // Element 0 is the single return value of this operation. A nil response element gives
            // null here, so callers should check before reading fields.
            return ((AchNowModifyTransactionResponse)(results[0]));
        }

        /// <summary>
        /// Convenience overload that forwards a null userState, so the completion event for this
        /// call carries a null UserState.
        /// </summary>
        public void AchNowModifyCBRTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone)
        {
            this.AchNowModifyCBRTransactionAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, TransactionType, Amount, IndividualIdNumber, TransactionDate, DiscretionaryData, TransactionTypeCode, ForeignRDFIId, ForeignPaymentAmount, ForeignTraceNumber, ForeignReceiversAccountNumber, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }

        /// <summary>
        /// Same shape as the PBR starter. CBR and PBR each keep their own cached delegate and their
        /// own event, so a handler attached to one never receives the other's completions.
        /// </summary>
        public void AchNowModifyCBRTransactionAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string TransactionType, string Amount, string IndividualIdNumber, string TransactionDate, string DiscretionaryData, string TransactionTypeCode, string ForeignRDFIId, string ForeignPaymentAmount, string ForeignTraceNumber, string ForeignReceiversAccountNumber, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState)
        {
            // The delegate is created on the first CBR async call and reused by every later one.
            if ((this.AchNowModifyCBRTransactionOperationCompleted == null))
            {
                this.AchNowModifyCBRTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyCBRTransactionOperationCompleted);
            }
            // This array must mirror the AchNowModifyCBRTransaction parameter list above, element
            // for element. Adding a parameter there without adding it here moves every later value
            // into the wrong XML element.
            this.InvokeAsync("AchNowModifyCBRTransaction", new object[] {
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
                        CellPhone}, this.AchNowModifyCBRTransactionOperationCompleted, userState);
        }

        /// <summary>
        /// Runs on the captured synchronization context once the CBR request finishes, fails or is
        /// cancelled.
        /// </summary>
        private void OnAchNowModifyCBRTransactionOperationCompleted(object arg)
        {
            // If no handler is attached, the completion is dropped without any trace.
            if ((this.AchNowModifyCBRTransactionCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results is the same array that the blocking method reads at index 0, handed on
                // together with the error, cancellation flag and caller state.
                this.AchNowModifyCBRTransactionCompleted(this, new AchNowModifyCBRTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// A check payment uses its own 23-parameter layout, with CheckAmount, CheckNumber,
        /// CheckDate, PaymentTypeCode and PaymentRelatedInformation in place of the transaction
        /// fields. It is answered by an AchNowPayByCheckResp element that may be nil.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowModifyPayByCheck", RequestNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowPayByCheckResp", IsNullable = true)]
        public AchNowPayByCheckResponse AchNowModifyPayByCheck(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone)
        {
            // Every value, including CheckAmount and CheckDate, is sent as the caller's text. No
            // number or date formatting and no validation happen on this side.
            object[] results = this.Invoke("AchNowModifyPayByCheck", new object[] {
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
            // Returns null when the service answers with a nil AchNowPayByCheckResp element.
            return ((AchNowPayByCheckResponse)(results[0]));
        }

        /// <summary>
        /// Passes a null userState, so the event args for this call carry no caller state.
        /// </summary>
        public void AchNowModifyPayByCheckAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone)
        {
            this.AchNowModifyPayByCheckAsync(UserId, Password, TransactionId, AccountName, ABA, AccountNumber, AccountType, CheckAmount, CheckNumber, CheckDate, PaymentTypeCode, PaymentRelatedInformation, Reference, ConsumerInHouseId, PrivateData, AddressLine1, AddressLine2, City, State, Zip, HomePhone, WorkPhone, CellPhone, null);
        }

        /// <summary>
        /// Starts the check modification in the background. The result is delivered only through
        /// AchNowModifyPayByCheckCompleted.
        /// </summary>
        public void AchNowModifyPayByCheckAsync(string UserId, string Password, string TransactionId, string AccountName, string ABA, string AccountNumber, string AccountType, string CheckAmount, string CheckNumber, string CheckDate, string PaymentTypeCode, string PaymentRelatedInformation, string Reference, string ConsumerInHouseId, string PrivateData, string AddressLine1, string AddressLine2, string City, string State, string Zip, string HomePhone, string WorkPhone, string CellPhone, object userState)
        {
            // The cached delegate is shared by all PayByCheck async calls on this proxy instance.
            if ((this.AchNowModifyPayByCheckOperationCompleted == null))
            {
                this.AchNowModifyPayByCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowModifyPayByCheckOperationCompleted);
            }
            // The order must match the AchNowModifyPayByCheck signature: the check fields sit
            // between AccountType and Reference, unlike the 28-value transaction layout.
            this.InvokeAsync("AchNowModifyPayByCheck", new object[] {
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
                        CellPhone}, this.AchNowModifyPayByCheckOperationCompleted, userState);
        }

        private void OnAchNowModifyPayByCheckOperationCompleted(object arg)
        {
            // Nothing subscribed means the check result and any fault are discarded.
            if ((this.AchNowModifyPayByCheckCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the base-class outcome in the PayByCheck-specific args type so subscribers
                // get an operation-specific object rather than the generic one.
                this.AchNowModifyPayByCheckCompleted(this, new AchNowModifyPayByCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Deletion needs only the credentials and a TransactionId, and is answered by an
        /// AchNowDeleteTransactionResp element that may be nil.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowDeleteTransaction", RequestNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowDeleteTransactionResp", IsNullable = true)]
        public AchNowDeleteTransactionResponse AchNowDeleteTransaction(string UserId, string Password, string TransactionId)
        {
            // For AchNowDeleteTransaction("u", "p", "42"), the request body holds one
            // AchNowDeleteTransaction element with UserId "u", Password "p" and TransactionId "42"
            // as children, and results comes back with one element.
            object[] results = this.Invoke("AchNowDeleteTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId});
            // That element is the parsed AchNowDeleteTransactionResp, or null when the service
            // returns it as nil.
            return ((AchNowDeleteTransactionResponse)(results[0]));
        }

        /// <summary>
        /// Forwards to the four-argument overload with a null userState.
        /// </summary>
        public void AchNowDeleteTransactionAsync(string UserId, string Password, string TransactionId)
        {
            this.AchNowDeleteTransactionAsync(UserId, Password, TransactionId, null);
        }

        /// <summary>
        /// Begins the delete in the background; the caller learns the outcome from
        /// AchNowDeleteTransactionCompleted.
        /// </summary>
        public void AchNowDeleteTransactionAsync(string UserId, string Password, string TransactionId, object userState)
        {
            // Built once per proxy instance, on the first asynchronous delete.
            if ((this.AchNowDeleteTransactionOperationCompleted == null))
            {
                this.AchNowDeleteTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowDeleteTransactionOperationCompleted);
            }
            // The three values keep the same order as the blocking AchNowDeleteTransaction, which
            // supplies the metadata for this named operation.
            this.InvokeAsync("AchNowDeleteTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId}, this.AchNowDeleteTransactionOperationCompleted, userState);
        }

        private void OnAchNowDeleteTransactionOperationCompleted(object arg)
        {
            // A delete finished with no subscriber leaves no record on the client side.
            if ((this.AchNowDeleteTransactionCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Cancelled is true only when CancelAsync was called with this call's userState
                // before the call completed.
                this.AchNowDeleteTransactionCompleted(this, new AchNowDeleteTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The request carries only the two credentials, so no argument selects which transactions
        /// are affected. The response is read from an AchNowProcessTransactionsResp element.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowProcessTransactions" +
            "", RequestNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowProcessTransactionsResp", IsNullable = true)]
        public AchNowProcessTransactionsResponse AchNowProcessTransactions(string UserId, string Password)
        {
            // Just UserId and Password are sent, in that order, inside the
            // AchNowProcessTransactions wrapper element.
            object[] results = this.Invoke("AchNowProcessTransactions", new object[] {
                        UserId,
                        Password});
            // Returns null if the response element comes back nil.
            return ((AchNowProcessTransactionsResponse)(results[0]));
        }

        /// <summary>
        /// Null-userState shortcut for the overload below.
        /// </summary>
        public void AchNowProcessTransactionsAsync(string UserId, string Password)
        {
            this.AchNowProcessTransactionsAsync(UserId, Password, null);
        }

        /// <summary>
        /// Queues the processing request and returns at once; the outcome arrives through
        /// AchNowProcessTransactionsCompleted.
        /// </summary>
        public void AchNowProcessTransactionsAsync(string UserId, string Password, object userState)
        {
            // Created on first use, then reused for every later async processing call.
            if ((this.AchNowProcessTransactionsOperationCompleted == null))
            {
                this.AchNowProcessTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowProcessTransactionsOperationCompleted);
            }
            // Dispatches the named operation with the same two-value array as the blocking form.
            this.InvokeAsync("AchNowProcessTransactions", new object[] {
                        UserId,
                        Password}, this.AchNowProcessTransactionsOperationCompleted, userState);
        }

        private void OnAchNowProcessTransactionsOperationCompleted(object arg)
        {
            // Without a subscriber, the outcome is discarded.
            if ((this.AchNowProcessTransactionsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands subscribers the response array, any fault, the cancellation flag and the
                // caller's state in the ProcessTransactions args type.
                this.AchNowProcessTransactionsCompleted(this, new AchNowProcessTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes the same two arguments and returns the same response type and element name as
        /// AchNowProcessTransactions. The only differences are the operation name and the
        /// SOAPAction, which decide which server operation is reached.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowProcessTransactio" +
            "nsAsXml", RequestNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowProcessTransactionsResp", IsNullable = true)]
        public AchNowProcessTransactionsResponse AchNowProcessTransactionsAsXml(string UserId, string Password)
        {
            // Only the operation name string differs from the AchNowProcessTransactions call
            // above; the argument array is identical.
            object[] results = this.Invoke("AchNowProcessTransactionsAsXml", new object[] {
                        UserId,
                        Password});
            // Casts to AchNowProcessTransactionsResponse, the type shared with the method above,
            // so code written for one response also handles the other.
            return ((AchNowProcessTransactionsResponse)(results[0]));
        }

        public void AchNowProcessTransactionsAsXmlAsync(string UserId, string Password)
        {
            // Forwards with a null userState.
            this.AchNowProcessTransactionsAsXmlAsync(UserId, Password, null);
        }

        /// <summary>
        /// Starts the AsXml variant in the background. It has its own cached delegate and its own
        /// completion event.
        /// </summary>
        public void AchNowProcessTransactionsAsXmlAsync(string UserId, string Password, object userState)
        {
            // Kept separate from the ProcessTransactions delegate so that each completion reaches
            // its own handler.
            if ((this.AchNowProcessTransactionsAsXmlOperationCompleted == null))
            {
                this.AchNowProcessTransactionsAsXmlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowProcessTransactionsAsXmlOperationCompleted);
            }
            // Passes the AsXml operation name; if it were swapped for the plain name, the request
            // would go to the other server operation.
            this.InvokeAsync("AchNowProcessTransactionsAsXml", new object[] {
                        UserId,
                        Password}, this.AchNowProcessTransactionsAsXmlOperationCompleted, userState);
        }

        private void OnAchNowProcessTransactionsAsXmlOperationCompleted(object arg)
        {
            // Unsubscribed completions are dropped.
            if ((this.AchNowProcessTransactionsAsXmlCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises AchNowProcessTransactionsAsXmlCompleted, not
                // AchNowProcessTransactionsCompleted, even though the response type is shared.
                this.AchNowProcessTransactionsAsXmlCompleted(this, new AchNowProcessTransactionsAsXmlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Retrieval is keyed by a single InputDate, sent as raw text. No parsing or formatting
        /// happens here, so the caller must supply it in the form the service expects.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowRetrieveTransaction" +
            "s", RequestNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowRetrieveTransactionsResp", IsNullable = true)]
        public AchNowRetrieveTransactionsResponse AchNowRetrieveTransactions(string UserId, string Password, string InputDate)
        {
            // Sends UserId, Password and InputDate in that order; a null InputDate is passed to
            // the serializer as it stands.
            object[] results = this.Invoke("AchNowRetrieveTransactions", new object[] {
                        UserId,
                        Password,
                        InputDate});
            // Yields the AchNowRetrieveTransactionsResp element, or null when it is nil.
            return ((AchNowRetrieveTransactionsResponse)(results[0]));
        }

        /// <summary>
        /// Shortcut that supplies a null userState.
        /// </summary>
        public void AchNowRetrieveTransactionsAsync(string UserId, string Password, string InputDate)
        {
            this.AchNowRetrieveTransactionsAsync(UserId, Password, InputDate, null);
        }

        /// <summary>
        /// Non-blocking retrieval; the result is raised through
        /// AchNowRetrieveTransactionsCompleted.
        /// </summary>
        public void AchNowRetrieveTransactionsAsync(string UserId, string Password, string InputDate, object userState)
        {
            // One delegate per proxy instance, created on the first async retrieval.
            if ((this.AchNowRetrieveTransactionsOperationCompleted == null))
            {
                this.AchNowRetrieveTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowRetrieveTransactionsOperationCompleted);
            }
            // Mirrors the three-value order of the blocking AchNowRetrieveTransactions.
            this.InvokeAsync("AchNowRetrieveTransactions", new object[] {
                        UserId,
                        Password,
                        InputDate}, this.AchNowRetrieveTransactionsOperationCompleted, userState);
        }

        private void OnAchNowRetrieveTransactionsOperationCompleted(object arg)
        {
            // If nobody is listening, the retrieved data is discarded.
            if ((this.AchNowRetrieveTransactionsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is set in place of an exception when the retrieval fails; Results then
                // holds no usable response.
                this.AchNowRetrieveTransactionsCompleted(this, new AchNowRetrieveTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Settlement retrieval takes a StartDate and EndDate pair, both as plain text. Nothing
        /// here checks their format or that StartDate comes first.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowRetrieveSettlement" +
            "Transactions", RequestNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowRetrieveSettlementTransactionsResp", IsNullable = true)]
        public AchNowRetrieveSettlementTransactionsResponse AchNowRetrieveSettlementTransactions(string UserId, string Password, string StartDate, string EndDate)
        {
            // The four values are sent in signature order: credentials first, then StartDate and
            // EndDate.
            object[] results = this.Invoke("AchNowRetrieveSettlementTransactions", new object[] {
                        UserId,
                        Password,
                        StartDate,
                        EndDate});
            // Returns the parsed AchNowRetrieveSettlementTransactionsResp, or null when it is nil.
            return ((AchNowRetrieveSettlementTransactionsResponse)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AchNowRetrieveSettlementTransactionsAsync(string UserId, string Password, string StartDate, string EndDate)
        {
            this.AchNowRetrieveSettlementTransactionsAsync(UserId, Password, StartDate, EndDate, null);
        }

        /// <summary>
        /// Background form of the settlement query; completion comes through
        /// AchNowRetrieveSettlementTransactionsCompleted.
        /// </summary>
        public void AchNowRetrieveSettlementTransactionsAsync(string UserId, string Password, string StartDate, string EndDate, object userState)
        {
            // Lazily created and reused, like the other operations' delegates.
            if ((this.AchNowRetrieveSettlementTransactionsOperationCompleted == null))
            {
                this.AchNowRetrieveSettlementTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowRetrieveSettlementTransactionsOperationCompleted);
            }
            // Same four-value order as the blocking method, which provides the metadata for this
            // operation name.
            this.InvokeAsync("AchNowRetrieveSettlementTransactions", new object[] {
                        UserId,
                        Password,
                        StartDate,
                        EndDate}, this.AchNowRetrieveSettlementTransactionsOperationCompleted, userState);
        }

        private void OnAchNowRetrieveSettlementTransactionsOperationCompleted(object arg)
        {
            // Completion is discarded when no handler is attached.
            if ((this.AchNowRetrieveSettlementTransactionsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Packs the settlement outcome into its own args type for subscribers.
                this.AchNowRetrieveSettlementTransactionsCompleted(this, new AchNowRetrieveSettlementTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes six text arguments. ShortOrLongFormat, DateType and ExtractType are passed through
        /// exactly as given, with no check on this side. The answer is an AchNowExtractReturnsResp
        /// element that may be nil.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowExtractReturns", RequestNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowExtractReturnsResp", IsNullable = true)]
        public AchNowExtractReturnsResponse AchNowExtractReturns(string UserId, string Password, string ExtractDate, string ShortOrLongFormat, string DateType, string ExtractType)
        {
            // Order matters here: the service receives ExtractDate, ShortOrLongFormat, DateType
            // and ExtractType as separate elements after the credentials.
            object[] results = this.Invoke("AchNowExtractReturns", new object[] {
                        UserId,
                        Password,
                        ExtractDate,
                        ShortOrLongFormat,
                        DateType,
                        ExtractType});
            // Null when the service returns a nil response element.
            return ((AchNowExtractReturnsResponse)(results[0]));
        }

        /// <summary>
        /// Six-argument shortcut that passes a null userState.
        /// </summary>
        public void AchNowExtractReturnsAsync(string UserId, string Password, string ExtractDate, string ShortOrLongFormat, string DateType, string ExtractType)
        {
            this.AchNowExtractReturnsAsync(UserId, Password, ExtractDate, ShortOrLongFormat, DateType, ExtractType, null);
        }

        /// <summary>
        /// Non-blocking extract; the outcome is raised through AchNowExtractReturnsCompleted.
        /// </summary>
        public void AchNowExtractReturnsAsync(string UserId, string Password, string ExtractDate, string ShortOrLongFormat, string DateType, string ExtractType, object userState)
        {
            // Cached delegate, created on the first async extract.
            if ((this.AchNowExtractReturnsOperationCompleted == null))
            {
                this.AchNowExtractReturnsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowExtractReturnsOperationCompleted);
            }
            // Must keep the same six-value order as AchNowExtractReturns.
            this.InvokeAsync("AchNowExtractReturns", new object[] {
                        UserId,
                        Password,
                        ExtractDate,
                        ShortOrLongFormat,
                        DateType,
                        ExtractType}, this.AchNowExtractReturnsOperationCompleted, userState);
        }

        private void OnAchNowExtractReturnsOperationCompleted(object arg)
        {
            // Dropped if nothing is subscribed.
            if ((this.AchNowExtractReturnsCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the extract result, fault, cancellation flag and caller state to
                // subscribers.
                this.AchNowExtractReturnsCompleted(this, new AchNowExtractReturnsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes OldPassword and NewPassword in place of the single Password that every other
        /// operation sends. The methods here store no credentials, so after a successful change
        /// each later call must be given the new password.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowChangePassword", RequestNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowChangePasswordResp", IsNullable = true)]
        public AchNowChangePasswordResponse AchNowChangePassword(string UserId, string OldPassword, string NewPassword)
        {
            // OldPassword comes before NewPassword, matching the parameter order that the
            // serializer follows.
            object[] results = this.Invoke("AchNowChangePassword", new object[] {
                        UserId,
                        OldPassword,
                        NewPassword});
            // Returns the AchNowChangePasswordResp element, or null if it is nil.
            return ((AchNowChangePasswordResponse)(results[0]));
        }

        /// <summary>
        /// Null-userState shortcut.
        /// </summary>
        public void AchNowChangePasswordAsync(string UserId, string OldPassword, string NewPassword)
        {
            this.AchNowChangePasswordAsync(UserId, OldPassword, NewPassword, null);
        }

        /// <summary>
        /// Changes the password in the background; the outcome is known only once
        /// AchNowChangePasswordCompleted fires.
        /// </summary>
        public void AchNowChangePasswordAsync(string UserId, string OldPassword, string NewPassword, object userState)
        {
            // Created on the first async password change and reused afterwards.
            if ((this.AchNowChangePasswordOperationCompleted == null))
            {
                this.AchNowChangePasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowChangePasswordOperationCompleted);
            }
            // Same three-value order as the blocking AchNowChangePassword.
            this.InvokeAsync("AchNowChangePassword", new object[] {
                        UserId,
                        OldPassword,
                        NewPassword}, this.AchNowChangePasswordOperationCompleted, userState);
        }

        private void OnAchNowChangePasswordOperationCompleted(object arg)
        {
            // If no one subscribes, a failed change goes unreported.
            if ((this.AchNowChangePasswordCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error carries the fault if the change was rejected at the SOAP or transport
                // level.
                this.AchNowChangePasswordCompleted(this, new AchNowChangePasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Verification sends only the credentials, an ABA value and an AccountNumber, and answers
        /// with an AchNowAccuityVerificationResp element that may be nil.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/AchNowAccuityVerificati" +
            "on", RequestNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace = "https://www.achnow.us/AchNowWebService/AchNowService", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("AchNowAccuityVerificationResp", IsNullable = true)]
        public AchNowAccuityVerificationResponse AchNowAccuityVerification(string UserId, string Password, string ABA, string AccountNumber)
        {
            // Sends the four values in signature order; ABA and AccountNumber are passed as text,
            // without any check here.
            object[] results = this.Invoke("AchNowAccuityVerification", new object[] {
                        UserId,
                        Password,
                        ABA,
                        AccountNumber});
            // Null when the service returns a nil response element.
            return ((AchNowAccuityVerificationResponse)(results[0]));
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void AchNowAccuityVerificationAsync(string UserId, string Password, string ABA, string AccountNumber)
        {
            this.AchNowAccuityVerificationAsync(UserId, Password, ABA, AccountNumber, null);
        }

        /// <summary>
        /// Background verification; the answer arrives through AchNowAccuityVerificationCompleted.
        /// </summary>
        public void AchNowAccuityVerificationAsync(string UserId, string Password, string ABA, string AccountNumber, object userState)
        {
            // Cached once per proxy instance, like every other completion delegate in this class.
            if ((this.AchNowAccuityVerificationOperationCompleted == null))
            {
                this.AchNowAccuityVerificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAchNowAccuityVerificationOperationCompleted);
            }
            // Must mirror the four-parameter order of AchNowAccuityVerification.
            this.InvokeAsync("AchNowAccuityVerification", new object[] {
                        UserId,
                        Password,
                        ABA,
                        AccountNumber}, this.AchNowAccuityVerificationOperationCompleted, userState);
        }

        private void OnAchNowAccuityVerificationOperationCompleted(object arg)
        {
            // Without a subscriber, the verification outcome is discarded.
            if ((this.AchNowAccuityVerificationCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the outcome in the verification-specific args type, carrying the same
                // Results array that the blocking method reads at index 0.
                this.AchNowAccuityVerificationCompleted(this, new AchNowAccuityVerificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
