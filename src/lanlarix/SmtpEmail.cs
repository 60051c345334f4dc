/*
 * SMTPEmail builds and sends a single message through System.Net.Mail. Callers either set
 * properties and call Send(), or pass everything to the six-argument Send, which copies the values
 * into the properties first. Both overloads route to SendMail, which validates required fields,
 * splits address lists, adds attachments and sends. The result is a status string rather than an
 * exception. Server, port and sender start from values set in the constructor.
 */
using System;
using System.Net.Mail;
using System.Net;
using System.Collections.Generic;

namespace ValviVex.lanlarix
{
    public class SMTPEmail
    {
        /// <summary>
        /// Attachments stays null by default. When set, each Attachment is added to the outgoing
        /// message as given.
        /// </summary>
        private List<Attachment> m_Attachments;
        private string m_MailTo;
        private string m_MailFrom;
        private string m_MailCC;
        private string m_MailBCC;

        private string m_MailSubject;
        private string m_MailBody;
        private string m_MailServer;
        private int m_MailPort;

        public List<Attachment> Attachments
        {
            get { return m_Attachments; }
            set { m_Attachments = value; }
        }

        public string MailTo
        {
            get { return m_MailTo; }
            set { m_MailTo = value; }
        }

        public string MailFrom
        {
            get { return m_MailFrom; }
            set { m_MailFrom = value; }
        }

        public string MailCC
        {
            get { return m_MailCC; }
            set { m_MailCC = value; }
        }

        public string MailBCC
        {
            get { return m_MailBCC; }
            set { m_MailBCC = value; }
        }

        public string MailSubject
        {
            get { return m_MailSubject; }
            set { m_MailSubject = value; }
        }

        public string MailBody
        {
            get { return m_MailBody; }
            set { m_MailBody = value; }
        }

        public string MailServer
        {
            get { return m_MailServer; }
            set { m_MailServer = value; }
        }

        public int MailPort
        {
            get { return m_MailPort; }
            set { m_MailPort = value; }
        }

        /// <summary>
        /// MailTo, MailSubject and MailBody start null, and SendMail calls Trim on them. Calling
        /// Send() without setting them throws NullReferenceException, which Send catches and
        /// returns as an error string.
        /// </summary>
        public SMTPEmail()
        {
            m_MailServer = "mail.example";
            m_MailPort = 25;
            m_MailFrom = "sender@mail.example";
            m_MailCC = "";
            m_MailBCC = "";
            m_Attachments = null;
        }

        public string Send()
        {
            string sRet;

            try
            {
                sRet = SendMail();
            }
            catch (Exception e)
            {
                // This catch handles exceptions raised outside SendMail's own try block. Examples
                // are a null property during validation, or a malformed MailFrom rejected by the
                // MailAddress constructor.
                sRet = "Error trying to send eMail: " + e.Message;
            }

            return sRet;
        }

        public string Send(string sTo, string sFrom, string sSubject, string sBody, string sCC, string sBCC)
        {
            string sRet;

            try
            {
                MailTo = sTo;
                MailFrom = sFrom;
                MailSubject = sSubject;
                MailBody = sBody;
                // CC and BCC are trimmed in SendMail, so pass "" rather than null when there are
                // none.
                MailCC = sCC;
                MailBCC = sBCC;

                sRet = SendMail();
            }
            catch (Exception e)
            {
                sRet = "Error trying to send eMail: " + e.Message;
            }

            return sRet;
        }

        private string SendMail()
        {
            string sRet;
            string[] tmp;
            char[] separator = { ';', ',' };

            SmtpClient objSMTP;
            MailMessage objMail;
            MailAddress objMailAddress;

            // Fields are checked in the order To, From, Subject, Body. The first blank one returns
            // its message before any SMTP client is used.
            if (MailTo.Trim().Length.Equals(0))
            {
                sRet = "Mail To address must be provided";
                return sRet;
            }

            if (MailFrom.Trim().Length.Equals(0))
            {
                sRet = "Mail From address must be provided";
                return sRet;
            }

            if (MailSubject.Trim().Length.Equals(0))
            {
                sRet = "Mail Subject must be provided";
                return sRet;
            }

            if (MailBody.Trim().Length.Equals(0))
            {
                sRet = "Mail Body must be provided";
                return sRet;
            }
           
            objSMTP = new SmtpClient(MailServer, MailPort);
            objMail = new MailMessage();

            objMailAddress = new MailAddress(MailFrom);

            try
            {
                tmp = MailTo.Split(separator);

                for (int i = 0; i < tmp.Length; i++)
                {
                    objMail.To.Add(tmp[i].Trim());
                }

                // CC and BCC are skipped entirely when blank, whereas To is required by the checks
                // above.
                if (!MailCC.Trim().Equals(""))
                {
                    tmp = MailCC.Split(separator);

                    for (int i = 0; i < tmp.Length; i++)
                    {
                        objMail.CC.Add(tmp[i].Trim());
                    }
                }

                if (!MailBCC.Trim().Equals(""))
                {
                    tmp = MailBCC.Split(separator);

                    for (int i = 0; i < tmp.Length; i++)
                    {
                        objMail.Bcc.Add(tmp[i].Trim());
                    }
                }

                objMail.From = objMailAddress;
                objMail.Subject = MailSubject;
                objMail.Body = MailBody;

                if (Attachments != null && Attachments.Count > 0)
                {
                    foreach (Attachment a in Attachments)
                    {
                        objMail.Attachments.Add(a);
                    }
                }

                objSMTP.Credentials = new NetworkCredential("<SMTP_USER>", "<SMTP_PASSWORD>");

                objSMTP.Send(objMail);
                sRet = "Mail Sent";
            }
            catch (Exception e)
            {
                // Failures inside this block use a different prefix from the one in Send, so the
                // returned text shows which stage failed.
                sRet = "Error occured trying to send mail: " + e.Message;
            }

            return sRet;
        }
    }
}
