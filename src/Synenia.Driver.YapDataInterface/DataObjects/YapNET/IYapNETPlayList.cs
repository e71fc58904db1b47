/*
 * Declares one play-list entry: its number, a name, a file number, the HTML or video file to show,
 * start and end times held as strings, and a delay.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Pozycja play listy pliku YapNET.
    /// </summary>
    public interface IYapNETPlayList
    {
        int PlaylistNumber { get; set; }

        string Name { get; set; }

        int FileNumber { get; set; }

        string HtmlFile { get; set; }

        string VideoFile { get; set; }

        string StartDateTime { get; set; }

        string EndDateTime { get; set; }

        int Delay { get; set; }
    }
}
