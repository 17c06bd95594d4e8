using DorreNex.Logic.Enums;
using System.Collections.Generic;
using System.Linq;

namespace DorreNex.DataAccessLayer
{
    /// <summary>
    /// LoadCase tablosu üzerindeki CRUD işlemlerimiz.
    /// </summary>
    internal class repoLoadCase
    {
        /// <summary>
        /// Verilen ID'ye göre tek bir LoadCase kaydını getirir.
        /// </summary>
        public static LoadCase GetById(int id)
        {
            // Returns null when no row has this ID.
            using (analyticsEntities en = new analyticsEntities())
            {
                return en.LoadCase.FirstOrDefault(x => x.ID == id);
            }
        }

        /// <summary>
        /// Belirtilen tekne için LightShip kaynaklı LoadCase'i ekler (veya günceller).
        /// </summary>
        public static void SaveOrUpdateLightShip(
            int yachtId,
            double totalMassTonne,   // Ton cinsinden ağırlık
            double longitudinalArm,
            double transversalArm,
            double verticalArm
        )
        {
            using (analyticsEntities en = new analyticsEntities())
            {
                LoadCase lc = en.LoadCase.FirstOrDefault(
                    x => x.YachtID == yachtId &&
                         x.Source == "LightShip"
                );

                if (lc != null)
                {
                    // Zaten varsa güncelle
                    lc.Name = "LightShip";
                    lc.TotalMassTonne = totalMassTonne;
                    lc.Longitudinal_Arm = longitudinalArm;
                    lc.Transversal_Arm = transversalArm;
                    lc.Vertical_Arm = verticalArm;
                    lc.Source = "LightShip";
                    // CreateDate is reset on every update, so it records the latest save, not
                    // first creation.
                    lc.CreateDate = System.DateTime.Now; 
                }
                else
                {
                    // Yoksa yeni insert
                    var newLC = new LoadCase
                    {
                        YachtID = yachtId,
                        Name = "LightShip",
                        TotalMassTonne = totalMassTonne,
                        Longitudinal_Arm = longitudinalArm,
                        Transversal_Arm = transversalArm,
                        Vertical_Arm = verticalArm,
                        Source = "LightShip",
                        CreateDate = System.DateTime.Now
                    };
                    en.LoadCase.Add(newLC);
                }

                en.SaveChanges();
            }
        }

        public static List<LoadCase> GetWeightLoadCases()
        {
            using (analyticsEntities en = new analyticsEntities())
            {
                return en.LoadCase
                  .Where(x => (x.Source == "Weight" || x.Source == "LightShip") && x.YachtID == csAppConfig.yachtId)
                  .OrderBy(x => x.Source == "LightShip" ? 0 : 1) // LightShip'i öne al
                  .ThenBy(x => x.Name) // Aynı tipteki kayıtları alfabetik sırala
                  .ToList();
            }
        }

        /// <summary>
        /// A linked pair (hydrostatic and weight case) is deleted as a unit, with both cases, their
        /// items and the link row, inside one transaction. Missing ID returns without changes.
        /// </summary>
        public static void DeleteLoadCase(int loadCaseId)
        {
            using (analyticsEntities db = new analyticsEntities())
            {
                using (var tran = db.Database.BeginTransaction())
                {
                    try
                    {
                        LoadCase lo = db.LoadCase.FirstOrDefault(x=>x.ID== loadCaseId);
                        if (lo == null) return;
                        // 1) LoadCase'e bağlı LoadCaseLink var mı?
                        var link = db.LoadCaseLink.FirstOrDefault(x => x.HydroStabLoadCaseID == loadCaseId
                                                                     || x.WeightLoadCaseID == loadCaseId);

                        // Eğer link yoksa tek başına Weight load case'i siliyoruz
                        // Eğer link varsa, tüm link ile ilişkili Hydro+Weight risk case'lerin siliyoruz.
                        if (link != null)
                        {
                            // Link ile bağlantılı HydroStab ID ve WeightLoadCaseID'ı bulalım
                            int hydroId = link.HydroStabLoadCaseID;
                            int weightId = link.WeightLoadCaseID;

                            // Tüm LoadCase ve LoadCaseItem'ları silinir
                            DeleteSingleLoadCase(db, hydroId);
                            DeleteSingleLoadCase(db, weightId);

                            // Link'i silelim
                            db.LoadCaseLink.Remove(link);
                        }
                        else
                        {
                            // Yalnızca bu loadCaseId'e aitleri silelim
                            DeleteSingleLoadCase(db, loadCaseId);
                        }

                        // 4) Değişiklikleri kaydet
                        db.SaveChanges();
                        tran.Commit();
                    }
                    catch
                    {
                        // Hata olursa rollback
                        tran.Rollback();
                        // Rethrows after rollback, so callers see the original exception.
                        throw;
                    }
                }
            }
        }

        // Tek bir LoadCase nesnesini ve bağlı LoadCaseItem'ları siler.
        private static void DeleteSingleLoadCase(analyticsEntities db, int loadCaseId)
        {
            // 1) Önce LoadCaseItem'ları silelim
            var items = db.LoadCaseItem.Where(x => x.LoadCaseID == loadCaseId).ToList();
            if (items.Any()) db.LoadCaseItem.RemoveRange(items);

            // 2) LoadCase'i silelim
            var lc = db.LoadCase.FirstOrDefault(x => x.ID == loadCaseId);
            if (lc != null) db.LoadCase.Remove(lc);
        }
    }
}
