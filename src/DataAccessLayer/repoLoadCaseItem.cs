/*
 * Returns every LoadCaseItem whose LoadCaseID matches, loaded into a list before its context is
 * disposed; an unknown ID gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;

namespace DorreNex.DataAccessLayer
{
    internal class repoLoadCaseItem
    {
        public static List<LoadCaseItem> GetLoadCaseItemsByLoadCaseId(int loadCaseId)
        {
            using (analyticsEntities en = new analyticsEntities())
            {
                return en.LoadCaseItem
                         .Where(x => x.LoadCaseID == loadCaseId)
                         .ToList();
            }
        }

    }
}
