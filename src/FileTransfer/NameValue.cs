/*
 * Holds one name and one value, where the value can grow by appending and the name is matched
 * without regard to case.
 */
namespace FileTransfer
{
	// Name and value pair.
	internal class NameValue: ConfigBase
	{
		#region Private Members

		private string	name	= "";
		private string	value	= "";
		
		#endregion
		
		#region Interface Methods

		// Constructors.
		public NameValue () : this ("", "")
		{
		}
		
		public NameValue (string name, string value)
		{
			this.name	= name;
			this.value	= value;
		}		

		public void SetName(string newName)
		{
			this.name	= newName;
		}
		public string GetName()
		{
			return this.name;
		}

		public void SetValue(string newValue)
		{
			this.value	= newValue;
		}
		public string GetValue()
		{
			return this.value;
		}

		public void AppendValue(string newValue)
		{
			// The joining string is added only when a value already exists, so appending "a" then
			// "b" to an empty value gives a, the join, then b, with no leading separator.
			if(this.value.Length > 0)
			{
				this.value	= this.value + StringTable.StringLookup.GetString(6374);
			}
			this.value	= this.value + newValue;
		}
		#endregion

		#region Utility methods
		
		public bool NameEquals(string otherName)
		{ // Compares the name without regard to case.
			bool	be_with_same_name	= StringUtil.EqualsIgnoreCase(otherName, this.name);
			return be_with_same_name;
		}
		
		#endregion
	}
}
