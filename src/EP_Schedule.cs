/*
 * Holds one payment schedule entry tied to a consent: record and schedule numbers, merchant
 * record, payment number, scheduled and actual payment dates, amount, status and audit fields. The
 * parameterless constructor gives empty strings, zero numbers and today's date. The other two
 * constructors set SchedRecNo and hand the whole object to dbAccess.getSchedule, whose boolean
 * result decides whether the record number is kept.
 */
using System;

namespace ValviVex {
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
  public class EP_Schedule {
    private int m_SchedRecNo;
    private int m_SchedID;
    private int m_ConsentID;
    private int m_MerchRec;
    private int m_PaymentNo;
    private DateTime m_ScheduleDate;
    private DateTime m_PaymentDate;
    private float m_Amount;
    private string m_Status;
    private DateTime m_CreateDate;
    private DateTime m_DateLastChanged;
    private string m_LastChangedBy;

    #region Properties
    public int SchedRecNo { get { return m_SchedRecNo; } set { m_SchedRecNo = value; } }
    public int SchedID { get { return m_SchedID; } set { m_SchedID = value; } }  
    public int ConsentID { get { return m_ConsentID; } set { m_ConsentID = value; } }
    public int MerchRec { get { return m_MerchRec; } set { m_MerchRec = value; } }  
    public int PaymentNo { get { return m_PaymentNo; } set { m_PaymentNo = value; } }  
    public DateTime ScheduleDate { get { return m_ScheduleDate; } set { m_ScheduleDate = value; } }  
    public DateTime PaymentDate { get 
                                  { 
                                    return m_PaymentDate; 
                                  } 
                                  set 
                                  { 
                                    m_PaymentDate = value; 
                                  } 
                                }  
    public float Amount { get { return m_Amount; } set { m_Amount = value; } }  
    /// <summary>
    /// A null status is stored as an empty string, as is a null LastChangedBy below.
    /// </summary>
    public string Status { get { return m_Status; } 
                           set 
                           { 
                             if (value == null) 
                               m_Status = ""; 
                             else
                               m_Status = value; 
                           }
                         }
    public DateTime CreateDate { get { return m_CreateDate; } set { m_CreateDate = value; } }  
    public DateTime DateLastChanged { get { return m_DateLastChanged; } set { m_DateLastChanged = value; } }  
    public string LastChangedBy { get { return m_LastChangedBy; } 
                                  set 
                                  { 
                                    if (value == null) 
                                      m_LastChangedBy = ""; 
                                    else
                                      m_LastChangedBy = value;
                                  }
                                }
    #endregion
    public EP_Schedule() {
      m_SchedRecNo = 0;
      m_SchedID = 0;
      m_ConsentID = 0;
      m_MerchRec = 0;
      m_PaymentNo = 0;
      m_ScheduleDate = System.DateTime.Today;
      m_PaymentDate = System.DateTime.Today;
      m_Amount = 0;
      m_Status = "";
      m_CreateDate = System.DateTime.Today;
      m_DateLastChanged = System.DateTime.Today;
      m_LastChangedBy = "";
    }

    /// <summary>
    /// SchedRecNo must be assigned before getSchedule runs, since getSchedule receives only this
    /// object; when it returns false the number drops to 0, which callers can test to tell a loaded
    /// schedule from a missing one.
    /// </summary>
    public EP_Schedule(int recnoid) {
      m_SchedRecNo = recnoid;
      dbAccess db = new dbAccess();
      if (!db.getSchedule(this))
        m_SchedRecNo = 0;
      db = null;
    }

    /// <summary>
    /// Same lookup through a dbAccess the caller already holds, so several schedules can be loaded
    /// with one instance instead of creating a new one per call.
    /// </summary>
    public EP_Schedule(dbAccess db, int recnoid) {
      m_SchedRecNo = recnoid;
      if (!db.getSchedule(this))
        m_SchedRecNo = 0;
    }
  }
}
