/*
 * Names the forty fields a print-format field can refer to: Text1 to Text20, then UserText1 to
 * UserText20, with implicit values 0 to 39.
 */
namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Nazwa pola etykiety.
    /// </summary>
    public enum YapFieldNames
    {
        /// <summary>
        /// Text1 is 0, so an unset Fieldname refers to Text1.
        /// </summary>
        Text1,
        Text2,
        Text3,
        Text4,
        Text5,
        Text6,
        Text7,
        Text8,
        Text9,
        Text10,
        Text11,
        Text12,
        Text13,
        Text14,
        Text15,
        Text16,
        Text17,
        Text18,
        Text19,
        Text20,
        /// <summary>
        /// UserText1 is 20. Inserting a name anywhere above shifts every later value and changes
        /// the meaning of stored numbers.
        /// </summary>
        UserText1,
        UserText2,
        UserText3,
        UserText4,
        UserText5,
        UserText6,
        UserText7,
        UserText8,
        UserText9,
        UserText10,
        UserText11,
        UserText12,
        UserText13,
        UserText14,
        UserText15,
        UserText16,
        UserText17,
        UserText18,
        UserText19,
        UserText20
    }
}
