/*
 * Holds a workbook's drawing state: the drawing group container, the blip store taken from it, the
 * shape and open-drawing lists, and a two-dimensional byte palette. The blip store is set only
 * through SetDrawingGroup, so GetBlipCount and GetImageData report nothing until a drawing group
 * has been assigned. The lists and the palette are kept as the references given.
 */
namespace FarPoint.Excel
{
    using System.Collections;
    using System.Runtime.CompilerServices;

    internal class DrawingGroupInfo
    {
        private OfficeArtBStoreContainer _blipStore;
        private OfficeArtDggContainer _drawingGroup;
        private ArrayList _shapes;
        private byte[,] _palette;
        private ArrayList _openDrawings;

        public DrawingGroupInfo()
        {
        }

        [SpecialName]
        public OfficeArtDggContainer GetDrawingGroup()
        {
            return this._drawingGroup;
        }

        [SpecialName]
        public void SetDrawingGroup(OfficeArtDggContainer value)
        {
            // Passing the container already held clears both it and the blip store, so two calls
            // with the same container leave neither set. A different container replaces both, and
            // the blip store is read from the new container.
            if (this._drawingGroup != value)
            {
                this._drawingGroup = value;
                this._blipStore = this._drawingGroup.blipStore;
            }
            else
            {
                this._drawingGroup = null;
                this._blipStore = null;
            }
        }

        [SpecialName]
        public ArrayList GetShapes()
        {
            return this._shapes;
        }

        [SpecialName]
        public void SetShapes(ArrayList value)
        {
            this._shapes = value;
        }

        [SpecialName]
        public ArrayList GetOpenDrawings()
        {
            return this._openDrawings;
        }

        [SpecialName]
        public void SetOpenDrawings(ArrayList value)
        {
            this._openDrawings = value;
        }

        public int GetBlipCount()
        {
            // Returns zero when no drawing group has been assigned or the last one was cleared.
            if (this._blipStore == null)
            {
                return 0;
            }
            return this._blipStore.BlipCount;
        }

        public byte[] GetImageData(int blipIndex)
        {
            // Returns null instead of delegating when there is no blip store; otherwise the blip
            // store handles blipIndex.
            if (this._blipStore == null)
            {
                return null;
            }
            return this._blipStore.GetImageData(blipIndex);
        }

        /// <summary>
        /// Sets both lists in one call, the same as calling SetShapes and then SetOpenDrawings.
        /// </summary>
        public void SetDrawings(ArrayList shapes, ArrayList openDrawings)
        {
            this._shapes = shapes;
            this._openDrawings = openDrawings;
        }

        public void SetPalette(byte[,] palette)
        {
            this._palette = palette;
        }

        public byte[,] GetPalette()
        {
            return this._palette;
        }
    }
}
