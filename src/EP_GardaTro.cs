/*
 * Holds one read-only consent row for display and filtering: customer and account names,
 * reference, type, status, date range, amount, day and payment counts, service description and a
 * numeric consent id. A caller fills an instance either through the properties or by passing a
 * string grid and a row index to EP_Format, which parses that row's fifteen columns into the typed
 * properties. The constructor starts every string at empty, both dates at today and every number
 * at zero, and the guarded string setters keep null out afterwards.
 */
using System;

namespace ValviVex {
  /// <summary>
  /// Summary description for EP_GardaTro - read only consents
  /// </summary>
  /// <remarks>To be used with the GardaTro filtering screen to store info 
  ///          to be manipulated.</remarks>
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class EP_GardaTro {
    private string m_FirstName;
    private string m_LastName;
    private string m_ReferenceID;
    private string m_ConsentType;
    private string m_Status;
    private DateTime m_StartDate;
    private DateTime m_EndDate;
    private float m_TotalAmount;
    private int m_Days;
    private int m_NoPayments;
    private string m_AcctNo;
    private string m_AcctFirstName;
    private string m_AcctLastName;
    private string m_ServiceDesc;
    private int m_ConsentID;

    public string FirstName { get {return m_FirstName;} set { m_FirstName = value;} }
    public string LastName { get {return m_LastName;} set { m_LastName = value;} }
    public string ReferenceID { get {return m_ReferenceID;} 
                              // Null becomes an empty string here and in the other guarded string
                              // setters, so code reading these properties gets "" rather than
                              // null.
                              set {if (value == null)
                                     m_ReferenceID = "";
                                   else
                                     m_ReferenceID = value;
                                  } }
    public string ConsentType { get {return m_ConsentType;} 
                              set {if (value == null)
                                     m_ConsentType = ""; 
                                   else
                                     m_ConsentType = value;
                                  } }
    public string Status { get {return m_Status;} 
                         set {if (value == null)
                                m_Status = "";     
                              else
                                m_Status = value;
                             } }
    public DateTime StartDate { get {return m_StartDate;} 
                              set { m_StartDate = value; } 
                              }
    
    public DateTime EndDate { get {return m_EndDate;} 
                            set { m_EndDate = value; } 
                            }
    
    public float TotalAmount { get {return m_TotalAmount;} set { m_TotalAmount = value;} }
    public int Days { get {return m_Days;} set { m_Days = value;} }
    public int NoPayments { get {return m_NoPayments;} set { m_NoPayments = value;} }
    public string AcctNo { get {return m_AcctNo;} 
                         set {if (value == null)
                                m_AcctNo = "";
                              else
                                m_AcctNo = value; 
                             }}
    public string AcctFirstName { get {return m_AcctFirstName;} 
                                set {if (value == null)
                                       m_AcctFirstName = "";
                                     else
                                       m_AcctFirstName = value; 
                                    } 
                                }
    public string AcctLastName { get {return m_AcctLastName;} 
                               set {if (value == null)
                                      m_AcctLastName = "";
                                    else 
                                      m_AcctLastName = value;
                                   }
                               }
    public string ServiceDesc { get {return m_ServiceDesc;} set { if (value == null)
                                                                    m_ServiceDesc = ""; 
                                                                  else
                                                                    m_ServiceDesc = value;
                                                                 }}
    public int ConsentID { get {return m_ConsentID;} set { m_ConsentID = value;} }

		public EP_GardaTro() {
      m_FirstName = "";
      m_LastName = "";
      m_ReferenceID = "";
      m_ConsentType = "";
      m_Status = "";
      // Both dates default to today's date at midnight rather than DateTime.MinValue.
      m_StartDate = System.DateTime.Today;
      m_EndDate = System.DateTime.Today;
      m_TotalAmount = 0;
      m_Days = 0;
      m_NoPayments = 0;
      m_AcctNo = "";
      m_AcctFirstName = "";
      m_AcctLastName = "";
      m_ServiceDesc = "";
      m_ConsentID = 0;
		}

    /// <summary>
    /// Copies row i of a grid whose columns run in a fixed order: 0 first name, 1 last name, 2
    /// reference, 3 type, 4 status, 5 and 6 start and end dates, 7 amount, 8 days, 9 payments, 10
    /// to 12 account number and names, 13 service, 14 consent id. The grid needs at least 15
    /// columns and i must be a valid row, or indexing throws IndexOutOfRangeException.
    /// </summary>
    public void EP_Format(string[,] ep, int i) {
      // A null consent id column marks an empty row, so the method returns and leaves every
      // property as it was, for example the constructor defaults.
      if (ep[i,14] == null)
        return;
      FirstName = ep[i,0];
      LastName = ep[i,1];
      ReferenceID = ep[i,2];
      ConsentType = ep[i,3];
      Status = ep[i,4];
      // Convert parses with the current culture; a string that is not a date throws
      // FormatException partway through, after columns 0 to 4 have already been copied.
      StartDate = Convert.ToDateTime(ep[i,5]);
      EndDate = Convert.ToDateTime(ep[i,6]);
      TotalAmount = Convert.ToSingle(ep[i,7]);
      Days = Convert.ToInt32(ep[i,8]);
      NoPayments = Convert.ToInt32(ep[i,9]);
      AcctNo = ep[i,10];
      AcctFirstName = ep[i,11];
      AcctLastName = ep[i,12];
      ServiceDesc = ep[i,13];
      // Set last, so a row whose earlier columns fail to convert never has its consent id stored.
      ConsentID = Convert.ToInt32(ep[i,14]);
    }
  }
}
