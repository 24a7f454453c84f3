/*
 * Maps a persisted entity to a type name: PaymentType and DiscountType subclasses report their
 * base name, all others their runtime name.
 */
using Resto.Data;
using Resto.Framework.Data;

namespace ViewFilesUtility.Keys
{
    internal static class KeyHelper
    {
        public static string GetMappingTypeName(PersistedEntity entity)
        {
            if (entity is PaymentType)
                return typeof(PaymentType).Name;
            else if (entity is DiscountType)
                return typeof(DiscountType).Name;
            
            return entity.GetType().Name;
        }
    }
}
