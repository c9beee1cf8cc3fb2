namespace FileTransfer
{
	// Connection details.
	internal class NewsGroupEntry: ConfigBase
	{
		// Private members.
		private string			address		= "";
		private int				port		= 0;
		private int				timeout		= 0;
		private bool			secure		= false;
		
		#region Interface Methods

		// Constructor.
		public NewsGroupEntry (string address, int port, int timeout, bool secure)
		{
			this.address		= address;
			this.port		= port;
			this.timeout		= timeout;
			this.secure		= secure;
		}
		
		public NewsGroupEntry ()
		{
			address		= "";
			port		= 0;
			timeout		= 0;
			secure		= false;
		}
		
		public string GetAddress()
		{
			return this.address;
		}

		public int GetPort()
		{
			return this.port;
		}
		
		public int GetTimeout()
		{
			return this.timeout;
		}

		public bool IsSecure()
		{
			return this.secure;
		}

		#endregion

		// Copy constructor.
		public override object Clone()
		{
			// A shallow copy; the fields are all strings and values, so the copy shares no mutable
			// state.
			object	new_object	= this.MemberwiseClone();
			return new_object;
		}
	}
}
