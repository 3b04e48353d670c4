/*
 * Builds a zip archive by streaming files through a SharpZipLib ZipOutputStream opened over the
 * target file. Callers construct it, may set a password and a compression level, add files one at
 * a time, and then call Finish. Each step reports failure by returning false instead of throwing.
 */
using System;
using System.Drawing;
namespace FileCopy
{
	internal class ZipCf: IDisposable
	{
		ICSharpCode.SharpZipLib.Zip.ZipOutputStream _zipStream;
		private string _zipFile;
		ICSharpCode.SharpZipLib.Checksum.Crc32 _crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();
		/// <summary>
		/// Any failure while creating the file is swallowed and leaves _zipStream null. The setters
		/// then return false, and AddFile and Finish fail inside their catch blocks.
		/// </summary>
		public ZipCf(string file)
		{
			try
			{
				if (System.IO.Path.GetExtension(file).Length == 0)
				{
					_zipFile = System.IO.Path.ChangeExtension(file, ".zip");
				}
				_zipStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(System.IO.File.Create(_zipFile ?? file));
			}
			catch
			{ }
		}
		private string password = string.Empty;
		/// <summary>
		/// The password is stored even when it cannot be applied yet. An empty string or a missing
		/// stream returns false.
		/// </summary>
		public bool SetPassword(string pwd)
		{
			password = pwd;
			if (pwd != "")
			{
				if (_zipStream != null)
				{
					_zipStream.Password = pwd;
					return true;
				}
			}
			return false;
		}
		public bool SetCompressionLevel(int compression)
		{
			// SharpZipLib levels run from 0 (store only) to 9 (best compression), and -1 selects
			// the library's default level. Any other value is rejected without touching the
			// stream.
			if ((compression >= -1 && compression <= 9) && (_zipStream != null))
			{
				_zipStream.SetLevel(compression);
				return true;
			}
			return false;
		}
		public bool AddFile(string filePath)
		{
			return AddEntry(filePath);
		}
		public bool Finish()
		{
			try
			{
				// Finish writes the archive's central directory, and Close then releases the
				// underlying file.
				_zipStream.Finish();
				_zipStream.Close();
			}
			catch
			{
				return false;
			}
			return true;
		}
		private bool AddEntry(string filePath)
		{
			try
			{
				// Only the bare file name becomes the entry name. Files with the same name from
				// different folders therefore produce duplicate entries.
				ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(System.IO.Path.GetFileName(filePath));
				System.IO.FileInfo fileinfo = new System.IO.FileInfo(filePath);
				entry.DateTime = fileinfo.LastWriteTime;
				entry.ExternalFileAttributes = (int)fileinfo.Attributes;
				entry.Size = fileinfo.Length;
				entry.CompressionMethod = ICSharpCode.SharpZipLib.Zip.CompressionMethod.Deflated;
				_zipStream.PutNextEntry(entry);
				if (WriteFileStream(filePath)) return true;
				return false;
			}
			catch { return false; }
		}
		private bool WriteFileStream(string file)
		{
			try
			{
				using (System.IO.FileStream fs = System.IO.File.OpenRead(file))
				{
					byte[] buffer = new byte[4096];
					int size;
					// The last Read returns 0, so the loop ends after one zero-length Write.
					do
					{
						size = fs.Read(buffer, 0, buffer.Length);
						_zipStream.Write(buffer, 0, size);
					} while (size > 0);
				}
			}
			catch
			{ return false; }
			return true;
		}
		#region IDisposable Members

		void IDisposable.Dispose()
		{
			if (_zipStream != null)
			{
				_zipStream.Close();
				_zipStream = null;
			}
		}

		#endregion

	}
}
