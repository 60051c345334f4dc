/*
 * Builds the text messages of a debit settlement batch: a first and second header, one detail per
 * transaction, and a trailer, each framed by STX and ETX with FS separators. The caller must set
 * the ap_ fields first, since they are inserted as is. createSettleHeader1Msg stores the batch
 * number, transaction count, signed total and sequence number in instance fields, and
 * createSettleHeader2Msg re-sends them with a different transaction code. createSettleDetailMsg
 * overwrites the shared amount and sequence number, so the second header has to be built before
 * any detail if it is to repeat the first header's values. Each builder returns the finished
 * string, and the detail builder returns null when a required field is missing.
 */
using System;
using ValviVex.evnerix.gen;
using ValviVex.evnerix.util;

namespace ValviVex.svc.PT
{
  [System.Runtime.InteropServices.ComVisible(false)]
  public class PTGen2DebitSettle
  {
    ValviVex.tlog.TLog tlog = null;
    ValviVex.lanlarix.Configuration appCfg = null;

    /// <summary>
    /// Set by the caller before any message is built; the headers copy them without padding, so
    /// their lengths must already match the Client(6), MID(15) and TID(8) widths.
    /// </summary>
    public String ap_MerchantNumber = null;
    public String ap_TerminalNumber = null;
    public String ap_ClientNumber = null;
    public String ap_IndustryCode = null;

    public String sTransactionSequenceFlag = null;
    public String c_sTransactionCode = null;
    public String m_sBatchNumberF = null;
    public String m_sNumTxnsF = null;
    public String c_sBatchOffset = null;
    public String c_sFiller2 = null;
    public String sSystemInformation = null;
    /// <summary>
    /// Written unchanged into every detail record.
    /// </summary>
    public String c_sRetrievalReferenceNumber = "00000000";
    internal VString vsTranCode;
    internal VString vsAmount;
    internal VString vsCashBack;
    internal VString vsSurcharge;
    internal VString vsTraceNo;
    /// <summary>
    /// Shared by both headers and the detail builder; whichever ran last decides the sequence
    /// number the next header sends.
    /// </summary>
    VString vsTxnSeqNum = new VString();

    public PTGen2DebitSettle(ValviVex.lanlarix.Configuration appCfg, ValviVex.tlog.TLog tlog)
    {
      this.appCfg = appCfg;
      this.tlog = tlog;

      // Each builder overwrites this code with its own record type.
      c_sTransactionCode = "51";
      c_sBatchOffset = "0";
      c_sFiller2 = "00000000";
      // Sent unchanged as SysInfo in both headers.
      sSystemInformation = "EPSTIPS051506" + AppEnv.verId;
    }//constructor
    #region pt-gen2-settle-header-msg

