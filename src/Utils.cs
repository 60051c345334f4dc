using System;
using ValviVex.evnerix.gen;
using System.Data.SqlClient;
using ValviVex.tlog;
using ValviVex.evnerix.util;

namespace ValviVex
{
	[System.Runtime.InteropServices.ComVisible(false)] 
	public class Utils {

        // return boolean ckSetVar returns true if field was found in greq
        public static bool ckSetVar(GENRequest greq, VString sVar, TLog tlog, String fldId, String fldName) {
            
            // A null target or an absent field counts as "not found" and is not logged; only a
            // present but empty field logs the required-field error.
            if (sVar == null || greq.getField(fldId) == null)
                return false;

            // assign value of the request field id to sVar
            sVar.s_(greq.getField(fldId));

            // check if sVar has no value
            if (sVar.NOE) {
                // Logs under the display name, not the field id.
                tlog.error(">> Error: field '" + fldName + "' is required.");
                return false;
            }

            // successful
            return true;
        }

	}

}
