using System;
using System.Data;
using System.Data.SqlClient;

namespace ValviVex {

	internal class dbSqlLayer {

    ///<summary>Constructor for the dbSqlLayer class.
    ///</summary>
    public dbSqlLayer() { }

    ///<summary>Returns whether or not a specific row is detected in the database
    ///passed in.  Note that cnn can be either the full connection string or the
    ///local (full) path to the .mdb file.  
    ///Note that the two routines return different things based on what the query
    ///should return.  This is essential to the proper handling of the stored
    ///procedures. 
    ///</summary>
    ///<param name="mysql">Query to execute (must return row(s)).
    ///</param>
    ///<param name="cnn">Either the full connection string or the path to a local 
    ///Microsoft Access mdb file.
    ///</param>
    ///<returns>Whether or not the record exists.
    ///</returns>
    internal bool isRecord(string mysql, string cnn) {
      // True only when the query returns at least one row. A SqlException also gives false, so a
      // failed query and an empty result look the same, and other exceptions propagate.
      bool found;
      string myconn = cnn;
      SqlConnection myConnection = new SqlConnection(myconn);
      SqlCommand myCommand = new SqlCommand(mysql,myConnection);
      SqlDataReader myReader = null;
      try {
        if (myConnection.State != ConnectionState.Closed)
          myConnection.Close();
        myConnection.Open();
        myReader = myCommand.ExecuteReader();
        found = myReader.HasRows;
      } 
      catch (SqlException) {
        found = false;
      }
      // Reached on both the success and the SqlException path, so the connection is closed before
      // returning.
      if (myConnection.State != ConnectionState.Closed)
          myConnection.Close();
      myConnection = null;
      myCommand = null;
      myReader = null;
      return found;
    }

    ///<summary>Returns the next number to be used for the given table on
    ///the given field.  NOTE: the field must be an identity field type to 
    ///get convert the value correctly.  Also note that cnn can be either
    ///the full connection string or the local (full) path to the .mdb
    ///file.
    ///</summary>
    ///<param name="tbl">Database table on which to do search
    ///</param>
    ///<param name="fld">Database field on which to search (must be identity
    ///type field in the database table).
    ///</param>
    ///<param name="cnn">Either the full connection string or the path to a local 
    ///Microsoft Access mdb file.
    ///</param>
    ///<returns>Next number to use for that table and field.
    ///</returns>
    internal int getNextNo(string tbl, string fld, string cnn) {
      // Returns MAX(fld) + 1, so a highest value of 41 gives 42. An empty table gives MAX = NULL,
      // the conversion fails and the result is 1. A result of 0 means the query failed, which
      // callers can tell apart from any valid number. tbl and fld are written into the SQL text as
      // given.
      int next = 0;
      // formulate the sql statement to execute
      string mysql = "SELECT MAX(" + fld + ") FROM " + tbl;
      //  Create and Open a Connection
      string myconn = cnn;
      SqlConnection myConnection = new SqlConnection(myconn);
      // create a command and bind it to the connection
      SqlCommand myCommand = new SqlCommand(mysql,myConnection);
      // create a DataReader
      SqlDataReader myReader = null;
      try {
        if (myConnection.State != ConnectionState.Closed)
          myConnection.Close();
        myConnection.Open();
        // fill the DataReader
        myReader = myCommand.ExecuteReader();
        if (myReader.HasRows) {
          // read all of the data into the respective variables
          while (myReader.Read()) {
              // can't convert when max fld is null (otherwise first time is 0)
              try {next = Convert.ToInt32(myReader.GetValue(0)) + 1;}
              catch {next = 1;}
          }
        }
        else {
          // if no rows, type is probably not identity, so just return 0
          next = 0;
        }
        myReader.Close();
      }
      catch (SqlException) {
        next = 0;
      }
      if (myConnection.State != ConnectionState.Closed)
        myConnection.Close();
      myConnection = null;
      myCommand = null;
      myReader = null;
      return next;
    }

