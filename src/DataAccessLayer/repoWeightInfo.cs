/*
 * Reads and deletes yacht weight records, opening a new analyticsEntities context per call, except
 * for the default-item copy, which uses and saves the caller's context. Name-based lookups are
 * limited to the configured company. Deletion removes tank relations first, then the weight rows,
 * then compartments left with no relations.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorreNex.DataAccessLayer
{
    internal class repoWeightInfo
    {
        internal static void Delete(List<WeightInfo> deleteCache)
        {
            using (var db = new analyticsEntities())
            {
                var recIDs = deleteCache.Select(r => r.ID).ToList();
                List<TankInfoRelation> relations = db.TankInfoRelation.Where(r => recIDs.Contains(r.WeightInfoID)).ToList();
                // Compartment IDs are captured before the relations are removed, so orphaned
                // compartments can be found after the save.
                List<int> compartmentIds = relations.Select(r => r.CompartmentID).Distinct().ToList();
                if (relations.Any())
                    db.TankInfoRelation.RemoveRange(relations);
                List<WeightInfo> recs = db.WeightInfo.Where(r => recIDs.Contains(r.ID)).ToList();
                if (recs.Any())
                    db.WeightInfo.RemoveRange(recs);
                // This save must come first, so the query below sees the relations as gone;
                // otherwise every compartment that was touched would still look referenced.
                db.SaveChanges();
                // A compartment that is still linked to a record that was not deleted is kept.
                var compartments = db.Compartment.Where(c => compartmentIds.Contains(c.ID) && !db.TankInfoRelation.Any(t => t.CompartmentID == c.ID)).ToList();
                if (compartments.Any())
                {
                    db.Compartment.RemoveRange(compartments);
                    db.SaveChanges();
                }
            }
        }

        internal static List<WeightInfo> GetRecords(int yachtID)
        {
            using (var db = new analyticsEntities())
            {
                return db.WeightInfo.Where(r => r.YachtID == yachtID).ToList();
            }
        }
        internal static List<WeightInfo> GetRecords(int yachtID, string categoryName)
        {
            using (var db = new analyticsEntities())
            {
                // With these settings off, the returned entities are plain objects, and their
                // navigation properties stay unloaded after the context is disposed.
                db.Configuration.LazyLoadingEnabled = false;
                db.Configuration.ProxyCreationEnabled = false;
                return db.WeightInfo.Where(r => r.YachtID == yachtID && r.Category == categoryName).ToList();
            }
        }

        internal static List<WeightInfo> GetRecords(string yachtName, string categoryName)
        {
            using (var db = new analyticsEntities())
            {
                return db.WeightInfo.Where(r => r.Yacht.CompanyID == csAppConfig.CompanyID &
                                                r.Yacht.Name == yachtName &
                                                r.Category == categoryName).ToList();
            }
        }

        internal static void appendDefaultWeightItems(int id, analyticsEntities db)
        {

            // Template rows come from this company's yacht named "Default"; if there are none,
            // nothing is added.
            var response = db.WeightInfo.Where(r => r.Yacht.Name == "Default" && r.Yacht.CompanyID == csAppConfig.CompanyID).ToList();

            // Each copy keeps only Category and Item; numeric fields are zeroed and text fields
            // are left blank.
            var newRecords = response.Select(r => new WeightInfo
            {
                YachtID = id,
                Weight = 0,
                Location = "",
                LCG = 0,
                TCG = 0,
                VCG = 0,
                Category = r.Category,
                Item = r.Item,
                Brand = "",
                LastEdit = DateTime.Now,
                Area = 0,
                Density = 0,
                Margin = 0
            }).ToList();

            db.WeightInfo.AddRange(newRecords);
            db.SaveChanges();
        }

        internal static IEnumerable<WeightInfo> GetRecords(string yachtName)
        {
            using (var db = new analyticsEntities())
            {
                // ToList runs the query before the context is disposed, so the caller gets
                // materialized records.
                return db.WeightInfo.Where(r => r.Yacht.CompanyID == csAppConfig.CompanyID & r.Yacht.Name == yachtName).ToList();
            }
        }


    }
}
