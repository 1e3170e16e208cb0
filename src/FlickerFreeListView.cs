namespace SolvaTo
{
    #region Reference
    using System.Windows.Forms;
    #endregion

    #region FlickerFreeListView
    /// <summary>A custom class for a list view control</summary>
    public class FlickerFreeListView : ListView
    {
        /// <summary>
        /// OptimizedDoubleBuffer paints into an off-screen buffer first, so redraws do not flicker.
        /// </summary>
        public FlickerFreeListView()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Removes the columns. The rows of a virtual list come from VirtualListSize, which the
        /// callers set to 0 beside this call, and Mono's ListView refuses to clear a virtual list.
        /// </summary>
        public new void Clear()
        {
            this.Columns.Clear();
        }
    }
    #endregion
}
