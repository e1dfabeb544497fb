namespace ClipMe.Common
{
    /// <summary>
    /// The kind of content a clipboard history entry holds.
    /// </summary>
    public enum EntryType
    {
        None,
        Text,
        Image,
        File
    }
}
