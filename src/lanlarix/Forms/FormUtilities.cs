/*
 * Stateless helpers for WinForms screens: converters between one-letter codes and display words,
 * parsers that pull fields out of delimited strings, and walkers over a control tree. The walkers
 * find controls by the suffix of their runtime type name, so any type ending in Panel, GroupBox,
 * TextBox, ComboBox, CheckBox or Button matches. Container walking comes in pairs that call each
 * other: SetCtrlReadOnly with DisableInputs, SetCtrlReadable with EnableInputs, and SetCtrlTabs
 * with SetTab. The pairs descend only into visible containers, and the SetForm entry points apply
 * a pair to a panel and then again to its visible direct child containers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValviVex.lanlarix.Forms
{
    public class FormUtilities
    {

        public FormUtilities()
        {
        }

		/// <summary>
		/// Formats a parsable date string as six digits: two-digit month, two-digit day and the
		/// last two digits of the year. Convert.ToDateTime parses with the current culture and
		/// throws on text it cannot read.
		/// </summary>
		public string getDate(string dt)
		{
			string ret;
			DateTime dtm=Convert.ToDateTime(dt);
			ret=dtm.Month.ToString("00")+
				dtm.Day.ToString("00")+
				dtm.Year.ToString().Substring(2,2);
			return ret;

		}

		public bool isNumeric(string str)
		{
			bool ret=false;
			try 
			{
				
				double dbl=Convert.ToDouble(str);
				ret=true;
			}
			catch(Exception)
			{
				ret=false;
			}
			return ret;
		}
		/// <summary>
		/// Same pattern as isNumeric, with Convert.ToDateTime as the test.
		/// </summary>
		public bool isDate(string str)
		{
			bool ret=false;
			try 
			{				
				DateTime dt=Convert.ToDateTime(str);
				ret=true;
			}
			catch(Exception)
			{
				ret=false;
			}
			return ret;
		}

		/// <summary>
		/// Case-sensitive exact match on single-letter codes. Any other code gives an empty string,
		/// and a null code throws because Equals is called on it. statusTypeCode maps the words
		/// back.
		/// </summary>
		public string statusWord(string stat)
		{
			if(stat.Equals("A"))
				return "Active";
			else if(stat.Equals("I"))
				return "InActive";
			else if(stat.Equals("C"))
				return "Canceled";
			else if(stat.Equals("X"))
				return "Expired";
			else if(stat.Equals("H"))
				return "OnHold";
			else return "";
		}

		/// <summary>
		/// Inverse of consenttypeCode; unknown codes give an empty string.
		/// </summary>
		public string consenttypeWord(string stat)
		{
			if(stat.Equals("A"))
				return "Annual";
			else if(stat.Equals("O"))
				return "One Time";
			else if(stat.Equals("F"))
				return "Recur Fixed";
			else if(stat.Equals("V"))
				return "Recur Variable";
			else return "";
		}

		/// <summary>
		/// Both X and C map to Cancelled, so converting the word back cannot tell which code it
		/// came from.
		/// </summary>
		public string scheduletypeWord(string stat)
		{
			if(stat.Equals("S"))
				return "Scheduled";
			else if(stat.Equals("P"))
				return "Paid";
			else if(stat.Equals("O"))
				return "On Hold";
			else if(stat.Equals("X"))
				return "Cancelled";
			else if(stat.Equals("C"))
				return "Cancelled";
			else return "";
		}

		/// <summary>
		/// Both "On Hold" and "OnHold" give H, and both "Cancelled" and "Canceled" give C. Unmatched
		/// text gives an empty string.
		/// </summary>
		public string statusTypeCode(string stat)
		{
			if(stat.Equals("Active"))
				return "A";
			else if(stat.Equals("InActive"))
				return "I";
			else if(stat.Equals("Cancelled") || stat.Equals("Canceled"))
				return "C";
			else if(stat.Equals("Expired"))
				return "X";
            else if (stat.Equals("On Hold") || stat.Equals("OnHold"))
                return "H";
            else
                return "";
		}
		
		/// <summary>
		/// Accepts exactly the four words consenttypeWord produces; anything else, including
		/// different casing, gives an empty string.
		/// </summary>
		public string consenttypeCode(string stat)
		{
            if (stat.Equals("Annual"))
                return "A";
            else if (stat.Equals("One Time"))
                return "O";
            else if (stat.Equals("Recur Fixed"))
                return "F";
            else if (stat.Equals("Recur Variable"))
                return "V";
            else
                return "";
		}

		/// <summary>
		/// Maps period numbers 1 through 8 to labels; any other number, including 0 or a negative,
		/// leaves the empty string.
		/// </summary>
		public string consentPeriodType(int per)
		{

			string retVal="";
			switch(per)
			{
				case 1:retVal="Weekly";
					break;
				case 2:retVal="Bi-Weekly";
					break;
				case 3:retVal="Twice-Monthly";
					break;
				case 4:retVal="Monthly";
					break;
				case 5:retVal="Bi-Monthly";
					break;
				case 6:retVal="Quarterly";
					break;
				case 7:retVal="Semi-Annually";
					break;
				case 8:retVal="Annully";
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Moves the panel to the top-left corner of its parent's client area.
		/// </summary>
		public void positionPanel(Panel pnl)
		{
			Point p=new Point(0,0);
			pnl.Location=p;
		}

        /// <summary>
        /// Applies SetCtrlReadOnly to the panel, then again to each visible direct child Panel or
        /// GroupBox. The two passes enter those children through different methods of the pair, so
        /// together they disable CheckBoxes at more nesting levels than either pass alone.
        /// </summary>
        public void SetFormReadOnly(Panel frm)
        {
            SetCtrlReadOnly(frm);
            foreach (Control c in frm.Controls)
            {
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                    if (c.Visible)
                        SetCtrlReadOnly(c);
            }
        }
        /// <summary>
        /// TabStop is computed from Enabled and Visible at the time of the call and does not follow
        /// later changes, so run this after the enable and disable walkers.
        /// </summary>
        public void SetFormTabs(Panel frm)
        {
            SetCtrlTabs(frm);
            foreach (Control c in frm.Controls)
            {
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                    if (c.Visible)
                        SetCtrlTabs(c);
            }
        }
        /// <summary>
        /// Mirror of SetFormReadOnly that sets Enabled to true through SetCtrlReadable and
        /// EnableInputs.
        /// </summary>
        public void SetFormReadable(Panel frm)
        {
            SetCtrlReadable(frm);
            foreach (Control c in frm.Controls)
            {
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                    if (c.Visible)
                        SetCtrlReadable(c);
            }
        }
        /// <summary>
        /// StripButtons and ExposeButtons act only on the direct children of the control they get.
        /// Buttons are therefore hidden or shown in the panel and its visible direct child
        /// containers, not deeper.
        /// </summary>
        public void SetFormNoButtons(Panel frm)
        {
            StripButtons(frm);
            foreach (Control c in frm.Controls)
            {
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                    if (c.Visible)
                        StripButtons(c);
            }
        }
        public void SetFormAllButtons(Panel frm)
        {
            ExposeButtons(frm);
            foreach (Control c in frm.Controls)
            {
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                    if (c.Visible)
                        ExposeButtons(c);
            }
        }
        /// <summary>
        /// Same reach as SetFormNoButtons, setting Enabled instead of Visible.
        /// </summary>
        public void SetFormDisableButtons(Panel frm)
        {
            DisableButtons(frm);
            foreach (Control c in frm.Controls)
            {
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                    if (c.Visible)
                        DisableButtons(c);
            }
        }
        public void SetFormEnableButtons(Panel frm)
        {
            EnableButtons(frm);
            foreach (Control c in frm.Controls)
            {
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                    if (c.Visible)
                        EnableButtons(c);
            }
        }
        /// <summary>
        /// Unlike SetCtrlReadOnly, this also disables CheckBoxes at its level. Nested visible
        /// containers are handed back to SetCtrlReadOnly, so the two alternate by depth, and hidden
        /// containers are skipped along with everything inside them.
        /// </summary>
        public void DisableInputs(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                {
                    if (c.Visible) SetCtrlReadOnly(c);
                }
                else
                {
                    if (c.GetType().ToString().EndsWith("TextBox") || c.GetType().ToString().EndsWith("ComboBox") ||
                        c.GetType().ToString().EndsWith("CheckBox"))
                        c.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Counterpart of DisableInputs that re-enables TextBoxes, ComboBoxes and CheckBoxes and
        /// alternates with SetCtrlReadable by depth.
        /// </summary>
        public void EnableInputs(Control ctrl)
        {

            foreach (Control c in ctrl.Controls)
            {
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                {
                    if (c.Visible) SetCtrlReadable(c);
                }
                else
                {
                    if (c.GetType().ToString().EndsWith("TextBox") || c.GetType().ToString().EndsWith("ComboBox") ||
                        c.GetType().ToString().EndsWith("CheckBox"))
                        c.Enabled = true;
                }
            }

        }
        /// <summary>
        /// Same effect as SetCtrlTabs. Control.Visible reads false when any ancestor is hidden, so
        /// fields under a hidden parent lose their tab stop.
        /// </summary>
        public void SetTab(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                {
                    if (c.Visible) SetCtrlTabs(c);
                }
                else
                {
                    if (c.GetType().ToString().EndsWith("TextBox") || c.GetType().ToString().EndsWith("ComboBox"))
                        c.TabStop = (c.Enabled && c.Visible);
                }
            }
        }
        /// <summary>
        /// Type names ending in Button include RadioButton as well as Button, so radio buttons are
        /// disabled too; only direct children are touched.
        /// </summary>
        public void DisableButtons(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c.GetType().ToString().EndsWith("Button")) c.Enabled = false;
            }
        }

        public void EnableButtons(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c.GetType().ToString().EndsWith("Button")) c.Enabled = true;

            }
        }

        /// <summary>
        /// Hides matching direct children, RadioButtons included; ExposeButtons reverses it.
        /// </summary>
        public void StripButtons(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c.GetType().ToString().EndsWith("Button")) c.Visible = false;

            }
        }

        public void ExposeButtons(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c.GetType().ToString().EndsWith("Button")) c.Visible = true;

            }
        }

        /// <summary>
        /// Disables TextBoxes and ComboBoxes directly in ctrl but leaves CheckBoxes alone. Each
        /// visible nested container goes to DisableInputs.
        /// </summary>
        public void SetCtrlReadOnly(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c.GetType().ToString().EndsWith("GroupBox") || c.GetType().ToString().EndsWith("Panel"))
                {
                    if (c.Visible) DisableInputs(c);
                }
                else
                {
                    if (c.GetType().ToString().EndsWith("TextBox") || c.GetType().ToString().EndsWith("ComboBox"))
                        c.Enabled = false;
                }
            }
        }

        public void SetCtrlReadable(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c.GetType().ToString().EndsWith("GroupBox") || c.GetType().ToString().EndsWith("Panel"))
                {
                    if (c.Visible) EnableInputs(c);
                }
                else
                {
                    if (c.GetType().ToString().EndsWith("TextBox") || c.GetType().ToString().EndsWith("ComboBox"))
                        c.Enabled = true;
                }
            }
        }
        public void SetCtrlTabs(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c.GetType().ToString().EndsWith("GroupBox") || c.GetType().ToString().EndsWith("Panel"))
                {
                    if (c.Visible) SetTab(c);
                }
                else
                {
                    if (c.GetType().ToString().EndsWith("TextBox") || c.GetType().ToString().EndsWith("ComboBox"))
                        c.TabStop = (c.Enabled && c.Visible);
                }
            }
        }
        /// <summary>
        /// ClearCtrls already reaches all nested containers, so the extra loop over direct child
        /// containers clears them a second time.
        /// </summary>
        public void ClearForm(Panel frm)
        {
            ClearCtrls(frm);
            foreach (Control c in frm.Controls)
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                    ClearCtrls(c);
        }

        /// <summary>
        /// Same as the Panel overload, for a whole Form.
        /// </summary>
        public void ClearForm(Form frm)
        {
            ClearCtrls(frm);
            foreach (Control c in frm.Controls)
                if (c.GetType().ToString().EndsWith("Panel") || c.GetType().ToString().EndsWith("GroupBox"))
                    ClearCtrls(c);
        }

        /// <summary>
        /// Unlike the other walkers, this recurses into every nested Panel or GroupBox, visible or
        /// not, and blanks the Text of TextBoxes and ComboBoxes at any depth. CheckBoxes and other
        /// controls keep their state.
        /// </summary>
        public void ClearCtrls(Control ctrl)
        {
            foreach (Control c in ctrl.Controls)
            {
                if (c.GetType().ToString().EndsWith("TextBox"))
                    c.Text = "";
                else if (c.GetType().ToString().EndsWith("ComboBox"))
                    c.Text = "";
                else if (c.GetType().ToString().EndsWith("GroupBox") || c.GetType().ToString().EndsWith("Panel"))
                    ClearCtrls(c);
            }
        }

		/// <summary>
		/// Unlisted codes, including null or lower-case letters, keep the default message. A and B
		/// give the same text, as do W and T.
		/// </summary>
		public string avsMsg(string avs)
		{
			string ret="Unknown AVS Code";

			switch(avs)
			{
				case "Y":
					ret="Address and zipcode match";
					break;
				case "N":
					ret="Neither address nor zipcode match.";
					break;
				case "A":                
					ret="Address matches, zipcode does not.";
					break;
				case "R":
					ret="Authorization system unavailable.";
					break;
				case "U":
					ret="AVS info not provided.";
					break;
				case "Z":
					ret="Zipcode matches, address does not.";
					break;
				case "W":
					ret="9 digit zip match, address does not.";
					break;
				case "T":
					ret="9 digit zip match, address does not.";
					break;
				case "B":
					ret="Address matches, zipcode does not.";
					break;
				case "X":
					ret="9 digit zipcode match and address.";
					break;

			}

			return ret;
		}

		/// <summary>
		/// An empty code has its own message, while null falls through to the default because a
		/// switch on a null string matches no case. M and Y both report a match.
		/// </summary>
		public string cvvMsg(string cvv)
		{
			string ret="Unknown CVV Code";

			switch(cvv)
			{
				case "":
					ret="No CVV provided.";
					break;
				case "M":
					ret="Matches.";
					break;
				case "Y":
					ret="Matches.";
					break;
				case "N":
					ret="Does not match.";
					break;
				case "P":                
					ret="Not processed.";
					break;
				case "S":
					ret="Should have been present.";
					break;
				case "U":
					ret="Issuer unable to process request.";
					break;

			}

			return ret;

		}

		/// <summary>
		/// Keeps the last four characters and replaces the rest with x when the trimmed text is
		/// longer than eight characters; otherwise it returns an empty string. Example:
		/// "1234567890" gives len 6, so six x's and then the characters from index 6, "xxxxxx7890".
		/// </summary>
		public string Mask(string str)
		{
			string ret="";
			int len=str.Trim().Length-4;
			if(len>4)
			{
				for(int i=0;i<len;i++)
					ret+="x";
				ret+=str.Substring(len);
			}
			return ret;
		}

		/// <summary>
		/// Returns the text between the first and second '%' of the trimmed input. Example:
		/// "C%12345%678" gives iStart 2 and iEnd 7, so "12345". Without a second '%', iEnd is -1
		/// and Substring throws.
		/// </summary>
		public string getCheckAccount(string txt)
		{
			int iStart=txt.Trim().IndexOf("%",0)+1;
			int iEnd=txt.Trim().IndexOf("%",iStart);			
			return txt.Trim().Substring(iStart,iEnd-iStart);
		}
		/// <summary>
		/// Returns everything after the first '%' found at index 3 or later of the trimmed input.
		/// With "C%12345%678" the search skips the '%' at 1, finds the one at 7, and returns "678".
		/// With no such '%', IndexOf gives -1 and the whole trimmed text comes back.
		/// </summary>
		public string getABA(string txt)
		{
			return txt.Trim().Substring(txt.Trim().IndexOf("%",3)+1);
		}

		/// <summary>
		/// Returns the first character of the trimmed input, the C in the example above; empty or
		/// whitespace-only input makes Substring throw.
		/// </summary>
		public string getACHAccountType(string txt)
		{
			return txt.Trim().Substring(0,1);
		}
		/// <summary>
		/// Returns the text after the marker "[30]" up to the next '[' or to the end. If the marker
		/// is absent, IndexOf gives -1 and iStart becomes 3, which the &gt; 3 test rejects, so the
		/// result is an empty string. Example: "[10]ab[30]9876[40]" finds the marker at 6, iStart
		/// 10 and the next '[' at 14, giving "9876".
		/// </summary>
		public string getCCAccountNo(string msg)
		{
			string Qstr="[30]";
			string Q2="[";
			string acct="";
			int iStart=0;
			int iEnd=0;

			iStart=msg.IndexOf(Qstr)+4;
			if(iStart>3)
			{				
				iEnd=msg.IndexOf(Q2,iStart);
				if( iEnd>iStart)
					acct=msg.Substring(iStart,iEnd-iStart);
				else
					acct=msg.Substring(iStart);
			}			
			return acct;
		}
    }
}
