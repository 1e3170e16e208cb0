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
    }
    #endregion
}
