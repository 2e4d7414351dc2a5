namespace Intel.FileSync
{
    /// <summary>
    /// Which way a job copies; the values are the engine's SYNCDIRECTION values.
    /// </summary>
    public enum SyncDirection
    {
        BiDirectional = 0,
        LocalToRemote = 1,
        RemoteToLocal = 2,
    }
}
