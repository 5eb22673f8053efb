/*
 * Buffers spreadsheet data in memory for a stream provider: CreateInputStream or LoadFromStream
 * fills a temporary buffer, and OpenResultStream snapshots it into the stream exposed by
 * ResultStream. OpenResultStream throws if neither was called first.
 */
using System.IO;

	internal class MemoryStorage : BaseStreamProvider
	{
		private MemoryStream m_tempStream = null;
		private MemoryStream m_saveStream = null;
		public MemoryStorage()
			: this(StreamProviderOptions.InMemory)
		{
		}

		public MemoryStorage(StreamProviderOptions options) 
			: base(options)
		{
		}

	    public MemoryStream ResultStream
		{
			get
			{
				return m_saveStream;
			}
		}

		public override Stream CreateInputStream()
		{
			m_tempStream = new MemoryStream();
			return m_tempStream;
		}
		public override Stream OpenResultStream()
		{
			if (this.m_tempStream == null)
			{
				throw new SpreadExcelException(ResourceStrings.Manager.GetString("PriraLio.NoTemptoraryStreamAvailable"));
			}

			// ToArray copies the bytes, so later writes to the temporary buffer do not change the
			// result.
			m_saveStream = new MemoryStream(m_tempStream.ToArray());
			return m_saveStream;
		}

        public override Stream LoadFromStream(Stream stream)
        {
            m_tempStream = new MemoryStream();
            // Rewinding copies the whole source regardless of earlier reads; the source must be
            // seekable.
            stream.Position = 0;
            Utilities.CopyStream(stream, m_tempStream, new byte[4096]);
            return m_tempStream;
        }

		public override Stream GetWritableStream(Stream outStream) 
		{
            Stream returnStream;
			// if no outStream is requested, let the provide create one if it can.
			if (outStream == null || !outStream.CanWrite) 
			{
				// A read-only outStream's content is copied here and the original closed, so the
				// caller gets a writable copy.
				returnStream = new MemoryStream();
				if (outStream != null)
				{
					// copy the current version of the excel file out to stream
					outStream.Position = 0;
					Utilities.CopyStream(outStream, returnStream, new byte[4096]);
					outStream.Close();
				}
			}
			else
			{
				returnStream = outStream;
			}

		    return returnStream;
		}

		public override void CloseBuffer()
		{
			// Only the temporary buffer is closed; the result stream stays readable.
			if(this.m_tempStream != null)
				this.m_tempStream.Close();
		}
	}
