/*
 * Parses one block from a list of chart records: an optional DAT record, BEGIN, a legend block
 * handed to cj, and END. Each record is located by a type search that starts at the current
 * offset, and -1 counts as absent. Every record found adds one to the consumed count, and the
 * legend block adds its own count. The reader and writer overrides do no work and always throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace FarPoint.Excel
{
	internal class bl : n
	{
		public bl(a1 parent, List<IBiff8Structure> records, int index)
			: base(parent, records, index)
		{
			// Parsing runs inside the constructor, and the number of records consumed is stored in
			// ecv.
			int count = a(records, index);
			ecv = count;
		}

		public bl(a1 parent)
			: base(parent)
		{
		}

		protected override int a(List<IBiff8Structure> records, int index)
		{
			int count = 0;
			if (index <= records.Count)
			{
				BinaryReader reader = null;
				UndefinedBiff8Structure record = null;
				// Each search starts at index + count, so every record found moves the next search
				// start forward by one. The record itself is read from position, which can lie
				// past that start.
				int position = a(records, index + count, BiffRec.DAT);
				if (position != -1)
				{
					record = (UndefinedBiff8Structure)records[position];
					reader = new BinaryReader(new MemoryStream(record.Bytes));
					Dat dat = new Dat();
					dat.Read(reader);
					f().Add((t)a((IBiff8Structure)dat));
					count++;
				}
				position = a(records, index + count, BiffRec.BEGIN);
				if (position != -1)
				{
					record = (UndefinedBiff8Structure)records[position];
					Begin begin = new Begin();
					reader = new BinaryReader(new MemoryStream(record.Bytes));
					begin.Read(reader);
					f().Add((t)a((IBiff8Structure)begin));
					count++;
				}
				position = a(records, index + count, BiffRec.LEGEND);
				if (position != -1)
				{
					// The legend block is parsed from index + count rather than from position, and
					// it is kept only when it consumed at least one record.
					cj legend = new cj(this, records, index + count);
					if (legend.e() > 0)
					{
						count += legend.e();
						f().Add((t)legend);
					}
				}
				position = a(records, index + count, BiffRec.END);
				if (position != -1)
				{
					record = (UndefinedBiff8Structure)records[position];
					End end = new End();
					reader = new BinaryReader(new MemoryStream(record.Bytes));
					end.Read(reader);
					f().Add((t)a((IBiff8Structure)end));
					count++;
				}
				if (reader != null)
				{
					reader.Close();
				}
			}
			return count;
		}

		public override void a(IExcelChartReader chartReader)
		{
			// This block supports neither the reader nor the writer path, so both overrides throw.
			throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.MethodNotImplemented"));
		}

		public override void b(IExcelChartWriter chartWriter)
		{
			throw new Exception(ExceptionStrings.ResourceManager.GetString("PriraLio.MethodNotImplemented"));
		}
	}
}
