/*
 * Declares connect and disconnect calls, an authorization call and four settlement-stage calls
 * that return int codes, with status code and response text read through separate getters.
 */
namespace ValviVex
{
    public interface IGenC
    {
        int connectService();
        int disConnectService();
        int procAuthTxn(string authmsg);
        string getMsgStatusCode();
        string getResponseMsg();
        int procSettleHeaderTxn(string sGenReq);
        int procSettleParamTxn(string sGenReq);
        int procSettleDetailTxn(string sGenReq);
        int procSettleTrailerTxn(string sGenReq);
    }
}
