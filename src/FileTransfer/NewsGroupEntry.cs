/*
 * Stores a newsgroup's name, article number range and posting flag, filled once by the constructor
 * and read back through getters only.
 */
namespace FileTransfer
{
	// A newsgroup: its name, first and last article numbers and whether posting is allowed.
	internal class NewsGroupEntry: ConfigBase
	{
		// Private members.
		private string			group		= "";
		private int				firstArticle		= 0;
		private int				lastArticle		= 0;
		private bool			canPost		= false;
		
		#region Interface Methods

		// Constructor.
		public NewsGroupEntry (string group, int firstArticle, int lastArticle, bool canPost)
		{
			this.group		= group;
			this.firstArticle		= firstArticle;
			this.lastArticle		= lastArticle;
			this.canPost		= canPost;
		}
		
		public NewsGroupEntry ()
		{
			group		= "";
			firstArticle		= 0;
			lastArticle		= 0;
			canPost		= false;
		}
		
		public string GetGroup()
		{
			return this.group;
		}

		public int GetFirstArticle()
		{
			return this.firstArticle;
		}
		
		public int GetLastArticle()
		{
			return this.lastArticle;
		}

		public bool CanPost()
		{
			return this.canPost;
		}

		#endregion

		// Copy constructor.
		public override object Clone()
		{
			// MemberwiseClone copies the four fields; since they are a string, two ints and a
			// bool, the copy shares nothing that either object can change.
			object	new_object	= this.MemberwiseClone();
			return new_object;
		}
	}
}
