/*
 * Holds the SheetView list of one SpreadAdapter and keeps each member's Spread back-reference in
 * step with membership. Inserted or assigned items receive the owning adapter, and removed,
 * replaced or cleared items have it set to null. While the context's SpreadSheetIndex is not -1,
 * the indexer sends every access to position 0.
 */
namespace FarPoint.Com.Excel
{
    using System.Collections.ObjectModel;

    internal class SheetViewCollection : Collection<SheetView>
    {
        private readonly SpreadAdapter _spread;

        public SheetViewCollection(SpreadAdapter spread)
        {
            _spread = spread;
        }

        protected override void InsertItem(int index, SheetView item)
        {
            base.InsertItem(index, item);
            // The adapter is attached only after the base insert succeeds, so a rejected index
            // leaves the item unchanged.
            item.Spread = _spread;
        }

        protected override void RemoveItem(int index)
        {
            // The item is detached while it is still reachable through Items, before the base call
            // removes it.
            this.Items[index].Spread = null;
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, SheetView item)
        {
            // The outgoing item is detached first; the incoming item is attached only after the
            // base replacement succeeds.
            this.Items[index].Spread = null;
            base.SetItem(index, item);
            item.Spread = _spread;
        }

        protected override void ClearItems()
        {
            for (int i = 0; i < Count; i++)
            {
                this.Items[i].Spread = null;
            }
            base.ClearItems();
        }

        public new SheetView this[int index]
        {
            get
            {
                // When one sheet is selected, any index maps to the first element, so this[3]
                // returns base[0]; calls made through a Collection<SheetView> reference bypass
                // this redirect.
                return _spread.Context.SpreadSheetIndex != -1 ? base[0] : base[index];
            }
            set
            {
                if (_spread.Context.SpreadSheetIndex != -1)
                {
                    base[0] = value;
                }
                else
                {
                    base[index] = value;
                }
            }
        }
    }
}
