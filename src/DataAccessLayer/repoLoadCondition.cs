/*
 * Reads and upserts LoadCondition rows, whose ProjectID holds a yacht's ID. Create resolves the
 * yacht by name within the current company and, for a yacht and Type that already have a row,
 * updates that row instead of adding another.
 */
using DorreNex.Logic.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorreNex.DataAccessLayer
{
    class repoLoadCondition
    {

        /// <summary>
        /// ProjectID is compared with the yacht ID here, matching what Create stores in it.
        /// </summary>
        public static List<LoadCondition> GetByYachtId(int yachtId)
        {
            using (var en = new analyticsEntities())
            {
                return en.LoadCondition
                         .Where(l => l.ProjectID == yachtId)
                         .OrderBy(l => l.ID)
                         .ToList();
            }
        }

        /// <summary>
        /// Returns Failed only when no yacht of this name exists in csAppConfig.CompanyID; any
        /// other error is thrown to the caller.
        /// </summary>
        internal static csEnum.DatabaseRecordCreateResult Create(string yachtName, string type, double weight, double lcg, double tcg, double vcg)
        {
            using (analyticsEntities en = new analyticsEntities())
            {
                // Yacht'ı Yacht.Name ile bul
                var yacht = en.Yacht.FirstOrDefault(r => r.Name == yachtName
                                                      && r.CompanyID == csAppConfig.CompanyID);
                if (yacht == null)
                {
                    // Yacht yoksa Failed
                    return csEnum.DatabaseRecordCreateResult.Failed;
                }

                // Artık projectId'yi biliyoruz
                int projectId = yacht.ID; // ID alanı project ID

                // Aynı kayıt var m'ı ProjectID + Type
                var existingLC = en.LoadCondition.FirstOrDefault(r =>
                      r.ProjectID == projectId
                   && r.Type == type
                );

                // The upsert is keyed on ProjectID and Type, so a second call with the same yacht
                // and Departure overwrites Weight and the three centres on the first row.
                if (existingLC != null)
                {
                    // Zaten var -> Update
                    existingLC.Weight = weight;
                    existingLC.LCG = lcg;
                    existingLC.TCG = tcg;
                    existingLC.VCG = vcg;

                    en.SaveChanges();
                    return csEnum.DatabaseRecordCreateResult.Successful;
                }

                // Yoksa insert
                var newLC = new LoadCondition
                {
                    ProjectID = projectId,
                    Type = type,     // "Departure" / "Arrival"
                    Weight = weight,
                    LCG = lcg,
                    TCG = tcg,
                    VCG = vcg
                };

                // Both branches report Successful, so callers cannot tell an insert from an
                // update.
                en.LoadCondition.Add(newLC);
                en.SaveChanges();

                return csEnum.DatabaseRecordCreateResult.Successful;
            }
        }
    }
}
