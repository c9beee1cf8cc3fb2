/*
 * Holds three strings with getters, setters and a copying Clone.
 */
namespace FileTransfer
{
	// Three related text values.
	internal class TextTriplet: ConfigBase
	{
		// Members.
		protected internal string	label	= "";
		/// <summary>
		/// These fields are protected internal, so code in the assembly or a subclass can change
		/// them without the setters.
		/// </summary>
		protected internal string	source	= "";
		protected internal string	target	= "";
		
		public TextTriplet () : this ("", "", "")
		{
		}
		
		public TextTriplet (string label, string source, string target)
		{
			this.label	= label;
			this.source	= source;
			this.target	= target;
		}
		
		public string GetLabel()
		{
			return this.label;
		}

		public string GetSource()
		{
			return this.source;
		}

		public string GetTarget()
		{
			return this.target;
		}


		public void SetLabel(string value)
		{
			this.label	= value;
		}

		public void SetSource(string value)
		{
			this.source	= value;
		}

		public void SetTarget(string value)
		{
			this.target	= value;
		}
		
		// Copy constructor.
		public override object Clone()
		{
			// The copy holds the same three string references, which is enough because strings
			// cannot change.
			object new_object = MemberwiseClone();
			return new_object;
		}
	}
}
