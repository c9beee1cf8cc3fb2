/*
 * Provides three native-certificate helpers that share only the string table. One adds a
 * certificate context to a store through the CryptoAPI call and throws on failure. One maps an
 * alias through a fixed table of string-table id pairs. One tests a value against a
 * comma-separated list. The methods are independent of one another and keep no state, so they can
 * be called in any order.
 */
using System;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using nsoftware.Sys.Internal.Public;
using nsoftware.Sys;

namespace NativeInterop {
internal sealed class NativeCertificate
{
	/// <summary>
	/// Each row holds two string-table ids: column 0 is the alias to match and column 1 is its
	/// replacement, both resolved at lookup time.
	/// </summary>
	private static readonly int[,] AliasTable =
	{
		{ 412854, 412886 },
		{ 412896, 412932 },
		{ 412944, 412980 },
		{ 413000, 413036 },
		{ 413062, 413102 },
		{ 413118, 413158 },
		{ 413174, 413214 },
		{ 413230, 413270 },
		{ 413286, 413326 },
		{ 413342, 413382 },
		{ 413398, 413438 },
		{ 413454, 413494 },
		{ 413510, 413550 },
		{ 413566, 413608 },
		{ 413626, 413668 },
		{ 413686, 413730 },
		{ 413748, 413792 },
		{ 413810, 413854 },
		{ 413872, 413916 },
		{ 414006, 414050 },
		{ 414076, 414120 },
		{ 414154, 414200 },
		{ 414230, 414276 },
		{ 414306, 414352 },
		{ 414382, 414428 },
		{ 414458, 414502 },
		{ 414518, 414562 },
		{ 414582, 414626 },
		{ 414658, 414702 },
		{ 414740, 414784 },
		{ 414818, 414862 },
		{ 414930, 414974 },
		{ 415012, 415056 },
		{ 415086, 415130 },
		{ 415166, 415210 },
		{ 415244, 415288 },
		{ 415326, 415370 },
		{ 415404, 415448 },
		{ 415482, 415526 },
		{ 415562, 415606 },
		{ 415642, 415686 },
		{ 415722, 415768 },
		{ 415814, 415864 },
		{ 415908, 415948 },
		{ 415972, 416012 },
		{ 416030, 416070 },
		{ 416106, 416146 },
		{ 416178, 416208 },
		{ 416230, 416268 },
		{ 416296, 416326 },
		{ 416338, 416376 },
		{ 416396, 416434 },
		{ 416466, 416476 },
		{ 416484, 416498 },
		{ 416512, 416530 },
		{ 416554, 416572 },
		{ 416596, 416614 },
		{ 416638, 416660 },
		{ 416682, 416698 },
		{ 416708, 416732 },
		{ 416748, 416776 },
		{ 416806, 416834 },
		{ 416864, 416892 },
		{ 416924, 416952 },
		{ 416982, 417010 },
		{ 417040, 417068 },
		{ 417098, 417126 },
		{ 417156, 417186 },
		{ 417216, 417246 },
		{ 417278, 417308 },
		{ 417332, 417362 },
		{ 417392, 417422 },
		{ 417454, 417484 },
		{ 417514, 417544 },
		{ 417580, 417610 },
		{ 417640, 417670 },
		{ 417694, 417724 },
		{ 417750, 417780 },
		{ 417812, 417842 },
		{ 417880, 417910 },
		{ 417942, 417972 },
		{ 418012, 418042 },
		{ 418080, 418110 },
		{ 418148, 418178 },
		{ 418204, 418234 },
		{ 418266, 418296 },
		{ 418336, 418366 },
		{ 418406, 418430 },
		{ 418446, 418474 },
		{ 418500, 418528 },
		{ 418554, 418582 },
		{ 418608, 418640 },
		{ 418664, 418696 },
		{ 418726, 418766 },
		{ 418784, 418832 },
		{ 418878, 418926 },
		{ 418976, 419024 },
		{ 419082, 419130 },
		{ 419192, 419240 },
		{ 419286, 419334 },
		{ 419384, 419432 },
		{ 419490, 419538 },
		{ 419600, 419648 },
		{ 419702, 419752 },
		{ 419810, 419860 },
		{ 419904, 419954 },
		{ 420002, 420052 },
		{ 420102, 420152 },
		{ 420214, 420264 },
		{ 420314, 420364 },
		{ 420426, 420476 },
		{ 420534, 420584 },
		{ 420632, 420682 },
		{ 420734, 420784 },
		{ 420838, 420888 }
	};

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal unsafe static void RequireCertificateOperation(IntPtr store, IntPtr certContext, int disposition)
	{
		// The caller must pass a pointer to a valid certificate context, since the cast is not
		// checked.
		CERT_CONTEXT* cERT_CONTEXT=(CERT_CONTEXT*)(void*)certContext;
		// Passing null for the last argument means no pointer to the context added to the store is
		// returned.
		bool flag=SspiInterop.CertAddCertificateContextToStore(store, cERT_CONTEXT, disposition, null);
		bool flag2=!flag;
		checked
		{
			if (flag2)
			{
				// The last-error code is read straight after the failed call so that no later
				// native call can overwrite it.
				throw new NSSystemException(StringTable.StringTable.GetString(412432) + Conversions.ToString(QosNativeMethods.FormatErrorMessage(QosNativeMethods.GetLastErrorCode())));
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static string ResolveAlias(string alias)
	{
		// GetLength(0) counts rows, not cells, so each row is one alias pair.
		int count=AliasTable.GetLength(0);
		for (int i=0; i < count; i++)
		{
			// Equals is ordinal and case-sensitive, and the first matching row wins. A null alias
			// throws here.
			if (alias.Equals(StringTable.StringTable.GetString(AliasTable[i, 0])))
			{
				return StringTable.StringTable.GetString(AliasTable[i, 1]);
			}
		}
		// Names with no table entry pass through unchanged.
		return alias;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal static bool MatchesCommaList(string list, string value)
	{
		checked
		{
			bool result;
			// A plain substring test, so an empty value matches any list because IndexOf("")
			// returns 0.
			if (list.IndexOf(value) >= 0)
			{
				result = true;
			}
			else
			{
				string[] array=list.Split(new char[]
				{
					','
				});
				list = "";
				int num=array.Length - 1;
				for (int i=0; i <= num; i = unchecked(i + 1))
				{
					string str=array[i].Trim();
					string str2;
					if (list.Length <= 0)
					{
						str2 = str;
					}
					else
					{
						str2 = str + StringTable.StringTable.GetString(10418);
					}
					// Each trimmed item is prepended, so the rebuilt string is reversed. For
					// example, "a, b" becomes "b" + separator + "a".
					list = str2 + list;
				}
				// The direction flips here: the rebuilt list is searched for inside value, not
				// value inside the list.
				result = value.IndexOf(list) >= 0;
			}
			return result;
		}
	}
}
}
