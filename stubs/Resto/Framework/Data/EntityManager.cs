// Replacement for the maker's framework (Resto.Framework.Data): the entity base and the entity
// manager, which read the store of the back-office server stand-in (Resto.Data.ServerStore).
using System;
using System.Collections.Generic;
using System.Linq;
using Resto.Common;
using Resto.Data;

namespace Resto.Framework.Data
{
    public class PersistedEntity
    {
        public Guid Id { get; set; }

        public bool Deleted { get; set; }
    }

    public class EntityManager
    {
        public static readonly EntityManager INSTANCE = new EntityManager();

        /// <summary>The store is in process, so every factory reads the same entities.</summary>
        public static NonCacheEntitiesProviderFactory EntitiesProviderFactory { get; set; }

        public IEnumerable<T> GetAll<T>()
        {
            return ServerStore.Data.Entities.OfType<T>().ToList();
        }

        public List<T> GetAllNotDeleted<T>() where T : PersistedEntity
        {
            return ServerStore.Data.Entities.OfType<T>().Where(e => !e.Deleted).ToList();
        }
    }

    /// <summary>Sends an entity by value in a service call.</summary>
    public class ByValue<T>
    {
        public ByValue(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }

    public class LocalizableValue
    {
        private readonly string value;

        public LocalizableValue(string value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            return value;
        }
    }
}
