/*
 * Declares readable and writable host settings: client and host numbers, transaction codes for the
 * authorization and settlement stages, proxy and remote host addresses, and switches for HTTP,
 * primary HTTP and dial-up, with dial-up details held in a DialUpSettings.
 */
namespace ValviVex
{
    public interface ISettings
    {
        string CLIENTNO { get; set; }
        string DESTINATION { get; set; }
        string HOST_NO { get; set; }
        /// <summary>
        /// Ports are strings here, so converting and range-checking them is left to whoever reads
        /// the settings.
        /// </summary>
        string HOST_PORT { get; set; }
        string RESP_CODE { get; set; }
        string SOURCE { get; set; }
        string TXN_CODE_AUTH { get; set; }
        string TXN_CODE_SETTLE_HEADER { get; set; }
        string TXN_CODE_SETTLE_PARAM { get; set; }
        string TXN_CODE_SETTLE_TRAILER { get; set; }
        string TXN_CODE_SETTLE_REFUND { get; set; }
        string TXN_TYPE_REQUEST { get; set; }
        string TYPE_ID { get; set; }
        string TXN_PURCH_CREDIT { get; set; }
        string MERCH_REC { get; set; }
        string PROXY_HOST { get; set; }
        string PROXY_PORT { get; set; }
        string REMOTE_HOST_1 { get; set; }
        string REMOTE_HOST_2 { get; set; }
        string REMOTE_PORT { get; set; }
        string REMOTE_URL { get; set; }
        bool HTTP_ENABLED { get; set; }
        bool HTTP_PRIMARY { get; set; }
        bool DIALUP_ENABLED { get; set; }
        DialUpSettings DIALUP_SETTINGS { get; set; }
    }
}
