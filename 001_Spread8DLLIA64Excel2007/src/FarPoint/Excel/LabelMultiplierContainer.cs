/*
 * Reads and writes the label-multiplier block of a chart axis: a YMult record followed by a
 * start/end object pair that may enclose a text container. InitFormats parses the block from the
 * raw record list into the inherited formats list and reports how many entries it consumed.
 * BuildFromRecords turns the YMult into the NumberLabelMultiplier value. WriteRecords appends a
 * new YMult, StartObject and EndObject built from that value. The multiplier is stored both as a
 * small code and as a raw number, and the two private converters map between them.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace FarPoint.Excel
{
    /// <summary>
    /// YMult Record.
    /// </summary>
    internal class LabelMultiplierContainer : Container
    {
        /// <summary>
        /// Scale applied to axis labels, for example 1000 for thousands; 1 means no scaling.
        /// </summary>
        private double numberLabelMultiplier;

        public double NumberLabelMultiplier
        {
            get { return numberLabelMultiplier; }
            set { numberLabelMultiplier = value; }
        }

        /// <summary>
        /// Parsing constructor: mLineOffset receives the number of list entries consumed, so the
        /// caller can continue after the block.
        /// </summary>
        public LabelMultiplierContainer(BiffChart chart, List<IBiff8Structure> aList, int lOffset)
            : base(chart, aList, lOffset)
        {
            mLineOffset = InitFormats(aList, lOffset);
        }

        public LabelMultiplierContainer(BiffChart chart)
            : base(chart)
        {
        }

        /// <summary>
        /// Consumes an optional YMult and an optional StartObject. It then passes over other
        /// entries without storing them until a Text or EndObject appears, followed by an optional
        /// nested text container and a closing EndObject. The list must contain a Text or EndObject
        /// after the start, because the skip loop stops only at one of those. Skipped entries are
        /// not kept in formats.
        /// </summary>
        protected override int InitFormats(List<IBiff8Structure> biff, int i)
        {
            int offset = 0;

            if (i > biff.Count)
                return offset;

            BinaryReader reader = null;
            UndefinedBiff8Structure undefined = (UndefinedBiff8Structure)biff[i];

            if (undefined.Type == BiffRec.YMULT)
            {
                YMult ymult = new YMult();
                reader = new BinaryReader(new MemoryStream(undefined.Bytes));
                ymult.Read(reader);
                formats.Add(BuildRecord(ymult));

                offset++;
                undefined = (UndefinedBiff8Structure)biff[i + offset];
            }

            if (undefined.Type == BiffRec.STARTOBJECT)
            {
                StartObject startObject = new StartObject();
                reader = new BinaryReader(new MemoryStream(undefined.Bytes));
                startObject.Read(reader);
                formats.Add(BuildRecord(startObject));

                offset++;
                undefined = (UndefinedBiff8Structure)biff[i + offset];
            }

            while (undefined.Type != BiffRec.ENDOBJECT && undefined.Type != BiffRec.TEXT)
            {
                offset++;
                undefined = (UndefinedBiff8Structure)biff[i + offset];
            }

            if (undefined.Type == BiffRec.TEXT)
            {
                ChartTextContainer text = new ChartTextContainer(this, biff, i + offset);
                if (text.GetByteLength() > 0)
                {
                    offset += text.GetByteLength();
                    formats.Add(text);
                }
                undefined = (UndefinedBiff8Structure)biff[i + offset];
            }

            if (undefined.Type == BiffRec.ENDOBJECT)
            {
                EndObject endObj = new EndObject(undefined.Size);
                reader = new BinaryReader(new MemoryStream(undefined.Bytes));
                endObj.Read(reader);
                formats.Add(BuildRecord(endObj));

                offset++;
            }

            if (reader != null)
            {
                reader.Close();
            }

            return offset;
        }

        public override void BuildFromRecords(IExcelChartReader builder)
        {
            foreach (Record record in formats)
            {
                if (record is CommonRecord)
                {
                    CommonRecord commonRec = record as CommonRecord;
                    IBiff8Structure baseRecord = commonRec.Record;
                    BiffRec type = baseRecord.Type;
                    switch (type)
                    {
                        case BiffRec.YMULT:
                            YMult ymult = baseRecord as YMult;
                            // The code is tried first. When it maps to no known value, the stored
                            // raw number is used, so a multiplier such as 1500, written with code
                            // -1, comes back unchanged.
                            numberLabelMultiplier = ConvertMultiplierFromByteVal(ymult.axmid);
                            if (numberLabelMultiplier == -1)
                            {
                                numberLabelMultiplier = ymult.numLabelMultiplier;
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Code 0 gives 1, and codes 1 to 8 give 10 to the power code+1: 2 gives 1000 and 8 gives
        /// 1e9. Code 9 is listed separately as 1e12, which the formula would not give. Unknown
        /// codes, including 0xff, return -1 as a not-found marker.
        /// </summary>
        private double ConvertMultiplierFromByteVal(short val)
        {
            double multiplier = -1;
            switch (val)
            {
                case 0: // none
                    multiplier = 1;
                    break;
                case 1: // hundreds
                case 2: // Thousands
                case 3: // ten thousands
                case 4: // hundred thousands
                case 5: // millions
                case 6: // ten millions
                case 7: // hundred millions
                case 8: // billions
                    multiplier = Math.Pow(10, val + 1);
                    break;
                case 9: // trillions
                    multiplier = 1000000000000d;
                    break;
                case 0xff: // not applicable
                default:
                    break;
            }
            return multiplier;
        }

        /// <summary>
        /// Always writes the YMult followed by a StartObject/EndObject pair of the attached-label
        /// kind, with nothing between them. A text container read by InitFormats is not regenerated
        /// here.
        /// </summary>
        public override void WriteRecords(IExcelChartWriter writer)
        {
            WriteYMult();

            StartObject startRec = new StartObject();
            startRec.frtHeaderOld = new FrtHeaderOld();
            startRec.frtHeaderOld.rt = 0x854;
            startRec.frtHeaderOld.grbitFrt = new FrtFlags();
            startRec.iObjectKind = ObjectKind.AttachedLabelRule;
            formats.Add(BuildRecord(startRec));

            EndObject endRec = new EndObject();
            endRec.frtHeaderOld = new FrtHeaderOld();
            endRec.frtHeaderOld.rt = 0x855;
            endRec.frtHeaderOld.grbitFrt = new FrtFlags();
            endRec.iObjectKind = ObjectKind.AttachedLabelRule;
            formats.Add(BuildRecord(endRec));
        }

        void WriteYMult()
        {
            YMult ymult = new YMult();
            // Each header gets its own rt value and a fresh FrtFlags; the start and end records
            // repeat the same pattern.
            ymult.frtHeaderOld = new FrtHeaderOld();
            ymult.frtHeaderOld.rt = 0x857;
            ymult.frtHeaderOld.grbitFrt = new FrtFlags();
            // Both the code and the raw number are stored, so a value with no code still survives,
            // written as code -1.
            ymult.axmid = ConvertByteValFromMultiplier(numberLabelMultiplier);
            ymult.numLabelMultiplier = numberLabelMultiplier;

            formats.Add(BuildRecord(ymult));
        }

        /// <summary>
        /// Tests for exact equality against the powers of ten that ConvertMultiplierFromByteVal
        /// produces, so 1000 gives 2. Any other value, such as 1500 or 10, returns -1.
        /// </summary>
        private short ConvertByteValFromMultiplier(double val)
        {
            short ret = -1;
            if (val == 1)
                ret = 0;
            else if (val == 100)
                ret = 1;
            else if (val == 1000)
                ret = 2;
            else if (val == 10000)
                ret = 3;
            else if (val == 100000)
                ret = 4;
            else if (val == 1000000)
                ret = 5;
            else if (val == 10000000)
                ret = 6;
            else if (val == 100000000)
                ret = 7;
            else if (val == 1000000000)
                ret = 8;
            else if (val == 1000000000000)
                ret = 9;
            else
                ret = -1;//Not Applicable

            return ret;
        }
    }
}
