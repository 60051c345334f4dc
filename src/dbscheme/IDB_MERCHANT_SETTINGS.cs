/*
 * Declares twenty-one read/write string properties, TABLE and MERCH_REC among them, covering
 * merchant numbers, terminal and bank ids, several MID variants and REGKEY.
 */
namespace ValviVex.dbscheme
{
    public interface IDB_MERCHANT_SETTINGS
    {
        string TABLE{get;set;}
        string MERCH_REC{get;set;}
        string CLIENTNUM{get;set;}
        string MERCHNUMBER { get;set;}
        string MERCHDESCR { get;set;}
        string USERNAME { get;set;}
        string PASSWORD { get;set;}
        string INDUSTRYCODE { get;set;}
        string TERMINALID { get;set;}
        string BANKID { get;set;}
        string MID { get;set;}
        string MIDVIMC{get;set;}
        string MIDDS{get;set;}
        string MIDAE{get;set;}
        string REGKEY { get; set; }
        /// <summary>
        /// DOES_ACH and DOES_GIFT are strings, not bools, and each is followed by its own username
        /// and password pair.
        /// </summary>
        string DOES_ACH { get; set; }
        string ACH_USERNAME { get; set; }
        string ACH_PASSWORD { get; set; }
        string DOES_GIFT { get; set; }
        string GIFT_USERNAME { get; set; }
        string GIFT_PASSWORD { get; set; }
    }
}