    public virtual String createSettleHeader1Msg(ValviVex.evnerix.gen.GENHeader ghdr, ValviVex.evnerix.gen.GENRequest greq,
        ValviVex.evnerix.gen.GENRequest greqTrailer, int iNumTxns)
    {
      c_sTransactionCode = "51";

      String sBatchNum = greq.getField(GENReqSettle.FCQ_S_BATCH_NUM);
      // Pads the batch number to the six-character field with '0' on the left, so batch 42 becomes
      // 000042.
      m_sBatchNumberF = PTUtils.fmtRightJustify(sBatchNum, "0", 6);

      // The count comes from the caller, not from either request.
      String sNumTxns = iNumTxns.ToString();
      m_sNumTxnsF = PTUtils.fmtRightJustify(sNumTxns, "0", 6);

      vsAmount = new VString();
      // The batch total is taken from the trailer request's net deposit field.
      vsAmount.s_(greqTrailer.getField(GENReqSettle.FCQ_S_TRLR_BATCH_NET_DEPOSIT));
      tlog.debug(">> header trailer " + greqTrailer + " amount: " + vsAmount._s(), 4);
      PTUtils.fmtGENAmount(vsAmount);
      String sTranCode = greqTrailer.getField(GENReqSettle.FCQ_S_AUTH_TRAN_CODE);
      // Any code other than "CR", including a missing one, leaves the total positive; for "CR" a
      // minus sign is put in front of the already formatted amount.
      if ((sTranCode != null) && sTranCode.Equals("CR"))
      {
        vsAmount.s_("-" + vsAmount._s());
      }

      // A missing sequence number becomes "001"; the value is stored for the second header and the
      // details.
      vsTxnSeqNum.s_(greq.getField(GENReqSettle.FCQ_S_SEQ_NUM));
      if (vsTxnSeqNum.NOE)
      {
        vsTxnSeqNum.s_("001");
      }

      // Fields are joined with no separator except FS, so each fixed-width field relies on its
      // input already having the right length.
      VString vs = new VString();
      vs.add('\u0002');//STX(x02)
      vs.add("K.");//InitID(2)
      vs.add("A02000");//Function(6)
      vs.add(ap_ClientNumber);//Client(6)
      vs.add(ap_MerchantNumber);//MID(15)
      vs.add(ap_TerminalNumber);//TID(8)
      vs.add("1");//Entry Device Indicator(1)
      vs.add("000");//Purch Attrib(3)
      vs.add(vsTxnSeqNum);//TranSeqNum(3)

      vs.add("F");//TxnSeqFlag(1)
      vs.add(c_sTransactionCode);//TranCode(2)
      vs.add(m_sBatchNumberF);//Batch Num(6)
      vs.add("000");//Rel Batch Offset(3)
      vs.add(c_sBatchOffset);//Rel Batch (1)
      vs.add(m_sNumTxnsF);//Num of Txns(6)
      vs.add(vsAmount);//BatchHashTotal(10)

      vs.add('\u001C');//FS(x1c)
      vs.add(sSystemInformation);//SysInfo(32)
      vs.add('\u001C');//FS(x1c)
      vs.add(c_sFiller2);//Filler 2(8)
      vs.add('\u0003');//ETX(x03)

      tlog.debug(">> [S] CM->TP (header 1) " + greq, 3);
      tlog.debug(">> [S] TP->AU (header 1) " + vs._sd(), 3);
      return vs._s();
    }


    /// <summary>
    /// Takes no input and repeats the values stored by createSettleHeader1Msg, changing only the
    /// transaction code to 54; calling it first would send null or stale fields.
    /// </summary>
    public virtual String createSettleHeader2Msg()
    {
      c_sTransactionCode = "54";

      VString vs = new VString();
      vs.add('\u0002');//STX(x02)
      vs.add("K.");//InitID(2)
      vs.add("A02000");//Function(6)
      vs.add(ap_ClientNumber);//Client(6)
      vs.add(ap_MerchantNumber);//MID(15)
      vs.add(ap_TerminalNumber);//TID(8)
      vs.add("1");//Entry Device Indicator(1)
      vs.add("000");//Purch Attrib(3)
      vs.add(vsTxnSeqNum);//TranSeqNum(3)
      vs.add("F");//TxnSeqFlag(1)
      vs.add(c_sTransactionCode);//TranCode(2)
      vs.add(m_sBatchNumberF);//Batch Num(6)
      vs.add("000");//Rel Batch Offset(3)
      vs.add(c_sBatchOffset);//Rel Batch (1)
      vs.add(m_sNumTxnsF);//Num of Txns(6)
      vs.add(vsAmount);//BatchHashTotal(10)

      vs.add('\u001C');//FS(x1c)
      vs.add(sSystemInformation);//SysInfo(32)
      vs.add('\u001C');//FS(x1c)
      vs.add(c_sFiller2);//Filler 2(8)
      vs.add('\u0003');//ETX(x03)
      tlog.debug(">> [S] TP->AU (header 2) " + vs._sd(), 3);
      return vs._s();
    }//createSettleHeader2Msg

    #endregion pt-gen2-settle-header-msg

    #region gen2-settle-detail-msg

