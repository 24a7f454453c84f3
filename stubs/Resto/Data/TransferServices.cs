// Stand-in for the back-office server: its transfer services, run in process against the store
// (ServerStore). A call is prepared first; CallSync runs it and throws before a successful
// ServerSession.Connect.
using System;
using System.Collections.Generic;
using System.Linq;
using Resto.Common;
using Resto.Framework.Data;

namespace Resto.Data
{
    public class ServiceCall<T>
    {
        private readonly Func<T> run;

        internal ServiceCall(Func<T> run)
        {
            this.run = run;
        }

        public T CallSync()
        {
            if (!ServerSession.Connected)
            {
                throw new InvalidOperationException("Нет соединения с сервером.");
            }
            return run();
        }
    }

    public static class TransferServiceClientFactory
    {
        public static ImportService ImportService { get; } = new ImportService();

        public static ExportService ExportService { get; } = new ExportService();
    }

    public class ImportService
    {
        private static ServerData Data
        {
            get { return ServerStore.Data; }
        }

        /// <summary>Stores each entity by Id (added or replaced).</summary>
        public ServiceCall<bool> ImportEntities(List<PersistedEntity> entities)
        {
            return Call(() => ServerData.Merge(Data.Entities, entities, e => e.Id));
        }

        /// <summary>A session with the same department, day and number is replaced only when replaceExisting.</summary>
        public ServiceCall<bool> ImportExternalSalesData(List<ExternalCafeSession> sessions, bool replaceExisting)
        {
            return Call(() =>
            {
                sessions.ForEach(s => s.NativeId = s.NativeId ?? Guid.NewGuid());
                ServerData.Merge(Data.Sessions, sessions, s => new { s.DepartmentId, s.SessionNumber, Day = s.OperDay.ToDateTime() }, replaceExisting);
            });
        }

        /// <summary>
        /// Copies of the elements of the transfer type (and element type, unless null) tied to the
        /// conception (none for null): as from a server, changing them changes no stored key.
        /// </summary>
        public ServiceCall<List<MappingElement>> GetMappingElementsWithConception(string transferType, string elementType, Conception conception)
        {
            return new ServiceCall<List<MappingElement>>(() => Data.Entities.OfType<MappingElement>()
                .Where(e => e.TransferType == transferType && (elementType == null || e.ElementType == elementType)
                    && e.Conception?.Id == conception?.Id)
                .Select(e => new MappingElement(e.Id, e.TransferType, e.ElementType, e.NativeElementId, e.ExternalElementId) { Conception = e.Conception, Deleted = e.Deleted })
                .ToList());
        }

        public ServiceCall<bool> ImportMappingElements(List<ByValue<MappingElement>> elements)
        {
            return Call(() => ServerData.Merge(Data.Entities, elements.Select(e => e.Value), e => e.Id));
        }

        public ServiceCall<bool> DeleteMappingElements(List<MappingElement> elements)
        {
            return Call(() => Data.Entities.RemoveAll(e => elements.Any(m => m.Id == e.Id)));
        }

        /// <summary>Programs are added or replaced by Id; the import type is kept with them.</summary>
        public ServiceCall<bool> ImportIncentivePrograms(ClientInfo clientInfo, ExternalIncentivePrograms programs, int importType)
        {
            return Call(() =>
            {
                Data.IncentivePrograms.ImportType = importType;
                ServerData.Merge(Data.IncentivePrograms.Items, programs.Items, p => p.Id);
            });
        }

        /// <summary>Announcements are added or replaced by Id; the import type is kept with them.</summary>
        public ServiceCall<bool> ImportAnnouncements(ClientInfo clientInfo, ExternalAnnouncements announcements, int importType)
        {
            return Call(() =>
            {
                Data.Announcements.ImportType = importType;
                ServerData.Merge(Data.Announcements.Items, announcements.Items, a => a.Id);
            });
        }

        private static ServiceCall<bool> Call(Action action)
        {
            return new ServiceCall<bool>(() =>
            {
                action();
                return true;
            });
        }
    }

    public class ExportService
    {
        private static ServerData Data
        {
            get { return ServerStore.Data; }
        }

