/*
 * Checks the lists of categories, items, locations and materials against a fresh database per
 * test. The tests cover seeding of defaults, refusal of duplicate names, deletion and refusal of
 * missing IDs. They also check that rows belonging to company 2 neither block a creation nor show
 * up in a listing. Created rows land in company 1. The rename test checks that changing a category
 * name is carried into the weight, revision and monitoring report rows of company 1 only.
 */
using System.Linq;
using DorreNex;
using DorreNex.DataAccessLayer;
using DorreNex.Logic.Enums;
using Xunit;

namespace Tests
{
    public class CategoryTests : DatabaseTest
    {
        [Fact]
        public void GetRecordsSeedsTheThreeDefaultsOnce()
        {
            // This first call may seed the defaults, and the second must not add them again. Three
            // names on the second read prove the seeding ran once.
            repoCategory.GetRecords();
            var names = repoCategory.GetRecords().Select(c => c.Name).ToList();
            Assert.Equal(new[] { "Consumables Vb", "Hull", "Main" }, names);
        }

        [Fact]
        public void CreateOfAnExistingNameGivesAlreadyExist()
        {
            Assert.Equal(csEnum.DatabaseRecordCreateResult.Successful, repoCategory.Create("Deck"));
            // The first Create of "Deck" succeeds, and the same name again gives AlreadyExist
            // rather than a second row.
            Assert.Equal(csEnum.DatabaseRecordCreateResult.AlreadyExist, repoCategory.Create("Deck"));
        }

        [Fact]
        public void RenameRewritesEveryRowOfTheCompanyThatNamesTheCategory()
        {
            int hullId = repoCategory.GetRecords().Single(c => c.Name == "Hull").ID;
            // Aurora (company 1) is added before Borealis (company 2), so ordering by YachtID puts
            // Aurora's row first in each assertion below.
            foreach (var yacht in new[] { AddYacht("Aurora"), AddYacht("Borealis", 2) })
            {
                Weight(yacht.ID, "Hull", "Plate", 10);
                Add(new Revision { YachtID = yacht.ID, Category = "Hull", Item = "Plate" });
                var report = Add(new MonitoringReport { YachtID = yacht.ID, CreateDate = System.DateTime.Now });
                Add(new MonitoringReportItem { MonitoringReportID = report.ID, ItemCategory = "Hull" });
            }

            // Rename the seeded Hull category to Shell.
            Assert.True(repoCategory.UpdateCategoryName(hullId, "Shell"));

            using (var db = new analyticsEntities())
            {
                Assert.Equal("Shell", db.Category.Find(hullId).Name);
                // Only Aurora's row becomes Shell and Borealis keeps Hull, because Borealis
                // belongs to company 2, whose rows the rename leaves alone.
                Assert.Equal(new[] { "Shell", "Hull" }, db.WeightInfo.OrderBy(w => w.YachtID).Select(w => w.Category));
                Assert.Equal(new[] { "Shell", "Hull" }, db.Revision.OrderBy(r => r.YachtID).Select(r => r.Category));
                // Monitoring report items reach their yacht through their report, so the ordering
                // goes via MonitoringReport.YachtID.
                Assert.Equal(new[] { "Shell", "Hull" }, db.MonitoringReportItem.OrderBy(m => m.MonitoringReport.YachtID).Select(m => m.ItemCategory));
            }
        }

        [Fact]
        public void OrderIsSavedAndAMissingIdIsRefused()
        {
            int mainId = repoCategory.GetRecords().Single(c => c.Name == "Main").ID;
            Assert.True(repoCategory.UpdateCategoryOrder(mainId, 2));
            Assert.Equal(2, repoCategory.GetRecords().Single(c => c.ID == mainId).Order);
            // ID 99 does not exist in a fresh database, so the update returns false instead of
            // throwing.
            Assert.False(repoCategory.UpdateCategoryOrder(99, 2));
        }

        [Fact]
        public void DeleteOfAMissingIdFails()
        {
            Assert.Equal(csEnum.DatabaseRecordDeleteResult.Failed, repoCategory.DeleteRecord(99, out string msg));
            // A failed delete also reports its reason through the out message.
            Assert.Equal("Category not found.", msg);
        }
    }

    public class ItemLocationMaterialTests : DatabaseTest
    {
        [Fact]
        public void ItemsAreCreatedOnceListedForTheCompanyAndDeleted()
        {
            // A "Winch" already stored for company 2 must neither make the Create below give
            // AlreadyExist nor appear in the listing.
            Add(new Item { Name = "Winch", CompanyID = 2 });
            Assert.Equal(csEnum.DatabaseRecordCreateResult.Successful, repoItem.Create("Winch"));
            Assert.Equal(csEnum.DatabaseRecordCreateResult.AlreadyExist, repoItem.Create("Winch"));
            var item = Assert.Single(repoItem.GetRecords());
            // The created item lands in company 1, and Assert.Single shows that the company 2 row
            // is filtered out.
            Assert.Equal(1, item.CompanyID);
            Assert.Equal(csEnum.DatabaseRecordDeleteResult.Successful, repoItem.DeleteRecord(item.ID, out _));
            Assert.Empty(repoItem.GetRecords());
        }

        [Fact]
        public void LocationsAreCreatedOnceAndListedForTheCompany()
        {
            // Same company scoping as for items: the "Bow" of company 2 is invisible to company 1.
            Add(new Location { Name = "Bow", CompanyID = 2 });
            Assert.Equal(csEnum.DatabaseRecordCreateResult.Successful, repoLocation.Create("Bow"));
            Assert.Equal(csEnum.DatabaseRecordCreateResult.AlreadyExist, repoLocation.Create("Bow"));
            Assert.Equal(1, Assert.Single(repoLocation.GetRecords()).CompanyID);
        }

        [Fact]
        public void MaterialsAreCreatedOnceListedForTheCompanyAndDeleted()
        {
            // Same company scoping as for items: the "Teak" of company 2 is invisible to company
            // 1.
            Add(new naMaterial { Name = "Teak", CompanyID = 2 });
            Assert.Equal(csEnum.DatabaseRecordCreateResult.Successful, repoMaterial.Create("Teak"));
            Assert.Equal(csEnum.DatabaseRecordCreateResult.AlreadyExist, repoMaterial.Create("Teak"));
            var material = Assert.Single(repoMaterial.GetRecords());
            Assert.Equal(1, material.CompanyID);
            Assert.Equal(csEnum.DatabaseRecordDeleteResult.Successful, repoMaterial.DeleteRecord(material.ID, out _));
            Assert.Empty(repoMaterial.GetRecords());
        }

        [Fact]
        public void DefaultMaterialsAreAddedOnlyWhenNoneExists()
        {
            // With no materials present, the three defaults are created.
            Assert.Equal(csEnum.DatabaseRecordCreateResult.Successful, repoMaterial.CreateDefaultMaterials());
            Assert.Equal(new[] { "Aluminium", "Composite", "Steel" }, repoMaterial.GetRecords().Select(m => m.Name));
            // Deleting the first listed default (Aluminium) leaves two materials.
            repoMaterial.DeleteRecord(repoMaterial.GetRecords()[0].ID, out _);

            // Because a material still exists, the defaults are not re-added, even though one of
            // them is now missing; the count stays at 2.
            Assert.Equal(csEnum.DatabaseRecordCreateResult.AlreadyExist, repoMaterial.CreateDefaultMaterials());
            Assert.Equal(2, repoMaterial.GetRecords().Count);
        }
    }
}
