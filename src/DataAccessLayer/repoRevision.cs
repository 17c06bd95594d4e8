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
                // Revision stores the category by name, so renaming "Hull" through
                // UpdateCategoryName also renames these rows, and this fixed name then matches
                // none of them, so numbering restarts at 1.
                string category = "Hull";

                // En büyük RevNumber’ı arama
                var existing = db.Revision
                                 .Where(r => r.YachtID == yachtId && r.Category == category)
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
