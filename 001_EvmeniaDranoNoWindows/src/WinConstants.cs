namespace Evmenia.DranoNo.Windows
{
    /// <summary>
    /// Win32 window style constants.
    /// </summary>
    public static class WinConstants
    {
        public const int WS_EX_TRANSPARENT = 0x00000020;
    }
}
