// Stand-in for the Bluetooth stack's managed API (wbtapiM): reads the content lines of vCard and
// vCalendar files (versions 2.1/1.0 and 3.0: folded lines, TYPE and bare parameters,
// quoted-printable values, backslash escapes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace wbtapiM
{
	internal class VProperty
	{
		public string Name;
		public List<string> Types = new List<string>();
		public string Value;

		/// <summary>The value split at unescaped ';', each part unescaped.</summary>
		public string[] Components()
		{
			List<string> parts = new List<string>();
			StringBuilder cur = new StringBuilder();
			for (int i = 0; i < Value.Length; i++)
			{
				if (Value[i] == '\\' && i + 1 < Value.Length)
				{
					cur.Append(Value[i]).Append(Value[++i]);
				}
				else if (Value[i] == ';')
				{
					parts.Add(VObjectReader.Unescape(cur.ToString()));
					cur.Clear();
				}
				else
				{
					cur.Append(Value[i]);
				}
			}
			parts.Add(VObjectReader.Unescape(cur.ToString()));
			return parts.ToArray();
		}

		public string Text()
		{
			return VObjectReader.Unescape(Value);
		}
	}

	internal static class VObjectReader
	{
		public static List<VProperty> Read(string fileName)
		{
			// Unfold: 3.0 continues a line with a leading blank, 2.1 quoted-printable with a trailing '='.
			List<string> lines = new List<string>();
			foreach (string raw in File.ReadAllLines(fileName))
			{
				int last = lines.Count - 1;
				if (last >= 0 && lines[last].EndsWith("=") && IsQuotedPrintable(lines[last]))
				{
					lines[last] = lines[last].Substring(0, lines[last].Length - 1) + raw;
				}
				else if (last >= 0 && raw.Length > 0 && (raw[0] == ' ' || raw[0] == '\t'))
				{
					lines[last] += raw.Substring(1);
				}
				else
				{
					lines.Add(raw);
				}
			}

			List<VProperty> props = new List<VProperty>();
			foreach (string line in lines)
			{
				int colon = line.IndexOf(':');
				if (colon <= 0)
				{
					continue;
				}
				string[] head = line.Substring(0, colon).Split(';');
				VProperty p = new VProperty();
				p.Name = head[0].Substring(head[0].LastIndexOf('.') + 1).Trim().ToUpperInvariant();
				p.Value = line.Substring(colon + 1);
				string encoding = null, charset = null;
				for (int i = 1; i < head.Length; i++)
				{
					int eq = head[i].IndexOf('=');
					if (eq < 0)
					{
						p.Types.Add(head[i].Trim().ToUpperInvariant());
						continue;
					}
					string key = head[i].Substring(0, eq).Trim().ToUpperInvariant();
					string val = head[i].Substring(eq + 1).Trim().Trim('"');
					if (key == "TYPE")
					{
						p.Types.AddRange(val.ToUpperInvariant().Split(','));
					}
					else if (key == "ENCODING")
					{
						encoding = val.ToUpperInvariant();
					}
					else if (key == "CHARSET")
					{
						charset = val;
					}
				}
				if (encoding == "QUOTED-PRINTABLE")
				{
					p.Value = DecodeQuotedPrintable(p.Value, charset);
				}
				props.Add(p);
			}
			return props;
		}

		static bool IsQuotedPrintable(string line)
		{
			int colon = line.IndexOf(':');
			return colon > 0 && line.Substring(0, colon).ToUpperInvariant().Contains("QUOTED-PRINTABLE");
		}

		static string DecodeQuotedPrintable(string value, string charset)
		{
			List<byte> bytes = new List<byte>();
			for (int i = 0; i < value.Length; i++)
			{
				if (value[i] == '=' && i + 2 < value.Length && Uri.IsHexDigit(value[i + 1]) && Uri.IsHexDigit(value[i + 2]))
				{
					bytes.Add(Convert.ToByte(value.Substring(i + 1, 2), 16));
					i += 2;
				}
				else
				{
					bytes.AddRange(Encoding.UTF8.GetBytes(value[i].ToString()));
				}
			}
			return Encoding.GetEncoding(charset ?? "utf-8").GetString(bytes.ToArray());
		}

		public static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char c = s[++i];
					sb.Append(c == 'n' || c == 'N' ? '\n' : c);
				}
				else
				{
					sb.Append(s[i]);
				}
			}
			return sb.ToString();
		}
	}
}
