namespace Rummy
{
    /// <summary>
    /// Scene references of the rummy table, kept in the rummy context.
    /// </summary>
    [System.Serializable]
    public struct Refs
    {
        public CountDownView countDownView;
    }
}
