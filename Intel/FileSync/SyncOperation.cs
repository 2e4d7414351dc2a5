namespace Intel.FileSync
{
    /// <summary>
    /// What a sync does with one file or folder of the preview.
    /// </summary>
    public enum SyncOperation
    {
        Copy,
        Delete,
        Skip,
        Conflict,
    }
}
