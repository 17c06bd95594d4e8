/*
 * Manages the naMaterial rows of the current company: deleting by ID, creating one row with a
 * duplicate-name check, seeding three default materials, and listing by name. Each method opens
 * and disposes its own analyticsEntities context. DeleteRecord catches errors and reports them in
 * msg, while the create methods let exceptions reach the caller.
 */
using DorreNex.Logic.Enums;
using System.Collections.Generic;
using System.Linq;
using System;

namespace DorreNex.DataAccessLayer
{
    class repoMaterial
    {
        /// <summary>
        /// Verilen ID'ye sahip kategori (materyal) kaydını siler.
        /// </summary>
        internal static csEnum.DatabaseRecordDeleteResult DeleteRecord(int materialID, out string msg)
        {
            msg = string.Empty;
            using (analyticsEntities en = new analyticsEntities())
            {
                try
                {
                    // İlgili materyali bul.
                    naMaterial material = en.naMaterial.FirstOrDefault(r => r.ID == materialID);
                    if (material == null)
                    {
                        msg = "Material not found.";
                        // A missing ID gives Failed and a message; HasConnections is never
                        // returned here.
                        return csEnum.DatabaseRecordDeleteResult.Failed;
                    }

                    en.naMaterial.Remove(material);
                    // Errors from the removal or the save go to the catch below and return Failed
                    // with the exception text.
                    en.SaveChanges();
                    msg = "Material deleted successfully.";
                    return csEnum.DatabaseRecordDeleteResult.Successful;
                }
                catch (Exception ex)
                {
                    msg = "Error while deleting material: " + ex.Message;
                    return csEnum.DatabaseRecordDeleteResult.Failed;
                }
            }
        }

        /// <summary>
        /// Yeni bir kategori (materyal) kaydı oluşturur.
        /// </summary>
        internal static csEnum.DatabaseRecordCreateResult Create(string name)
        {
            using (analyticsEntities en = new analyticsEntities())
            {
                naMaterial material = new naMaterial();
                material.Name = name;
                material.CompanyID = csAppConfig.CompanyID;
                // Aynı isim ve CompanyID ile kayıt var mı kontrol edelim.
                if (en.naMaterial.FirstOrDefault(r => r.Name == material.Name && r.CompanyID == material.CompanyID) != null)
                {
                    // A row with the same name under the same CompanyID blocks the insert.
                    return csEnum.DatabaseRecordCreateResult.AlreadyExist;
                }
                en.naMaterial.Add(material);
                en.SaveChanges();
                return csEnum.DatabaseRecordCreateResult.Successful;
            }
        }

        internal static csEnum.DatabaseRecordCreateResult CreateDefaultMaterials()
        {
            // Default material names
            List<string> defaultMaterials = new List<string> { "Steel", "Aluminium", "Composite" };
            using (analyticsEntities en = new analyticsEntities())
            {
                // Check if any of the default materials already exist for the current company
                bool exists = en.naMaterial.Any(r => defaultMaterials.Contains(r.Name) && r.CompanyID == csAppConfig.CompanyID);
                // All or nothing: if even one default name already exists for the company, none
                // are added. For example, a company that has only Steel gets AlreadyExist and
                // still lacks Aluminium and Composite.
                if (exists)
                    return csEnum.DatabaseRecordCreateResult.AlreadyExist;
                foreach (var materialName in defaultMaterials)
                {
                    naMaterial material = new naMaterial
                    {
                        Name = materialName,
                        CompanyID = csAppConfig.CompanyID
                    };
                    en.naMaterial.Add(material);
                }
                // The three inserts are sent together in this single SaveChanges.
                en.SaveChanges();
                return csEnum.DatabaseRecordCreateResult.Successful;
            }
        }

        /// <summary>
        /// Tüm kategori (materyal) kayıtlarını listeler.
        /// </summary>
        internal static List<naMaterial> GetRecords()
        {
            using (analyticsEntities en = new analyticsEntities())
            {
                // Returns only the current company's materials, sorted by name.
                return en.naMaterial.Where(r => r.CompanyID == csAppConfig.CompanyID)
                                    .OrderBy(r => r.Name)
                                    .ToList();
            }
        }
    }
}
