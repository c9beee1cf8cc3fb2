/*
 * Pairs a command name with its argument array, storing the array's length as ArgumentCount.
 */
using System.Runtime.CompilerServices;

namespace FileTransfer
{
	internal sealed class CommandRequest
	{
		public string Name;

		public int ArgumentCount;

		public string[] Arguments;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal CommandRequest(string name, string[] arguments)
		{
			this.Name = "";
			ArgumentCount = 0;
			Arguments = new string[0];
			this.Name = name;
			// A null arguments array throws NullReferenceException here.
			ArgumentCount = arguments.Length;
			Arguments = arguments;
		}
	}
}
