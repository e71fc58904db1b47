/*
 * Declares one play list entry: a file number, HTML and video file names, start and end times as
 * strings, and a delay.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items
{
    /// <summary>
    /// Pozycja play listy ekranu Brarito.
    /// </summary>
    public interface IYapLanvovo_PlayListScreenItem
    {
        int FileNumber { get; set; }

        string HtmlFile { get; set; }

        string VideoFile { get; set; }

        string StartDateTime { get; set; }

        string EndDateTime { get; set; }

        int Delay { get; set; }
    }
}
