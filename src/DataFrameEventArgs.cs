namespace SolvaTo
{

    #region References

    using System;

    #endregion

    /// <summary>
    /// Event data carrying a received data frame.
    /// </summary>
    class DataFrameEventArgs : EventArgs
    {
        #region AttributesAndProperties
        /// <summary>
        /// Holds the command code of the data frame
        /// </summary>
        public readonly byte cmdCode;

        /// <summary>
        /// Holds the complete data frame
        /// </summary>
        public readonly byte[] dataFrame;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DataFrameEventArgs"/> class.
        /// </summary>
        /// <param name="cmdCode">The command code.</param>
        /// <param name="dataFrame">The data frame.</param>
        public DataFrameEventArgs(byte cmdCode, byte[] dataFrame)
        {
            // The array is stored by reference. Changes made later by the sender or any handler
            // are visible to every holder of these arguments.
            this.cmdCode = cmdCode;
            this.dataFrame = dataFrame;
        }
        #endregion
    }
}
