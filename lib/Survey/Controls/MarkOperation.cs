namespace Survey.Controls
{
    /// <summary>What the mark window asks the map window to do (MarkForm.MarkOperationChanged).</summary>
    public enum MarkOperation
    {
        Add,
        Edit,
        Delete,
        DeleteAll,
        /// <summary>Adds a point at coordinates typed in.</summary>
        InputAdd,
        /// <summary>The mark window closes: back to plain viewing.</summary>
        End
    }
}
