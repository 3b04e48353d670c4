/*
 * Reads a password-protected update archive forward through a single SharpZipLib ZipInputStream
 * and writes entries onto the flash disk, while a Form1 progress bar and list box show progress.
 * SetZipFilePath records the path and counts the entries with a ZipFile. OpenStream or
 * OpenNewStream then opens the forward-only stream and reapplies the stored password. Every scan
 * (Extract, ShowAndExtract, ReadDeleteFile, ExtractSingleFile, CheckPassword) consumes entries
 * from the current position, so ResetStream is needed between scans. Only encrypted entries whose
 * names have no '..' segment are written, and Extract also sets Program flags when controller
 * firmware files are present.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace FileCopy
{
	internal class UnZip : IDisposable
	{

		private ICSharpCode.SharpZipLib.Zip.ZipInputStream _zipStream;
		private string _zipFile = "";
		private string password = string.Empty;
        /// <summary>
        /// ShowAndExtract, ReadDeleteFile and Extract drive this form's progressBar, listBox and
        /// Update. The object must therefore be built with a Form1 before any of them is called.
        /// </summary>
        private Form1 _frm;

		/// <summary>
		/// Counts only files that ExtractFile actually created. Entries with no data are not
		/// counted.
		/// </summary>
		public int extractedFileCount;
		/// <summary>
		/// This is the entry count from the archive's central directory. Each scan loop calls
		/// GetNextEntry exactly this many times.
		/// </summary>
		public long _zipFileCount;
		public UnZip() { }
        public UnZip(Form1 frm)
        {
            _frm = frm;
        }
        public UnZip(string file, Form1 frm)
        {
            _frm = frm;
			SetZipFilePath(file);
        }
        public UnZip(string file, string password)
		{
			SetZipFilePath(file);
			SetPassword(password);
		}
		public UnZip(string file)
		{
			SetZipFilePath(file);
		}
		/// <summary>
		/// Only a readable stream is accepted. The old stream is closed, and the stored password is
		/// reapplied to the new one.
		/// </summary>
		public bool SetZipInputStream(ICSharpCode.SharpZipLib.Zip.ZipInputStream stream)
		{
			if (stream != null && stream.CanRead)
			{
				if (_zipStream != null && _zipStream.CanRead)
					_zipStream.Close();
				_zipStream = stream;
				SetPassword(password);
				return true;
			}
			return false;
		}
		/// <summary>
		/// Always reopens from the start of the file, which is how ResetStream rewinds. The stored
		/// password is applied to the fresh stream.
		/// </summary>
		public void OpenNewStream(string path)
        {
            if (_zipStream != null && _zipStream.CanRead)
                _zipStream.Close();
            _zipStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(
                System.IO.File.OpenRead(path));
            SetPassword(password);
            System.Threading.Thread.Sleep(200);
        }
        public void Close()
        {
            if (_zipStream != null && _zipStream.CanRead)
                _zipStream.Close();
        }
        public void ResetStream()
        { 
            OpenNewStream(_zipFile);
        }
        /// <summary>
        /// A stream that is still readable is kept, so this does not rewind. Use ResetStream to
        /// start a new scan at the first entry.
        /// </summary>
        public void OpenStream()
        {
            if (_zipStream != null && _zipStream.CanRead)
                return;
            OpenNewStream(_zipFile);
        }
		/// <summary>
		/// sets the ZipFile to read. 
		/// </summary>
		public bool SetZipFilePath(string filePath)
		{
			// A missing or empty path returns false and leaves the previous path and count
			// unchanged.
			if (!string.IsNullOrEmpty(filePath) && System.IO.File.Exists(filePath))
			{
				this._zipFile = filePath;
				ICSharpCode.SharpZipLib.Zip.ZipFile archive = new ICSharpCode.SharpZipLib.Zip.ZipFile(_zipFile);
				_zipFileCount = archive.Count;
				archive.Close();
				return true;
			}
			return false;
		}
		public int GetZipFileCount()
		{
			return (int)this._zipFileCount;
		}
		/// <summary>
		/// A null or empty value never replaces the stored password. A non-empty one is stored even
		/// while no stream is open, returning false, and OpenNewStream applies it later.
		/// </summary>
		public bool SetPassword(string pwd)
		{
			if (!string.IsNullOrEmpty(pwd))
			{
				this.password = pwd;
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
			else return false;
		}
        /// <summary>
        /// Scans forward for the entry whose name matches exactly (case-sensitive) and extracts it
        /// to \Flashdisk\. Returns true once that file was written without error. With
        /// extractWithShowing it adds each line of the file to the list box and stops. Without it,
        /// the loop keeps consuming the remaining entries.
        /// </summary>
        public bool ShowAndExtract(string filename, bool extractWithShowing)
        {
            bool ret = false;
            this._frm.progressBar.Maximum = (int)_zipFileCount;
            this._frm.progressBar.Minimum = 0;
            this._frm.progressBar.Value = 0;
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
            string exceptionString = "";
            if (this._zipStream.CanRead)
            {
                for (int i = 0; i < this._zipFileCount; i++)
                {
                    entry = _zipStream.GetNextEntry();
                    // A matching name is still skipped if the entry is unencrypted or has a '..'
                    // segment.
                    if (entry.Name == filename && entry.IsCrypted == true && IsRelativeEntryName(entry.Name))
                    {
                        exceptionString = ExtractFile("\\Flashdisk\\" + entry.Name);
                        if (exceptionString == "")
                        {
                            ret = true;
                            if (extractWithShowing)
                            {
                                try
                                {
                                    using (System.IO.StreamReader stream = new System.IO.StreamReader("\\Flashdisk\\" + entry.Name))
                                    {
                                        string text = string.Empty;
                                        while ((text = stream.ReadLine()) != null)
                                        {
                                            _frm.listBox.Items.Add(text);
                                        }
                                    }
                                }
                                catch { }
                                this._frm.Update();
                                break;
                            }
                        }
                    }
                }
            }
			return ret;
        }
		/// <summary>
		/// reads a file in the Zip archive and collects the paths it lists
		/// </summary>
		/// <param name="filename">the text file from the update zip</param>
		/// <returns>the paths read from the file</returns>
		internal System.Collections.ArrayList ReadDeleteFile(string filename)
        {
			// The named list file is also left extracted on \Flashdisk\. A read error ends
			// collection silently and returns the paths gathered so far.
			System.Collections.ArrayList result = new System.Collections.ArrayList();
            this._frm.progressBar.Maximum = (int)_zipFileCount;
            this._frm.progressBar.Minimum = 0;
            this._frm.progressBar.Value = 0;
            ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
            string exceptionString = "";
            if (this._zipStream.CanRead)
            {
                for (int i = 0; i < this._zipFileCount; i++)
                {
                    entry = _zipStream.GetNextEntry();
                    if (entry.Name == filename && entry.IsCrypted == true && IsRelativeEntryName(entry.Name))
                    {
                        exceptionString = ExtractFile("\\Flashdisk\\" + entry.Name);
                        if (exceptionString == "")
                        {
                            try
                            {
                                using (System.IO.StreamReader stream = new System.IO.StreamReader("\\Flashdisk\\" + entry.Name))
                                {
                                    string text = string.Empty;
                                    while ((text = stream.ReadLine()) != null)
                                    {
										// Each line is appended to the running assembly's
										// directory with no separator inserted. If that directory
										// is \Flashdisk\App, the line \old.dll gives
										// \Flashdisk\App\old.dll, but old.dll gives
										// \Flashdisk\Appold.dll.
										result.Add(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + text);
                                    }
                                }
                            }
                            catch { }
                            this._frm.Update();
                            break;
                        }
                    }
                }
            }
			return result;
        }
		/// <summary>
		/// Walks every entry in order. For each one it lists the target path, advances the progress
		/// bar by one step and extracts the entry if it is encrypted. The first extraction error
		/// stops the walk and is returned as the message. An empty string means every entry went
		/// through. extractedFiles is never written.
		/// </summary>
		public string Extract(string extractPath, ref string[] extractedFiles)
		{
			string ret = string.Empty;

			//zipFile stream has to be set first!!
            {
                this._frm.progressBar.Maximum = (int)_zipFileCount;
                this._frm.progressBar.Minimum = 0;
                this._frm.progressBar.Value = 0;
                ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
                string exceptionString = "";
                for (int i = 0; i < this._zipFileCount; i++)
                {
                    entry = _zipStream.GetNextEntry();
                    // The firmware flags are set only when extracting into \Flashdisk\. The entry
                    // name is lowercased first, so ECP7000/SM.BIN also matches.
                    if (extractPath == @"\Flashdisk\" && entry.Name.ToLower() == @"ecp7000/sm.bin")
					    Program.SMUpdateExists = true;
                    if (extractPath == @"\Flashdisk\" && entry.Name.ToLower() == @"ecp7001/sm.bin")
                        Program.SM2UpdateExists = true;
                    this._frm.listBox.Items.Add(extractPath + entry.Name);
                    this._frm.listBox.SelectedItem = this._frm.listBox.Items[this._frm.listBox.Items.Count - 1];
                    this._frm.progressBar.Value += 1;
                    this._frm.Update();
                    // Unencrypted entries are listed and counted but never written.
                    // exceptionString stays empty for them, because any earlier error has already
                    // ended the loop.
                    if (entry.IsCrypted == true)
                    {
                        if (IsRelativeEntryName(entry.Name))
                            exceptionString = ExtractFile(extractPath + entry.Name);
                        else
                            exceptionString = "Invalid file name";
                    }

                    ret = extractPath + entry.Name;
                    if (exceptionString != "")
                        break;
                    // Clears ReadOnly on the extracted file or folder, so that a later run's
                    // File.Delete in ExtractFile can replace it.
                    if (System.IO.File.Exists( ret) == true || System.IO.Directory.Exists( ret) == true)
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(ret);
                        fi.Attributes = fi.Attributes & ~System.IO.FileAttributes.ReadOnly;
                        fi.Refresh();
                    }
                }
                return exceptionString;
            }
		}

		public bool Finish()
		{
			try
			{
				_zipStream.Close();
			}
			catch { return false; }
			return true;
		}
		public ICSharpCode.SharpZipLib.Zip.ZipInputStream getZipInputStream()
		{
			return _zipStream;
		}

        /// <summary>
        /// Writes the current entry's data to filePath in 2048-byte reads. Returns an empty string
        /// on success, or the exception message on failure.
        /// </summary>
        private string ExtractFile(string filePath)
        {
            System.IO.FileStream fs = null;
            byte[] buf = new byte[2048];
            int size = 2048;
            try
            {
                // The file Program.updName under \flashdisk\ is skipped and treated as success.
                // Only filePath is lowercased, so updName has to be lowercase for the match.
                if ((filePath != string.Empty) && (filePath.ToLower() != @"\flashdisk\" + Program.updName))
                {
                    if (System.IO.File.Exists(filePath)) System.IO.File.Delete(filePath);
                    while ((size = _zipStream.Read(buf, 0, buf.Length)) > 0)
                    {
                        if (fs == null)
                        {
                            try
                            {
                                // The parent folder is found from the last '/', which matches zip
                                // names such as ecp7000/sm.bin → \Flashdisk\ecp7000. For a
                                // top-level name there is no '/', so Substring throws and the
                                // inner catch ignores it.
                                string path = filePath.Substring(0, filePath.LastIndexOf('/'));
                                if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);
                            }
                            catch { }
                            fs = System.IO.File.Create(filePath);
                            this.extractedFileCount++;
                        }
                        fs.Write(buf, 0, size);
                    }
                    // The file is created only when the first non-empty block arrives. An entry
                    // with no data, including an empty file, therefore becomes a folder at
                    // filePath.
                    if ((fs == null) && (!System.IO.Directory.Exists(filePath)))
                        System.IO.Directory.CreateDirectory(filePath);
                }
                else if (filePath == string.Empty)
                {
					return "Invalid file name";
                }
            }
            catch(Exception exc)
            {
                return exc.Message;
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
            return "";
        }

		/// <summary>
		/// Splits on '/' and '\' and rejects any segment that contains '..' and nothing else except
		/// dots and spaces. For example, 'a/../b' and 'a/ .. /b' fail, while 'a..b/c' passes. A
		/// null name fails.
		/// </summary>
		private static bool IsRelativeEntryName(string name)
		{
			if (name == null)
				return false;
			foreach (string part in name.Split('/', '\\'))
			{
				if (part.IndexOf("..") >= 0 && part.Trim('.', ' ').Length == 0)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Opens the archive separately by path, so it does not move the stream's position.
		/// </summary>
		public bool FindEntry(string fileName, bool ignoreCase)
		{
			if (!string.IsNullOrEmpty(fileName))
			{
				using (ICSharpCode.SharpZipLib.Zip.ZipFile archive = new ICSharpCode.SharpZipLib.Zip.ZipFile(_zipFile))
					return archive.FindEntry(fileName, ignoreCase) > -1;
			}
			return false;
		}
		/// <summary>
		/// Matches the name case-insensitively and writes the first match to \Flashdisk\ through
		/// ExtractOneFile.
		/// </summary>
		public bool ExtractSingleFile(string fileName)
		{
			ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
			string error = "Not found";
			//zipFile stream has to be set first!!
			{
				for (int i = 0; i < _zipFileCount; i++)
				{
					entry = _zipStream.GetNextEntry();
					if (entry.Name.ToLower() == fileName.ToLower() && entry.IsCrypted == true && IsRelativeEntryName(entry.Name))
					{
						error = ExtractOneFile(@"\Flashdisk\" + entry.Name, _zipStream);
						break;
					}
				}
			}
			return error == "";
		}
		/// <summary>
		/// Works on any stream passed in. Unlike ExtractFile, it reads 4096-byte blocks, takes the
		/// parent folder from the last backslash or '/', does not count files and does not skip
		/// Program.updName.
		/// </summary>
		public static string ExtractOneFile(string filePath, ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream)
		{
			System.IO.FileStream fs = null;
			byte[] buf = new byte[4096];
			int size = 4096;
			try
			{
				if (filePath != string.Empty)
				{
					if (System.IO.File.Exists(filePath)) System.IO.File.Delete(filePath);
					while ((size = zipStream.Read(buf, 0, buf.Length)) > 0)
					{
						if (fs == null)
						{
							try
							{
								string path = filePath.Substring(0, filePath.LastIndexOfAny(new char[] { '\\', '/' }));
								if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);
							}
							catch { }
							fs = System.IO.File.Create(filePath);
						}
						fs.Write(buf, 0, size);
					}
					if ((fs == null) && (!System.IO.Directory.Exists(filePath)))
						System.IO.Directory.CreateDirectory(filePath);
				}
				else
				{
					return "Invalid file name";
				}
			}
			catch (Exception exc)
			{
				return exc.Message;
			}
			finally
			{
				if (fs != null)
					fs.Close();
			}
			return "";
		}
		/// <summary>
		/// determine whether the stream has correct passwort to extract created beforehand,
		/// return true if OK
		/// </summary>
		public bool CheckPassword()
		{
			try
			{
				_zipStream.GetNextEntry();
				_zipStream.GetNextEntry();
			}
			catch (Exception x)
			{
				if (x.Message == "Invalid password")
					return false;
			}
			return true;
		}

		#region IDisposable Members

		/// <summary>
		/// Close and Finish leave the field set. Dispose closes the stream and also drops the
		/// reference.
		/// </summary>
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
