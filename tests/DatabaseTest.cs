/*
 * Gives each test a database rebuilt from a SQL script, plus helpers that insert rows, each
 * through its own short-lived context.
 */
using System;
using System.IO;
using DorreNex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test starts on a fresh analytics.db made from analytics.sql, reached through App.config.
    /// </summary>
    public abstract class DatabaseTest
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this rebuild runs before each one.
        /// </summary>
        protected DatabaseTest()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "analytics.db"));
            using (var db = new analyticsEntities())
                db.Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "analytics.sql")));
        }

        /// <summary>
        /// Saves at once and returns the entity, whose generated key SaveChanges has filled in, so
        /// tests can use its ID straight away.
        /// </summary>
        internal static T Add<T>(T entity) where T : class
        {
            using (var db = new analyticsEntities())
            {
                db.Set<T>().Add(entity);
                db.SaveChanges();
            }
            return entity;
        }

        internal static Yacht AddYacht(string name, int companyId = 1)
        {
            using (var db = new analyticsEntities())
                db.Database.ExecuteSqlCommand("INSERT OR IGNORE INTO Company (ID) VALUES (@p0)", companyId);
            return Add(new Yacht { Name = name, CompanyID = companyId });
        }

        /// <summary>
        /// Margin, Area and Density are set to zero so that callers pass only the values a test
        /// checks.
        /// </summary>
        internal static WeightInfo Weight(int yachtId, string category, string item, double weight, double lcg = 0) =>
            Add(new WeightInfo { YachtID = yachtId, Category = category, Item = item, Weight = weight, LCG = lcg, Margin = 0, Area = 0, Density = 0 });
    }
}
