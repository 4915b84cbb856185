	/// <summary>
	/// Provides static integer clamps; limitMaxValue passes cur as its own minimum, so only the
	/// upper bound applies, and in limitMinMaxValue max wins when min exceeds max.
	/// </summary>
	public class Helper
	{
		public Helper ()
		{
		}
    
    public static int limitMinMaxValue(int cur, int min, int max) {
      if (cur >= max) {
        return max;
      } else if (cur <= min) {
        return min;
      }
      return cur;
    }

    public static int limitMinValue(int cur, int min) {
      return cur <= min ? min : cur;
    }

    public static int limitMaxValue(int cur, int max) {
      return Helper.limitMinMaxValue(cur, cur, max);
    }
    
	}
