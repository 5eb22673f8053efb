using System;
using System.IO;

	internal class TempFileStorage : BaseStreamProvider
	{
		private string m_outPath = null;
		private string m_tempPath = null;
		private Stream m_tempStream = null;

		public TempFileStorage(SaveTarget target)
			: this(target, StreamProviderOptions.None)
		{
		}

		public TempFileStorage(SaveTarget target, StreamProviderOptions options) 
			: base(options)
		{
			if(target.FileName == null)
			{
				throw new SpreadExcelException(ResourceStrings.Manager.GetString("PriraLio.NullFileName"));
			}

			this.m_outPath = target.FileName;
		}

		public override Stream OpenWriteStream()
		{
			if(m_tempPath == null)
			{
				m_tempPath = Path.GetTempFileName();
				m_tempStream = File.OpenWrite(m_tempPath);
			}
			else
			{
				m_tempPath = this.GetTempName(m_tempPath, true);
				m_tempStream = File.OpenWrite(m_tempPath);
			}
			return m_tempStream;
		}

		public override Stream CommitAndOpenRead()
		{
			if (this.m_tempStream == null)
			{
				throw new SpreadExcelException(ResourceStrings.Manager.GetString("PriraLio.NoTemptoraryStreamAvailable"));
			}

			Stream returnStream = null;
			// make a target out file name to move the old out file to.
			string toOutPath = GetTempName(this.m_outPath, false);
			bool success = false;
			try 
			{
				m_tempStream.Close();

				// move the old out file to the old out name (save, but make available)
				File.Move(this.m_outPath, toOutPath);
				// move the temp file to the out name
				File.Move(m_tempPath, this.m_outPath);
                success = true;
				// delete the old out file
				File.Delete(toOutPath);
				// open and return the stream
				returnStream = File.OpenRead(this.m_outPath);
			}
			catch(System.Exception)
			{
				returnStream = null;
                if (!success)
                {
                    File.Move(toOutPath, this.m_outPath);
                    File.Delete(m_tempPath);
                }
				throw;
			}
		    return returnStream;
		}

        public override Stream ReopenFromTarget(Stream stream)
        {
            stream.Close();
            m_tempPath = this.GetTempName(this.m_outPath, true);
            File.Copy(this.m_outPath, m_tempPath, true);
            m_tempStream = new FileStream(m_tempPath, FileMode.Open, FileAccess.ReadWrite);
            return m_tempStream;
        }

		public override Stream GetWritableStream(Stream outStream) {
            Stream returnStream;
			// if no outStream is requested, let the provide create one if it can.
			if (outStream == null || !outStream.CanWrite) {
				if(outStream != null)
				{
					outStream.Close();
				}
				returnStream = new FileStream(this.m_outPath, FileMode.Open, FileAccess.ReadWrite);
			} else {
				returnStream = outStream;
			}

		    return returnStream;
		}

		public override void CloseTempStream()
		{
			if(this.m_tempStream != null)
				this.m_tempStream.Close();
		}

		private string GetTempName(string filePath, bool createOnBadName)
		{
			string newOutPath = null; 
			if( filePath == null)
			{
				newOutPath = Path.GetTempFileName();
			}
			else
			{
				int count = 0;
				DateTime dt = DateTime.Now;
				int timeToLog = dt.Second;

				while(newOutPath == null)
				{
					count++;
					string testPath = string.Format("{0}.{1}{2}.tmp", filePath, timeToLog, count);
					if(File.Exists(testPath) == false)
					{
						if(createOnBadName)
						{
							try
							{
								File.Create(testPath).Close();
								newOutPath = testPath;
							}
								// in case the create new file fails, get a new timestamp
							catch{timeToLog = DateTime.Now.Second;}
						}
						else
						{
							newOutPath = testPath;
						}
					}
				}
			}
			return newOutPath;
		}
	}
