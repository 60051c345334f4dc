/*
 * Groups thirteen read/write properties. Each is typed as a DB_ class whose name matches one of
 * the IDB_ interfaces in this namespace, so one ISchema value carries all of them together.
 */
namespace ValviVex.dbscheme
{
    public interface ISchema
    {
        DB_BINTEST Bintest{get;set;}
        DB_CONNECTION_SETTINGS Connection_Settings{get;set;}
        DB_MERCHANT_SETTINGS Merchant_Settings{get;set;}
        DB_MERCHANT_LOCATIONS Merchant_Locations{get;set;}
        DB_MODEM_SETTINGS Modem_Settings{get;set;}
        DB_SETTLEMENT_DETAILS Settlement_Details{get;set;}
        DB_SETTLEMENT_HISTORY Settlement_History{get;set;}
        DB_TRANSACTION Transaction{get;set;}
        DB_EP_PEOPLE People{get;set;}
        DB_EP_ACCOUNTS Accounts{get;set;}
        DB_EP_CONSENT Consent{get;set;}
        DB_EP_SCHEDULE Schedule{get;set;}
        DB_ERRORS Errors{get;set;}
    }
}
