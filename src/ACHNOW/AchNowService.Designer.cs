namespace ValviVex.ACHNOW {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class AchNowService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/InsertATransaction", RequestElementName="InsertATransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseElementName="InsertATransactionResponse", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("InsertATransactionResult")]
        public int InsertTransaction(string UserId, string Password, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ImportId, string Addenda, ref string ResponseMsg, ref string ResponseText, ref string TransactionId) {
            object[] results = this.Invoke("InsertTransaction", new object[] {
                        UserId,
                        Password,
                        AccountHolderName,
                        ABA,
                        AccountNumber,
                        CheckAmount,
                        ServiceFeeAmount,
                        AccountType,
                        CheckNumber,
                        Reference,
                        TransactionType,
                        CheckDate,
                        ImportId,
                        Addenda,
                        ResponseMsg,
                        ResponseText,
                        TransactionId});
            ResponseMsg = ((string)(results[1]));
            ResponseText = ((string)(results[2]));
            TransactionId = ((string)(results[3]));
            return ((int)(results[0]));
        }
        
        public void InsertTransactionAsync(string UserId, string Password, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ImportId, string Addenda, string ResponseMsg, string ResponseText, string TransactionId) {
            this.InsertTransactionAsync(UserId, Password, AccountHolderName, ABA, AccountNumber, CheckAmount, ServiceFeeAmount, AccountType, CheckNumber, Reference, TransactionType, CheckDate, ImportId, Addenda, ResponseMsg, ResponseText, TransactionId, null);
        }
        
        public void InsertTransactionAsync(string UserId, string Password, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ImportId, string Addenda, string ResponseMsg, string ResponseText, string TransactionId, object userState) {
            if ((this.InsertTransactionOperationCompleted == null)) {
                this.InsertTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertTransactionOperationCompleted);
            }
            this.InvokeAsync("InsertTransaction", new object[] {
                        UserId,
                        Password,
                        AccountHolderName,
                        ABA,
                        AccountNumber,
                        CheckAmount,
                        ServiceFeeAmount,
                        AccountType,
                        CheckNumber,
                        Reference,
                        TransactionType,
                        CheckDate,
                        ImportId,
                        Addenda,
                        ResponseMsg,
                        ResponseText,
                        TransactionId}, this.InsertTransactionOperationCompleted, userState);
        }
        
        private void OnInsertTransactionOperationCompleted(object arg) {
            if ((this.InsertTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertTransactionCompleted(this, new InsertTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/InsertATransactionWithConsumerInHouseId", RequestElementName="InsertATransactionWithConsumerInHouseId", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseElementName="InsertATransactionWithConsumerInHouseIdResponse", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("InsertATransactionWithConsumerInHouseIdResult")]
        public int InsertTransactionWithConsumerInHouseId(string UserId, string Password, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ConsumerInHouseId, string ImportId, string Addenda, ref string ResponseMsg, ref string ResponseText, ref string TransactionId) {
            object[] results = this.Invoke("InsertTransactionWithConsumerInHouseId", new object[] {
                        UserId,
                        Password,
                        AccountHolderName,
                        ABA,
                        AccountNumber,
                        CheckAmount,
                        ServiceFeeAmount,
                        AccountType,
                        CheckNumber,
                        Reference,
                        TransactionType,
                        CheckDate,
                        ConsumerInHouseId,
                        ImportId,
                        Addenda,
                        ResponseMsg,
                        ResponseText,
                        TransactionId});
            ResponseMsg = ((string)(results[1]));
            ResponseText = ((string)(results[2]));
            TransactionId = ((string)(results[3]));
            return ((int)(results[0]));
        }
        
        public void InsertTransactionWithConsumerInHouseIdAsync(string UserId, string Password, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ConsumerInHouseId, string ImportId, string Addenda, string ResponseMsg, string ResponseText, string TransactionId) {
            this.InsertTransactionWithConsumerInHouseIdAsync(UserId, Password, AccountHolderName, ABA, AccountNumber, CheckAmount, ServiceFeeAmount, AccountType, CheckNumber, Reference, TransactionType, CheckDate, ConsumerInHouseId, ImportId, Addenda, ResponseMsg, ResponseText, TransactionId, null);
        }
        
        public void InsertTransactionWithConsumerInHouseIdAsync(string UserId, string Password, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ConsumerInHouseId, string ImportId, string Addenda, string ResponseMsg, string ResponseText, string TransactionId, object userState) {
            if ((this.InsertTransactionWithConsumerInHouseIdOperationCompleted == null)) {
                this.InsertTransactionWithConsumerInHouseIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertTransactionWithConsumerInHouseIdOperationCompleted);
            }
            this.InvokeAsync("InsertTransactionWithConsumerInHouseId", new object[] {
                        UserId,
                        Password,
                        AccountHolderName,
                        ABA,
                        AccountNumber,
                        CheckAmount,
                        ServiceFeeAmount,
                        AccountType,
                        CheckNumber,
                        Reference,
                        TransactionType,
                        CheckDate,
                        ConsumerInHouseId,
                        ImportId,
                        Addenda,
                        ResponseMsg,
                        ResponseText,
                        TransactionId}, this.InsertTransactionWithConsumerInHouseIdOperationCompleted, userState);
        }
        
        private void OnInsertTransactionWithConsumerInHouseIdOperationCompleted(object arg) {
            if ((this.InsertTransactionWithConsumerInHouseIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertTransactionWithConsumerInHouseIdCompleted(this, new InsertTransactionWithConsumerInHouseIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/PayByCheck", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PayByCheck(string UserId, string Password, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ConsumerInHouseId, string ImportId, string Addenda, ref string ResponseMsg, ref string ResponseText, ref string TransactionId) {
            object[] results = this.Invoke("PayByCheck", new object[] {
                        UserId,
                        Password,
                        AccountHolderName,
                        ABA,
                        AccountNumber,
                        CheckAmount,
                        ServiceFeeAmount,
                        AccountType,
                        CheckNumber,
                        Reference,
                        TransactionType,
                        CheckDate,
                        ConsumerInHouseId,
                        ImportId,
                        Addenda,
                        ResponseMsg,
                        ResponseText,
                        TransactionId});
            ResponseMsg = ((string)(results[1]));
            ResponseText = ((string)(results[2]));
            TransactionId = ((string)(results[3]));
            return ((int)(results[0]));
        }
        
        public void PayByCheckAsync(string UserId, string Password, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ConsumerInHouseId, string ImportId, string Addenda, string ResponseMsg, string ResponseText, string TransactionId) {
            this.PayByCheckAsync(UserId, Password, AccountHolderName, ABA, AccountNumber, CheckAmount, ServiceFeeAmount, AccountType, CheckNumber, Reference, TransactionType, CheckDate, ConsumerInHouseId, ImportId, Addenda, ResponseMsg, ResponseText, TransactionId, null);
        }
        
        public void PayByCheckAsync(string UserId, string Password, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ConsumerInHouseId, string ImportId, string Addenda, string ResponseMsg, string ResponseText, string TransactionId, object userState) {
            if ((this.PayByCheckOperationCompleted == null)) {
                this.PayByCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPayByCheckOperationCompleted);
            }
            this.InvokeAsync("PayByCheck", new object[] {
                        UserId,
                        Password,
                        AccountHolderName,
                        ABA,
                        AccountNumber,
                        CheckAmount,
                        ServiceFeeAmount,
                        AccountType,
                        CheckNumber,
                        Reference,
                        TransactionType,
                        CheckDate,
                        ConsumerInHouseId,
                        ImportId,
                        Addenda,
                        ResponseMsg,
                        ResponseText,
                        TransactionId}, this.PayByCheckOperationCompleted, userState);
        }
        
        private void OnPayByCheckOperationCompleted(object arg) {
            if ((this.PayByCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PayByCheckCompleted(this, new PayByCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/ModifyATransaction", RequestElementName="ModifyATransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseElementName="ModifyATransactionResponse", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("ModifyATransactionResult")]
        public int ModifyTransaction(string UserId, string Password, string TransactionId, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ConsumerInHouseId, string ImportId, string Addenda, ref string ResponseMsg, ref string ResponseText) {
            object[] results = this.Invoke("ModifyTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
                        AccountHolderName,
                        ABA,
                        AccountNumber,
                        CheckAmount,
                        ServiceFeeAmount,
                        AccountType,
                        CheckNumber,
                        Reference,
                        TransactionType,
                        CheckDate,
                        ConsumerInHouseId,
                        ImportId,
                        Addenda,
                        ResponseMsg,
                        ResponseText});
            ResponseMsg = ((string)(results[1]));
            ResponseText = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void ModifyTransactionAsync(string UserId, string Password, string TransactionId, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ConsumerInHouseId, string ImportId, string Addenda, string ResponseMsg, string ResponseText) {
            this.ModifyTransactionAsync(UserId, Password, TransactionId, AccountHolderName, ABA, AccountNumber, CheckAmount, ServiceFeeAmount, AccountType, CheckNumber, Reference, TransactionType, CheckDate, ConsumerInHouseId, ImportId, Addenda, ResponseMsg, ResponseText, null);
        }
        
        public void ModifyTransactionAsync(string UserId, string Password, string TransactionId, string AccountHolderName, string ABA, string AccountNumber, string CheckAmount, string ServiceFeeAmount, string AccountType, string CheckNumber, string Reference, string TransactionType, string CheckDate, string ConsumerInHouseId, string ImportId, string Addenda, string ResponseMsg, string ResponseText, object userState) {
            if ((this.ModifyTransactionOperationCompleted == null)) {
                this.ModifyTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyTransactionOperationCompleted);
            }
            this.InvokeAsync("ModifyTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
                        AccountHolderName,
                        ABA,
                        AccountNumber,
                        CheckAmount,
                        ServiceFeeAmount,
                        AccountType,
                        CheckNumber,
                        Reference,
                        TransactionType,
                        CheckDate,
                        ConsumerInHouseId,
                        ImportId,
                        Addenda,
                        ResponseMsg,
                        ResponseText}, this.ModifyTransactionOperationCompleted, userState);
        }
        
        private void OnModifyTransactionOperationCompleted(object arg) {
            if ((this.ModifyTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyTransactionCompleted(this, new ModifyTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/DeleteATransaction", RequestElementName="DeleteATransaction", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseElementName="DeleteATransactionResponse", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("DeleteATransactionResult")]
        public int DeleteTransaction(string UserId, string Password, string TransactionId, ref string ResponseMsg, ref string ResponseText) {
            object[] results = this.Invoke("DeleteTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
                        ResponseMsg,
                        ResponseText});
            ResponseMsg = ((string)(results[1]));
            ResponseText = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void DeleteTransactionAsync(string UserId, string Password, string TransactionId, string ResponseMsg, string ResponseText) {
            this.DeleteTransactionAsync(UserId, Password, TransactionId, ResponseMsg, ResponseText, null);
        }
        
        public void DeleteTransactionAsync(string UserId, string Password, string TransactionId, string ResponseMsg, string ResponseText, object userState) {
            if ((this.DeleteTransactionOperationCompleted == null)) {
                this.DeleteTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteTransactionOperationCompleted);
            }
            this.InvokeAsync("DeleteTransaction", new object[] {
                        UserId,
                        Password,
                        TransactionId,
                        ResponseMsg,
                        ResponseText}, this.DeleteTransactionOperationCompleted, userState);
        }
        
        private void OnDeleteTransactionOperationCompleted(object arg) {
            if ((this.DeleteTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteTransactionCompleted(this, new DeleteTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/ChangePassword", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ChangePassword(string UserId, string OldPassword, string NewPassword, ref string ResponseMsg, ref string ResponseText) {
            object[] results = this.Invoke("ChangePassword", new object[] {
                        UserId,
                        OldPassword,
                        NewPassword,
                        ResponseMsg,
                        ResponseText});
            ResponseMsg = ((string)(results[1]));
            ResponseText = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void ChangePasswordAsync(string UserId, string OldPassword, string NewPassword, string ResponseMsg, string ResponseText) {
            this.ChangePasswordAsync(UserId, OldPassword, NewPassword, ResponseMsg, ResponseText, null);
        }
        
        public void ChangePasswordAsync(string UserId, string OldPassword, string NewPassword, string ResponseMsg, string ResponseText, object userState) {
            if ((this.ChangePasswordOperationCompleted == null)) {
                this.ChangePasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangePasswordOperationCompleted);
            }
            this.InvokeAsync("ChangePassword", new object[] {
                        UserId,
                        OldPassword,
                        NewPassword,
                        ResponseMsg,
                        ResponseText}, this.ChangePasswordOperationCompleted, userState);
        }
        
        private void OnChangePasswordOperationCompleted(object arg) {
            if ((this.bx != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bx(this, new ChangePasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/ExtractReturnsByReturnDate", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ExtractReturnsByReturnDate(string UserId, string Password, string ReturnDate, string ShortOrLongFormat, ref string ResponseMsg, ref string ResponseText) {
            object[] results = this.Invoke("ExtractReturnsByReturnDate", new object[] {
                        UserId,
                        Password,
                        ReturnDate,
                        ShortOrLongFormat,
                        ResponseMsg,
                        ResponseText});
            ResponseMsg = ((string)(results[1]));
            ResponseText = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void ExtractReturnsByReturnDateAsync(string UserId, string Password, string ReturnDate, string ShortOrLongFormat, string ResponseMsg, string ResponseText) {
            this.ExtractReturnsByReturnDateAsync(UserId, Password, ReturnDate, ShortOrLongFormat, ResponseMsg, ResponseText, null);
        }
        
        public void ExtractReturnsByReturnDateAsync(string UserId, string Password, string ReturnDate, string ShortOrLongFormat, string ResponseMsg, string ResponseText, object userState) {
            if ((this.ExtractReturnsByReturnDateOperationCompleted == null)) {
                this.ExtractReturnsByReturnDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtractReturnsByReturnDateOperationCompleted);
            }
            this.InvokeAsync("ExtractReturnsByReturnDate", new object[] {
                        UserId,
                        Password,
                        ReturnDate,
                        ShortOrLongFormat,
                        ResponseMsg,
                        ResponseText}, this.ExtractReturnsByReturnDateOperationCompleted, userState);
        }
        
        private void OnExtractReturnsByReturnDateOperationCompleted(object arg) {
            if ((this.bz != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bz(this, new ExtractReturnsByReturnDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/ExtractReturnsByReturnDateAsXML", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode ExtractReturnsByReturnDateAsXML(string UserId, string Password, string ReturnDate, string ShortOrLongFormat, ref string ResponseMsg, ref string ResponseText) {
            object[] results = this.Invoke("ExtractReturnsByReturnDateAsXML", new object[] {
                        UserId,
                        Password,
                        ReturnDate,
                        ShortOrLongFormat,
                        ResponseMsg,
                        ResponseText});
            ResponseMsg = ((string)(results[1]));
            ResponseText = ((string)(results[2]));
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void ExtractReturnsByReturnDateAsXMLAsync(string UserId, string Password, string ReturnDate, string ShortOrLongFormat, string ResponseMsg, string ResponseText) {
            this.ExtractReturnsByReturnDateAsXMLAsync(UserId, Password, ReturnDate, ShortOrLongFormat, ResponseMsg, ResponseText, null);
        }
        
        public void ExtractReturnsByReturnDateAsXMLAsync(string UserId, string Password, string ReturnDate, string ShortOrLongFormat, string ResponseMsg, string ResponseText, object userState) {
            if ((this.ExtractReturnsByReturnDateAsXMLOperationCompleted == null)) {
                this.ExtractReturnsByReturnDateAsXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtractReturnsByReturnDateAsXMLOperationCompleted);
            }
            this.InvokeAsync("ExtractReturnsByReturnDateAsXML", new object[] {
                        UserId,
                        Password,
                        ReturnDate,
                        ShortOrLongFormat,
                        ResponseMsg,
                        ResponseText}, this.ExtractReturnsByReturnDateAsXMLOperationCompleted, userState);
        }
        
        private void OnExtractReturnsByReturnDateAsXMLOperationCompleted(object arg) {
            if ((this.ca != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ca(this, new ExtractReturnsByReturnDateAsXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/ExtractReturnsBySubmitDate", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ExtractReturnsBySubmitDate(string UserId, string Password, string SubmitDate, string ShortOrLongFormat, ref string ResponseMsg, ref string ResponseText) {
            object[] results = this.Invoke("ExtractReturnsBySubmitDate", new object[] {
                        UserId,
                        Password,
                        SubmitDate,
                        ShortOrLongFormat,
                        ResponseMsg,
                        ResponseText});
            ResponseMsg = ((string)(results[1]));
            ResponseText = ((string)(results[2]));
            return ((byte[])(results[0]));
        }
        
        public void ExtractReturnsBySubmitDateAsync(string UserId, string Password, string SubmitDate, string ShortOrLongFormat, string ResponseMsg, string ResponseText) {
            this.ExtractReturnsBySubmitDateAsync(UserId, Password, SubmitDate, ShortOrLongFormat, ResponseMsg, ResponseText, null);
        }
        
        public void ExtractReturnsBySubmitDateAsync(string UserId, string Password, string SubmitDate, string ShortOrLongFormat, string ResponseMsg, string ResponseText, object userState) {
            if ((this.ExtractReturnsBySubmitDateOperationCompleted == null)) {
                this.ExtractReturnsBySubmitDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtractReturnsBySubmitDateOperationCompleted);
            }
            this.InvokeAsync("ExtractReturnsBySubmitDate", new object[] {
                        UserId,
                        Password,
                        SubmitDate,
                        ShortOrLongFormat,
                        ResponseMsg,
                        ResponseText}, this.ExtractReturnsBySubmitDateOperationCompleted, userState);
        }
        
        private void OnExtractReturnsBySubmitDateOperationCompleted(object arg) {
            if ((this.cb != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cb(this, new ExtractReturnsBySubmitDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("https://www.achnow.us/AchNowWebService/AchNowService/ExtractReturnsBySubmitDateAsXML", RequestNamespace="https://www.achnow.us/AchNowWebService/AchNowService", ResponseNamespace="https://www.achnow.us/AchNowWebService/AchNowService", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode ExtractReturnsBySubmitDateAsXML(string UserId, string Password, string SubmitDate, string ShortOrLongFormat, ref string ResponseMsg, ref string ResponseText) {
            object[] results = this.Invoke("ExtractReturnsBySubmitDateAsXML", new object[] {
                        UserId,
                        Password,
                        SubmitDate,
                        ShortOrLongFormat,
                        ResponseMsg,
                        ResponseText});
            ResponseMsg = ((string)(results[1]));
            ResponseText = ((string)(results[2]));
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void ExtractReturnsBySubmitDateAsXMLAsync(string UserId, string Password, string SubmitDate, string ShortOrLongFormat, string ResponseMsg, string ResponseText) {
            this.ExtractReturnsBySubmitDateAsXMLAsync(UserId, Password, SubmitDate, ShortOrLongFormat, ResponseMsg, ResponseText, null);
        }
        
        public void ExtractReturnsBySubmitDateAsXMLAsync(string UserId, string Password, string SubmitDate, string ShortOrLongFormat, string ResponseMsg, string ResponseText, object userState) {
            if ((this.ExtractReturnsBySubmitDateAsXMLOperationCompleted == null)) {
                this.ExtractReturnsBySubmitDateAsXMLOperationCompleted = new System.Threading.SendOrPostCallback(this.OnExtractReturnsBySubmitDateAsXMLOperationCompleted);
            }
            this.InvokeAsync("ExtractReturnsBySubmitDateAsXML", new object[] {
                        UserId,
                        Password,
                        SubmitDate,
                        ShortOrLongFormat,
                        ResponseMsg,
                        ResponseText}, this.ExtractReturnsBySubmitDateAsXMLOperationCompleted, userState);
        }
        
        private void OnExtractReturnsBySubmitDateAsXMLOperationCompleted(object arg) {
            if ((this.cc != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cc(this, new ExtractReturnsBySubmitDateAsXMLCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
