using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Resto.Data;
using Resto.Framework.Data;
using ViewFilesUtility.Keys;

namespace iikoCoffeHouseIntegration
{
    /// <summary>
    /// The keys of the exchange files: mapping elements of the transfer type, each tying an entity
    /// Id to the id the entity has in the files. Import binds file ids to entities through them
    /// (a new id gets a new entity and key); export writes them back as file ids.
    /// </summary>
    internal sealed class KeyMap
    {
        private static readonly string TransferType = MappingConst.COFFE_HOUSE_TRANSFER_TYPE.Name;

        private readonly List<MappingElement> elements = EntityManager.INSTANCE.GetAllNotDeleted<MappingElement>()
            .Where(e => e.TransferType == TransferType).ToList();

        private readonly List<ByValue<MappingElement>> added = new List<ByValue<MappingElement>>();

        private readonly List<PersistedEntity> entities = new List<PersistedEntity>();

        /// <summary>The entity Id that a file id of entities of type T names; null for none.</summary>
        public Guid? Find<T>(object fileId) where T : PersistedEntity
        {
            var key = Convert.ToString(fileId, CultureInfo.InvariantCulture);
            return elements.Where(e => e.ElementType == typeof(T).Name && e.ExternalElementId == key)
                .Select(e => (Guid?)e.NativeElementId).FirstOrDefault();
        }

        /// <summary>The key of an entity; null when it has none.</summary>
        public string KeyOf(Guid? id)
        {
            return elements.Where(e => e.NativeElementId == id).Select(e => e.ExternalElementId).FirstOrDefault();
        }

        /// <summary>The key of an entity as a number; null when it has none or it is not a number.</summary>
        public int? IntKeyOf(Guid? id)
        {
            int key;
            return int.TryParse(KeyOf(id), NumberStyles.Integer, CultureInfo.InvariantCulture, out key) ? key : (int?)null;
        }

        /// <summary>
        /// Gives the entity the Id that its file id names, so it replaces that entity on import; an
        /// unknown file id gets a new Id and a new key. The entity is kept for Import.
        /// </summary>
        public T Bind<T>(T entity, object fileId) where T : PersistedEntity
        {
            var type = KeyHelper.GetMappingTypeName(entity);
            var key = Convert.ToString(fileId, CultureInfo.InvariantCulture);
            var element = elements.FirstOrDefault(e => e.ElementType == type && e.ExternalElementId == key);
            if (element == null)
            {
                element = new MappingElement(Guid.NewGuid(), TransferType, type, Guid.NewGuid(), key);
                elements.Add(element);
                added.Add(new ByValue<MappingElement>(element));
            }
            entity.Id = element.NativeElementId;
            entities.Add(entity);
            return entity;
        }

        /// <summary>Sends the bound entities and the new keys to the server.</summary>
        public void Import()
        {
            TransferServiceClientFactory.ImportService.ImportEntities(entities).CallSync();
            TransferServiceClientFactory.ImportService.ImportMappingElements(added).CallSync();
        }
    }
}
