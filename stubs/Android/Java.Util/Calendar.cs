// Stand-in for Java.Util.Calendar: a point in time, moved by fields.
using System;

namespace Java.Util
{
	public enum CalendarField
	{
		Second = 13,
	}

	public class Calendar : Java.Lang.Object
	{
		DateTimeOffset time = DateTimeOffset.Now;

		public static Calendar Instance
		{
			get { return new Calendar(); }
		}

		public void Add(CalendarField field, int amount)
		{
			if (field == CalendarField.Second)
				time = time.AddSeconds(amount);
		}

		public long TimeInMillis
		{
			get { return time.ToUnixTimeMilliseconds(); }
		}
	}
}
