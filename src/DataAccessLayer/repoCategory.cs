/*
 * Reads and writes a company's categories, each call opening its own analyticsEntities context and
 * disposing it before returning. Create and GetRecords scope to csAppConfig.CompanyID, while the
 * rename, reorder and delete methods find the row by ID alone. A rename also rewrites the category
 * name held in WeightInfo, Revision and MonitoringReportItem rows of the same company's yachts,
 * and all of it goes out in one SaveChanges. GetRecords adds any of the three default categories
 * the company lacks, so listing can also write to the database.
 */
using DorreNex.Logic.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorreNex.DataAccessLayer
{
    class repoCategory
    {
        /// <summary>
        /// Other tables store the category by name, not ID, so renaming must rewrite every matching
        /// WeightInfo, Revision and MonitoringReportItem row of the category's company. Returns
        /// false when the ID is missing or any step throws.
        /// </summary>
        public static bool UpdateCategoryName(int categoryId, string name)
        {
            try
            {
                using (analyticsEntities en = new analyticsEntities())
                {
                    // 1. Eski Category kaydını çek
                    var entry = en.Category.FirstOrDefault(x => x.ID == categoryId);
                    if (entry == null)
                        return false;

                    // Kept before the overwrite below, because the three queries match dependent
                    // rows by the old name and after the next line entry.Name already holds the
                    // new one.
                    string oldName = entry.Name;
                    entry.Name = name;  // Yeni adı bas

                    // Other companies may have a category of the same name: only the rows of this
                    // company's yachts are rewritten.
                    List<int> yachtIds = en.Yacht.Where(y => y.CompanyID == entry.CompanyID).Select(y => y.ID).ToList();

                    // 3. WeightInfo
                    var weightInfos = en.WeightInfo
                                        .Where(x => x.Category == oldName && yachtIds.Contains(x.YachtID))
                                        .ToList();
                    // Rows are only changed in memory here and written by the single SaveChanges
                    // below. For example, renaming Hull to Shell for a company with yachts 10 and
                    // 11 rewrites a Hull row of yacht 10 but leaves a Hull row of another
                    // company's yacht 12.
                    foreach (var w in weightInfos)
                    {
                        w.Category = name;
                    }

                    // 4. Revision
                    var revs = en.Revision
                                 .Where(x => x.Category == oldName && yachtIds.Contains(x.YachtID))
                                 .ToList();
                    foreach (var r in revs)
                    {
                        r.Category = name;
                    }

                    // 5. MonitoringReportItem
                    var mrItems = en.MonitoringReportItem
                                    .Where(x => x.ItemCategory == oldName && yachtIds.Contains(x.MonitoringReport.YachtID))
                                    .ToList();
                    // The query above reaches the yacht through each item's MonitoringReport,
                    // since the item has no YachtID of its own here.
                    foreach (var m in mrItems)
                    {
                        m.ItemCategory = name;
                    }

                    // 6. Tüm güncellemeleri tek SaveChanges ile kaydet
                    en.SaveChanges();

                    // Also true when no dependent rows matched; in that case only the Category row
                    // changes.
                    return true;
                }
            }
            catch
            {
                // Any exception, from a query or from SaveChanges, is swallowed and returned as
                // false, so callers cannot tell it apart from a missing ID.
                return false;
            }
        }

        /// <summary>
        /// Sets only Order on the category with this ID, whatever its company, and returns false on
        /// a missing ID or any exception.
        /// </summary>
        public static bool UpdateCategoryOrder(int categoryId, int order)
        {
            try
            {
                using (analyticsEntities en = new analyticsEntities())
                {
                    // 1. Eski Category kaydını çek
                    var entry = en.Category.FirstOrDefault(x => x.ID == categoryId);
                    if (entry == null)
                        return false;
                    entry.Order = order;
                    // 6. Tüm güncellemeleri tek SaveChanges ile kaydet
                    en.SaveChanges();

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Verilen ID'ye sahip kategoriyi siler.
        /// </summary>
        internal static csEnum.DatabaseRecordDeleteResult DeleteRecord(int categoryID, out string msg)
        {
            // An out parameter must be set before any return; every path below replaces it with a
            // message.
            msg = string.Empty;
            using (analyticsEntities en = new analyticsEntities())
            {
                try
                {
                    // İlgili kategoriyi bul.
                    Category category = en.Category.FirstOrDefault(r => r.ID == categoryID);
                    if (category == null)
                    {
                        msg = "Category not found.";
                        return csEnum.DatabaseRecordDeleteResult.Failed;
                    }

                    // Only the Category row is removed, and the rows holding its name as text are
                    // left unchanged. Any error lands in the catch below and comes back as Failed
                    // with the exception text.
                    en.Category.Remove(category);
                    en.SaveChanges();

                    msg = "Category deleted successfully.";
                    return csEnum.DatabaseRecordDeleteResult.Successful;
                }
                catch (Exception ex)
                {
                    msg = "Error while deleting category: " + ex.Message;
                    return csEnum.DatabaseRecordDeleteResult.Failed;
                }
            }
        }

        /// <summary>
        /// Yeni bir kategori kaydı oluşturur.
        /// </summary>
        internal static csEnum.DatabaseRecordCreateResult Create(string name)
        {
            // There is no try here, so database exceptions reach the caller and this method never
            // returns Failed.
            using (analyticsEntities en = new analyticsEntities())
            {
                Category category = new Category
                {
                    Name = name,
                    CompanyID = csAppConfig.CompanyID
                };

                // Aynı isim ve CompanyID ile kayıt var mı kontrol edelim.
                if (en.Category.FirstOrDefault(r => r.Name == category.Name && r.CompanyID == category.CompanyID) != null)
                {
                    return csEnum.DatabaseRecordCreateResult.AlreadyExist;
                }
                en.Category.Add(category);
                en.SaveChanges();
                return csEnum.DatabaseRecordCreateResult.Successful;
            }
        }

        /// <summary>
        /// Tüm kategori kayıtlarını listeler.
        /// </summary>
        internal static List<Category> GetRecords()
        {
            using (analyticsEntities en = new analyticsEntities())
            {
                // The categories are read once and ordered by name, and the default checks below
                // run on this in-memory list.
                var categories = en.Category.Where(r => r.CompanyID == csAppConfig.CompanyID)
                                            .OrderBy(r => r.Name)
                                            .ToList();
                // Varsayılan kategorilerin eklenmesi
                bool isNew = false;
                // Checked with C# string equality on the loaded list, which is exact and
                // case-sensitive, so a row named main does not count as Main.
                if (categories.FirstOrDefault(r => r.Name == "Main") == null)
                {
                    isNew = true;
                    en.Category.Add(new Category { Name = "Main", CompanyID = csAppConfig.CompanyID });
                }
                if (categories.FirstOrDefault(r => r.Name == "Hull") == null)
                {
                    isNew = true;
                    en.Category.Add(new Category { Name = "Hull", CompanyID = csAppConfig.CompanyID });
                }
                if (categories.FirstOrDefault(r => r.Name == "Consumables Vb") == null)
                {
                    isNew = true;
                    en.Category.Add(new Category { Name = "Consumables Vb", CompanyID = csAppConfig.CompanyID });
                }
                // The list is queried again only when something was added, so the new rows come
                // back in name order. A company with no categories gets three inserts and receives
                // Consumables Vb, Hull, Main.
                if (isNew)
                {
                    en.SaveChanges();
                    categories = en.Category.Where(r => r.CompanyID == csAppConfig.CompanyID)
                                            .OrderBy(r => r.Name)
                                            .ToList();
                }
                return categories;
            }
        }
    }
}