    ///<summary>Returns the date value resulting from the passed query.  NOTE:
    ///the query can only return a single date value.  Also, be certain that
    ///the value returned by the query is a legitimate date before calling this
    ///routine.  
    ///</summary>
    ///<param name="mysql">Query to execute which returns a single date value
    ///(i.e. SELECT DAY(Active) FROM Crops WHERE ID = 1).
    ///</param>
    ///<param name="cnn">Either the full connection string or the path to a local 
    ///Microsoft Access mdb file.
    ///</param>
    ///<returns>The date value which is the result of the query.
    ///</returns>
    internal DateTime getDateValue(string mysql, string cnn) {
      // Starts at today, which is also returned for no rows, a NULL or non-date value, or a
      // SqlException. A caller cannot tell these from a real value of today. If several rows come
      // back, the last one wins.
      DateTime result = System.DateTime.Today;
      //  Create and Open a Connection
      string myconn = cnn;
      SqlConnection myConnection = new SqlConnection(myconn);
      // create a command and bind it to the connection
      SqlCommand myCommand = new SqlCommand(mysql,myConnection);
      // create a DataReader
      SqlDataReader myReader = null;
      try {
        if (myConnection.State != ConnectionState.Closed)
          myConnection.Close();
        myConnection.Open();
        // fill the DataReader
        myReader = myCommand.ExecuteReader();
        if (myReader.HasRows) {
          // read all of the data into the respective variables
          while (myReader.Read()) {
              // can't convert when max fld is null 
              try {result = myReader.GetDateTime(0);}
              catch {result = System.DateTime.Today;}
          }
        }
        myReader.Close();
      }
      catch (SqlException) {
        result = System.DateTime.Today;
      }
      if (myConnection.State != ConnectionState.Closed)
        myConnection.Close();
      myConnection = null;
      myCommand = null;
      myReader = null;
      return result;
    }

    ///<summary>Returns a dataset based on the passed query and connection 
    ///string.  The data set is created off of the passed data set ds.
    ///</summary>
	  ///<param name="mysql">Query to execute which will return the data set.
    ///</param>
    ///<param name="ds">Passed data set off which to create query.
    ///</param>
    ///<param name="cnn">Either the full connection string or the path to a local 
    ///Microsoft Access mdb file.
    ///</param>
    ///<returns>Number of rows affected by the query (number found).
    ///</returns>
    internal int getDataSet(string mysql, DataSet ds, string cnn) {
      // Fill adds the result to ds and returns the number of rows loaded. A SqlException returns
      // 0, the same as an empty result.
      int rows;
      // Create and Open a Connection
      string myconn = cnn;
      SqlConnection myConnection = new SqlConnection(myconn);
      SqlCommand myCommand;
      SqlDataAdapter myAdapter;
      try {
        if (myConnection.State != ConnectionState.Closed)
          myConnection.Close();
        myConnection.Open();
        //  create a command and bind it to the connection
        myCommand = new SqlCommand(mysql,myConnection);
        myAdapter = new SqlDataAdapter(myCommand);
        rows = myAdapter.Fill(ds);
      }
      catch (SqlException) {
        rows = 0;
      }
      if (myConnection.State != ConnectionState.Closed)
        myConnection.Close();
      myConnection = null;
      myCommand = null;
      myAdapter = null;
      return rows;
    }

    ///<summary>Returns the string value resulting from the updating query being
    ///passed in.  NOTE: the string returned from the update either begins with
    ///"OK" (to indicate no error) or it begins with "ERROR" and then contains the
    ///error message.
	  ///</summary>
    ///<param name="upsql">Updating (i.e. INSERT, UPDATE, DELETE) query to execute.
    ///</param>
    ///<param name="cnn">Either the full connection string or the path to a local 
    ///Microsoft Access mdb file.
    ///</param>
    ///<returns>Result of the updating query ("OK" or "ERROR: <msg>").
    ///</returns>
    internal string recordChange(string updsql, string conn) {
      // Returns "OK" or "ERROR: Unable to make record change " followed by the server message. The
      // affected row count is discarded, so an UPDATE matching no rows still gives "OK".
      SqlConnection myConnection = new SqlConnection();
      SqlCommand myCommand;
      string result;
      string myconn = conn;
      int rows;
      try {
        // myConnection was created above and is not null, so Connect opens this same object.
        Connect(myConnection, myconn);
        myCommand = new SqlCommand(updsql, myConnection);
        rows = myCommand.ExecuteNonQuery();
        result = "OK";
        Disconnect(myConnection);
      }
      catch (SqlException e) {
        result = "ERROR: Unable to make record change " + e.Message;
        Disconnect(myConnection);
      }
      myCommand = null;
      myConnection = null;
      return result;
    }
    
