/*
 * Records one settlement outcome: a record number, batch number, amount, date, status and
 * response. An instance can be built empty or as a field-by-field copy of another instance.
 */
using System;

namespace ValviVex
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class SettleHistory
	{
		/// <summary>
		/// Leaves every field at its language default, so the three strings read null and the date
		/// reads DateTime.MinValue until they are set.
		/// </summary>
		public SettleHistory()
		{
		}

		/// <summary>
		/// Copies straight into the fields and bypasses the setters, so a null string in sh stays
		/// null here. A null sh throws NullReferenceException on the first read.
		/// </summary>
		public SettleHistory(SettleHistory sh)
		{
			m_REC_NO = sh.REC_NO;
			m_BATCH_NO = sh.BATCH_NO;
			m_SETTLEMENT_AMOUNT = sh.SETTLEMENT_AMOUNT;
			m_SETTLEMENT_DATE = sh.m_SETTLEMENT_DATE;
			m_SETTLEMENT_STATUS = sh.SETTLEMENT_STATUS;
			m_SETTLEMENT_RESP = sh.SETTLEMENT_RESP;
		}

		private int m_REC_NO;
		public int REC_NO
		{
			get { return m_REC_NO; }
			set { m_REC_NO = value; }
		}

		private string m_BATCH_NO;
		public string BATCH_NO
		{
			get { return m_BATCH_NO; }
			set { if(value == null) m_BATCH_NO = ""; else { m_BATCH_NO= value; }}
		}

		private string m_SETTLEMENT_RESP;
		public string SETTLEMENT_RESP
		{
			get { return m_SETTLEMENT_RESP; }
			set { if(value == null) m_SETTLEMENT_RESP = ""; else { m_SETTLEMENT_RESP= value; }}
		}

		private DateTime m_SETTLEMENT_DATE;
		public DateTime SETTLEMENT_DATE
		{
			get { return m_SETTLEMENT_DATE; }
			set { m_SETTLEMENT_DATE= value; }
		}

		private string m_SETTLEMENT_STATUS;
		public string SETTLEMENT_STATUS
		{
			get { return m_SETTLEMENT_STATUS; }
			set { if(value == null) m_SETTLEMENT_STATUS = ""; else { m_SETTLEMENT_STATUS= value; }}
		}

		private double m_SETTLEMENT_AMOUNT;
		public double SETTLEMENT_AMOUNT
		{
			get { return m_SETTLEMENT_AMOUNT; }
			set { m_SETTLEMENT_AMOUNT= value; }
		}
	}
}
