/*
 * Hands out a new YapNetKontroler on each NetKontroler call.
 */
using Synenia.YapTools.NET;

namespace Synenia.YapTools
{
    public class YapToolsController
    {
        public IYapNetKontroler NetKontroler()
        {
            return new YapNetKontroler();
        }
    }
}