    ///<summary>Connects to the database using connection string passed in.  
    ///If the passed connection has not been initialized (i.e. is null), then 
    ///this routine initializes it using the passed connection string.  
    ///NOTE: this function opes the connection for the calling 
    ///routine, and it leaves the connection open upon return.
    ///</summary>
    ///<param name="cnn">The passed connection (may be null).
    ///</param>
    ///<param name="cnnstr">The connection string which can be passed in, or 
    ///if conn is null may be used in the routine itself.
    ///</param>
    private void Connect(SqlConnection cnn, string cnnstr) {
      // Private here, unlike the ODBC version. Callers in this class always pass a non-null
      // connection.
      if (cnn == null)
        cnn = new SqlConnection(cnnstr);
      if (cnn.State != ConnectionState.Closed)
        cnn.Close();
      // The string is assigned only after the close above, because changing it on an open
      // connection throws InvalidOperationException.
      cnn.ConnectionString = cnnstr;
      cnn.Open();
    }

    ///<summary>Disconnects from the database using connection passed in.  
    ///</summary>
    ///<param name="cnn">The connection on which to close the connection.
    ///</param>
    private void Disconnect(SqlConnection cnn) {
      if (cnn.State != ConnectionState.Closed)
        cnn.Close();
    }

    ///<summary>Runs a stored procedure where all of the input information is 
    ///contained in each returned row (no parameters passed in).  Note, the 
    ///stored procedures cannot modify table structure - only delete table 
    ///information.  Therefore, if inserts and updates are to be done by 
    ///the stored procedure, they must be performed using tables already
    ///in existence in the database
    ///</summary> 
    ///<param name="proc">Stored procedure to run.
    ///</param>
    ///<param name="connstr">Connection string to run the stored procedure
    ///on (e.g. database on which to run the procedure).
    ///</param>
    ///<returns>The result of the stored procedure being run - if there are
    ///any errors, then the result of this routine is the corresponding 
    ///error message.  If all is well, result = "OK"
    ///</returns>
    internal string runProc(string proc, string connstr) {
      // Unlike recordChange, a failure returns the bare server message without an "ERROR" prefix,
      // so callers should test for exactly "OK".
      SqlConnection myConnection = new SqlConnection();
      SqlCommand myCommand;
      int rows;
      string result;
      try {
        string myconn = connstr;
        Connect(myConnection, myconn);
        myCommand = new SqlCommand(proc, myConnection);
        myCommand.CommandType = CommandType.StoredProcedure;
        rows = myCommand.ExecuteNonQuery();
        result = "OK";
      }
      catch (SqlException e) {
        result = e.Message;
      }
      // Runs after both the success and the SqlException path.
      Disconnect(myConnection);
      return result;
    }

    /// <summary>
    /// Returns an open reader over conn, or null on SqlException. The caller owns both and must
    /// close the reader and the connection. conn must be closed on entry, since its string is
    /// replaced before the state check.
    /// </summary>
    internal SqlDataReader readData(string mysql, SqlConnection conn,
                                    string connstr) {
      SqlDataReader dr;
      try {
        conn.ConnectionString = connstr;
        if (conn.State != ConnectionState.Closed)
          conn.Close();
        conn.Open();
        SqlCommand cmd = new SqlCommand(mysql, conn);
        dr = cmd.ExecuteReader();
      }
      catch (SqlException) {
        dr = null;
      }
      return dr;
    }

