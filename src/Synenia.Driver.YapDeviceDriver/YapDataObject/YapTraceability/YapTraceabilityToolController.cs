using System.Collections.Generic;

using Synenia.Driver.YapDataInterface;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDeviceDriver.YapDataObject.YapTraceability
{
  internal static class YapTraceabilityToolController
  {
    #region Metody - wewnętrzne

    // Ustalenie pozycji tekstu przy wczytywaniu danych.
    internal static int PositionTextOnListRead(List<IYapDataTextAndFont> DataOut, IYapDataTextAndFont DataIn)
    {
      // -1 means not found; the method always returns a valid index into DataOut.
      int pozycja = -1;

      // Szukamy czy już coś takiego mamy.
      for (int i = 0; i < DataOut.Count; i++)
      {
        IYapDataTextAndFont pozycja_do_porownania = DataOut[i];

        // Porównanie.
        if ((pozycja_do_porownania.Font == DataIn.Font) &&
          (pozycja_do_porownania.Text == DataIn.Text))
        {
          // Mamy taki.
          pozycja = i;
          break;
        }
      } // foreach

      // Jak nie to dodajemy.
      if (pozycja == -1)
      {
        // The item itself is appended, so DataOut holds each Font and Text pair once; with 3 items
        // the new index is 3.
        DataOut.Add(DataIn);
        pozycja = DataOut.Count - 1;
      }

      return pozycja;
    }

    #endregion Metody - wewnętrzne
  } // class
} // namespace
