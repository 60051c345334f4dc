/*
 * Builds up text in one string while also recording each appended piece, followed by a pipe, in a
 * second string; for example, add("ab") then add('c') gives "abc" and "ab|c|".
 */
using System;

using System.Runtime.InteropServices;

namespace ValviVex
{
	[ComVisible(false)]
	public class VString
	{

		private String s;
		private String sd;

		public virtual bool NOE
		{
			get
			{
				// True for null, empty or whitespace-only text.
				return s == null || s.Trim().Length == 0;
			}
		}

		public VString()
		{
			s = "";
			sd = "";
		}
		public VString(String s)
		{
			this.s = s;
			sd = "";
		}

		public virtual String _s()
		{
			return s;
		}

		/// <summary>
		/// Replaces only the main text, so the piped record keeps its earlier pieces.
		/// </summary>
		public virtual void s_(String s)
		{
			this.s = s;
		}

		public virtual String _sd()
		{
			return sd;
		}

		public virtual int length()
		{
			if (s == null) return 0; else return s.Length;
		}

		public virtual void add(String sData)
		{
			s += sData;
			sd += sData + "|";
		}
		public virtual void add(VString vsData)
		{
			s += vsData.s;
			sd += vsData.s + "|";
		}

		public virtual void add(char cData)
		{
			s += cData;
			sd += cData + "|";
		}

		public bool isNOE()
		{
			return s == null || s.Trim().Length == 0;
		}

	}
}
