using System;
using System.IO;

namespace FileTransfer
{
	/// <summary>
	/// Tracks one transfer: a sink to write into and a source to read from, plus the running byte
	/// count that drives the progress percentage.
	/// </summary>
	internal sealed class DownloadTask : TransferProgress
	{
		internal string Directory;

		internal string Suffix;

		internal StreamWrapper Sink;

		internal bool SinkIsNew;

		internal StreamWrapper Source;

		internal bool SourceIsFile;

		internal long BytesTransferred;

		internal string FileName;

		internal string LastModified;

		internal int Attempts;

		internal int ChunkSize;

		internal bool Completed;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal DownloadTask(int chunkSize)
		{
			Directory = "";
			Suffix = "";
			Sink = null;
			SinkIsNew = false;
			Source = null;
			SourceIsFile = false;
			BytesTransferred = 0L;
			FileName = "";
			LastModified = "";
			Attempts = 0;
			ChunkSize = 0;
			Completed = false;
			// ChunkSize is first cleared with the other fields and then set from the argument, so
			// the argument always wins.
			ChunkSize = chunkSize;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AttachWriter(string directory, StreamWrapper writer, bool overwrite)
		{
			bool A = writer == null;
			if (!A)
			{
				SinkIsNew = false;
				Sink = writer;
			}
			else
			{
				bool VfT;
				if (directory != null && directory.Length > 0 && FileName != null)
				{
					VfT = FileName.Length <= 0;
				}
				else
				{
					VfT = true;
				}
				A = VfT;
				if (!A)
				{
					SinkIsNew = true;
					// The separator is appended only when missing, so the directory and the file
					// name are always joined with exactly one separator.
					A = directory.EndsWith(StringTable.StringLookup.GetString(19546));
					if (!A)
					{
						directory = directory + StringTable.StringLookup.GetString(19546);
					}
					bool eit4;
					if (!overwrite)
					{
						// Without overwrite, an existing file or directory of the same name is
						// rejected before anything is opened.
						eit4 = !new FileHandle(directory + FileName).ExistsAsFileOrDirectory();
					}
					else
					{
						eit4 = true;
					}
					A = eit4;
					if (!A)
					{
						throw new ProtocolException(613, StringTable.StringLookup.GetString(372304));
					}
					try
					{
						Sink = new FileWriteStream(directory + FileName);
					}
					catch (IOException ex)
					{
						// IO failures while creating the file reach callers as ProtocolException,
						// never as raw IOException.
						throw new ProtocolException(ex);
					}
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void AttachSource(string path, StreamWrapper reader, string name)
		{
			FileInfo val = null;
			bool A = reader == null;
			if (!A)
			{
				SourceIsFile = false;
				Source = reader;
				bool VfT;
				if (name != null)
				{
					VfT = name.Length <= 0;
				}
				else
				{
					VfT = true;
				}
				A = VfT;
				if (!A)
				{
					FileName = name;
				}
				else
				{
					FileName = StringTable.StringLookup.GetString(372402);
				}
			}
			else
			{
				bool eit4;
				if (path != null)
				{
					eit4 = path.Length <= 0;
				}
				else
				{
					eit4 = true;
				}
				A = eit4;
				if (!A)
				{
					SourceIsFile = true;
					Source = new FileReadStream(path);
					val = new FileInfo(path);
					FileName = val.Name;
					LastModified = DateValue.FormatDate(val.LastWriteTime, StringTable.StringLookup.GetString(372428));
				}
			}
			// The total for progress is the source's remaining length when attached; with neither
			// a reader nor a path, no total is set.
			A = Source == null;
			if (!A)
			{
				SetTotalBytes(Source.RemainingLength());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void WriteBytes(byte[] data)
		{
			bool A;
			if (data != null)
			{
				A = data.Length <= 0;
			}
			else
			{
				A = true;
			}
			if (!A)
			{
				BytesTransferred += data.Length;
				A = Sink == null;
				if (!A)
				{
					Sink.Write(data);
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int ReadBytes(byte[] buffer)
		{
			// Only positive reads are counted, so an end-of-stream or error result never lowers
			// the total.
			int num = Source.ReadInto(buffer);
			int result;
			if (num > 0)
			{
				BytesTransferred += num;
			}
			result = num;
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CloseStreams(bool force)
		{
			bool A;
			if (Sink != null)
			{
				if (!SinkIsNew)
				{
					A = !force;
				}
				else
				{
					A = false;
				}
			}
			else
			{
				A = true;
			}
			if (!A)
			{
				Sink.CloseInner();
			}
			bool A2;
			if (Source != null)
			{
				if (!SourceIsFile)
				{
					A2 = !force;
				}
				else
				{
					A2 = false;
				}
			}
			else
			{
				A2 = true;
			}
			A = A2;
			if (!A)
			{
				Source.CloseInner();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void TryCloseStreams(bool force)
		{
			try
			{
				CloseStreams(force);
			}
			catch (IOException)
			{
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetProgressPercent()
		{
			int result = ComputePercent(BytesTransferred);
			return result;
		}
	}
}
