/*
 * Keeps six descriptive strings for an item, fixed at construction and exposed only through
 * getters; with private fields and no setters, a snapshot does not change after it is built, and
 * Clone yields an equal copy.
 */
namespace FileTransfer
{
	internal class ItemSnapshot : ConfigBase
	{
		private string owner;

		private string title;

		private string location;

		private string identifier;

		private string description;

		private string category;

		/// <summary>
		/// Parameter order is category, identifier, owner, title, location, description, which
		/// differs from both the field order and WorkItem's constructor, so positional calls must
		/// follow this signature exactly.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ItemSnapshot(string category, string identifier, string owner, string title, string location, string description)
		{
			this.owner = owner;
			this.title = title;
			this.location = location;
			this.identifier = identifier;
			this.description = description;
			this.category = category;
		}

		/// <summary>
		/// The parameterless form sets every field to an empty string, so getters never return null
		/// on a default snapshot.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ItemSnapshot()
		{
			owner = "";
			title = "";
			location = "";
			identifier = "";
			description = "";
			category = "";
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
		public string GetLocation()
		{
			string result = location;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetIdentifier()
		{
			string result = identifier;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetDescription()
		{
			string result = description;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetCategory()
		{
			string result = category;
			return result;
		}

		/// <summary>
		/// MemberwiseClone copies the six references; strings cannot be altered in place, so the
		/// copy behaves as fully separate.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object Clone()
		{
			object result = MemberwiseClone();
			return result;
		}
	}
}
