/*
 * Process-wide application object whose OnCreate initializes the Baidu map SDK with the
 * application context before any activity is created.
 */
namespace RALVENEX.Baidumapsdk.demo
{
	using System;
	using Android.App;
	using Com.Baidu.Mapapi;

	[Application]
	public class DemoApplication: Application
	{
		public DemoApplication (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public override void OnCreate ()
		{
			base.OnCreate ();
			SDKInitializer.Initialize (this);
		}

	}
}
