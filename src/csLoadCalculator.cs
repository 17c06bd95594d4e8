/*
 * Computes the carried weight and its moments for a yacht's consumable tanks under four standard
 * loading conditions, reading item rows from the analytics database. Calculate reads current
 * WeightInfo rows and CalculateRevision reads the rows of one stored revision. Each takes tank
 * fill percentages from application settings and calls its private helper four times, once per
 * condition, with a different fill pattern. The helpers sort each row into a tank category by
 * substring, scale its weight by that category's percentage, and sum the scaled weight and its
 * moments about three axes. Results come back in a dictionary keyed by condition name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorreNex
{
    /// <summary>
    /// Holds no state: every member is static, and each public call opens and disposes its own
    /// database context.
    /// </summary>
    class csLoadCalculator
    {
        /// <summary>
        /// Returns exactly four entries, keyed "DepartureLoad", "HalfLoad", "ArrivalLoad" and
        /// "FullLoad". A yacht with no matching rows still gets all four entries, each with zero
        /// weight and zero moments.
        /// </summary>
        internal static Dictionary<string, LoadCondVals> Calculate(int YachtID)
        {
            using (analyticsEntities db = new analyticsEntities())
            {
                // ToList runs the query once, so the four helper calls loop over the same
                // in-memory list rather than querying again. All work finishes inside the using
                // block, before the context is disposed.
                List<WeightInfo> weightInfos = db.WeightInfo.Where(r => r.YachtID == YachtID && r.Category == "Consumables Vb").ToList();
                Dictionary<string, LoadCondVals> LoadConds = new Dictionary<string, LoadCondVals>();

                // The percentages are whole numbers that the helpers divide by 100, so 100 counts
                // a tank at its full listed weight and 50 at half of it.
                int fullPerc = Properties.Settings.Default.tankFullPerc;
                int halfPerc = Properties.Settings.Default.tankHalfPerc;
                int emptyPerc = Properties.Settings.Default.tankEmptyPerc;

                // Argument order must match the helper's parameters: fuel, black water, grey
                // water, fresh water, lube oil, dirty oil, urea, bilge holding, black sludge.
                // Departure sets fuel, fresh water, lube oil and urea to the full percentage and
                // every other tank to the empty percentage.
                LoadConds.Add("DepartureLoad", CalculateLoad(weightInfos, fullPerc, emptyPerc, emptyPerc, fullPerc, fullPerc, emptyPerc,fullPerc, emptyPerc, emptyPerc));
                // Every tank uses the same half percentage, so this condition is the total matched
                // weight scaled once by that value, plus additional load at 100 percent.
                LoadConds.Add("HalfLoad", CalculateLoad(weightInfos, halfPerc, halfPerc, halfPerc, halfPerc, halfPerc, halfPerc, halfPerc, halfPerc, halfPerc));
                // Arrival mirrors departure: each tank that was full at departure is set to the
                // empty percentage, and each empty one to full.
                LoadConds.Add("ArrivalLoad", CalculateLoad(weightInfos, emptyPerc, fullPerc, fullPerc, emptyPerc, emptyPerc, fullPerc, emptyPerc, fullPerc, fullPerc));
                LoadConds.Add("FullLoad", CalculateLoad(weightInfos, fullPerc, fullPerc, fullPerc, fullPerc, fullPerc, fullPerc, fullPerc, fullPerc, fullPerc));

                return LoadConds;
            }
        }
        /// <summary>
        /// Builds the same four conditions as Calculate, but from Revision rows limited to this
        /// yacht, category "Main" and revision number revId. An unknown revId yields four entries
        /// with zero weight and moments.
        /// </summary>
        internal static Dictionary<string, LoadCondVals> CalculateRevision(int YachtID, int revId)
        {
            using (analyticsEntities db = new analyticsEntities())
            {
                // Materialized once, then reused by all four helper calls below.
                List<Revision> revisions = db.Revision.Where(r => r.YachtID == YachtID && r.Category == "Main" && r.RevNumber == revId).ToList();
                Dictionary<string, LoadCondVals> LoadConds = new Dictionary<string, LoadCondVals>();

                int fullPerc = Properties.Settings.Default.tankFullPerc;
                int halfPerc = Properties.Settings.Default.tankHalfPerc;
                int emptyPerc = Properties.Settings.Default.tankEmptyPerc;

                LoadConds.Add("DepartureLoad", CalculateLoadForRevisions(revisions, fullPerc, emptyPerc, emptyPerc, fullPerc, fullPerc, emptyPerc, fullPerc, emptyPerc, emptyPerc));
                LoadConds.Add("HalfLoad", CalculateLoadForRevisions(revisions, halfPerc, halfPerc, halfPerc, halfPerc, halfPerc, halfPerc, halfPerc, halfPerc, halfPerc));
                // The argument pattern matches the arrival line in Calculate, which keeps current
                // and revision results comparable.
                LoadConds.Add("ArrivalLoad", CalculateLoadForRevisions(revisions, emptyPerc, fullPerc, fullPerc, emptyPerc, emptyPerc,fullPerc, emptyPerc, fullPerc, fullPerc));
                LoadConds.Add("FullLoad", CalculateLoadForRevisions(revisions, fullPerc, fullPerc, fullPerc, fullPerc, fullPerc, fullPerc, fullPerc, fullPerc, fullPerc));

                return LoadConds;
            }
        }

        /// <summary>
        /// Sums, over the given rows, the weight carried and its first moments about the
        /// longitudinal, transverse and vertical axes. LCGM, TCGM and VCGM hold moments (scaled
        /// weight times position), not centres; a centre comes from dividing by Weight, which is
        /// zero when no row matches.
        /// </summary>
        private static LoadCondVals CalculateLoad(List<WeightInfo> weightInfos, int FuelRate, int BWRate, int GWRate, int FWRate, int LORate, int DORate,
                                                int UreaRate, int BilgeRate, int BSRate)
        {
            // Raw per-category sums, before scaling; they are used only to build TotalMass after
            // the loop.
            double MassFuelOil = 0;
            double MassBlackWater = 0;
            double MassGreyWater = 0;
            double MassFreshWater = 0;
            double MassLubOil = 0;
            double MassDirtyOil = 0;
            double MassAdditionalLoad = 0;
            double MassUrea = 0;
            double MassBilgeH = 0;
            double MassBlackS = 0;

            // Running moments: each matched row adds its scaled weight times its own LCG, TCG or
            // VCG.
            double X = 0;
            double Y = 0;
            double Z = 0;

            foreach (WeightInfo item in weightInfos)
            {
                // Contains is a case-sensitive ordinal match. Because this is an else-if chain,
                // the first matching substring wins, so a row whose Item contains both "Fuel" and
                // "BW" counts only as fuel. A row matching none of the ten substrings is skipped
                // entirely, and a null Item throws NullReferenceException.
                if (item.Item.Contains("Fuel"))
                {
                    MassFuelOil += item.Weight;

                    // Example: Weight 1000, FuelRate 50 and LCG 12 give 1000 * 50 / 100 = 500,
                    // which adds 500 * 12 = 6000 to X.
                    X += (item.Weight * FuelRate / 100) * item.LCG;
                    Y += (item.Weight * FuelRate / 100) * item.TCG;
                    Z += (item.Weight * FuelRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("BW"))
                {
                    MassBlackWater += item.Weight;

                    X += (item.Weight * BWRate / 100) * item.LCG;
                    Y += (item.Weight * BWRate / 100) * item.TCG;
                    Z += (item.Weight * BWRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("GW"))
                {
                    MassGreyWater += item.Weight;

                    X += (item.Weight * GWRate / 100) * item.LCG;
                    Y += (item.Weight * GWRate / 100) * item.TCG;
                    Z += (item.Weight * GWRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("FW"))
                {
                    MassFreshWater += item.Weight;

                    X += (item.Weight * FWRate / 100) * item.LCG;
                    Y += (item.Weight * FWRate / 100) * item.TCG;
                    Z += (item.Weight * FWRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("Lube Oil"))
                {
                    MassLubOil += item.Weight;

                    X += (item.Weight * LORate / 100) * item.LCG;
                    Y += (item.Weight * LORate / 100) * item.TCG;
                    Z += (item.Weight * LORate / 100) * item.VCG;
                }
                else if (item.Item.Contains("Dirty Oil"))
                {
                    MassDirtyOil += item.Weight;

                    X += (item.Weight * DORate / 100) * item.LCG;
                    Y += (item.Weight * DORate / 100) * item.TCG;
                    Z += (item.Weight * DORate / 100) * item.VCG;
                }
                else if (item.Item.Contains("Additional Load"))
                {
                    // Additional load has no rate parameter and always counts at 100 percent in
                    // every condition.
                    MassAdditionalLoad += item.Weight;

                    X += (item.Weight * 100 / 100) * item.LCG;
                    Y += (item.Weight * 100 / 100) * item.TCG;
                    Z += (item.Weight * 100 / 100) * item.VCG;
                }
                else if (item.Item.Contains("Urea"))
                {
                    MassUrea += item.Weight;

                    X += (item.Weight * UreaRate / 100) * item.LCG;
                    Y += (item.Weight * UreaRate / 100) * item.TCG;
                    Z += (item.Weight * UreaRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("Bilge Holding"))
                {
                    MassBilgeH += item.Weight;

                    X += (item.Weight * BilgeRate / 100) * item.LCG;
                    Y += (item.Weight * BilgeRate / 100) * item.TCG;
                    Z += (item.Weight * BilgeRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("Black Sludge"))
                {
                    MassBlackS += item.Weight;

                    X += (item.Weight * BSRate / 100) * item.LCG;
                    Y += (item.Weight * BSRate / 100) * item.TCG;
                    Z += (item.Weight * BSRate / 100) * item.VCG;
                }
            }

            // Each category's raw sum is scaled by its rate once here, instead of row by row. With
            // every rate at 100, this is the plain sum of all matched weights.
            double TotalMass = ((MassFuelOil * FuelRate / 100) + (MassBlackWater * BWRate / 100) + (MassGreyWater * GWRate / 100) + (MassFreshWater * FWRate / 100) + (MassLubOil * LORate / 100) + (MassDirtyOil * DORate / 100) +
                               (MassAdditionalLoad * 100 / 100) + (MassUrea * UreaRate / 100) + (MassBilgeH * BilgeRate / 100) + (MassBlackS * BSRate / 100));

            // Weight is the scaled total, and the three moment fields are returned unnormalised.
            return (new LoadCondVals { Weight = TotalMass, LCGM = X, TCGM = Y, VCGM = Z });
        }
        /// <summary>
        /// Applies the same category matching, rates and arithmetic as CalculateLoad to Revision
        /// rows. A change to matching or scaling in one method has to be made in the other as well,
        /// or current and revision results will stop agreeing.
        /// </summary>
        private static LoadCondVals CalculateLoadForRevisions(List<Revision> revisions, int FuelRate, int BWRate, int GWRate, int FWRate, int LORate, int DORate,
                                              int UreaRate, int BilgeRate, int BSRate)
        {
            double MassFuelOil = 0;
            double MassBlackWater = 0;
            double MassGreyWater = 0;
            double MassFreshWater = 0;
            double MassLubOil = 0;
            double MassDirtyOil = 0;
            double MassAdditionalLoad = 0;
            double MassUrea = 0;
            double MassBilgeH = 0;
            double MassBlackS = 0;

            double X = 0;
            double Y = 0;
            double Z = 0;

            foreach (Revision item in revisions)
            {
                // The same first-match, case-sensitive substring order as in CalculateLoad; rows
                // matching nothing are ignored.
                if (item.Item.Contains("Fuel"))
                {
                    MassFuelOil += item.Weight;

                    X += (item.Weight * FuelRate / 100) * item.LCG;
                    Y += (item.Weight * FuelRate / 100) * item.TCG;
                    Z += (item.Weight * FuelRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("BW"))
                {
                    MassBlackWater += item.Weight;

                    X += (item.Weight * BWRate / 100) * item.LCG;
                    Y += (item.Weight * BWRate / 100) * item.TCG;
                    Z += (item.Weight * BWRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("GW"))
                {
                    MassGreyWater += item.Weight;

                    X += (item.Weight * GWRate / 100) * item.LCG;
                    Y += (item.Weight * GWRate / 100) * item.TCG;
                    Z += (item.Weight * GWRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("FW"))
                {
                    MassFreshWater += item.Weight;

                    X += (item.Weight * FWRate / 100) * item.LCG;
                    Y += (item.Weight * FWRate / 100) * item.TCG;
                    Z += (item.Weight * FWRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("Lube Oil"))
                {
                    MassLubOil += item.Weight;

                    X += (item.Weight * LORate / 100) * item.LCG;
                    Y += (item.Weight * LORate / 100) * item.TCG;
                    Z += (item.Weight * LORate / 100) * item.VCG;
                }
                else if (item.Item.Contains("Dirty Oil"))
                {
                    MassDirtyOil += item.Weight;

                    X += (item.Weight * DORate / 100) * item.LCG;
                    Y += (item.Weight * DORate / 100) * item.TCG;
                    Z += (item.Weight * DORate / 100) * item.VCG;
                }
                else if (item.Item.Contains("Additional Load"))
                {
                    MassAdditionalLoad += item.Weight;

                    // Fixed at 100 percent, as in CalculateLoad.
                    X += (item.Weight * 100 / 100) * item.LCG;
                    Y += (item.Weight * 100 / 100) * item.TCG;
                    Z += (item.Weight * 100 / 100) * item.VCG;
                }
                else if (item.Item.Contains("Urea"))
                {
                    MassUrea += item.Weight;

                    X += (item.Weight * UreaRate / 100) * item.LCG;
                    Y += (item.Weight * UreaRate / 100) * item.TCG;
                    Z += (item.Weight * UreaRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("Bilge Holding"))
                {
                    MassBilgeH += item.Weight;

                    X += (item.Weight * BilgeRate / 100) * item.LCG;
                    Y += (item.Weight * BilgeRate / 100) * item.TCG;
                    Z += (item.Weight * BilgeRate / 100) * item.VCG;
                }
                else if (item.Item.Contains("Black Sludge"))
                {
                    MassBlackS += item.Weight;

                    X += (item.Weight * BSRate / 100) * item.LCG;
                    Y += (item.Weight * BSRate / 100) * item.TCG;
                    Z += (item.Weight * BSRate / 100) * item.VCG;
                }
            }

            // Scales each raw category sum by its rate; with an empty revision list every term is
            // zero.
            double TotalMass = ((MassFuelOil * FuelRate / 100) + (MassBlackWater * BWRate / 100) + (MassGreyWater * GWRate / 100) + (MassFreshWater * FWRate / 100) + (MassLubOil * LORate / 100) + (MassDirtyOil * DORate / 100) +
                               (MassAdditionalLoad * 100 / 100) + (MassUrea * UreaRate / 100) + (MassBilgeH * BilgeRate / 100) + (MassBlackS * BSRate / 100));

            return (new LoadCondVals { Weight = TotalMass, LCGM = X, TCGM = Y, VCGM = Z });
        }
    }

}
