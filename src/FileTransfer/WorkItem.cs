/*
 * Models an editable item with a title, priority, description, location, identifier and owner,
 * each with a getter and a setter. Both shorter constructors feed the six-argument one, so the
 * defaults of empty strings and priority zero live in one place. Clone gives a shallow copy that
 * can be edited without touching the source, since every field is a string or an int. A static
 * text is fetched once from the string table when the type is first used.
 */
namespace FileTransfer
{
	internal sealed class WorkItem : ConfigBase
	{
		/// <summary>
		/// Static and shared by every instance; the static constructor fills it before any instance
		/// is created or any static member is used.
		/// </summary>
		private static string sharedText;

		private string title;

		private int priority;

		private string description;

		private string location;

		private string identifier;

		private string owner;

		/// <summary>
		/// Passes empty strings and priority 0, so a default item has no null fields.
		/// </summary>
		public WorkItem() : this("", "", 0, "", "", "")
		{
		}

		/// <summary>An item with the given name (title) and nothing else set.</summary>
		public WorkItem(string title) : this("", title, 0, "", "", "")
		{
		}

		/// <summary>
		/// Argument order is identifier, title, priority, description, location, owner; the
		/// single-string constructor depends on title being second.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public WorkItem(string identifier, string title, int priority, string description, string location, string owner)
		{
			this.identifier = identifier;
			this.title = title;
			this.priority = priority;
			this.description = description;
			this.location = location;
			this.owner = owner;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetOwner()
		{
			string result = owner;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetTitle()
		{
			string result = title;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetIdentifier()
		{
			string result = identifier;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetPriority()
		{
			int result = priority;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetDescription()
		{
			string result = description;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetLocation()
		{
			string result = location;
			return result;
		}

		/// <summary>
		/// Setters store the value as given, with no null or range check, so a null owner or a
		/// negative priority is kept.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetOwner(string value)
		{
			owner = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetTitle(string value)
		{
			title = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetIdentifier(string value)
		{
			identifier = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetPriority(int value)
		{
			priority = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetDescription(string value)
		{
			description = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetLocation(string value)
		{
			location = value;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			object result = MemberwiseClone();
			return result;
		}

		/// <summary>
		/// Runs once, before the type is first used, to load the shared text by its numeric key.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static WorkItem()
		{
			sharedText = StringTable.StringLookup.GetString(301886);
		}
	}
}
