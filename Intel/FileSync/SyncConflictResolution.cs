namespace Intel.FileSync
{
    /// <summary>
    /// What a job does with a file changed on both sides; the values are the engine's CONFLICTRESOLUTION values.
    /// </summary>
    public enum SyncConflictResolution
    {
        Skip = 0x2,
        LocalWins = 0x8,
        RemoteWins = 0x10,
        RenameLocal = 0x40,
    }
}
