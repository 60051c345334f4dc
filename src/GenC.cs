using System;
using System.Runtime.InteropServices;
using ValviVex.evnerix.gen;
using ValviVex.tlog;

namespace ValviVex
{
    /// <summary>
    /// The gateway client. It runs the Paymentech service in process: connectService builds a
    /// svc.PT.SvcPayTechTIP for the merchant, and each proc call hands one GEN request to its
    /// procOneReq and keeps the GEN response. No socket is held here; on the HTTP path every PT
    /// message opens and closes its own TLS connection inside the service.
    /// </summary>
    [ComVisible(false)]
    public class GenC : IGenC
    {
        /// <summary>
        /// Reason text sent in [2] when the service gives no response.
        /// </summary>
        private const string NO_RESPONSE = "NO RESPONSE FROM HOST";

        private dbAccess m_db;
        private Settings m_st;
        private int m_merchRec;

        /// <summary>
        /// The service of the current session; null while not connected.
        /// </summary>
        private svc.PT.SvcPayTechTIP m_svc = null;
        private TLog m_tlog = null;

        /// <summary>
        /// The last GEN response, header included. It is never null.
        /// </summary>
        private string m_response = "";

        /// <summary>
        /// Keeps the arguments only; the service is built by connectService.
        /// </summary>
        public GenC(dbAccess db, Settings st, int merchRec)
        {
            m_db = db;
            m_st = st;
            m_merchRec = merchRec;
        }

        /// <summary>
        /// Checks the host, port and URL settings the service reads, then builds the service
        /// with its log and hands it the host fields (svcRun). Returns 0 when the service is
        /// ready, -1 otherwise. Any earlier session is dropped first.
        /// </summary>
        public int connectService()
        {
            int port;

            disConnectService();
            m_response = "";

            if (m_st.REMOTE_HOST_1 == null || m_st.REMOTE_HOST_1.Trim().Equals(""))
                return -1;
            if (m_st.REMOTE_URL == null || !m_st.REMOTE_URL.StartsWith("/"))
                return -1;
            if (m_st.REMOTE_PORT == null || !Int32.TryParse(m_st.REMOTE_PORT, out port))
                return -1;

            try
            {
                AppEnv appEnv = new AppEnv();
                appEnv.appCfg = new lanlarix.Configuration();
                appEnv.tlog = new TLog(m_db);
                m_tlog = appEnv.tlog;

                m_svc = new svc.PT.SvcPayTechTIP(appEnv.appCfg, m_db, m_st, m_merchRec);
                m_svc.svcRun(null, null, null, appEnv);
            }
            catch (Exception e)
            {
                if (m_tlog != null)
                    m_tlog.error(e);
                disConnectService();
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Drops the service, with any settlement it still buffers, and closes the log. Safe to
        /// call when not connected.
        /// </summary>
        public int disConnectService()
        {
            m_svc = null;
            if (m_tlog != null)
                m_tlog.close();
            m_tlog = null;
            return 0;
        }

        /// <summary>
        /// Sends a credit (10) or debit (12) authorization request.
        /// </summary>
        public int procAuthTxn(string authmsg)
        {
            return procTxn(authmsg);
        }

        /// <summary>
        /// The status code of the last response: characters 14-15 of its GEN header, or "" when
        /// the response has no header (such as "OK").
        /// </summary>
        public string getMsgStatusCode()
        {
            if (m_response.Length < 16)
                return "";
            return m_response.Substring(14, 2);
        }

        /// <summary>
        /// The last GEN response, or "" if there is none.
        /// </summary>
        public string getResponseMsg()
        {
            return m_response;
        }

        /// <summary>
        /// Settlement header (90); the service buffers it and answers "OK".
        /// </summary>
        public int procSettleHeaderTxn(string sGenReq)
        {
            return procTxn(sGenReq);
        }

        /// <summary>
        /// Settlement parameter record (91); buffered, answered "OK".
        /// </summary>
        public int procSettleParamTxn(string sGenReq)
        {
            return procTxn(sGenReq);
        }

        /// <summary>
        /// Settlement detail record (25, 26, ...); buffered, answered "OK".
        /// </summary>
        public int procSettleDetailTxn(string sGenReq)
        {
            return procTxn(sGenReq);
        }

        /// <summary>
        /// Settlement trailer (92). This runs the whole exchange with the host for the buffered
        /// records; a failure comes back in the status code, never in the return value, so that
        /// Settle does not police an unsettled batch.
        /// </summary>
        public int procSettleTrailerTxn(string sGenReq)
        {
            return procTxn(sGenReq);
        }

        /// <summary>
        /// Hands one GEN request to the service and keeps its response. A missing response
        /// becomes an "NE" error response and an exception an "FI" one, both returning 0.
        /// Returns -1 only when not connected.
        /// </summary>
        private int procTxn(string sGenReq)
        {
            m_response = "";
            if (m_svc == null)
                return -1;

            try
            {
                string resp = m_svc.procOneReq(null, null, sGenReq);
                if (resp == null)
                    m_response = errorResponse(sGenReq, GENHeader.RM_TXN_CODE_MODEM_TIMEOUT, NO_RESPONSE);
                else
                    m_response = resp;
            }
            catch (Exception e)
            {
                m_tlog.error(e);
                m_response = errorResponse(sGenReq, GENHeader.RM_TXN_CODE_TXN_ERROR, "GATEWAY ERROR " + e.GetType().Name);
            }
            return 0;
        }

        /// <summary>
        /// Builds a GEN error response to the request: its header turned into a response with
        /// the given status, then [0]PO and the reason in [2]. There is no [1], so the callers
        /// show [2] instead of looking up an error code.
        /// </summary>
        private string errorResponse(string sGenReq, string status, string reason)
        {
            GENHeader ghdr = new GENHeader(sGenReq, m_tlog);
            ghdr.set_txnType(GENHeader.TXN_TYPE_RESPONSE);
            ghdr.set_responseCode(status);
            return ghdr.ToString() + "[0]" + GENHeader.RM_TXN_CODE_MODEM_COMM_ERROR + "[2]" + reason;
        }
    }
}
