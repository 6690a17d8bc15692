using System;

namespace Si2
{
	public class Utility
	{
		public Utility()
		{
		}

		/// <summary>
		/// Trims the text and turns each ' into a backtick so it can sit inside a quoted SQL
		/// literal; UiString reverses the swap.
		/// </summary>
		public string SqlString(string s)
		{
			s = s.Trim();
			s = s.Replace("'", "`");
			return s;
		}

		public string UiString(string s)
		{
			s = s.Replace("`","'");
			return s;
		}

		/// <summary>
		/// Separators are stripped first, so 1,234.50 parses as 1234.5; text that still fails to
		/// convert gives 0.
		/// </summary>
		public double ToDouble(object val)
		{
			string s = Uncomma(System.Convert.ToString(val));

			double dbl = 0;

			try
			{
				dbl =  System.Convert.ToDouble(s);
			}
			catch {}

			return dbl;
		}

		/// <summary>
		/// Rounds to two places and groups by threes, so 1234567.5 becomes 1,234,567.50. For 123456
		/// the last comma lands at position 0 and is removed; for -123456 the '-,' becomes '-'.
		/// </summary>
		public string Comma(string s)
		{
			double aDbl = System.Convert.ToDouble(s);
			aDbl = Math.Round(aDbl,2);
			s = aDbl.ToString();
			string[] ss= new string[2]; // 2 sides, decimal and integral

			if(s.Contains(".") == false)
				s += ".00";

			ss = s.Split(".".ToCharArray());

			if(ss[1].Length == 1)
				ss[1] = ss[1].PadRight(2, '0');

			if(ss[0].Length > 3)
			{
				int a = ss[0].Length;
				int b = a/3;
				int x = 0;

				if(b > 0) // at least 4 digits
				{
					for(int i=0; i<b; i++)
					{
						x = a - (3+(i*3));
						ss[0] = ss[0].Insert(x, ",");
					}
				}
			}
			// check if the first digit is ,
			if(ss[0][0] == ',')// only works if there are more than 4 digits
			{
				ss[0] = ss[0].Remove(0,1);
			}

			if(ss[0].Length > 1)
			{
				if(ss[0][0] == '-' && ss[0][1] == ',')
					ss[0] = ss[0].Remove(1,1);
			}

			return ss[0] + "." + ss[1];
		}
		
		/// <summary>
		/// Inserts ', ' (comma and space) every three digits and pads the fraction to two places,
		/// so 1234 gives 1, 234.00.
		/// </summary>
		public string Comma2(string ss)
		{
			//divisible by 3
			string s=string.Empty;

			// strip off the .00
			string[] sss = ss.Split(".".ToCharArray());
			ss = sss[0];

			int c = ss.Length % 3;
			int size = ss.Length/3;
			if(size != 0)
			{
				for(int i=0; i<size; i++)
				{
					s = ss.Insert(c+(i*5), ", ");
					ss = s;
				}

				if(c==0)
					ss = ss.Remove(0,2);
			}

			if(ss.Length > 2)
			{
				char[] cha = ss.ToCharArray();
				if(cha[0] == '-' && cha[1] == ',')
					ss = ss.Remove(1,2);
			}

			if(sss.Length>1)
			{
				if(sss[1].Length > 1)
					return ss + "." + sss[1];
				else
				{
					return ss + "." + sss[1] +"0";
				}
			}
			else
				return ss + ".00";
		}

		public string Uncomma(string s)
		{
			char[] cha = s.ToCharArray();

			s = string.Empty;
			for(int i=0; i<cha.Length; i++)
			{
				if(cha[i] == ',' | cha[i] == ' ')
					continue;
				s += cha[i].ToString();
			}

			return s;
		}

		public string MyDateTime(System.DateTime dt)
		{
			return dt.ToString();
		}

		public double ConvertTo(double valFrom, int unitFrom, double valTo, int unitTo)
		{
			return 0.0;
		}


	}
}