    /// <summary>
    /// Checks required fields in a fixed order and returns null after logging the first one
    /// missing, before any message is built.
    /// </summary>
    public virtual String createSettleDetailMsg(ValviVex.evnerix.gen.GENHeader ghdr, ValviVex.evnerix.gen.GENRequest greq)
    {
      String cmdName = "createSettleDetailMsg";
      vsTranCode = new VString();
      vsTranCode.s_(greq.getField(GENReqSettle.FCQ_S_PT_TXN_CODE));
      if (vsTranCode.NOE) vsTranCode.s_("21");

      String sCardholderIdCode = "A";
      VString vsAccountDataSrc = new VString();
      vsAccountDataSrc.s_(greq.getField(GENReqSettle.FCQ_S_ACCOUNT_DATA_SRC));
      // A missing account data source and the value "0" are both replaced by "03".
      if (vsAccountDataSrc.NOE || vsAccountDataSrc._s().Equals("0"))
      {
        vsAccountDataSrc.s_("03");
      }
      tlog.debug("[S] " + cmdName + ": Getting Card Holder Account Number.", 4);
      VString vsPAN = new VString();
      // Utils.ckSetVar fills vsPAN from the request, and a false result is treated as a missing
      // account number.
      if (!Utils.ckSetVar(greq, vsPAN, tlog, GENReqSettle.FCQ_S_ACCOUNT_NUM, "Account Number"))
      {
        tlog.error("[" + PTTxnId.get() + "] Error: Account Number is required");
        return null;
      }

      tlog.debug("[S] " + cmdName + ": Getting card expiration date.", 4);
      VString vsExpirationDate = new VString();
      if (!Utils.ckSetVar(greq, vsExpirationDate, tlog, GENReqSettle.FCQ_S_EXPIRATION_DATE, "Expiration date"))
      {
        tlog.error("[" + PTTxnId.get() + "] Error: Expiration date is required");
        return null;
      }

      tlog.debug("[S] " + cmdName + ": Getting transaction amount.", 4);
      vsAmount = new VString();
      if (!Utils.ckSetVar(greq, vsAmount, tlog, GENReqSettle.FCQ_S_SETTLE_AMT, "Amount"))
      {
        tlog.error("[" + PTTxnId.get() + "] Error: Amount is required");
        return null;
      }
      PTUtils.fmtGENAmount(vsAmount);
      // Removes every minus sign after formatting, so a negative input settles as its absolute
      // amount.
      vsAmount.s_(vsAmount._s().Replace("-", ""));

      VString vsTraceNo = new VString(greq.getField(GENReqSettle.FCQ_S_TRACE_NO));
      if (!Utils.ckSetVar(greq, vsTraceNo, tlog, GENReqSettle.FCQ_S_TRACE_NO, "Trace Number"))
      {
        tlog.error("[" + PTTxnId.get() + "] Error: Trace Number is required");
        return null;
      }

      // The cash-back value is not checked for presence; the same check applies when tran code is
      // "22".
      VString vsCashBack = new VString(greq.getField(GENReqSettle.FCQ_S_CASH_BACK));
      if (!vsCashBack.NOE)
      {
        // The parsed value is discarded; float.Parse throws on non-numeric text, so a malformed
        // cash-back fails with an exception instead of returning null.
        float.Parse(vsCashBack._s());
      }

      tlog.debug("[S] " + cmdName + ": Getting local txn date.", 4);
      VString vsTransactionDate = new VString(greq.getField(GENReqSettle.FCQ_S_LOCAL_TRAN_DATE));
      if (vsTransactionDate.NOE)
      {
        tlog.error("[" + PTTxnId.get() + "] Error: local txn date is required");
        return null;
      }

      tlog.debug("[S] " + cmdName + ": Getting local txn time.", 4);
      VString vsTransactionTime = new VString(greq.getField(GENReqSettle.FCQ_S_LOCAL_TRAN_TIME));
      if (vsTransactionTime.NOE)
      {
        tlog.error("[" + PTTxnId.get() + "] Error: local txn time is required");
        return null;
      }

      tlog.debug("[S] " + cmdName + ": Getting auth code.", 4);
      // Auth code, network id and auth source are read without validation and placed in the record
      // as they come.
      VString vsAuthCode = new VString(greq.getField(GENReqSettle.FCQ_S_AUTH_CODE));

      tlog.debug("[S] " + cmdName + ": Getting card type.", 4);
      VString vsCardType = new VString(greq.getField(GENReqSettle.FCQ_S_CARD_TYPE));
      if (vsCardType.NOE)
      {
        tlog.error("[" + PTTxnId.get() + "] Error: Card type is required");
        return null;
      }

      tlog.debug("[S] " + cmdName + ": Getting network id.", 4);
      VString vsNetworkIdentifier = new VString(greq.getField(GENReqSettle.FCQ_S_NETWORK_ID));

      tlog.debug("[S] " + cmdName + ": Getting auth source.", 4);
      String sAuthSrcCode = greq.getField(GENReqSettle.FCQ_S_AUTH_SRC_CODE);

      // Overwrites the shared sequence number, so a header built after this would carry the
      // detail's number.
      vsTxnSeqNum.s_(greq.getField(GENReqSettle.FCQ_S_SEQ_NUM));
      if (vsTxnSeqNum.NOE)
      {
        vsTxnSeqNum.s_("001");
      }

      VString vsSurcharge = new VString();
      vsSurcharge.s_(greq.getField(GENReqSettle.FCQ_S_SURCHARGE));

      VString vs = new VString();
      vs.add('\u0002');		//STX
      vs.add("000");
      vs.add(vsTxnSeqNum);	//Sequence Number
      vs.add("F");
      vs.add(c_sRetrievalReferenceNumber);
      vs.add(vsTranCode);	//Tran Code
      vs.add(sCardholderIdCode);
      vs.add(vsAccountDataSrc);
      vs.add(vsPAN);		//PAN
      vs.add('\u001C');		//Field Seperator
      vs.add(vsExpirationDate);	//Experation date
      vs.add(vsAmount);		//Amount
      vs.add('\u001C');		//Field Seperator
      vs.add(vsTraceNo);		//Trace Number
      vs.add('\u001C');		//Field Seperator
      vs.add('\u001C');		//Field Seperator
      // Only transaction code "22" writes the cash-back amount; with the default "21" the two
      // separators around it enclose an empty field.
      if (vsTranCode._s().Equals("22")) vs.add(vsCashBack);		//Cashback
      vs.add('\u001C');		//Field Seperator
      vs.add(vsTransactionDate);
      vs.add(vsTransactionTime); //Time
      vs.add(vsAuthCode);
      vs.add(vsCardType);
      vs.add(vsNetworkIdentifier);
      vs.add(sAuthSrcCode);
      // Surcharge is written only when present; otherwise the card type block is followed directly
      // by the trailing separators.
      if (!vsSurcharge.NOE) vs.add(vsSurcharge);
      // Seven empty FS-delimited fields, then RS and ETX, close the record.
      vs.add('\u001C');
      vs.add('\u001C');
      vs.add('\u001C');
      vs.add('\u001C');
      vs.add('\u001C');
      vs.add('\u001C');
      vs.add('\u001C');//FS(x1c)
      vs.add('\u001E');//RS(x1e)
      vs.add('\u0003');//ETX

      String s = null;
      // Only the logged copies are masked; the returned message still holds the full account
      // number.
      s = MsgUtil.maskCardNumInStr(greq.ToString(), vsPAN._s());
      tlog.debug(">> [S] CM->TP (detail) " + s, 3);
      s = MsgUtil.maskCardNumInStr(vs._sd(), vsPAN._s());
      tlog.debug(">> [S] TP->AU (detail) " + s, 3);
      return vs._s();
    }//createSettleDetailMsg

    #endregion gen2-settle-detail-msg

    #region gen2-settle-trailer-msg

    /// <summary>
    /// The trailer has fixed content apart from transaction code 55; greqTrailer is only written to
    /// the log.
    /// </summary>
    public virtual String createSettleTrailerMsg(ValviVex.evnerix.gen.GENRequest greqTrailer)
    {
      c_sTransactionCode = "55";

      VString vs = new VString();
      vs.add('\u0002');//STX(x02)
      vs.add("000");//Sequence Number
      vs.add("000");//Tran Code Sequence Number
      vs.add("F");//Tran Code Record Pos
      vs.add("00000000");//Retrieval Ref Number
      vs.add(c_sTransactionCode);//Tran Code
      vs.add('\u0003');//ETX
      tlog.debug(">> [S] CM->TP (trailer) " + greqTrailer, 3);
      tlog.debug(">> [S] TP->AU (trailer) " + vs._sd(), 3);

      return vs._s();
    }//createSettleTrailerMsg

    #endregion gen2-settle-trailer-msg

  }//PTGen2DebitSettle
}
