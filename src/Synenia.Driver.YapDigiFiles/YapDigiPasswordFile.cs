/*
 * Holds the scale mode passwords as plain ints, one each for the S, X, Z and P modes, alongside a
 * PasswordCode int.
 */
using System;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Rekord haseł trybów wagi.
    /// </summary>
    [Serializable]
    public class YapDigiPasswordFile : YapDigiAbstractFile
    {
        #region Konstruktory

        public YapDigiPasswordFile()
        {
        }

        #endregion

        #region Publiczne składowe obiektu

        public int PasswordCode { get; set; }

        public int SModePassword { get; set; }

        public int XModePassword { get; set; }

        public int ZModePassword { get; set; }

        public int PModePassword { get; set; }

        #endregion
    }
}
