/*
 * Creates, lists and deletes Item rows, each method opening and disposing its own
 * analyticsEntities context. Create and GetRecords work on the company in csAppConfig.CompanyID,
 * while DeleteRecord finds the row by ID alone.
 */
using DorreNex.Logic.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorreNex.DataAccessLayer
{
    class repoItem
    {
        /// <summary>
        /// Verilen ID'ye sahip öğeyi siler.
        /// </summary>
        internal static csEnum.DatabaseRecordDeleteResult DeleteRecord(int itemID, out string msg)
        {
            msg = string.Empty;
            using (analyticsEntities en = new analyticsEntities())
            {
                try
                {
                    // İlgili öğeyi bul.
                    Item item = en.Item.FirstOrDefault(r => r.ID == itemID);
                    // A missing ID is reported as Failed with a message, not as an exception.
                    if (item == null)
                    {
                        msg = "Item not found.";
                        return csEnum.DatabaseRecordDeleteResult.Failed;
                    }

                    // Silme işlemini gerçekleştiriyoruz.
                    en.Item.Remove(item);
                    // Any error while removing or saving falls into the catch below and is
                    // returned as Failed, with the exception text in msg.
                    en.SaveChanges();

                    msg = "Item deleted successfully.";
                    return csEnum.DatabaseRecordDeleteResult.Successful;
                }
                catch (Exception ex)
                {
                    msg = "Error while deleting item: " + ex.Message;
                    return csEnum.DatabaseRecordDeleteResult.Failed;
                }
            }
        }

        /// <summary>
        /// Yeni bir öğe (Item) kaydı oluşturur.
        /// </summary>
        internal static csEnum.DatabaseRecordCreateResult Create(string name)
        {
            // There is no try here, so exceptions from the lookup or SaveChanges propagate and
            // this method returns only Successful or AlreadyExist.
            using (analyticsEntities en = new analyticsEntities())
            {
                Item item = new Item();
                item.Name = name;
                item.CompanyID = csAppConfig.CompanyID;
                // Aynı isim ve CompanyID ile kayıt var mı kontrol edelim.
                if (en.Item.FirstOrDefault(r => r.Name == item.Name && r.CompanyID == item.CompanyID) != null)
                {
                    // An existing row with the same name in the same company stops the insert,
                    // while the same name under another company is allowed.
                    return csEnum.DatabaseRecordCreateResult.AlreadyExist;
                }
                en.Item.Add(item);
                en.SaveChanges();
                return csEnum.DatabaseRecordCreateResult.Successful;
            }
        }

        /// <summary>
        /// Tüm Item kayıtlarını listeler.
        /// </summary>
        internal static List<Item> GetRecords()
        {
            using (analyticsEntities en = new analyticsEntities())
            {
                // Returns only the current company's items, sorted by name and loaded fully before
                // the context is disposed.
                return en.Item.Where(r => r.CompanyID == csAppConfig.CompanyID)
                              .OrderBy(r => r.Name)
                              .ToList();
            }
        }
    }
}
