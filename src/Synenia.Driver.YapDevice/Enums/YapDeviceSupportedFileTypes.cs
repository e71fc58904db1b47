namespace Synenia.Driver.YapDevice.Enums
{
    /// <summary>
    /// Plik (tabela) urządzenia, do którego zapisywane lub z którego odczytywane są rekordy.
    /// Wartości muszą być różne: sterownik wpisuje każdą z nich do słownika typów.
    /// </summary>
    public enum YapDeviceSupportedFileTypes
    {
        /// <summary>
        /// Zero is Nieznany, so an unset field reads as unknown.
        /// </summary>
        Nieznany = 0,
        YapNET = 1,
        YapNET_PluText = 2,
        KeybSm_Eth = 3,
        KeybCarr = 4,
        ImgLabSm_Eth = 5,
        Carr_PluDesc = 6,
        SmEth = 7,
        Graph = 8,
        Password = 9,
        Zegar = 10,
        NationalityKraj = 11,
        NationalityMiejRozb = 12,
        NationalityMiejUbo = 13,
        NationalityRasa = 14,
        NationalityCategory = 15,
        NationalityAnimals = 16,
        NationalityType = 17,
        NationalityIdentityData = 18,
        PlayListSm_Eth = 19,
        AiCode = 20,
        BarcodeFormat = 21,
        FlexiBarcodeFormat = 22,
        CompositeEAN128 = 23,
        Message = 24,
        /// <summary>
        /// Values run from 0 to 25 without gaps; give a new member the next free number.
        /// </summary>
        ShortNames = 25
    }
}
