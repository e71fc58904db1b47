/*
 * Declares one Sm_Eth play list entry: a file number, HTML and video file names, start and end
 * times as strings, and a delay.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    /// <summary>
    /// Pozycja play listy ekranu Sm_Eth.
    /// </summary>
    public interface IYapSmEth_PlayListScreenItem
    {
        int FileNumber { get; set; }

        string HtmlFile { get; set; }

        string VideoFile { get; set; }

        string StartDateTime { get; set; }

        string EndDateTime { get; set; }

        /// <summary>Sekundy.</summary>
        int Delay { get; set; }
    }
}
