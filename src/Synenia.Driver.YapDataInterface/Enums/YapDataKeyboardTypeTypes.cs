namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Rodzaj klawisza klawiatury (wartości przychodzą jako liczby).
    /// </summary>
    public enum YapDataKeyboardTypeTypes
    {
    }
}
