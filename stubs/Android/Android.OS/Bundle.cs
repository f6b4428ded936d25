// Stand-in for Android.OS.Bundle: the saved state handed to Activity.OnCreate (none on this device).
using System;
using Android.Runtime;

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
		public Bundle() { }
		protected Bundle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}
}
