namespace FenmeVex
{
    /// <summary>
    /// What a call window shares when the access server asks for content: the index in its screen
    /// list, where the device's first screen comes first.
    /// </summary>
    public static class SharingMode
    {
        public const int SHARING_MODE_DEVICE = 0;
    }
}
