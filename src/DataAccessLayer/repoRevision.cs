using System.Linq;

namespace DorreNex.DataAccessLayer
{
    /// <summary>
    /// Repo sınıfı; Revision tablosuna erişim için.
    /// </summary>
    class repoRevision
    {
        /// <summary>
        /// Bu fonksiyon, verilen yachtId için en yüksek RevNumber'ı bulup, +1 döndürür.
        /// </summary>
        internal static int GetNewRevNumber(int yachtId)
        {
            using (var db = new analyticsEntities())
            {
                // Revision stores the category by name, and UpdateCategoryName renames these rows,
                // so the highest number is looked for in every category of the yacht.

                // En büyük RevNumber’ı arama
                var existing = db.Revision
                                 .Where(r => r.YachtID == yachtId)
                                 .OrderByDescending(q => q.RevNumber)
                                 .FirstOrDefault();

                if (existing == null)
                {
                    // Henüz hiç revizyon yoksa, 1 döndür
                    return 1;
                }
                else
                {
                    // Var ise bir üstünü döndür
                    return existing.RevNumber + 1;
                }
            }
        }
    }
}
