/*
 * Decodes a fixed-layout settlement response, given as signed bytes, into a few values and
 * re-emits them as a GEN2 response string. The constructor reads every field in order through
 * MsgUtil and keeps the action code, approval code, response text and batch net amount. It logs
 * each step through the TLog passed in. ToString builds a GENResponse from the stored header,
 * setting a response code derived from the action byte, a batch type, a fixed record count, the
 * net amount and the response text. A parse failure is only logged, so ToString can still run with
 * fields left null.
 */
using System;
using System.IO;
using ValviVex.evnerix.gen;
using ValviVex.evnerix.util;
using ValviVex.tlog;

namespace ValviVex.svc.PT
{
	[System.Runtime.InteropServices.ComVisible(false)] 
	public class PTSettle2Gen
	{
		// 
		//Internal structures
		//
		private GENHeader     ghdr         = null; 
		private GENRequest    greq         = null;

		/// <summary>
		/// Stays 0 if reading stops before the action byte; ToString reads it again to choose the
		/// batch type.
		/// </summary>
		private sbyte     m_bActionCode    = 0x00;
		private string    m_sApprovalCode  = null;
		private string    m_sRespCode	   = null;
		private string    m_sRespText	   = null;
			
		private string    m_sBatchNetDeposit		= null;
		private TLog      tlog			  = null;


		/// <summary>
		/// The layout is 102 bytes, and each field is consumed even when discarded so that later
		/// offsets stay aligned; the net amount sits at zero-based bytes 90 to 99.
		/// </summary>
		public PTSettle2Gen(sbyte[] settleMsg, GENHeader ghdr, GENRequest greq, TLog tlog)
		{

			// Converts the signed bytes to a byte array and wraps it so MsgUtil can read it in
			// sequence.
			MemoryStream  istream = new MemoryStream(SupportClass.ToByteArray(settleMsg));
			MsgUtil		  msgutil = new MsgUtil(tlog);
		
			// inherit information
			this.ghdr  = ghdr;
			this.greq  = greq;
			this.tlog  = tlog;

			try
			{
				
				tlog.debug(">> (PT) -- Response message --");
				tlog.debug("- 1 STX Pic X (1) v 02h", 4);
				msgutil.readByte(istream);
                
				//	Response codes are
				//  "A" Approved
				//  "C" Request Contents Data (Batch Settlement)
				//  "D" Download
				//  "E" Request New Encryption Key
				//  "F" New Encryption Key Included
				//  "H" Wrong Host ID
				//  "P" Correct Settlement value Incorrect.
				//  "Q" Auth Amount Incorrect

				tlog.debug("- 2 Action Code Pic X (1) v ", 4);
				m_bActionCode = msgutil.readByte(istream);
				// Any action byte other than 'A', including 'E', becomes "PO".
				if (m_bActionCode == 'A')
					m_sRespCode = "00";  // Approved Code
				else
					m_sRespCode = "PO";  // Sundry Error
				
				// Now get the rest of the response code data
				tlog.debug("- 3 Address Verification Response Code Pic X (1) v", 4);
				msgutil.readByte(istream);         

				tlog.debug("- 4 Auth/Error Code Pic X (6) v Authorization Code.", 4);
				m_sApprovalCode = msgutil.readString(istream,6);            

				tlog.debug("- 5 Batch Number Pic 9 (6) v ", 3);
				msgutil.readString(istream,6);         

				tlog.debug("- 6 Retrieval Reference Number Pic 9 (8) v 00000000", 4);
				msgutil.readString(istream,8);        

				tlog.debug("-- 7 Sequence Number Pic 9(6) v", 4);
				msgutil.readString(istream,6);       

               tlog.debug("-- 8 Response Message Pic X(32) v", 4);
               m_sRespText = (msgutil.readString(istream, 32));
            
				tlog.debug("-- 9 FS Pic X(1) v 1Ch", 3);
				// 0x1C is the ASCII field separator; the 0x03 checked later is ETX.
				msgutil.checkByte(istream,0x1C);         
            
				tlog.debug("-- 10 Download Flag Pic X(1) v", 4);
				msgutil.readByte(istream);        
            
				tlog.debug("-- 11 Multi Message Flag Pic X(1) v", 4);
				msgutil.readByte(istream);         
            
				tlog.debug("-- 12 Batch Open Date/Time Pic 9(10) v", 4);
				msgutil.readString(istream,10);        
           
				tlog.debug("-- 13 Batch Close Date/Time Pic 9(10) v", 4);
				msgutil.readString(istream,10);        
            
				tlog.debug("-- 14 Batch Transaction Count Pic 9(6) v", 4);
				msgutil.readString(istream,6);        
	


				// The ten characters are kept as text and passed to ToString without conversion.
				tlog.debug("-- 15 Batch Net Amount Pic X(10) v", 4);
			//----------------------------------------------------------
			//  Batch net settlement amount
			//------------------------------------------------------------
				m_sBatchNetDeposit = msgutil.readString(istream,10);        

				tlog.debug("-- 16 ETX Pic X(1) v 03h", 4);
				msgutil.checkByte(istream,0x03);         

				tlog.debug("-- 17 LRC Pic X(1) v Calculated XOR '00-FF'", 4);
				msgutil.readByte(istream);       
		

			}
			catch (EndOfStreamException)
			{     
				// A message shorter than the layout ends here; fields read so far are kept and the
				// rest stay null.
				tlog.debug(">> EOF", 4);
			}
			catch (Exception)
			{
				// Any other failure is only logged, so the object is still built with whatever was
				// read before it.
				tlog.error(">> Error extracting response data");
			}
		}

		//------------------------------------------------------------
		// Format as a GEN2 response
		//------------------------------------------------------------
		public override string ToString()
		{
            // The local greq shadows the request field and holds the outgoing response.
            GENResponse greq = new GENResponse(ghdr);
			
            string sBatchType = "GB";
            // 'E' selects "RB"; every other action byte gives "GB".
            if (m_bActionCode == 'E')
            {
                sBatchType = "RB";
            }

			// The record count sent is always 2.
			int inBatchCount = 2;

			greq.ghdr.set_txnType('1');
			greq.setField("0", m_sRespCode);
			greq.setField(GENResponse.FCR_S_BATCH_REC_COUNT , inBatchCount.ToString());
			greq.setField(GENResponse.FCR_S_BATCH_NET_DEPOSIT , m_sBatchNetDeposit);
			greq.setField("54", sBatchType);
            greq.setField("55", m_sRespText);
			return greq.ToString();

		}
	}
}
