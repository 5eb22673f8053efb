/*
 * A record block for a chart sheet that also stores a chart index and a chart sheet type. Both are
 * plain values with no checks, and the record list itself comes from RecordBlock.
 */
namespace FarPoint.Excel
{
    using System.Runtime.CompilerServices;

    internal class ChartSheetBlock : RecordBlock
    {
        private short _chartIndex;
        private ChartSheetType _chartSheetType;

        [SpecialName]
        public short GetChartIndex()
        {
            return this._chartIndex;
        }

        [SpecialName]
        public void SetChartIndex(short value)
        {
            this._chartIndex = value;
        }

        [SpecialName]
        public ChartSheetType GetChartSheetType()
        {
            return this._chartSheetType;
        }

        [SpecialName]
        public void SetChartSheetType(ChartSheetType value)
        {
            this._chartSheetType = value;
        }
    }
}
