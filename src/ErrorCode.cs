/*
 * Describes one error code with its message, explanation and whether the code calls for
 * authorization; the string setters store null or whitespace-only values as empty strings.
 */
using System;

namespace ValviVex {
	public class ErrorCode {
    private string m_Error_Code;
    private string m_Message;
    private string m_Explanation;
    private Boolean m_CallForAuth;

    #region Properties
    public string Error_Code {
      get {
        return m_Error_Code;
      }
      set {
        if ((value == null) || (value.Trim().Equals("")))
          m_Error_Code = "";
        else
          m_Error_Code = value;
      }
    }

    public string Message {
      get {
        return m_Message;
      }
      set {
        if ((value == null) || (value.Trim().Equals("")))
          m_Message = "";
        else
          m_Message = value;
      }
    }

    public string Explanation {
      get {
        return m_Explanation;
      }
      set {
        if ((value == null) || (value.Trim().Equals("")))
          m_Explanation = "";
        else
          m_Explanation = value;
      }
    }

    public Boolean CallForAuth {
      get {
        return m_CallForAuth;
      }
      set {
        m_CallForAuth = value;
      }
    }
    #endregion

    public ErrorCode() {
    }

    /// <summary>
    /// Fields are set directly before db.getErrorInfo receives this object, so message and
    /// explanation start empty; afterwards CallForAuth is true only when the code exactly equals
    /// one of the five listed strings, so "201 " would not match.
    /// </summary>
    public ErrorCode(string code, dbAccess db) {
      m_Error_Code = code;
      m_Message = "";
      m_Explanation = "";
      db.getErrorInfo(this);
      if (m_Error_Code.Equals("201") || m_Error_Code.Equals("202") || 
          m_Error_Code.Equals("203") || m_Error_Code.Equals("214") ||
          m_Error_Code.Equals("602"))
        m_CallForAuth = true;
      else
        m_CallForAuth = false;
    }
	}
}
