/*
 * Sets the system clock from a DateTime, assigning its time of day first and its date second.
 */
using System;
using System.ComponentModel;
using Microsoft.VisualBasic;

namespace nsoftware.Sys.Internal.Public
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class CSystemTime
	{
		public static void SetSystemTime(DateTime local)
		{
			Microsoft.VisualBasic.DateAndTime.TimeOfDay = local;
			Microsoft.VisualBasic.DateAndTime.Today = local;
		}
	}
}
