/*
 * Replaces a store's product catalogue with the contents of an XML file, in one database
 * transaction, and only when the Sale table is empty. ImportProducts first loads the file and
 * counts its elements so an optional confirm callback can inspect the totals. It then deletes most
 * existing catalogue rows, writes rows read from each XML element, and commits, rolling back on
 * any exception. Each Process* method reads one element's attributes through the Get* helpers and
 * passes them to a matching SQL method, with the From* helpers turning sentinel values such as
 * Guid.Empty or -1 into DBNull. Every row inserted here records INSTALLER_ID as CreatedBy and
 * ModifiedBy.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IxveliaRetail_Common;

namespace MiriLio
{
	/// <summary>
	/// Holds no mutable state of its own; ImportProducts creates its XML document, connection,
	/// transaction and ProgressMeter afresh on each call.
	/// </summary>
	public static class IxveliaRetailDAL_DBImport
	{
		/// <summary>
		/// Fixed id written as CreatedBy and ModifiedBy on every inserted row; the update branches
		/// of the *_EnsureExists methods leave those two columns as they were.
		/// </summary>
		private readonly static Guid INSTALLER_ID = new Guid("D629A8C3-3921-4322-96D2-9C57E919C118");

		/// <exception cref="ApplicationException"/>
		public static DBImportExportResult ImportProducts(string filePath, bool withSuppliers, Func<DBImportExportResult, bool> confirm)
		{
			// Works in two stages. Up to the confirm callback it only reads: it checks for sales,
			// loads the file and counts elements. After that it opens its own transaction, deletes
			// and writes. It returns null when confirm rejects the counts, and otherwise the
			// counts of elements actually processed. A missing required attribute throws
			// ApplicationException, and parse, XML and database errors also propagate, after a
			// rollback once the transaction has begun.
			ProgressMeter progress = new ProgressMeter();
			progress.ReportPercentDone("Import Started", 0);
			DBImportExportResult importResult = new DBImportExportResult(withSuppliers);

			// This Database object runs every query in the method; the write-stage commands are
			// bound to the transaction begun below, while GetSalesCount runs without one.
			Database database = IxveliaRetailDAL_Local.GetDatabase();

			progress.ReportPercentDone("Get SalesCount", 2);
			// The guard runs before the file is read, so a non-empty Sale table fails fast. With
			// 1234 sales the "#,0" format produces 1,234 under a culture that groups with commas.
			int salesCount = GetSalesCount(database);
			if (salesCount > 0)
			{
				throw new ApplicationException("There are " + salesCount.ToString("#,0") + " existing sales in database. Import is supported only for empty databases.");
			}

			XmlDocument importDocument = new XmlDocument();
			// Loading happens before any connection is opened, so a missing or malformed file
			// throws here while the database is still untouched.
			importDocument.Load(filePath);

			progress.ReportPercentDone("Get Categories", 10);
			// These counts come straight from XPath matches and describe the file, not what will
			// be written; they exist only for the confirm callback. Products, barcodes and prices
			// are counted only under category elements and easy products only under easyMenu,
			// which is also where the processing loops below look for them.
			importResult.ProductCategoriesCount = importDocument.SelectNodes("/root/category").Count;
			progress.ReportPercentDone("Get Products", 18);
			importResult.ProductsCount = importDocument.SelectNodes("/root/category/product").Count;
			progress.ReportPercentDone("Get ProductBarcodes", 26);
			importResult.ProductBarcodesCount = importDocument.SelectNodes("/root/category/product/barcode").Count;
			progress.ReportPercentDone("Get PressSubjects", 34);
			importResult.PressSubjectsCount = importDocument.SelectNodes("/root/pressSubject").Count;
			progress.ReportPercentDone("Get ProductPrices", 42);
			importResult.ProductPricesCount = importDocument.SelectNodes("/root/category/product/price").Count;
			progress.ReportPercentDone("Get EasyMenus", 50);
			importResult.EasyMenusCount = importDocument.SelectNodes("/root/easyMenu").Count;
			progress.ReportPercentDone("Get EasyProducts", 58);
			importResult.EasyProductsCount = importDocument.SelectNodes("/root/easyMenu/easyProduct").Count;
			progress.ReportPercentDone("Get CashierDepartments", 66);
			importResult.CashierDepartmentsCount = importDocument.SelectNodes("/root/cashierDepartment").Count;
			progress.ReportPercentDone("Get CashierDepartmentsReverse", 75);
			importResult.CashierDepartmentsReverseCount = importDocument.SelectNodes("/root/cashierDepartmentReverse").Count;
			// When withSuppliers is false, supplier and press-agent elements are neither counted
			// nor imported, so those two counters are left untouched here.
			if (withSuppliers)
			{
				progress.ReportPercentDone("Get Suppliers", 84);
				importResult.SuppliersCount = importDocument.SelectNodes("/root/supplier").Count;
				progress.ReportPercentDone("Get PressAgents", 92);
				importResult.PressAgentsCount = importDocument.SelectNodes("/root/pressAgent").Count;
			}

			progress.ReportPercentDone("Before Confirm", 100);
			// A null callback means no confirmation is asked and the import goes straight to the
			// write stage. A false result aborts before any connection is opened, so nothing is
			// deleted.
			if (confirm != null)
			{
				if (!confirm(importResult))
				{
					return null;
				}
			}

			// The preview counts are discarded. From here each counter is incremented once per
			// element that goes through its Process* call, so a successful return reports the work
			// actually done.
			importResult = new DBImportExportResult(withSuppliers);

			progress.ReportPercentDone("Begin Transaction", 0);
			DbConnection connection = IxveliaRetailDAL_Local.CreateConnection();
			// Stays null until BeginTransaction succeeds, so the catch block can tell whether
			// there is anything to roll back.
			DbTransaction transaction = null;
			try
			{
				connection.Open();
				transaction = connection.BeginTransaction();

				// The delete steps report 8 to 94 after this call. Each later StartSubPhase call
				// is followed by percentages that start again from 0.
				progress.StartSubPhase(0, 25);

				progress.ReportPercentDone("Delete Deletable EasyProducts", 8);
				// The delete order matters because each step removes rows that hold ids of rows
				// removed in a later step. EasyProduct rows (EasyMenu_Id) go before EasyMenu, and
				// ProductPrice and ProductBarcode rows (Product_Id) go before Product.
				// ProductCategory.Product_Id is cleared before the products it names are deleted.
				// Categories and press subjects come last because their filters look at the
				// Product rows that remain.
				DeleteDeletableEasyProducts(database, transaction);

				progress.ReportPercentDone("Delete Deletable EasyMenus", 16);
				DeleteDeletableEasyMenus(database, transaction);

				progress.ReportPercentDone("Delete Product Prices", 24);
				DeleteProductPrices(database, transaction);

				progress.ReportPercentDone("Delete Deletable ProductBarcodes", 32);
				DeleteDeletableProductBarcodes(database, transaction);

				progress.ReportPercentDone("Dereference ProductCategories", 40);
				// Categories are not deleted yet; only their Product_Id links to products about to
				// be removed are set to NULL, so deleting those products leaves no category
				// pointing at them.
				DereferenceProductCategories(database, transaction);

				progress.ReportPercentDone("Delete Deletable Products", 48);
				DeleteDeletableProducts(database, transaction);

				progress.ReportPercentDone("Delete CashierDepartments", 56);
				DeleteCashierDepartments(database, transaction);

				progress.ReportPercentDone("Delete CashierDepartmentsReverse", 64);
				DeleteCashierDepartmentsReverse(database, transaction);

				progress.ReportPercentDone("Delete Deletable Categories", 72);
				// Runs after DeleteDeletableProducts, so a category survives only if some
				// remaining product still names it.
				DeleteDeletableCategories(database, transaction);

				progress.ReportPercentDone("Delete Deletable PressSubjects", 80);
				DeleteDeletablePressSubjects(database, transaction);

				// Press agents and suppliers are wiped only when they are also going to be
				// imported again; with withSuppliers false the existing rows are left in place.
				if (withSuppliers)
				{
					progress.ReportPercentDone("Delete PressAgents", 87);
					DeletePressAgents(database, transaction);

					progress.ReportPercentDone("Delete Suppliers", 94);
					DeleteSuppliers(database, transaction);
				}

				progress.StartSubPhase(30);

				progress.ReportPercentDone("Process PressSubjects", 0);
				// Press subjects are processed first because each product written during the
				// category pass may carry a PressSubject_Id naming one of them.
				XmlNodeList pressSubjectNodes = importDocument.SelectNodes("/root/pressSubject");
				foreach (XmlNode pressSubjectNode in pressSubjectNodes)
				{
					ProcessPressSubject(pressSubjectNode, database, transaction);
					importResult.PressSubjectsCount++;
				}

				// The same node list is walked twice: once to write categories with their
				// products, barcodes and prices, and again to set each category's Product_Id.
				XmlNodeList categoryNodes = importDocument.SelectNodes("/root/category");
				int categoryNodesCount = categoryNodes.Count;
				{
					int pos = 0;
					progress.StartSubPhase(80);
					foreach (XmlNode categoryNode in categoryNodes)
					{
						// description is required, so a category element without one throws here,
						// before any of its own rows are written.
						string description = GetString(categoryNode, "description");
						// Reports the share of categories finished before this one; with 4
						// categories it reports 0, 25, 50 and 75, and never 100 inside the loop.
						// With no categories the body never runs, so the division by a zero count
						// is never reached.
						progress.ReportPercentDone("Process Category " + description, (int)(pos * 100.0 / categoryNodesCount));

						ProcessCategory(categoryNode, database, transaction, importResult);
						importResult.ProductCategoriesCount++;
						pos++;
					}
				}
				{
					progress.StartSubPhase(100);
					progress.ReportPercentDone("Process ProcessCategories ProductId", 0);
					// This pass waits until every category's products exist, so a category's
					// productId attribute can name a product listed under any category, including
					// one later in the file.
					foreach (XmlNode categoryNode in categoryNodes)
					{
						ProcessCategory_ProductId(categoryNode, database, transaction);
					}

					progress.ReportPercentDone("Process CashierDepartments", 17);
					// Cashier departments, their reverse rows, easy menus and easy products run
					// after all categories and products are written, because they carry
					// productCategoryId, productId or productBarcodeId values that point into that
					// data.
					XmlNodeList cashierDepartmentNodes = importDocument.SelectNodes("/root/cashierDepartment");
					foreach (XmlNode cashierDepartmentNode in cashierDepartmentNodes)
					{
						ProcessCashierDepartment(cashierDepartmentNode, database, transaction);
						importResult.CashierDepartmentsCount++;
					}

					progress.ReportPercentDone("Process CashierDepartmentsReverse", 34);
					XmlNodeList cashierDepartmentReverseNodes = importDocument.SelectNodes("/root/cashierDepartmentReverse");
					foreach (XmlNode cashierDepartmentReverseNode in cashierDepartmentReverseNodes)
					{
						ProcessCashierReverseDepartment(cashierDepartmentReverseNode, database, transaction);
						importResult.CashierDepartmentsReverseCount++;
					}

					progress.ReportPercentDone("Process EasyMenus", 50);
					XmlNodeList easyMenuNodes = importDocument.SelectNodes("/root/easyMenu");
					foreach (XmlNode easyMenuNode in easyMenuNodes)
					{
						ProcessEasyMenu(easyMenuNode, database, transaction, importResult);
						importResult.EasyMenusCount++;
					}

					if (withSuppliers)
					{
						progress.ReportPercentDone("Process PressAgents", 67);
						XmlNodeList pressAgentNodes = importDocument.SelectNodes("/root/pressAgent");
						foreach (XmlNode pressAgentNode in pressAgentNodes)
						{
							ProcessPressAgent(pressAgentNode, database, transaction);
							importResult.PressAgentsCount++;
						}

						progress.ReportPercentDone("Process Suppliers", 84);
						XmlNodeList supplierNodes = importDocument.SelectNodes("/root/supplier");
						foreach (XmlNode supplierNode in supplierNodes)
						{
							ProcessSupplier(supplierNode, database, transaction);
							importResult.SuppliersCount++;
						}
					}
				}
				progress.ReportPercentDone("Transaction Commit", 100);
				// The commit happens only after every element has been processed; a failure in any
				// Process* call leaves the database as it was before the transaction began.
				transaction.Commit();
				connection.Close();
				progress.ReportPercentDone("Import Finished", 100);
			}
			catch
			{
				// The bare catch covers every exception, including FormatException from the
				// attribute parsers and ApplicationException for missing required attributes. A
				// failure before BeginTransaction leaves transaction null, so only the connection
				// is closed. throw; rethrows the original exception with its stack trace.
				if (transaction != null) { transaction.Rollback(); }
				connection.Close();
				throw;
			}
			return importResult;
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessPressSubject(XmlNode pressSubjectNode, Database database, DbTransaction transaction)
		{
			// Upserts one pressSubject element by id. id, description and both timestamps are
			// required, and isApproved defaults to true when absent. A missing required attribute
			// throws before any SQL runs for this element.
			Guid id = GetGuid(pressSubjectNode, "id", true);
			string description = GetString(pressSubjectNode, "description");
			bool isApproved = GetBoolean(pressSubjectNode, "isApproved", true);
			DateTime createdOn = GetDateTime(pressSubjectNode, "createdOn", true);
			DateTime modifiedOn = GetDateTime(pressSubjectNode, "modifiedOn", true);
			PressSubject_EnsureExists(database, transaction, id, description, isApproved, createdOn, modifiedOn);
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessCategory(XmlNode categoryNode, Database database, DbTransaction transaction, DBImportExportResult importResult)
		{
			// The category row is written before its products because each product is stored with
			// this category's id as ProductCategory_Id. code is required; isPress defaults to
			// false when absent.
			Guid id = GetGuid(categoryNode, "id", true);
			string code = GetString(categoryNode, "code");
			string description = GetString(categoryNode, "description");
			bool isPress = GetBoolean(categoryNode, "isPress", false);
			DateTime createdOn = GetDateTime(categoryNode, "createdOn", true);
			DateTime modifiedOn = GetDateTime(categoryNode, "modifiedOn", true);
			ProductCategory_EnsureExists(database, transaction, id, code, description, isPress, createdOn, modifiedOn);

			// The relative XPath reads only direct product children, which matches the
			// /root/category/product count taken before confirm.
			XmlNodeList productNodes = categoryNode.SelectNodes("product");
			foreach (XmlNode productNode in productNodes)
			{
				ProcessProductNode(productNode, database, transaction, id, importResult);
				importResult.ProductsCount++;
			}
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessCategory_ProductId(XmlNode categoryNode, Database database, DbTransaction transaction)
		{
			Guid id = GetGuid(categoryNode, "id", true);
			// productId is optional. A missing attribute yields Guid.Empty, which FromGuid turns
			// into NULL, so the category's Product_Id is cleared rather than left unchanged.
			Guid productId = GetGuid(categoryNode, "productId", false);
			ProductCategory_UpdateProductId(database, transaction, id, productId);
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessProductNode(XmlNode productNode, Database database, DbTransaction transaction, Guid categoryId, DBImportExportResult importResult)
		{
			// The product's category comes from the enclosing category element, passed in as
			// categoryId, and not from an attribute of the product.
			Guid productId = GetGuid(productNode, "id", true);
			// measUniEnum and vatCategoryEnum are required byte codes that Product_EnsureExists
			// resolves to MeasUnit and VatCategory ids in SQL; a value outside 0 to 255 makes
			// Byte.Parse throw OverflowException.
			byte measUniEnum = GetByte(productNode, "measUniEnum");
			byte vatCategoryEnum = GetByte(productNode, "vatCategoryEnum");
			string code = GetString(productNode, "code", null);
			string description = GetString(productNode, "description");
			decimal defaultPrice = GetDecimal(productNode, "defaultPrice");
			bool active = GetBoolean(productNode, "active", true);
			string notes = GetString(productNode, "notes", null);
			bool isApproved = GetBoolean(productNode, "isApproved", true);
			// Optional values use sentinels that the From* helpers send as NULL: pressType
			// defaults to 255 (byte.MaxValue), pressSubjectId to Guid.Empty and
			// pressDefaultCommission to -1. The mapping looks at the value, not at whether the
			// attribute was present, so pressType="255" or pressDefaultCommission="-1" in the file
			// is also stored as NULL.
			byte pressType = GetByte(productNode, "pressType", byte.MaxValue);
			Guid pressSubjectId = GetGuid(productNode, "pressSubjectId", false);
			decimal pressDefaultCommission = GetDecimal(productNode, "pressDefaultCommission", Decimal.MinusOne);
			DateTime createdOn = GetDateTime(productNode, "createdOn", true);
			DateTime modifiedOn = GetDateTime(productNode, "modifiedOn", true);
			Product_EnsureExists(database, transaction, productId, measUniEnum, vatCategoryEnum, categoryId, code, description, defaultPrice, active, notes, isApproved, pressType, pressSubjectId, pressDefaultCommission, createdOn, modifiedOn);

			// Barcodes and prices are written after the product upsert, so their Product_Id names
			// a row that already exists in the transaction.
			XmlNodeList barcodeNodes = productNode.SelectNodes("barcode");
			foreach (XmlNode barcodeNode in barcodeNodes)
			{
				ProcessProductBarcodeNode(barcodeNode, database, transaction, productId);
				importResult.ProductBarcodesCount++;
			}

			XmlNodeList priceNodes = productNode.SelectNodes("price");
			foreach (XmlNode priceNode in priceNodes)
			{
				ProcessProductPriceNode(priceNode, database, transaction, productId);
				importResult.ProductPricesCount++;
			}
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessProductBarcodeNode(XmlNode productBarcodeNode, Database database, DbTransaction transaction, Guid productId)
		{
			// The required id becomes the row's Id as given, because easyProduct elements may
			// refer to it through productBarcodeId. barcode and quantity are required; active
			// defaults to true.
			Guid productBarcodeId = GetGuid(productBarcodeNode, "id", true);
			string barcode = GetString(productBarcodeNode, "barcode");
			decimal quantity = GetDecimal(productBarcodeNode, "quantity");
			bool active = GetBoolean(productBarcodeNode, "active", true);
			DateTime createdOn = GetDateTime(productBarcodeNode, "createdOn", true);
			DateTime modifiedOn = GetDateTime(productBarcodeNode, "modifiedOn", true);
			ProductBarcode_Insert(database, transaction, productBarcodeId, productId, barcode, quantity, active, createdOn, modifiedOn);
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessProductPriceNode(XmlNode productPriceNode, Database database, DbTransaction transaction, Guid productId)
		{
			// Only salePrice and the timestamps are required. The other four amounts default to
			// -1, which FromDecimal sends as NULL, so an explicit -1 in the file also ends up
			// NULL. No price id is read; the insert generates one.
			decimal purchasePrice = GetDecimal(productPriceNode, "purchasePrice", Decimal.MinusOne);
			decimal salePrice = GetDecimal(productPriceNode, "salePrice");
			decimal pressCommissionPercent = GetDecimal(productPriceNode, "pressCommissionPercent", Decimal.MinusOne);
			decimal purchaseMixedPrice = GetDecimal(productPriceNode, "purchaseMixedPrice", Decimal.MinusOne);
			decimal purchaseDiscountPercent = GetDecimal(productPriceNode, "purchaseDiscountPercent", Decimal.MinusOne);
			DateTime createdOn = GetDateTime(productPriceNode, "createdOn", true);
			DateTime modifiedOn = GetDateTime(productPriceNode, "modifiedOn", true);
			ProductPrice_Insert(database, transaction, productId, purchasePrice, salePrice, pressCommissionPercent, purchaseMixedPrice, purchaseDiscountPercent, createdOn, modifiedOn);
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessCashierDepartment(XmlNode cashierDepartmentNode, Database database, DbTransaction transaction)
		{
			// departmentNumber, departmentDescription, cashierVatEnum and cashierVatPercent are
			// required, while a missing productCategoryId becomes NULL. No id is read, so each
			// element inserts a new row.
			int departmentNumber = GetInt32(cashierDepartmentNode, "departmentNumber");
			Guid productCategoryId = GetGuid(cashierDepartmentNode, "productCategoryId", false);
			string departmentDescription = GetString(cashierDepartmentNode, "departmentDescription");
			int cashierVatEnum = GetInt32(cashierDepartmentNode, "cashierVatEnum");
			double cashierVatPercent = GetDouble(cashierDepartmentNode, "cashierVatPercent");
			DateTime createdOn = GetDateTime(cashierDepartmentNode, "createdOn", true);
			DateTime modifiedOn = GetDateTime(cashierDepartmentNode, "modifiedOn", true);
			CashierDepartment_Insert(database, transaction, departmentNumber, productCategoryId, departmentDescription, cashierVatEnum, cashierVatPercent, createdOn, modifiedOn);
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessCashierReverseDepartment(XmlNode cashierDepartmentReverseNode, Database database, DbTransaction transaction)
		{
			// Only the category link and the department number are read; departmentNumber is
			// required and a missing productCategoryId becomes NULL.
			Guid productCategoryId = GetGuid(cashierDepartmentReverseNode, "productCategoryId", false);
			int departmentNumber = GetInt32(cashierDepartmentReverseNode, "departmentNumber");
			DateTime createdOn = GetDateTime(cashierDepartmentReverseNode, "createdOn", true);
			DateTime modifiedOn = GetDateTime(cashierDepartmentReverseNode, "modifiedOn", true);
			CashierDepartmentReverse_Insert(database, transaction, productCategoryId, departmentNumber, createdOn, modifiedOn);
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessEasyMenu(XmlNode easyMenuNode, Database database, DbTransaction transaction, DBImportExportResult importResult)
		{
			// The menu id is not read from the file. EasyMenu_Insert generates it and returns it,
			// so the nested easyProduct elements can be linked to the new row. page, ordinal and
			// description are required.
			int page = GetInt32(easyMenuNode, "page");
			int ordinal = GetInt32(easyMenuNode, "ordinal");
			string description = GetString(easyMenuNode, "description");
			DateTime createdOn = GetDateTime(easyMenuNode, "createdOn", true);
			DateTime modifiedOn = GetDateTime(easyMenuNode, "modifiedOn", true);
			Guid easyMenuId = EasyMenu_Insert(database, transaction, page, ordinal, description, createdOn, modifiedOn);

			XmlNodeList easyProductNodes = easyMenuNode.SelectNodes("easyProduct");
			foreach (XmlNode easyProductNode in easyProductNodes)
			{
				ProcessEasyProductNode(easyProductNode, database, transaction, easyMenuId);
				importResult.EasyProductsCount++;
			}
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessEasyProductNode(XmlNode easyProductNode, Database database, DbTransaction transaction, Guid easyMenuId)
		{
			// productId is required, while productBarcodeId and description are optional. A
			// barcode id that names no ProductBarcode row is set to NULL inside the SQL instead of
			// failing the insert.
			Guid productId = GetGuid(easyProductNode, "productId", true);
			int ordinal = GetInt32(easyProductNode, "ordinal");
			Guid productBarcodeId = GetGuid(easyProductNode, "productBarcodeId", false);
			string description = GetString(easyProductNode, "description", null);
			DateTime createdOn = GetDateTime(easyProductNode, "createdOn", true);
			DateTime modifiedOn = GetDateTime(easyProductNode, "modifiedOn", true);
			EasyProduct_Insert(database, transaction, easyMenuId, productId, ordinal, productBarcodeId, description, createdOn, modifiedOn);
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessPressAgent(XmlNode pressAgentNode, Database database, DbTransaction transaction)
		{
			// Apart from description and the two timestamps, every attribute is optional: text
			// fields default to null and reference ids to Guid.Empty, and both are sent as NULL.
			// No id is read, so every element inserts a new row.
			string code = GetString(pressAgentNode, "code", null);
			string description = GetString(pressAgentNode, "description");
			string afm = GetString(pressAgentNode, "afm", null);
			Guid doyId = GetGuid(pressAgentNode, "doyId", false);
			string address = GetString(pressAgentNode, "address", null);
			string location = GetString(pressAgentNode, "location", null);
			Guid cityId = GetGuid(pressAgentNode, "cityId", false);
			string postalCode = GetString(pressAgentNode, "postalCode", null);
			Guid countyId = GetGuid(pressAgentNode, "countyId", false);
			string telephone1 = GetString(pressAgentNode, "telephone1", null);
			string telephone2 = GetString(pressAgentNode, "telephone2", null);
			string fax = GetString(pressAgentNode, "fax", null);
			string email1 = GetString(pressAgentNode, "email1", null);
			string email2 = GetString(pressAgentNode, "email2", null);
			string notes = GetString(pressAgentNode, "notes", null);
			DateTime createdOn = GetDateTime(pressAgentNode, "createdOn", true);
			DateTime modifiedOn = GetDateTime(pressAgentNode, "modifiedOn", true);
			PressAgent_Insert(database, transaction, code, description, afm, doyId, address, location, cityId, postalCode, countyId, telephone1, telephone2, fax, email1, email2, notes, createdOn, modifiedOn);
		}

		/// <exception cref="ApplicationException"/>
		static void ProcessSupplier(XmlNode supplierNode, Database database, DbTransaction transaction)
		{
			// Reads the same attributes as ProcessPressAgent plus an optional activity;
			// description and the two timestamps are the only required ones.
			string code = GetString(supplierNode, "code", null);
			string description = GetString(supplierNode, "description");
			string activity = GetString(supplierNode, "activity", null);
			string afm = GetString(supplierNode, "afm", null);
			Guid doyId = GetGuid(supplierNode, "doyId", false);
			string address = GetString(supplierNode, "address", null);
			string location = GetString(supplierNode, "location", null);
			Guid cityId = GetGuid(supplierNode, "cityId", false);
			string postalCode = GetString(supplierNode, "postalCode", null);
			Guid countyId = GetGuid(supplierNode, "countyId", false);
			string telephone1 = GetString(supplierNode, "telephone1", null);
			string telephone2 = GetString(supplierNode, "telephone2", null);
			string fax = GetString(supplierNode, "fax", null);
			string email1 = GetString(supplierNode, "email1", null);
			string email2 = GetString(supplierNode, "email2", null);
			string notes = GetString(supplierNode, "notes", null);
			DateTime createdOn = GetDateTime(supplierNode, "createdOn", true);
			DateTime modifiedOn = GetDateTime(supplierNode, "modifiedOn", true);
			Supplier_Insert(database, transaction, code, description, activity, afm, doyId, address, location, cityId, postalCode, countyId, telephone1, telephone2, fax, email1, email2, notes, createdOn, modifiedOn);
		}

		#region Helper methods - Import

		/// <exception cref="ApplicationException"/>
		static string GetString(XmlNode node, string attributeName, bool required, string defaultValue)
		{
			// The reader behind every other Get* helper. When the attribute is missing it throws
			// ApplicationException naming the attribute and element if required, and otherwise
			// returns defaultValue. A present attribute is returned as is, even when empty, so
			// required only checks presence: description="" passes and yields an empty string.
			XmlAttribute attribute = node.Attributes[attributeName];
			if (attribute == null)
			{
				if (required)
				{
					throw new ApplicationException("Required attribute " + attributeName + " not found in element " + node.Name + ".");
				}
			}

			if (attribute == null) { return defaultValue; }

			return attribute.Value;
		}

		/// <exception cref="ApplicationException"/>
		static string GetString(XmlNode node, string attributeName, string defaultValue)
		{
			// Optional form: a missing attribute returns defaultValue, which is null at every call
			// site here.
			return GetString(node, attributeName, false, defaultValue);
		}

		/// <exception cref="ApplicationException"/>
		static string GetString(XmlNode node, string attributeName)
		{
			// Required form: a missing attribute throws, so the null default is never returned.
			return GetString(node, attributeName, true, null);
		}

		/// <exception cref="ApplicationException"/>
		static Guid GetGuid(XmlNode node, string attributeName, bool required)
		{
			// With required false, a missing attribute gives Guid.Empty, which FromGuid later
			// sends as NULL. A present but empty or malformed value reaches the Guid constructor
			// and throws FormatException, so an optional id must be either absent or a valid Guid.
			string stringValue = GetString(node, attributeName, required, null);
			if (stringValue == null) { return Guid.Empty; }
			Guid guid = new Guid(stringValue);
			return guid;
		}

		/// <exception cref="ApplicationException"/>
		static bool GetBoolean(XmlNode node, string attributeName, bool defaultValue)
		{
			// Always optional, so absence gives defaultValue. Boolean.Parse accepts True or False
			// in any letter case with surrounding spaces; 1 and 0 throw FormatException.
			string stringValue = GetString(node, attributeName, false, null);
			if (stringValue == null) { return defaultValue; }
			bool value = Boolean.Parse(stringValue);
			return value;
		}

		/// <exception cref="ApplicationException"/>
		static DateTime GetDateTime(XmlNode node, string attributeName, bool required)
		{
			// Parsing uses the invariant culture, so the same text gives the same value on any
			// machine whatever its regional settings. Every caller here passes required true, so
			// absence throws instead of yielding DateTime.MinValue.
			string stringValue = GetString(node, attributeName, required, null);
			if (stringValue == null) { return DateTime.MinValue; }
			DateTime dateTime = DateTime.Parse(stringValue, CultureInfo.InvariantCulture);
			return dateTime;
		}

		/// <exception cref="ApplicationException"/>
		static int GetInt32(XmlNode node, string attributeName, bool required, int defaultValue)
		{
			// Int32.Parse with the invariant culture and the default integer style accepts an
			// optional sign and surrounding spaces but no group separators, so 1,000 throws
			// FormatException and a value beyond the int range throws OverflowException.
			string stringValue = GetString(node, attributeName, required, null);
			if (stringValue == null) { return defaultValue; }
			int value = Int32.Parse(stringValue, CultureInfo.InvariantCulture);
			return value;
		}

		/// <exception cref="ApplicationException"/>
		static int GetInt32(XmlNode node, string attributeName)
		{
			// Required: the Int32.MinValue default is never returned, because a missing attribute
			// throws first.
			return GetInt32(node, attributeName, true, Int32.MinValue);
		}

		/// <exception cref="ApplicationException"/>
		static int GetInt32(XmlNode node, string attributeName, int defaultValue)
		{
			// Optional form: absence returns the caller's default.
			return GetInt32(node, attributeName, false, defaultValue);
		}

		/// <exception cref="ApplicationException"/>
		static double GetDouble(XmlNode node, string attributeName, bool required, double defaultValue)
		{
			// Double.Parse with the invariant culture accepts a decimal point, an exponent and
			// comma group separators, so 12.5 reads as 12.5 while 12,5 reads as 125.
			string stringValue = GetString(node, attributeName, required, null);
			if (stringValue == null) { return defaultValue; }
			double value = Double.Parse(stringValue, CultureInfo.InvariantCulture);
			return value;
		}

		/// <exception cref="ApplicationException"/>
		static double GetDouble(XmlNode node, string attributeName)
		{
			// Required: the Double.MinValue default is never returned, because a missing attribute
			// throws first.
			return GetDouble(node, attributeName, true, Double.MinValue);
		}

		/// <exception cref="ApplicationException"/>
		static double GetDouble(XmlNode node, string attributeName, double defaultValue)
		{
			return GetDouble(node, attributeName, false, defaultValue);
		}

		/// <exception cref="ApplicationException"/>
		static byte GetByte(XmlNode node, string attributeName, bool required, byte defaultValue)
		{
			// Byte.Parse accepts 0 to 255, and 256 or -1 throws OverflowException. A parsed 255
			// equals the byte.MaxValue sentinel that FromByte sends as NULL.
			string stringValue = GetString(node, attributeName, required, null);
			if (stringValue == null) { return defaultValue; }
			byte value = Byte.Parse(stringValue, CultureInfo.InvariantCulture);
			return value;
		}

		/// <exception cref="ApplicationException"/>
		static byte GetByte(XmlNode node, string attributeName)
		{
			// Required: the 0 default is never returned, because a missing attribute throws first.
			return GetByte(node, attributeName, true, 0);
		}

		/// <exception cref="ApplicationException"/>
		static byte GetByte(XmlNode node, string attributeName, byte defaultValue)
		{
			// Optional form: absence returns the caller's default, byte.MaxValue at the one call
			// site here.
			return GetByte(node, attributeName, false, defaultValue);
		}

		/// <exception cref="ApplicationException"/>
		static decimal GetDecimal(XmlNode node, string attributeName, bool required, decimal defaultValue)
		{
			// A missing optional attribute gives defaultValue, which is -1 at every optional call
			// site here and which FromDecimal then sends as NULL.
			string stringValue = GetString(node, attributeName, required, null);
			if (stringValue == null) { return defaultValue; }
			// This uses IxveliaOther.InvariantCulture, unlike the other parsers, which use
			// CultureInfo.InvariantCulture.
			decimal value = Decimal.Parse(stringValue, IxveliaOther.InvariantCulture);
			return value;
		}

		/// <exception cref="ApplicationException"/>
		static decimal GetDecimal(XmlNode node, string attributeName)
		{
			// Required: the -1 default is never returned, because a missing attribute throws
			// first.
			return GetDecimal(node, attributeName, true, Decimal.MinusOne);
		}

		/// <exception cref="ApplicationException"/>
		static decimal GetDecimal(XmlNode node, string attributeName, decimal defaultValue)
		{
			// Optional form: absence returns the caller's default.
			return GetDecimal(node, attributeName, false, defaultValue);
		}
		#endregion

		#region Helper functions - Database

		/// <summary>
		/// Maps null and the empty string to DBNull, so a present but empty text attribute and a
		/// missing optional one are both stored as NULL.
		/// </summary>
		static object FromString(string value)
		{
			if (!String.IsNullOrEmpty(value)) return value;
			return DBNull.Value;
		}

		/// <summary>
		/// Guid.Empty is what GetGuid returns for a missing optional id; it is sent as NULL, and
		/// every other Guid passes through unchanged.
		/// </summary>
		static object FromGuid(Guid value)
		{
			if (value != Guid.Empty) return value;
			return DBNull.Value;
		}

		/// <summary>
		/// byte.MaxValue (255) is the absence marker for pressType; every other value, 0 included,
		/// is passed through.
		/// </summary>
		static object FromByte(byte value)
		{
			if (value != byte.MaxValue) return value;
			return DBNull.Value;
		}

		/// <summary>
		/// -1 is the absence marker for optional amounts; 0 and other negative values are passed
		/// through, so -2 stays -2.
		/// </summary>
		static object FromDecimal(decimal value)
		{
			if (value != Decimal.MinusOne) return value;
			return DBNull.Value;
		}
		#endregion

		#region Database import

		static int GetSalesCount(Database database)
		{
			const string sql = @"
SELECT COUNT(*) FROM Sale
            ";
			// Runs outside the import transaction. COUNT(*) comes back as an int from SQL Server,
			// so the unboxing cast matches, and any count above 0 blocks the import.
			int count = (int)database.ExecuteScalar(CommandType.Text, sql);
			return count;
		}

		static int DeleteDeletableEasyProducts(Database database, DbTransaction transaction)
		{
			// Removes only the easy products of menus with Page >= 0. Menus with a negative page
			// keep their products, because DeleteDeletableEasyMenus uses the same filter.
			const string sql = @"
DELETE FROM EasyProduct
WHERE EasyMenu_Id IN (
  SELECT Id FROM EasyMenu
  WHERE Page >= 0
)
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int DeleteDeletableEasyMenus(Database database, DbTransaction transaction)
		{
			// Must run after DeleteDeletableEasyProducts, which finds its rows through these
			// menus; deleting the menus first would leave those products unmatched by its
			// subquery.
			const string sql = @"
DELETE FROM EasyMenu
WHERE Page >= 0
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int DeleteProductPrices(Database database, DbTransaction transaction)
		{
			// Removes every price, including those of products that survive, so afterwards prices
			// exist only for products that carry price elements in the file.
			const string sql = @"
DELETE FROM ProductPrice
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int DeleteDeletableProductBarcodes(Database database, DbTransaction transaction)
		{
			// A product is kept when its Id appears in VatCategory.Product_Id, when IsTopup is
			// nonzero, or when Biller_Id is set. Only barcodes of the remaining products are
			// deleted. The same three conditions recur in DereferenceProductCategories and
			// DeleteDeletableProducts and must stay identical, or barcodes or category links would
			// be left pointing at deleted products.
			const string sql = @"
DELETE FROM ProductBarcode
WHERE Product_Id IN (
  SELECT Id FROM Product
  WHERE Product.Id NOT IN (SELECT Product_Id FROM VatCategory)
    AND Product.IsTopup = 0
    AND Product.Biller_Id IS NULL
)
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int DereferenceProductCategories(Database database, DbTransaction transaction)
		{
			// Clears only a category's link to a product that is about to be deleted; the
			// categories themselves stay until DeleteDeletableCategories runs.
			const string sql = @"
UPDATE ProductCategory
SET Product_Id = NULL
WHERE Product_Id IN (
  SELECT Id FROM Product
  WHERE Product.Id NOT IN (SELECT Product_Id FROM VatCategory)
    AND Product.IsTopup = 0
    AND Product.Biller_Id IS NULL
)
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int DeleteDeletableProducts(Database database, DbTransaction transaction)
		{
			// Runs after the product's barcodes, prices and category links are gone. Products that
			// fail this filter survive, and Product_EnsureExists updates them later when the file
			// contains their id.
			const string sql = @"
DELETE FROM Product
WHERE Product.Id NOT IN (SELECT Product_Id FROM VatCategory)
  AND Product.IsTopup = 0
  AND Product.Biller_Id IS NULL
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int DeleteCashierDepartments(Database database, DbTransaction transaction)
		{
			// Removes every row, whatever its Store_Id or Terminal_Id.
			const string sql = @"
DELETE FROM CashierDepartment
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int DeleteCashierDepartmentsReverse(Database database, DbTransaction transaction)
		{
			const string sql = @"
DELETE FROM CashierDepartmentReverse
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int DeleteDeletableCategories(Database database, DbTransaction transaction)
		{
			// Keeps any category still named by a remaining product, which is why it runs after
			// DeleteDeletableProducts. ProductCategory_EnsureExists later updates such kept
			// categories instead of inserting them again.
			const string sql = @"
DELETE FROM ProductCategory
WHERE Id NOT IN (
  SELECT ProductCategory_Id FROM Product
)
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int DeleteDeletablePressSubjects(Database database, DbTransaction transaction)
		{
			// The IS NOT NULL filter keeps NULLs out of the NOT IN list; under SQL's three-valued
			// logic a single NULL there would make NOT IN true for no row, and nothing would be
			// deleted.
			const string sql = @"
DELETE FROM PressSubject
WHERE Id NOT IN (
  SELECT PressSubject_Id FROM Product WHERE PressSubject_Id IS NOT NULL
)
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int DeletePressAgents(Database database, DbTransaction transaction)
		{
			// Called only when withSuppliers is true, and removes every row.
			const string sql = @"
DELETE FROM PressAgent
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int DeleteSuppliers(Database database, DbTransaction transaction)
		{
			// Called only when withSuppliers is true, and removes every row.
			const string sql = @"
DELETE FROM Supplier
            ";
			int count = database.ExecuteNonQuery(transaction, CommandType.Text, sql);
			return count;
		}

		static int PressSubject_EnsureExists(Database database, DbTransaction transaction, Guid id, string description, bool isApproved, DateTime createdOn, DateTime modifiedOn)
		{
			// Upsert by Id: press subjects still referenced by kept products survive the delete
			// step, so an imported id may already exist. The update branch overwrites the fields
			// and both timestamps but leaves CreatedBy and ModifiedBy unchanged, and the insert
			// branch sets both to INSTALLER_ID.
			const string sql = @"
IF EXISTS (SELECT * FROM PressSubject WHERE Id = @Id) BEGIN
  UPDATE PressSubject
  SET
    Description = @Description,
    IsApproved = @IsApproved,
    CreatedOn = @CreatedOn,
    ModifiedOn = @ModifiedOn
  WHERE Id = @Id
END ELSE BEGIN
  INSERT INTO PressSubject
  (Id, Description, IsApproved, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
  VALUES
  (@Id, @Description, @IsApproved, @CreatorId, @CreatedOn, @CreatorId, @ModifiedOn)
END
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			database.AddInParameter(cmd, "@Id", DbType.Guid, id);
			database.AddInParameter(cmd, "@Description", DbType.String, FromString(description));
			database.AddInParameter(cmd, "@IsApproved", DbType.Boolean, isApproved);
			database.AddInParameter(cmd, "@CreatedOn", DbType.DateTime, createdOn);
			database.AddInParameter(cmd, "@ModifiedOn", DbType.DateTime, modifiedOn);
			database.AddInParameter(cmd, "@CreatorId", DbType.Guid, INSTALLER_ID);
			int count = database.ExecuteNonQuery(cmd, transaction);
			return count;
		}

		static int ProductCategory_EnsureExists(Database database, DbTransaction transaction, Guid id, string code, string description, bool isPress, DateTime createdOn, DateTime modifiedOn)
		{
			// Follows the same upsert pattern as PressSubject_EnsureExists. Code is sent without
			// FromString, so an empty code is stored as an empty string, while an empty
			// description becomes NULL. Product_Id is not touched here;
			// ProductCategory_UpdateProductId sets it in a later pass.
			const string sql = @"
IF EXISTS (SELECT * FROM ProductCategory WHERE Id = @Id) BEGIN
  UPDATE ProductCategory
  SET
    Code = @Code,
    Description = @Description,
    IsPress = @IsPress,
    CreatedOn = @CreatedOn,
    ModifiedOn = @ModifiedOn
  WHERE Id = @Id
END ELSE BEGIN
  INSERT INTO ProductCategory
  (Id, Code, Description, IsPress, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
  VALUES
  (@Id, @Code, @Description, @IsPress, @CreatorId, @CreatedOn, @CreatorId, @ModifiedOn)
END
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			database.AddInParameter(cmd, "@Id", DbType.Guid, id);
			database.AddInParameter(cmd, "@Code", DbType.String, code);
			database.AddInParameter(cmd, "@Description", DbType.String, FromString(description));
			database.AddInParameter(cmd, "@IsPress", DbType.Boolean, isPress);
			database.AddInParameter(cmd, "@CreatedOn", DbType.DateTime, createdOn);
			database.AddInParameter(cmd, "@ModifiedOn", DbType.DateTime, modifiedOn);
			database.AddInParameter(cmd, "@CreatorId", DbType.Guid, INSTALLER_ID);
			int count = database.ExecuteNonQuery(cmd, transaction);
			return count;
		}

		static int ProductCategory_UpdateProductId(Database database, DbTransaction transaction, Guid id, Guid productId)
		{
			// Updates by Id only. When no category has that id the statement affects 0 rows and
			// raises no error, and a Guid.Empty product id arrives as NULL through FromGuid,
			// clearing the link.
			const string sql = @"
UPDATE ProductCategory
SET
  Product_Id = @Product_Id
WHERE Id = @Id
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			database.AddInParameter(cmd, "@Id", DbType.Guid, id);
			database.AddInParameter(cmd, "@Product_Id", DbType.Guid, FromGuid(productId));
			int count = database.ExecuteNonQuery(cmd, transaction);
			return count;
		}

		static int Product_EnsureExists(Database database, DbTransaction transaction, Guid productId, byte measUniEnum, byte vatCategoryEnum, Guid productCategoryId, string code, string description, decimal defaultPrice, bool active, string notes, bool isApproved, byte pressType, Guid pressSubjectId, decimal pressDefaultCommission, DateTime createdOn, DateTime modifiedOn)
		{
			// Resolves the byte codes to ids inside the batch. A SET from a subquery with no
			// matching row leaves @MeasUnit_Id or @VatCategory_Id NULL, while more than one match
			// raises a SQL error that reaches the caller's catch and rolls the import back. Both
			// branches write IsTopup = 0 and Topup_Id = 0 for every imported product.
			const string sql = @"
DECLARE @MeasUnit_Id uniqueidentifier
SET @MeasUnit_Id = (SELECT Id FROM MeasUnit WHERE Enum = @MeasUnit_Enum)
DECLARE @VatCategory_Id uniqueidentifier
SET @VatCategory_Id = (SELECT Id FROM VatCategory WHERE Enum = @VatCategory_Enum)

IF EXISTS (SELECT * FROM Product WHERE Id = @Id) BEGIN
  UPDATE Product
  SET
    MeasUnit_Id = @MeasUnit_Id,
    VatCategory_Id = @VatCategory_Id,
    ProductCategory_Id = @ProductCategory_Id,
    Code = @Code,
    Description = @Description,
    DefaultPrice = @DefaultPrice,
    Active = @Active,
    Notes = @Notes,
    IsTopup = 0,
    Topup_Id = 0,
    IsApproved = @IsApproved,
    PressType = @PressType,
    PressSubject_Id = @PressSubject_Id,
    PressDefaultCommission = @PressDefaultCommission,
    CreatedOn = @CreatedOn,
    ModifiedOn = @ModifiedOn
  WHERE Id = @Id
END ELSE BEGIN
  INSERT INTO Product
  (Id, MeasUnit_Id, VatCategory_Id, ProductCategory_Id, Code, Description, DefaultPrice, Active, Notes, IsTopup, Topup_Id, IsApproved, PressType, PressSubject_Id, PressDefaultCommission, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
  VALUES
  (@Id, @MeasUnit_Id, @VatCategory_Id, @ProductCategory_Id, @Code, @Description, @DefaultPrice, @Active, @Notes, 0, 0, @IsApproved, @PressType, @PressSubject_Id, @PressDefaultCommission, @CreatorId, @CreatedOn, @CreatorId, @ModifiedOn)
END
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			// Only @MeasUnit_Enum and @VatCategory_Enum carry raw codes, which the SQL turns into
			// ids. code, description and notes go through FromString, so empty strings are stored
			// as NULL; defaultPrice, active and isApproved are sent as read.
			database.AddInParameter(cmd, "@Id", DbType.Guid, productId);
			database.AddInParameter(cmd, "@MeasUnit_Enum", DbType.Byte, measUniEnum);
			database.AddInParameter(cmd, "@VatCategory_Enum", DbType.Byte, vatCategoryEnum);
			database.AddInParameter(cmd, "@ProductCategory_Id", DbType.Guid, productCategoryId);
			database.AddInParameter(cmd, "@Code", DbType.String, FromString(code));
			database.AddInParameter(cmd, "@Description", DbType.String, FromString(description));
			database.AddInParameter(cmd, "@DefaultPrice", DbType.Decimal, defaultPrice);
			database.AddInParameter(cmd, "@Active", DbType.Boolean, active);
			database.AddInParameter(cmd, "@Notes", DbType.String, FromString(notes));
			database.AddInParameter(cmd, "@IsApproved", DbType.Boolean, isApproved);
			database.AddInParameter(cmd, "@PressType", DbType.Byte, FromByte(pressType));
			database.AddInParameter(cmd, "@PressSubject_Id", DbType.Guid, FromGuid(pressSubjectId));
			database.AddInParameter(cmd, "@PressDefaultCommission", DbType.Decimal, FromDecimal(pressDefaultCommission));
			database.AddInParameter(cmd, "@CreatedOn", DbType.DateTime, createdOn);
			database.AddInParameter(cmd, "@ModifiedOn", DbType.DateTime, modifiedOn);
			database.AddInParameter(cmd, "@CreatorId", DbType.Guid, INSTALLER_ID);
			int count = database.ExecuteNonQuery(cmd, transaction);
			return count;
		}

		static int CashierDepartment_Insert(Database database, DbTransaction transaction, int departmentNumber, Guid productCategoryId, string departmentDescription, int cashierVatEnum, double cashierVatPercent, DateTime createdOn, DateTime modifiedOn)
		{
			// The Id comes from NEWID(), so the file carries none, and Store_Id and Terminal_Id
			// come from IxveliaRetailSettings. DepartmentDescription is sent without FromString,
			// so an empty description is stored as an empty string.
			const string sql = @"
INSERT INTO CashierDepartment
(Id, Store_Id, Terminal_Id, DepartmentNumber, ProductCategory_Id, DepartmentDescription, CashierVatEnum, CashierVatPercent, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES
(NEWID(), @Store_Id, @Terminal_Id, @DepartmentNumber, @ProductCategory_Id, @DepartmentDescription, @CashierVatEnum, @CashierVatPercent, @CreatorId, @CreatedOn, @CreatorId, @ModifiedOn)
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			database.AddInParameter(cmd, "@Store_Id", DbType.Guid, IxveliaRetailSettings.StoreId);
			database.AddInParameter(cmd, "@Terminal_Id", DbType.Guid, IxveliaRetailSettings.TerminalId);
			database.AddInParameter(cmd, "@DepartmentNumber", DbType.Int32, departmentNumber);
			database.AddInParameter(cmd, "@ProductCategory_Id", DbType.Guid, FromGuid(productCategoryId));
			database.AddInParameter(cmd, "@DepartmentDescription", DbType.String, departmentDescription);
			database.AddInParameter(cmd, "@CashierVatEnum", DbType.Int32, cashierVatEnum);
			database.AddInParameter(cmd, "@CashierVatPercent", DbType.Double, cashierVatPercent);
			database.AddInParameter(cmd, "@CreatedOn", DbType.DateTime, createdOn);
			database.AddInParameter(cmd, "@ModifiedOn", DbType.DateTime, modifiedOn);
			database.AddInParameter(cmd, "@CreatorId", DbType.Guid, INSTALLER_ID);
			int count = database.ExecuteNonQuery(cmd, transaction);
			return count;
		}

		static int CashierDepartmentReverse_Insert(Database database, DbTransaction transaction, Guid productCategoryId, int departmentNumber, DateTime createdOn, DateTime modifiedOn)
		{
			// Follows the CashierDepartment_Insert pattern with only the category link and the
			// department number; a missing category arrives as NULL.
			const string sql = @"
INSERT INTO CashierDepartmentReverse
(Id, Store_Id, Terminal_Id, ProductCategory_Id, DepartmentNumber, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES
(NEWID(), @Store_Id, @Terminal_Id, @ProductCategory_Id, @DepartmentNumber, @CreatorId, @CreatedOn, @CreatorId, @ModifiedOn)
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			database.AddInParameter(cmd, "@Store_Id", DbType.Guid, IxveliaRetailSettings.StoreId);
			database.AddInParameter(cmd, "@Terminal_Id", DbType.Guid, IxveliaRetailSettings.TerminalId);
			database.AddInParameter(cmd, "@ProductCategory_Id", DbType.Guid, FromGuid(productCategoryId));
			database.AddInParameter(cmd, "@DepartmentNumber", DbType.Int32, departmentNumber);
			database.AddInParameter(cmd, "@CreatedOn", DbType.DateTime, createdOn);
			database.AddInParameter(cmd, "@ModifiedOn", DbType.DateTime, modifiedOn);
			database.AddInParameter(cmd, "@CreatorId", DbType.Guid, INSTALLER_ID);
			int count = database.ExecuteNonQuery(cmd, transaction);
			return count;
		}

		static Guid EasyMenu_Insert(Database database, DbTransaction transaction, int page, int ordinal, string description, DateTime createdOn, DateTime modifiedOn)
		{
			// The id is generated in the batch and returned by the final SELECT, so ExecuteScalar
			// yields it and the cast unboxes the uniqueidentifier. Description is sent without
			// FromString.
			const string sql = @"
DECLARE @Id uniqueidentifier
SET @Id = NEWID()
INSERT INTO EasyMenu
(Id, Store_Id, Terminal_Id, Page, Ordinal, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES
(@Id, @Store_Id, @Terminal_Id, @Page, @Ordinal, @Description, @CreatorId, @CreatedOn, @CreatorId, @ModifiedOn)
SELECT @Id
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			database.AddInParameter(cmd, "@Store_Id", DbType.Guid, IxveliaRetailSettings.StoreId);
			database.AddInParameter(cmd, "@Terminal_Id", DbType.Guid, IxveliaRetailSettings.TerminalId);
			database.AddInParameter(cmd, "@Page", DbType.Int32, page);
			database.AddInParameter(cmd, "@Ordinal", DbType.Int32, ordinal);
			database.AddInParameter(cmd, "@Description", DbType.String, description);
			database.AddInParameter(cmd, "@CreatedOn", DbType.DateTime, createdOn);
			database.AddInParameter(cmd, "@ModifiedOn", DbType.DateTime, modifiedOn);
			database.AddInParameter(cmd, "@CreatorId", DbType.Guid, INSTALLER_ID);
			return (Guid)database.ExecuteScalar(cmd, transaction);
		}

		static int EasyProduct_Insert(Database database, DbTransaction transaction, Guid easyMenuId, Guid productId, int ordinal, Guid productBarcodeId, string description, DateTime createdOn, DateTime modifiedOn)
		{
			// A barcode id that names no existing ProductBarcode row is replaced by NULL before
			// the insert, so the easy product is stored without a barcode link. The check sees
			// barcodes inserted earlier in this transaction, because categories and their barcodes
			// are processed before easy menus. Product_Id gets no such check.
			const string sql = @"
IF @ProductBarcode_Id IS NOT NULL AND NOT EXISTS (SELECT * FROM ProductBarcode WHERE Id = @ProductBarcode_Id) BEGIN
  SET @ProductBarcode_Id = NULL
END
INSERT INTO EasyProduct
(Id, EasyMenu_Id, Product_Id, Ordinal, ProductBarcode_Id, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES
(NEWID(), @EasyMenu_Id, @Product_Id, @Ordinal, @ProductBarcode_Id, @Description, @CreatorId, @CreatedOn, @CreatorId, @ModifiedOn)
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			database.AddInParameter(cmd, "@EasyMenu_Id", DbType.Guid, easyMenuId);
			database.AddInParameter(cmd, "@Product_Id", DbType.Guid, productId);
			database.AddInParameter(cmd, "@Ordinal", DbType.Int32, ordinal);
			database.AddInParameter(cmd, "@ProductBarcode_Id", DbType.Guid, FromGuid(productBarcodeId));
			database.AddInParameter(cmd, "@Description", DbType.String, FromString(description));
			database.AddInParameter(cmd, "@CreatedOn", DbType.DateTime, createdOn);
			database.AddInParameter(cmd, "@ModifiedOn", DbType.DateTime, modifiedOn);
			database.AddInParameter(cmd, "@CreatorId", DbType.Guid, INSTALLER_ID);
			int count = database.ExecuteNonQuery(cmd, transaction);
			return count;
		}

		static int ProductBarcode_Insert(Database database, DbTransaction transaction, Guid productBarcodeId, Guid productId, string barcode, decimal quantity, bool active, DateTime createdOn, DateTime modifiedOn)
		{
			// Inserts with the id from the file rather than NEWID(), so easy products can refer to
			// this barcode by that id. Barcode goes through FromString, while quantity and active
			// are sent as read.
			const string sql = @"
INSERT INTO ProductBarcode
(Id, Product_Id, Barcode, Quantity, Active, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES
(@ProductBarcode_Id, @Product_Id, @Barcode, @Quantity, @Active, @CreatorId, @CreatedOn, @CreatorId, @ModifiedOn)
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			database.AddInParameter(cmd, "@ProductBarcode_Id", DbType.Guid, productBarcodeId);
			database.AddInParameter(cmd, "@Product_Id", DbType.Guid, productId);
			database.AddInParameter(cmd, "@Barcode", DbType.String, FromString(barcode));
			database.AddInParameter(cmd, "@Quantity", DbType.Decimal, quantity);
			database.AddInParameter(cmd, "@Active", DbType.Boolean, active);
			database.AddInParameter(cmd, "@CreatedOn", DbType.DateTime, createdOn);
			database.AddInParameter(cmd, "@ModifiedOn", DbType.DateTime, modifiedOn);
			database.AddInParameter(cmd, "@CreatorId", DbType.Guid, INSTALLER_ID);
			int count = database.ExecuteNonQuery(cmd, transaction);
			return count;
		}

		static int ProductPrice_Insert(Database database, DbTransaction transaction, Guid productId, decimal purchasePrice, decimal salePrice, decimal pressCommissionPercent, decimal purchaseMixedPrice, decimal purchaseDiscountPercent, DateTime createdOn, DateTime modifiedOn)
		{
			// Writes one row per price element, with a generated id and the current store. For
			// example, an element with only salePrice and the timestamps stores NULL in the other
			// four amount columns, because each arrives as -1 and FromDecimal maps it.
			const string sql = @"
INSERT INTO ProductPrice
(Id, Product_Id, Store_Id, PurchasePrice, SalePrice, PressCommissionPercent, PurchaseMixedPrice, PurchaseDiscountPercent, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES
(NEWID(), @Product_Id, @Store_Id, @PurchasePrice, @SalePrice, @PressCommissionPercent, @PurchaseMixedPrice, @PurchaseDiscountPercent, @CreatorId, @CreatedOn, @CreatorId, @ModifiedOn)
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			database.AddInParameter(cmd, "@Product_Id", DbType.Guid, productId);
			database.AddInParameter(cmd, "@Store_Id", DbType.Guid, IxveliaRetailSettings.StoreId);
			database.AddInParameter(cmd, "@PurchasePrice", DbType.Decimal, FromDecimal(purchasePrice));
			database.AddInParameter(cmd, "@SalePrice", DbType.Decimal, salePrice);
			database.AddInParameter(cmd, "@PressCommissionPercent", DbType.Decimal, FromDecimal(pressCommissionPercent));
			database.AddInParameter(cmd, "@PurchaseMixedPrice", DbType.Decimal, FromDecimal(purchaseMixedPrice));
			database.AddInParameter(cmd, "@PurchaseDiscountPercent", DbType.Decimal, FromDecimal(purchaseDiscountPercent));
			database.AddInParameter(cmd, "@CreatedOn", DbType.DateTime, createdOn);
			database.AddInParameter(cmd, "@ModifiedOn", DbType.DateTime, modifiedOn);
			database.AddInParameter(cmd, "@CreatorId", DbType.Guid, INSTALLER_ID);
			int count = database.ExecuteNonQuery(cmd, transaction);
			return count;
		}

		static int PressAgent_Insert(Database database, DbTransaction transaction, string code, string description, string afm, Guid doyId, string address, string location, Guid cityId, string postalCode, Guid countyId, string telephone1, string telephone2, string fax, string email1, string email2, string notes, DateTime createdOn, DateTime modifiedOn)
		{
			// Doy, City and County ids that name no existing row are set to NULL first, so an
			// unknown reference in the file is dropped rather than stored. A generated Id and the
			// current Store_Id complete the row.
			const string sql = @"
IF @Doy_Id IS NOT NULL AND NOT EXISTS (SELECT * FROM Doy WHERE Id = @Doy_Id) BEGIN
  SET @Doy_Id = NULL
END
IF @City_Id IS NOT NULL AND NOT EXISTS (SELECT * FROM City WHERE Id = @City_Id) BEGIN
  SET @City_Id = NULL
END
IF @County_Id IS NOT NULL AND NOT EXISTS (SELECT * FROM County WHERE Id = @County_Id) BEGIN
  SET @County_Id = NULL
END
INSERT INTO PressAgent
(Id, Store_Id, Code, Description, AFM, Doy_Id, Address, Location, City_Id, PostalCode, County_Id, Telephone1, Telephone2, Fax, Email1, Email2, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES
(NEWID(), @Store_Id, @Code, @Description, @AFM, @Doy_Id, @Address, @Location, @City_Id, @PostalCode, @County_Id, @Telephone1, @Telephone2, @Fax, @Email1, @Email2, @Notes, @CreatorId, @CreatedOn, @CreatorId, @ModifiedOn)
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			database.AddInParameter(cmd, "@Store_Id", DbType.Guid, IxveliaRetailSettings.StoreId);
			database.AddInParameter(cmd, "@Code", DbType.String, FromString(code));
			database.AddInParameter(cmd, "@Description", DbType.String, FromString(description));
			database.AddInParameter(cmd, "@AFM", DbType.String, FromString(afm));
			database.AddInParameter(cmd, "@Doy_Id", DbType.Guid, FromGuid(doyId));
			database.AddInParameter(cmd, "@Address", DbType.String, FromString(address));
			database.AddInParameter(cmd, "@Location", DbType.String, FromString(location));
			database.AddInParameter(cmd, "@City_Id", DbType.Guid, FromGuid(cityId));
			database.AddInParameter(cmd, "@PostalCode", DbType.String, FromString(postalCode));
			database.AddInParameter(cmd, "@County_Id", DbType.Guid, FromGuid(countyId));
			database.AddInParameter(cmd, "@Telephone1", DbType.String, FromString(telephone1));
			database.AddInParameter(cmd, "@Telephone2", DbType.String, FromString(telephone2));
			database.AddInParameter(cmd, "@Fax", DbType.String, FromString(fax));
			database.AddInParameter(cmd, "@Email1", DbType.String, FromString(email1));
			database.AddInParameter(cmd, "@Email2", DbType.String, FromString(email2));
			database.AddInParameter(cmd, "@Notes", DbType.String, FromString(notes));
			database.AddInParameter(cmd, "@CreatedOn", DbType.DateTime, createdOn);
			database.AddInParameter(cmd, "@ModifiedOn", DbType.DateTime, modifiedOn);
			database.AddInParameter(cmd, "@CreatorId", DbType.Guid, INSTALLER_ID);
			int count = database.ExecuteNonQuery(cmd, transaction);
			return count;
		}

		static int Supplier_Insert(Database database, DbTransaction transaction, string code, string description, string activity, string afm, Guid doyId, string address, string location, Guid cityId, string postalCode, Guid countyId, string telephone1, string telephone2, string fax, string email1, string email2, string notes, DateTime createdOn, DateTime modifiedOn)
		{
			// Works like PressAgent_Insert, including the NULLing of unknown Doy, City and County
			// ids, and adds an Activity column.
			const string sql = @"
IF @Doy_Id IS NOT NULL AND NOT EXISTS (SELECT * FROM Doy WHERE Id = @Doy_Id) BEGIN
  SET @Doy_Id = NULL
END
IF @City_Id IS NOT NULL AND NOT EXISTS (SELECT * FROM City WHERE Id = @City_Id) BEGIN
  SET @City_Id = NULL
END
IF @County_Id IS NOT NULL AND NOT EXISTS (SELECT * FROM County WHERE Id = @County_Id) BEGIN
  SET @County_Id = NULL
END
INSERT INTO Supplier
(Id, Store_Id, Code, Description, Activity, AFM, Doy_Id, Address, Location, City_Id, PostalCode, County_Id, Telephone1, Telephone2, Fax, Email1, Email2, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES
(NEWID(), @Store_Id, @Code, @Description, @Activity, @AFM, @Doy_Id, @Address, @Location, @City_Id, @PostalCode, @County_Id, @Telephone1, @Telephone2, @Fax, @Email1, @Email2, @Notes, @CreatorId, @CreatedOn, @CreatorId, @ModifiedOn)
            ";
			DbCommand cmd = database.GetSqlStringCommand(sql);
			database.AddInParameter(cmd, "@Store_Id", DbType.Guid, IxveliaRetailSettings.StoreId);
			database.AddInParameter(cmd, "@Code", DbType.String, FromString(code));
			database.AddInParameter(cmd, "@Description", DbType.String, FromString(description));
			database.AddInParameter(cmd, "@Activity", DbType.String, FromString(activity));
			database.AddInParameter(cmd, "@AFM", DbType.String, FromString(afm));
			database.AddInParameter(cmd, "@Doy_Id", DbType.Guid, FromGuid(doyId));
			database.AddInParameter(cmd, "@Address", DbType.String, FromString(address));
			database.AddInParameter(cmd, "@Location", DbType.String, FromString(location));
			database.AddInParameter(cmd, "@City_Id", DbType.Guid, FromGuid(cityId));
			database.AddInParameter(cmd, "@PostalCode", DbType.String, FromString(postalCode));
			database.AddInParameter(cmd, "@County_Id", DbType.Guid, FromGuid(countyId));
			database.AddInParameter(cmd, "@Telephone1", DbType.String, FromString(telephone1));
			database.AddInParameter(cmd, "@Telephone2", DbType.String, FromString(telephone2));
			database.AddInParameter(cmd, "@Fax", DbType.String, FromString(fax));
			database.AddInParameter(cmd, "@Email1", DbType.String, FromString(email1));
			database.AddInParameter(cmd, "@Email2", DbType.String, FromString(email2));
			database.AddInParameter(cmd, "@Notes", DbType.String, FromString(notes));
			database.AddInParameter(cmd, "@CreatedOn", DbType.DateTime, createdOn);
			database.AddInParameter(cmd, "@ModifiedOn", DbType.DateTime, modifiedOn);
			database.AddInParameter(cmd, "@CreatorId", DbType.Guid, INSTALLER_ID);
			int count = database.ExecuteNonQuery(cmd, transaction);
			return count;
		}

		#endregion
	}
}
