namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Parametry konfiguracji wag: nazwa sklepu, data i czas, hasła.
    /// </summary>
    public interface IYapNETConfigParams
    {
        /// <summary>
        /// The shop name is two lines, each with its own font.
        /// </summary>
        IYapDataTextAndFont ShopNameLine1 { get; set; }

        IYapDataTextAndFont ShopNameLine2 { get; set; }

        /// <summary>Wysłać datę i czas komputera.</summary>
        bool DateTime { get; set; }

        /// <summary>Hasło wspólne; pusty: 0.</summary>
        string Password { get; set; }

        /// <summary>
        /// Each mode has its own password, held as text like the shared password.
        /// </summary>
        string SModePassword { get; set; }

        string XModePassword { get; set; }

        string ZModePassword { get; set; }

        string PModePassword { get; set; }
    }
}
