/*
 * Holds a message as a key-to-value map, parsed from and written back to comma-separated key=value
 * text, the format carried in pipe frames.
 */
using System;
using System.Collections.Generic;
 

namespace _melvoVio
{
	public class PipeMessage
	{
		private readonly Dictionary<string, string> _content = new Dictionary<string, string>();
		
		internal PipeMessage(string str)
		{
			// Values cannot contain commas; a repeated key keeps its last value.
			string[] arr = str.Split(new Char[] { ',' });
			foreach (string itm in arr)
			{
				int idx = itm.IndexOf('=');
				// An item with no '=', or one starting with '=', becomes a key with an empty
				// value. For example, "a=1, b" gives a→"1" and b→"".
				if (idx > 0)
				{
					_content[itm.Substring(0, idx).Trim()] = itm.Substring(idx + 1).Trim();
				}
				else
				{
					_content[itm.Trim()] = "";
				}
			}
		}
		public string this[string name]
		{
			// Missing keys read as null.
			get { return _content.ContainsKey(name) ? _content[name] : null; }
			set { _content[name] = value; }
		}
		public override string ToString()
		{
			string s = "";
			foreach (string k in _content.Keys)
			{
				if (s.Length > 0) { s += ","; }
				s += k;
				string v = _content[k];
				// Keys whose value is null or empty are written bare, without '='.
				if (!string.IsNullOrEmpty(v))
				{
					s += "=";
					s += v;
				}
			}
			return s;
		}
	}
}
