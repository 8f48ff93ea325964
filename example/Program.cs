using System;
using System.Data;
using MiriLio;

// Uses the data layer as the point-of-sale program does: creates or upgrades the database, reads a
// lookup list, exports the product catalogue to an XML file, and closes.
// Usage: mono Example.exe "<SQL Server connection string>" [export file]
class Program
{
    static int Main(string[] args)
    {
        string connectionString = args.Length > 0 ? args[0] : "Data Source=localhost;Initial Catalog=IxveliaRetail_Main;Integrated Security=True;Connect Timeout=5";
        string exportFile = args.Length > 1 ? args[1] : "products.xml";

        IxveliaRetailDAL_Local.InitilizationEvent += e => Console.WriteLine("[{0,3}%] {1}", e.PercentDone, e.Message);
        IxveliaRetailDAL_Local.NewVersionInstalled += e => Console.WriteLine("Database schema is now version " + e.Version);

        try
        {
            IxveliaRetailDAL_Local.Init(connectionString);
        }
        catch (ApplicationException ex)
        {
            Console.WriteLine(ex.Message);
            for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                Console.WriteLine("  caused by: " + inner.Message);
            return 1;
        }

        Console.WriteLine("Units of measure:");
        foreach (DataRow row in IxveliaRetailDAL_Local.MeasUnit_GetList().Rows)
            Console.WriteLine("  " + row["Code"] + "  " + row["Description"]);

        DBImportExportResult result = IxveliaRetailDAL_DBExport.ExportProducts(exportFile);
        Console.WriteLine("Exported to " + exportFile + ": " + result);

        IxveliaRetailDAL_Local.Terminate();
        return 0;
    }
}
