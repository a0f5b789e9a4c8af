// Stand-in for DbLinq's vendor types (DbLinq.Vendor.IVendor, DbLinq.Sqlite.SqliteVendor). The
// stand-in's DataContext writes plain SQL that SQLite reads, so a vendor carries nothing.
namespace DbLinq.Vendor
{
    public interface IVendor
    {
    }
}

namespace DbLinq.Sqlite
{
    public class SqliteVendor : DbLinq.Vendor.IVendor
    {
    }
}
