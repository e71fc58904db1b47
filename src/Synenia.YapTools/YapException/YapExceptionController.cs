/*
 * Flattens an exception chain into one line: the outer message, then each inner exception's
 * message from outermost to innermost, joined with ": ". For example, A wrapping B gives "A: B".
 */
using System;

namespace Synenia.YapTools.YapException
{
    public static class YapExceptionController
    {
        /// <summary>
        /// Treść wyjątku z treściami wyjątków wewnętrznych.
        /// </summary>
        public static string ExceptionMessageParse(Exception Wyjatek)
        {
            string Wynik = Wyjatek.Message;
            for (Exception Wewnetrzny = Wyjatek.InnerException; Wewnetrzny != null; Wewnetrzny = Wewnetrzny.InnerException)
            {
                Wynik += ": " + Wewnetrzny.Message;
            }
            return Wynik;
        }
    }
}
