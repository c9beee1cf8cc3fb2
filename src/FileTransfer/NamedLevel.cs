/*
 * Holds a name and an integer level, both settable; the shorter constructors default to an empty
 * name and level 0.
 */
namespace FileTransfer {
	internal class NamedLevel : ConfigBase {
		private string name;

		private int level;

		public NamedLevel() : this("", 0) {
		}
		
		public NamedLevel(string name) : this(name, 0) {
		}
		
		public NamedLevel(string name, int level) {
			this.name = name;
			this.level = level;
		}

		public string GetName() {
			string result = this.name;
			return result;
		}

		public int GetLevel() {
			int result = this.level;
			return result;
		}

		public void SetName(string value) {
			this.name = value;
		}

		public void SetLevel(int value) {
			this.level = value;
		}

		public override object Clone() {
			// MemberwiseClone makes a shallow copy; a string and an int need no deeper copy.
			object result = base.MemberwiseClone();
			return result;
		}
	}
}
