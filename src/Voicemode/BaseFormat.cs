/*
 * Provides the shared base for message formats that convert between a transaction object and its
 * message text. Writing Message stores the text, marks it formatted and hands it to the subclass's
 * parseMessage. Reading Message or LoggableMessage calls the subclass's formatMessage when nothing
 * has been written or marked formatted. LoggableMessage then masks the result through
 * getMaskedMessage. ErrorCode switches TransactionState to ERROR, and clear() resets message,
 * validity and error fields.
 */
using System;
using ValviVex;
using ValviVex.tlog;

namespace ValviVex.Voicemode
{
    public abstract class BaseFormat
    {
        // Client should set this up in their constructor
        public  SupportClass.TransactionType Type;

        // Protected members
        protected bool                   isFormatted        = false;
        /// <summary>
        /// Becomes ERROR only through the ErrorCode setter; clear() is the only member here that
        /// sets it back to OK.
        /// </summary>
        protected SupportClass.TransactionState  _TransactionState  = SupportClass.TransactionState.OK;
        protected bool                   _IsValid           = false;

        // Private members
        private string   _ErrorCode  = "OK";
        private string   _ErrorReason= "";
        private string   _METAText	 = "";
        private string   _Message    = "";
        private string   _LoggableMessage = "";
        private ValviVex.tlog.TLog tlog = null;

        /// <summary>
        /// Fixed when the object is built; clear() leaves it alone, so a reused object keeps its
        /// first date unless assigned.
        /// </summary>
        protected System.DateTime _TransactionDate = System.DateTime.Now;

        // Class constructors
        public BaseFormat(SupportClass.TransactionType transType)
        {
            Type = transType;
        }

        /// <summary>
        /// Copies only METAText and the error fields. Because ErrorCode goes through its setter, a
        /// non-"OK" code also puts the new object into ERROR state.
        /// </summary>
        public BaseFormat(SupportClass.TransactionType transType, BaseFormat baseFormat)
        {
            Type        = transType;
            METAText	= baseFormat.METAText;
            ErrorCode	= baseFormat.ErrorCode;
            ErrorReason	= baseFormat.ErrorReason;
        }


        public SupportClass.TransactionState TransactionState
        {
            get 
            {
                return _TransactionState;
            }
        }

        public bool IsValid { get { return _IsValid; } }

        public string ErrorCode 
        { 
            get 
            {
                return _ErrorCode;
            }

            set 
            {
                _ErrorCode = value;
                 
                // Any value other than "OK", including "" or "ok", sets ERROR, and assigning "OK"
                // later does not restore OK.
                if( _ErrorCode != "OK" )
                {
                    _TransactionState = SupportClass.TransactionState.ERROR;
                }
            }
        }

        public string ErrorReason
        { 
            get 
            {
                return _ErrorReason;
            }

            set
            {
                _ErrorReason = value;
            }
        }

        public string METAText
        { 
            get 
            {
                return _METAText;
            }

            set 
            {
                _METAText = value;
            }
        }

        public string Message 
        {
            get 
            {
                return readMessage();
            }
 
            set 
            {
                writeMessage(value);
            }
        }

        public bool IsNull
        {
            get
            {
                // Looks at the stored text only and never calls formatMessage, so it is true for
                // an object not yet written or read.
                return (_Message == null || _Message.Length == 0);
            }
        }

        public string LoggableMessage
        {

            get
            {
                return getMaskedMessage(readMessage());
            }
        }
        /// <summary>
        /// Transaction Date used for database logging and retention
        /// </summary>
        public System.DateTime TransactionDate
        {
            get
            {
                return _TransactionDate;
            }
            set
            {
                _TransactionDate = value;
            }
        }


        // Clear the informaton in the transaction 
        public virtual void clear()
        {
            _ErrorCode  = "OK";
            _ErrorReason= "";
            _METAText   = "";
            _Message    = "";
            _IsValid    = false; 
            isFormatted = false;
            _TransactionState = SupportClass.TransactionState.OK;
        }
        
        /// <summary>
        /// Reading the Message property may require the format to be generated.
        /// </summary>
        private string readMessage() 
        {
            // isFormatted is not set here, so unless formatMessage sets it, every read formats the
            // message again.
            if( isFormatted == false )
            {
                _Message = formatMessage();
                if( tlog != null )
                    tlog.debug( "Did you forget to set _IsValid = true in your formatMessage override?", 3 );
            }

            if( _IsValid == false && tlog != null )
            {
                tlog.debug( "BaseFormat.readMessage: Attempt was made to read a message that it not valid. Check IsValid property before attempting to read.", 3 );
                tlog.debug( "Dumping Message:  "  + getMaskedMessage(_Message), 3 );
            }

            return _Message;
        }
        

        /// <summary>
        /// Writing the Message property will cause the message to be parsed.
        /// </summary>
        private void writeMessage(string strMessage)
        {
            _Message = strMessage;
            isFormatted = true;

            // A null assignment still marks the message formatted but skips parsing, so later
            // reads return null instead of formatting.
            if( _Message != null )
                parseMessage( strMessage );
        }

        // Abstract methods
        protected abstract void parseMessage( string strMessage) ;
        protected abstract string formatMessage();

        // Abstract methods
        protected abstract string getMaskedMessage( string strMessage ) ;

        public static string getMaskedAccountNum( string accountNum )
        {

            string result = "";

            if ( accountNum.Length > 4 )
            {              
                // Padding the empty string gives length-4 'X' characters, so "1234567890" becomes
                // "XXXXXX7890". Four characters or fewer are returned unmasked, and null throws on
                // Length.
                result = result.PadLeft(accountNum.Length-4, 'X');
                result += accountNum.Substring( accountNum.Length-4, 4);
            }
            else
            {
                result = accountNum;
            }
            return result;
        }
    }
}