        /// <summary>Sessions whose operating day lies in the range; with closedOnly, closed ones only.</summary>
        public ServiceCall<ExternalSessionList> ExportSessionByDate(DateInfo from, DateInfo to, bool closedOnly, ClientInfo clientInfo)
        {
            return new ServiceCall<ExternalSessionList>(() => new ExternalSessionList
            {
                Sessions = Data.Sessions.Where(s => s.OperDay.ToDateTime() >= from.ToDateTime() && s.OperDay.ToDateTime() <= to.ToDateTime()
                    && (!closedOnly || s.DateTimeClosed.HasValue)).ToList()
            });
        }

        public ServiceCall<List<ExternalCafeSession>> ExportSessionByIds(List<Guid> ids, ClientInfo clientInfo)
        {
            return new ServiceCall<List<ExternalCafeSession>>(() => Data.Sessions.Where(s => ids.Contains(s.NativeId.Value)).ToList());
        }

        public ServiceCall<List<ExternalCafeSession>> SelectSessionsByEndDate(DateTime from, DateTime to, ClientInfo clientInfo)
        {
            return new ServiceCall<List<ExternalCafeSession>>(() => Data.Sessions
                .Where(s => s.DateTimeClosed >= from && s.DateTimeClosed <= to).ToList());
        }

        /// <summary>Approved and actual attendances that begin on a day of the range.</summary>
        public ServiceCall<List<ExternalAttendance>> ExportAttendances(DateInfo from, DateInfo to, ClientInfo clientInfo)
        {
            return new ServiceCall<List<ExternalAttendance>>(() => Data.Attendances
                .Where(a => a.DateFrom.Date >= from.ToDateTime() && a.DateFrom.Date <= to.ToDateTime()).ToList());
        }

        public ServiceCall<ExternalStaff> ExportStaff(ClientInfo clientInfo)
        {
            return new ServiceCall<ExternalStaff>(() => new ExternalStaff
            {
                PointOfSaleId = Data.PointOfSaleId,
                Employees = EntityManager.INSTANCE.GetAllNotDeleted<ExternalEmployee>(),
                Departments = EntityManager.INSTANCE.GetAllNotDeleted<Department>(),
                Roles = EntityManager.INSTANCE.GetAllNotDeleted<Role>()
            });
        }

        /// <summary>The menu of the server: the products included in it, their groups and the reference books.</summary>
        public ServiceCall<ExternalMenu> ExportMenu(ExternalMenu request)
        {
            return new ServiceCall<ExternalMenu>(() => new ExternalMenu
            {
                SkipDiscountInfo = request.SkipDiscountInfo,
                PointOfSaleId = Data.PointOfSaleId,
                DateFrom = DateTime.Today,
                Groups = EntityManager.INSTANCE.GetAll<ProductGroup>().ToList(),
                Products = EntityManager.INSTANCE.GetAll<Product>().Where(p => p.IncludedInMenu).ToList(),
                Categories = EntityManager.INSTANCE.GetAll<ProductCategory>().ToList(),
                PaymentTypes = EntityManager.INSTANCE.GetAll<PaymentType>().ToList(),
                CookingPlaceTypes = EntityManager.INSTANCE.GetAll<CookingPlaceType>().ToList(),
                RemovalTypes = EntityManager.INSTANCE.GetAll<RemovalType>().ToList()
            });
        }

        public ServiceCall<ExternalIncentivePrograms> ExportIncentivePrograms(ClientInfo clientInfo, bool includeDeleted)
        {
            return new ServiceCall<ExternalIncentivePrograms>(() => new ExternalIncentivePrograms
            {
                PointOfSaleId = Data.PointOfSaleId,
                ExportDate = DateTime.Today,
                ImportType = Data.IncentivePrograms.ImportType,
                Items = Data.IncentivePrograms.Items.Where(p => includeDeleted || !p.Deleted).ToList()
            });
        }

        public ServiceCall<ExternalAnnouncements> ExportAnnouncements(ClientInfo clientInfo, bool includeDeleted)
        {
            return new ServiceCall<ExternalAnnouncements>(() => new ExternalAnnouncements
            {
                PointOfSaleId = Data.PointOfSaleId,
                ExportDate = DateTime.Today,
                ImportType = Data.Announcements.ImportType,
                Items = Data.Announcements.Items.Where(a => includeDeleted || !a.Deleted).ToList()
            });
        }
    }
}
