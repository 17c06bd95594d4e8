/*
 * Checks the weight item, load condition, load case, revision and load calculator operations
 * against a fresh database per test, plus a text-to-number formatter. Rows are set up directly
 * through the DatabaseTest helpers, and results are read back either through the same operations
 * or through a new context. Several tests add a second company or yacht to show that its rows are
 * left out.
 */
using System;
using System.Linq;
using DorreNex;
using DorreNex.DataAccessLayer;
using DorreNex.Logic.Enums;
using DorreNex.Logic.Extensions;
using Xunit;

namespace Tests
{
    public class WeightItemTests : DatabaseTest
    {
        [Fact]
        public void DeleteRemovesTankRelationsAndTheCompartmentsLeftWithNone()
        {
            // Fuel is linked to the compartments alone and shared, and FW is linked only to
            // shared.
            var yacht = AddYacht("Aurora");
            var fuel = Weight(yacht.ID, "Consumables Vb", "Fuel", 100);
            var water = Weight(yacht.ID, "Consumables Vb", "FW", 50);
            var alone = Add(new Compartment { YachtID = yacht.ID });
            var shared = Add(new Compartment { YachtID = yacht.ID });
            Add(new TankInfoRelation { WeightInfoID = fuel.ID, CompartmentID = alone.ID });
            Add(new TankInfoRelation { WeightInfoID = fuel.ID, CompartmentID = shared.ID });
            Add(new TankInfoRelation { WeightInfoID = water.ID, CompartmentID = shared.ID });

            // Deleting Fuel removes both of its relations. alone is then left without any relation
            // and is removed, while shared keeps FW's relation and survives.
            repoWeightInfo.Delete(new[] { fuel }.ToList());

            using (var db = new analyticsEntities())
            {
                Assert.Equal(water.ID, db.WeightInfo.Single().ID);
                Assert.Equal(water.ID, db.TankInfoRelation.Single().WeightInfoID);
                Assert.Equal(shared.ID, db.Compartment.Single().ID);
            }
        }

        [Fact]
        public void DefaultItemsAreCopiedWithZeroedValues()
        {
            // The yacht named "Default" acts as the template whose weight rows are copied.
            var template = AddYacht("Default");
            var yacht = AddYacht("Aurora");
            Weight(template.ID, "Hull", "Keel", 900, 4);

            using (var db = new analyticsEntities())
                repoWeightInfo.appendDefaultWeightItems(yacht.ID, db);

            // The copy is visible through a separate read once the passed context is disposed.
            var copy = Assert.Single(repoWeightInfo.GetRecords(yacht.ID));
            // Category and item are kept while weight and LCG are reset, so 900 and 4 become 0 and
            // 0.
            Assert.Equal(("Hull", "Keel", 0.0, 0.0), (copy.Category, copy.Item, copy.Weight, copy.LCG));
        }

        [Fact]
        public void RecordsByYachtNameKeepOtherCompaniesOut()
        {
            Weight(AddYacht("Aurora").ID, "Hull", "Keel", 900);
            // Both yachts are named Aurora; the second belongs to company 2, so lookups by name
            // return only the company 1 keel.
            Weight(AddYacht("Aurora", 2).ID, "Hull", "Mast", 300);

            Assert.Equal("Keel", Assert.Single(repoWeightInfo.GetRecords("Aurora")).Item);
            Assert.Equal("Keel", Assert.Single(repoWeightInfo.GetRecords("Aurora", "Hull")).Item);
        }
    }

    public class LoadConditionTests : DatabaseTest
    {
        [Fact]
        public void CreateInsertsThenUpdatesTheSameType()
        {
            var yacht = AddYacht("Aurora");
            Assert.Equal(csEnum.DatabaseRecordCreateResult.Successful, repoLoadCondition.Create("Aurora", "Departure", 1, 2, 3, 4));
            // The same yacht and type "Departure" a second time updates the existing row instead
            // of adding one.
            Assert.Equal(csEnum.DatabaseRecordCreateResult.Successful, repoLoadCondition.Create("Aurora", "Departure", 5, 6, 7, 8));

            var condition = Assert.Single(repoLoadCondition.GetByYachtId(yacht.ID));
            // Only the second call's values, 5, 6, 7 and 8, remain.
            Assert.Equal((5.0, 6.0, 7.0, 8.0), (condition.Weight, condition.LCG, condition.TCG, condition.VCG));
        }

        [Fact]
        public void AnUnknownYachtFails()
        {
            // Aurora exists only in company 2, so from company 1 the yacht is not found and Create
            // gives Failed.
            AddYacht("Aurora", 2);
            Assert.Equal(csEnum.DatabaseRecordCreateResult.Failed, repoLoadCondition.Create("Aurora", "Departure", 1, 2, 3, 4));
        }
    }

    public class LoadCaseTests : DatabaseTest
    {
        [Fact]
        public void LightShipIsInsertedThenUpdatedAndListedFirst()
        {
            var yacht = AddYacht("Aurora");
            Add(new LoadCase { YachtID = yacht.ID, Name = "A departure", Source = "Weight", CreateDate = DateTime.Now });
            // The second call updates the same light ship, so only mass 120 and arm 4 remain.
            repoLoadCase.SaveOrUpdateLightShip(yacht.ID, 100, 1, 2, 3);
            repoLoadCase.SaveOrUpdateLightShip(yacht.ID, 120, 4, 5, 6);

            // GetWeightLoadCases takes no yacht argument, so the yacht is set through csAppConfig
            // first.
            csAppConfig.yachtId = yacht.ID;
            var cases = repoLoadCase.GetWeightLoadCases();

            // LightShip comes first even though "A departure" was added earlier and sorts before
            // it by name.
            Assert.Equal(new[] { "LightShip", "A departure" }, cases.Select(c => c.Name));
            Assert.Equal((120.0, 4.0), (cases[0].TotalMassTonne, cases[0].Longitudinal_Arm));
        }

