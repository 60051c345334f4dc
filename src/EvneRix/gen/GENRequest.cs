namespace ValviVex.evnerix.gen
{
    using ValviVex.tlog;
    using System.Collections;
    using System.Text;
	
    /// <summary>
    /// GenRequest class
    /// This class maintains a request object.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class GENRequest : GENMessage
    {
        private TLog tlog;

        /// <summary> Set a message field, Field converted to 8bit ascii char, no delimiter regexp</summary>
        public virtual void setField(string field, sbyte value_Renamed)
        {
            // The signed byte is cast straight to a char, so negative values map to chars above
            // U+FF7F rather than to 8-bit characters.
            setField(field, ((char)value_Renamed).ToString());
        }
		
        /// <summary> Set a message field</summary>
        public virtual void  setField(string field, string value_Renamed)
        {
             // A null value removes the field; a non-null value calls Add, which throws if the
             // field already exists, so a field can be set only once unless removed first.
             if (value_Renamed == null)
                 messageData.Remove(field);
             else
                 messageData.Add(field, value_Renamed);
        }
        
        /// <summary> Get value of message field (Tag)
        /// 
        /// </summary>
        public virtual string getField(string field)
        {
            if (field == null)
                return null;
            
            return (string) messageData[field];
            
        }
		
        public GENRequest(string msg, ValviVex.tlog.TLog tlog):base()
        {
            this.tlog = tlog;
            // The header is built before the message fields, and ToString prints them in that same
            // order.
            buildHeader(msg, tlog);
            buildMessage(msg, tlog);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder(); 
                
    
            System.Collections.IEnumerator e = messageData.GetEnumerator();
            DictionaryEntry de;
            
            sb.Append(ghdr.ToString());

            // Each field is written as [key]value with no separator; the order follows the
            // dictionary's enumeration.
            while (e.MoveNext())
            {
                de = (DictionaryEntry)e.Current;
                sb.Append('[');
                sb.Append(de.Key);
                sb.Append(']');
                sb.Append(de.Value);
            }
            return sb.ToString();
        }
    }
}
