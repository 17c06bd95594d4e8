/*
 * Adds and lists the Location rows of the company in csAppConfig.CompanyID, each call using its
 * own short-lived analyticsEntities context.
 */
using DorreNex.Logic.Enums;
using System.Collections.Generic;
using System.Linq;

namespace DorreNex.DataAccessLayer
{
    class repoLocation
    {
        /// <summary>
        /// Yeni bir Location kaydı oluşturur.
        /// </summary>
        internal static csEnum.DatabaseRecordCreateResult Create(string name)
        {
            using (analyticsEntities en = new analyticsEntities())
            {
                Location location = new Location();
                location.Name = name;
                location.CompanyID = csAppConfig.CompanyID;
                // Aynı isim ve CompanyID ile kayıt var mı kontrol edelim.
                if (en.Location.FirstOrDefault(r => r.Name == location.Name && r.CompanyID == location.CompanyID) != null)
                {
                    // When the same name already exists in the same company, nothing is inserted.
                    // Exceptions are not caught, so Failed is never returned.
                    return csEnum.DatabaseRecordCreateResult.AlreadyExist;
                }
                en.Location.Add(location);
                en.SaveChanges();
                return csEnum.DatabaseRecordCreateResult.Successful;
            }
        }

        /// <summary>
        /// Tüm Location kayıtlarını listeler.
        /// </summary>
        internal static List<Location> GetRecords()
        {
            using (analyticsEntities en = new analyticsEntities())
            {
                // Other companies' locations are excluded, and the rest are sorted by name and
                // loaded before the context is disposed.
                return en.Location.Where(r => r.CompanyID == csAppConfig.CompanyID)
                                  .OrderBy(r => r.Name)
                                  .ToList();
            }
        }
    }
}