    /// <summary>
    /// Runs mysql as given and returns the first column of the first row as text. No rows, a NULL
    /// cell or a SqlException all give an empty string.
    /// </summary>
    internal string getSettingValue(string tbl, string param, 
                                    string connstr, string mysql) {
      string result = "";
      string myconn = connstr;
      SqlConnection myConnection = new SqlConnection(myconn);
      SqlCommand myCommand = new SqlCommand(mysql,myConnection);
      SqlDataReader myReader = null;
      try {
        if (myConnection.State != ConnectionState.Closed)
          myConnection.Close();
        myConnection.Open();
        myReader = myCommand.ExecuteReader();
        if (myReader.HasRows) {
          myReader.Read();
          result = myReader.GetValue(0).ToString();
        }
      }
      catch (SqlException) {
        result = "";
      }
      if (myConnection.State != ConnectionState.Closed)
        myConnection.Close();
      myConnection = null;
      myCommand = null;
      myReader = null;
      return result;
    }

    internal int getIntValue(string tbl, string fld, 
                             string param, string val,
                             string cnn) {
      // Single quotes are doubled so the value stays inside the SQL literal, so it's becomes
      // 'it''s', and null becomes ''. tbl, fld and param are inserted unquoted.
      string safeVal = (val == null) ? "" : val.Replace("'", "''");
      string mysql = "SELECT " + fld + " FROM " + tbl + 
                     " WHERE " + param + " = '" + safeVal + "'"; 
      return getIntValue(mysql, cnn);
    }
  
    internal int getIntValue(string mysql, string cnn) {
      // Returns the first column of the last row read as an int. No rows, NULL, non-numeric text
      // or a SqlException all give 0, so 0 is ambiguous.
      int myVal = 0;
      string myconn = cnn;
      SqlConnection myConnection = new SqlConnection(myconn);
      SqlCommand myCommand = new SqlCommand(mysql,myConnection);
      SqlDataReader myReader = null;
      try {
        if (myConnection.State != ConnectionState.Closed)
          myConnection.Close();
        myConnection.Open();
        myReader = myCommand.ExecuteReader();
        if (myReader.HasRows) {
          while (myReader.Read()) {
            try {myVal = Convert.ToInt32(myReader.GetValue(0));}
            catch {myVal = 0;}
          }
        }
        else {
          myVal = 0;
        }
        myReader.Close();
      }
      catch (SqlException) {
        myVal = 0;
      }
      if (myConnection.State != ConnectionState.Closed)
          myConnection.Close();
      myConnection = null;
      myCommand = null;
      myReader = null;
      return myVal;
    }
  
    ///<summary>Routine which connects and gets an encrypted message which it then 
    ///unencrypts using information from a particular field.
    ///</summary>
    internal string getAuthMsg(string tbl, string ath, string iv,
                               string param, int recno, string cnn) {
      // Identifiers are bracketed and recno is written as a plain number. Column ath is passed as
      // the first argument to Cypher.Decrypt and column iv as the second.
      string msg = "";
      string mysql = "SELECT [" + ath + "],[" + iv + "] FROM [" + tbl + 
                    "] WHERE [" + param + "] = " + recno;
      string myconn = cnn;
      SqlConnection myConnection = new SqlConnection(myconn);
      SqlCommand myCommand = new SqlCommand(mysql,myConnection);
      SqlDataReader myReader = null;
      try {
        if (myConnection.State != ConnectionState.Closed)
          myConnection.Close();
        myConnection.Open();
        myReader = myCommand.ExecuteReader();
        if (myReader.HasRows) {
          while (myReader.Read()) {
            // Any failure here, including a NULL cell, yields an empty string instead of an
            // exception. With several rows the last one wins.
            try {
              lanlarix.Cypher myCypher = new lanlarix.Cypher();
              msg = myCypher.Decrypt(myReader.GetValue(0).ToString(),
                         myReader.GetValue(1).ToString());
              myCypher = null;
            }
            catch {msg = "";}
          }
        }
        else {
          msg = "";
        }
        myReader.Close();
      }
      catch (SqlException) {
        msg = "";
      }
      if (myConnection.State != ConnectionState.Closed)
        myConnection.Close();
      myConnection = null;
      myCommand = null;
      myReader = null;
      return msg;
    }
	}
}
