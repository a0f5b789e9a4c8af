/*
 * Gives typed access to a SQLite-backed database through a DbLinq DataContext. Each Table property
 * returns the base context's table for one entity type, and the constructors only pass connection,
 * mapping and dialect choices on to the base. Callers create an instance over a connection, then
 * query the tables or run raw commands through it.
 */
namespace FiskCtx {
    using System;
    using System.Data;
    using System.Data.Linq.Mapping;
    using DbLinq.Data.Linq;
    using DbLinq.Sqlite;
    using DbLinq.Vendor;
    public class Main : DataContext {
      public Main(System.String connectionString) : 
              base(connectionString) {
      	
      }
      public Main(System.String connection, MappingSource mappingSource) : 
              base(connection, mappingSource) {
      	
      }
      public Main(IDbConnection connection, MappingSource mappingSource) : 
              base(connection, mappingSource) {
      	
      }
      /// <summary>
      /// Each accessor calls GetTable on every read rather than caching a field; the base context
      /// supplies the table object for that entity type.
      /// </summary>
      public Table<Brojac> Brojac {
        get {
          return this.GetTable<Brojac>();
        }
      }
      public Table<CertInst> CertInst {
        get {
          return this.GetTable<CertInst>();
        }
      }
      public Table<Cpr> Cpr {
        get {
          return this.GetTable<Cpr>();
        }
      }
      public Table<GlavnePostavke> GlavnePostavke {
        get {
          return this.GetTable<GlavnePostavke>();
        }
      }
      public Table<PorezNaziv> PorezNaziv {
        get {
          return this.GetTable<PorezNaziv>();
        }
      }
      public Table<PorezPrimjena> PorezPrimjena {
        get {
          return this.GetTable<PorezPrimjena>();
        }
      }
      public Table<Postavke> Postavke {
        get {
          return this.GetTable<Postavke>();
        }
      }
      public Table<Prostor> Prostor {
        get {
          return this.GetTable<Prostor>();
        }
      }
      public Table<Rac> Rac {
        get {
          return this.GetTable<Rac>();
        }
      }
      public Table<RacPor> RacPor {
        get {
          return this.GetTable<RacPor>();
        }
      }
      /// <summary>
      /// Supplies a SqliteVendor when no dialect is given, so SQL generated through this overload
      /// uses SQLite syntax.
      /// </summary>
      public Main(IDbConnection connection) : 
              this(connection, new SqliteVendor()) {
        
      }
      public Main(IDbConnection connection, IVendor sqlDialect) : 
              base(connection, sqlDialect) {
      	
      }
      public Main(IDbConnection connection, MappingSource mappingSource, IVendor sqlDialect) : 
              base(connection, mappingSource, sqlDialect) {
      	
      }
    }
}
