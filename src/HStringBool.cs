	/// <summary>
	/// Pairs a string with a bool, both public and set by the constructor.
	/// </summary>
	public class HStringBool
	{
		public string sValue;
		public bool bValue;
		
		public HStringBool (string sV, bool bV)
		{
			sValue = sV;
			bValue = bV;
		}
		
		
	
	}
