/*
 * A LINQ to SQL context for the database named IxveliaRetail_Main that exposes typed tables for
 * sales, stores, VAT and product categories, cash flow, warehouse transactions and stock, category
 * sales, products, and supplier and customer transactions. Each constructor hands a connection and
 * a mapping source to DataContext, then calls OnCreated. Queries built on these table properties
 * are translated to SQL when enumerated.
 */
#pragma warning disable 1591

namespace MiriLio
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="IxveliaRetail_Main")]
	public partial class IxveliaRetailDAL_ReportsDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// One attribute-based mapping is shared by every instance, so it is built once rather than
		/// per context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Definitions
    /// <summary>
    /// If no other part of the partial class implements this, the compiler removes the calls to it.
    /// </summary>
    partial void OnCreated();
    #endregion
		
		/// <summary>
		/// Takes the connection string from the application settings.
		/// </summary>
		public IxveliaRetailDAL_ReportsDataContext() : 
				base(global::MiriLio.Properties.Settings.Default.IxveliaRetail_MainConnectionString1, mappingSource)
		{
			OnCreated();
		}
		
		public IxveliaRetailDAL_ReportsDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public IxveliaRetailDAL_ReportsDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		/// <summary>
		/// This parameter shadows the static field, so the caller's mapping is used instead.
		/// </summary>
		public IxveliaRetailDAL_ReportsDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public IxveliaRetailDAL_ReportsDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<vSale> vSales
		{
			get
			{
				// Each access returns the context's table object; no query runs until it is
				// enumerated.
				return this.GetTable<vSale>();
			}
		}
		
		public System.Data.Linq.Table<Store> Stores
		{
			get
			{
				return this.GetTable<Store>();
			}
		}
		
		public System.Data.Linq.Table<VatCategory> VatCategories
		{
			get
			{
				return this.GetTable<VatCategory>();
			}
		}
		
		public System.Data.Linq.Table<ProductCategory> ProductCategories
		{
			get
			{
				return this.GetTable<ProductCategory>();
			}
		}
		
		public System.Data.Linq.Table<vCashFlow> vCashFlows
		{
			get
			{
				return this.GetTable<vCashFlow>();
			}
		}
		
		public System.Data.Linq.Table<vWarehouseTran> vWarehouseTrans
		{
			get
			{
				return this.GetTable<vWarehouseTran>();
			}
		}
		
		public System.Data.Linq.Table<vWarehouseStock> vWarehouseStocks
		{
			get
			{
				return this.GetTable<vWarehouseStock>();
			}
		}
		
		public System.Data.Linq.Table<vProdCategorySale> vProdCategorySales
		{
			get
			{
				return this.GetTable<vProdCategorySale>();
			}
		}
		
		public System.Data.Linq.Table<vProduct> vProducts
		{
			get
			{
				return this.GetTable<vProduct>();
			}
		}
		
		public System.Data.Linq.Table<vSupplierTran> vSupplierTrans
		{
			get
			{
				return this.GetTable<vSupplierTran>();
			}
		}
		
		public System.Data.Linq.Table<vCustomerTran> vCustomerTrans
		{
			get
			{
				return this.GetTable<vCustomerTran>();
			}
		}
	}
}
#pragma warning restore 1591
