/*
 * Extends DataGridView with type-ahead search and paint recovery. While SearchColumn is non-empty,
 * each letter or digit key is appended to searchText. The text restarts once more than two seconds
 * have passed since its first key. The first row whose SearchColumn cell starts with that text,
 * ignoring case, is selected and scrolled to. Exceptions thrown while painting are logged and the
 * grid is repainted.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace HelperUtility
{
	internal class SafeDataGridView : DataGridView
	{
		private string searchText;

		private DateTime firstKeyTime;

		private string searchColumn;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SafeDataGridView()
		{
			searchColumn = "";
		}

		public string SearchColumn
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return searchColumn;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				searchColumn = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// An empty SearchColumn turns type-ahead search off.
			if (searchColumn != "")
			{
				SearchByKey(e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SearchByKey(KeyEventArgs keyArgs)
		{
			Keys keyData = keyArgs.KeyData;
			// The cast keeps only the low 16 bits, so modifier bits drop out; key A, value 65,
			// with or without Shift, becomes 'A'.
			char c = (char)(int)keyData;
			if (!char.IsLetterOrDigit(c))
			{
				return;
			}
			searchText = searchText + c.ToString();
			if (searchText.Length == 1)
			{
				firstKeyTime = DateTime.Now;
			}
			DateTime now = DateTime.Now;
			TimeSpan timeSpan = now.Subtract(firstKeyTime);
			// When more than two seconds have passed since the first key, the text is cleared and
			// this call repeats with the same key, which then becomes the first character and
			// restarts the clock.
			if (timeSpan.CompareTo(TimeSpan.FromSeconds(2.0)) >= 1)
			{
				searchText = "";
				SearchByKey(keyArgs);
			}
			for (int i = 0; i < base.Rows.Count; i++)
			{
				string text = Convert.ToString(base.Rows[i].Cells[searchColumn].Value);
				string value = searchText.ToString();
				// Rows are scanned top to bottom, so the first matching row wins.
				if (text.StartsWith(value, true, CultureInfo.InstalledUICulture))
				{
					ClearSelection();
					base.Rows[i].Cells[searchColumn].Selected = true;
					base.FirstDisplayedScrollingRowIndex = i;
					// The current cell moves to column 1 of the matched row.
					SetCurrentCellAddressCore(1, i, true, false, false);
					break;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			// A paint exception is logged and the grid repaints after SetPaintStyle clears its
			// paint exception state, instead of the exception leaving the control unusable.
			try
			{
				base.OnPaint(e);
			}
			catch (Exception ex)
			{
				SetPaintStyle(this);
				Invalidate();
				IntellectExtensions.Log("key press" + ex);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetPaintStyle(Control control)
		{
			Type controlType = typeof(Control);
			string memberName = "SetState";
			BindingFlags bindingAttr = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod;
			Binder binder = null;
			Control target = control;
			object[] array = new object[2];
			// Calls the non-public Control.SetState with this state flag turned off.
			array[0] = 0x400000;
			array[1] = false;
			try
			{
				controlType.InvokeMember(memberName, bindingAttr, binder, target, array);
			}
			catch (MissingMethodException)
			{
				// Mono's Control has no SetState and keeps no paint exception state to clear.
			}
		}
	}
}
