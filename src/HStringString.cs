	/// <summary>
	/// Pairs two public strings, both set by the constructor.
	/// </summary>
	public class HStringString
	{
		public string sValue;
		public string s2Value;
		
		public HStringString (string sV, string s2V)
		{
			sValue = sV;
			s2Value = s2V;
		}
		
		
	
	}
