/*
 * Base class for parts that act on a SpreadAdapter, forwarding the window handle and Context to
 * it. Load and Save return false unless a subclass overrides them.
 */
namespace FarPoint.Com.Excel
{
    using System;

    internal abstract class SpreadPart : ISpreadPart, IContextSupport
    {
        private SpreadAdapter _spread;

        protected SpreadPart()
        {
        }

        /// <summary>
        /// This constructor stores the adapter without the null and handle checks that the Spread
        /// setter applies.
        /// </summary>
        protected SpreadPart(SpreadAdapter spread)
        {
            _spread = spread;
        }

        /// <summary>
        /// Spread control wrapper
        /// </summary>
        public SpreadAdapter Spread
        {
            get { return _spread; }
            set
            {
                // The setter rejects a null adapter and one whose HWND is zero.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                if (value.HWND == IntPtr.Zero)
                {
                    throw new ArgumentException("spread.HWND");
                }
                _spread = value;
            }
        }

        /// <summary>
        /// Window handle to the control.
        /// </summary>
        public IntPtr HWND
        {
            // Spread must be set before this is read; otherwise _spread is null and the access
            // throws NullReferenceException.
            get { return _spread.HWND; }
        }

        public virtual bool Load()
        {
            return false;
        }

        public virtual bool Save()
        {
            return false;
        }

        public Context Context
        {
            get { return _spread.Context; }
            // The Context lives on the adapter, so setting it here changes it for every part
            // sharing that adapter.
            set { _spread.Context = value; }
        }
    }
}
