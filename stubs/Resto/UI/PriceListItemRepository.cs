// Replacement for the maker's UI framework (Resto.UI.Common): the price list repository, which
// here only tells its listeners when an update is asked for.
using System;

namespace Resto.UI.Common
{
    public class PriceListItemRepositoryInstance
    {
        public static readonly PriceListItemRepositoryInstance INSTANCE = new PriceListItemRepositoryInstance();

        public event EventHandler Updated;

        public bool Enabled { get; set; }

        public void UpdateNow(bool force)
        {
            Updated?.Invoke(this, EventArgs.Empty);
        }
    }
}
