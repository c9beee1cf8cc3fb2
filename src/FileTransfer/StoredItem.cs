namespace FileTransfer
{
	/// <summary>
	/// One HTTP cookie: its name (the key) and value, and the expiry (group), domain, path and
	/// secure flag a server sent with it. The web engines keep them in their cookie lists and the
	/// HTTPCookie wrapper shows them.
	/// </summary>
	internal sealed class StoredItem : ConfigBase
	{
		private string key;
		private string value;
		private string group;
		private string domain;
		private string path;
		private bool secure;

		public StoredItem() : this("", "")
		{
		}

		public StoredItem(string name, string value)
		{
			this.key = Converter2.StringOrEmpty(name);
			this.value = Converter2.StringOrEmpty(value);
			this.group = "";
			this.domain = "";
			this.path = "";
			this.secure = false;
		}

		public string GetKey() { return this.key; }
		public void SetKey(string name) { this.key = Converter2.StringOrEmpty(name); }
		public string GetValue() { return this.value; }
		public void SetValue(string text) { this.value = Converter2.StringOrEmpty(text); }
		public string GetGroup() { return this.group; }
		public void SetGroup(string expires) { this.group = Converter2.StringOrEmpty(expires); }
		public string GetDomain() { return this.domain; }
		public void SetDomain(string text) { this.domain = Converter2.StringOrEmpty(text); }
		public string GetPath() { return this.path; }
		public void SetPath(string text) { this.path = Converter2.StringOrEmpty(text); }
		public bool IsSecure() { return this.secure; }
		public void SetSecure(bool flag) { this.secure = flag; }
	}
}