        [Fact]
        public void DeletingALinkedCaseRemovesBothCasesTheirItemsAndTheLink()
        {
            var yacht = AddYacht("Aurora");
            var hydro = Add(new LoadCase { YachtID = yacht.ID, Name = "Hydro", Source = "HydroStab", CreateDate = DateTime.Now });
            var weight = Add(new LoadCase { YachtID = yacht.ID, Name = "Weight", Source = "Weight", CreateDate = DateTime.Now });
            var other = Add(new LoadCase { YachtID = yacht.ID, Name = "Other", Source = "Weight", CreateDate = DateTime.Now });
            Add(new LoadCaseItem { LoadCaseID = hydro.ID });
            Add(new LoadCaseItem { LoadCaseID = weight.ID });
            Add(new LoadCaseLink { HydroStabLoadCaseID = hydro.ID, WeightLoadCaseID = weight.ID });
            Assert.Equal("Weight", repoLoadCase.GetById(weight.ID).Name);
            Assert.Single(repoLoadCaseItem.GetLoadCaseItemsByLoadCaseId(weight.ID));

            // Deleting the weight case also removes the hydro case linked to it, both cases' items
            // and the link row, while the unlinked Other case stays.
            repoLoadCase.DeleteLoadCase(weight.ID);

            using (var db = new analyticsEntities())
            {
                Assert.Equal(other.ID, db.LoadCase.Single().ID);
                Assert.Empty(db.LoadCaseItem);
                Assert.Empty(db.LoadCaseLink);
            }
        }
    }

    public class RevisionTests : DatabaseTest
    {
        [Fact]
        public void NewRevisionNumberFollowsTheYachtsHighestRevisionAfterTheHullIsRenamed()
        {
            var yacht = AddYacht("Aurora");
            // A yacht without revisions starts at revision 1.
            Assert.Equal(1, repoRevision.GetNewRevNumber(yacht.ID));
            Add(new Revision { YachtID = yacht.ID, Category = "Hull", RevNumber = 3 });
            Add(new Revision { YachtID = AddYacht("Borealis").ID, Category = "Hull", RevNumber = 7 });

            // The rename rewrites Revision.Category as well, so the yacht's revision 3 is still
            // found after it.
            repoCategory.UpdateCategoryName(repoCategory.GetRecords().Single(c => c.Name == "Hull").ID, "Shell");

            // The yacht's highest revision is 3, and Borealis's 7 is ignored, so the next number
            // is 3 + 1 = 4.
            Assert.Equal(4, repoRevision.GetNewRevNumber(yacht.ID));
        }
    }

    public class LoadCalculatorTests : DatabaseTest
    {
        [Fact]
        public void CalculateGivesTheFourConditionsFromTheConsumables()
        {
            var yacht = AddYacht("Aurora");
            Weight(yacht.ID, "Consumables Vb", "Fuel", 2000, 10);
            // The Main fuel row of 5000 has no effect on the results, which come only from the
            // Consumables Vb row.
            Weight(yacht.ID, "Main", "Fuel", 5000, 10);

            var loads = csLoadCalculator.Calculate(yacht.ID);

            // Departure takes the full 2000 of fuel, and LCGM is the weight times LCG: 2000 × 10 =
            // 20000.
            Assert.Equal((2000.0, 20000.0), (loads["DepartureLoad"].Weight, loads["DepartureLoad"].LCGM));
            // Arrival keeps a tenth of the fuel: 200, and 200 × 10 = 2000.
            Assert.Equal((200.0, 2000.0), (loads["ArrivalLoad"].Weight, loads["ArrivalLoad"].LCGM));
            // Half load is half the fuel (1000) and full load all of it (2000).
            Assert.Equal(1000.0, loads["HalfLoad"].Weight);
            Assert.Equal(2000.0, loads["FullLoad"].Weight);
        }

        [Fact]
        public void CalculateRevisionReadsTheMainRowsOfThatRevision()
        {
            var yacht = AddYacht("Aurora");
            Add(new Revision { YachtID = yacht.ID, Category = "Main", Item = "Grey GW", RevNumber = 2, Weight = 400, LCG = 5 });
            // The revision 1 row weighing 900 must be ignored when revision 2 is asked for.
            Add(new Revision { YachtID = yacht.ID, Category = "Main", Item = "Grey GW", RevNumber = 1, Weight = 900, LCG = 5 });

            var loads = csLoadCalculator.CalculateRevision(yacht.ID, 2);

            // For this grey water row the proportions run the other way from fuel: departure takes
            // a tenth, 400 × 0.1 = 40 with LCGM 40 × 5 = 200.
            Assert.Equal((40.0, 200.0), (loads["DepartureLoad"].Weight, loads["DepartureLoad"].LCGM));
            // Arrival takes the full 400, giving LCGM 400 × 5 = 2000.
            Assert.Equal((400.0, 2000.0), (loads["ArrivalLoad"].Weight, loads["ArrivalLoad"].LCGM));
        }
    }

    public class DoubleExtensionsTests
    {
        [Theory]
        [InlineData("1,5", "1.500")]
        [InlineData("2.25", "2.250")]
        [InlineData("-", "0.000")]
        [InlineData("text", "0.000")]
        public void ToInvariantF3ReadsBothSeparatorsAndFallsBackToZero(string text, string expected)
        {
            // A comma or a period is read as the decimal separator, and the result always has
            // three decimals with a period. Text that cannot be read, such as "-", gives 0.000.
            Assert.Equal(expected, DoubleExtensions.ToInvariantF3(text));
        }
    }
}
