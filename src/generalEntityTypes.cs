/*
 * Entity types that each hold only an integer ID, so every set has a type. Some come as singular
 * and plural pairs, and these are separate classes.
 */
namespace DorreNex
{
    // The generalEntities sets whose members nothing here reads.
    public class Version { public int ID { get; set; } }
    public class C__MigrationHistory { public int ID { get; set; } }
    public class Drawing { public int ID { get; set; } }
    public class Drawings { public int ID { get; set; } }
    public class Shipyard { public int ID { get; set; } }
    public class Shipyards { public int ID { get; set; } }
    public class User { public int ID { get; set; } }
    public class Users { public int ID { get; set; } }
    public class Versions { public int ID { get; set; } }
}
