using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Sql;
using System.Xml;
using System.Data.SqlClient;
using IxveliaRetail_Common;
using MiriLio;

namespace MiriLio
{
    public static class IxveliaRetailDAL_DBExport
    {
        /// <summary>
        /// Everything is read into memory and built as one XmlDocument, and the file is only
        /// written at the end. If any query or conversion throws, the file at filePath is never
        /// created or touched. Each count in the result is raised as an element is written, so the
        /// counts describe the file and not the raw table sizes.
        /// </summary>
        public static DBImportExportResult ExportProducts(string filePath)
        {
            // Set up the Progress Meter
            //--------------------------
            var progress = new ProgressMeter();
            // The same progress meter carries every step of the export; its sub-phases are marked
            // by the two StartSubPhase calls below.
            progress.ReportPercentDone("Export Started", 0);

            // Prepare the Export Result
            //--------------------------
            var exportResult = new DBImportExportResult(true);

            // Get Data
            //---------
            var database = IxveliaRetailDAL_Local.GetDatabase();

            // Notify progress
            progress.StartSubPhase(35);
            progress.ReportPercentDone("Get Categories", 0);

            // Get Categories
            var tableCategories = GetCategories(database);

            // Notify progress
            progress.ReportPercentDone("Get Products", 10);

            // Get Products
            var tableProducts = GetExportableProducts(database);

            // Notify progress
            progress.ReportPercentDone("Get ProductBarcodes", 30);

            // Get ProductBarcodes
            var tableProductBarcodes = GetProductBarcodes(database);

            // Notify progress
            progress.ReportPercentDone("Get PressSubjects", 50);

            // Get PressSubjects
            var tablePressSubjects = GetPressSubjects(database);

            // Notify progress
            progress.ReportPercentDone("Get ProductPrices", 56);

            // Get ProductPrices
            var tableProductPrices = GetProductPrices(database);

            // Notify progress
            progress.ReportPercentDone("Get EasyMenus", 62);

            // Get EasyMenus
            var tableEasyMenus = GetExportableEasyMenus(database);

            // Notify progress
            progress.ReportPercentDone("Get EasyProducts", 68);

            // Get EasyProducts
            var tableEasyProducts = GetEasyProducts(database);

            // Notify progress
            progress.ReportPercentDone("Get CashierDepartments", 74);

            // Get CashierDepartments
            var tableCashierDepartments = GetCashierDepartments(database);
            

            // Notify progress
            progress.ReportPercentDone("Get CashierDepartmentsReverse", 80);

            // Get CashierDepartmentsReverse
            var tableCashierDepartmentsReverse = GetCashierDepartmentsReverse(database);


            // Notify progress
            progress.ReportPercentDone("Get Suppliers", 86);

            // Get Suppliers
            var tableSuppliers = GetSuppliers(database);
            

            // Notify progress
            progress.ReportPercentDone("Get PressAgents", 92);

            // Get PressAgents
            var tablePressAgents = GetPressAgents(database);


            // Notify progress
            progress.ReportPercentDone("Create DataSet", 100);

            // Create a new DataSet
            var dataSet = new DataSet();

            // Add Categories Table
            dataSet.Tables.Add(tableCategories);

            // Add Products Table
            dataSet.Tables.Add(tableProducts);

            // Add ProductBarcodes Table
            dataSet.Tables.Add(tableProductBarcodes);

            // Add ProductPrices Table
            dataSet.Tables.Add(tableProductPrices);

            // Add EasyMenus Table
            dataSet.Tables.Add(tableEasyMenus);

            // Add EasyProducts Table
            dataSet.Tables.Add(tableEasyProducts);


            // Add Relation for FK_Product_ProductCategory
            dataSet.Relations.Add("FK_Product_ProductCategory", tableCategories.Columns["Id"], tableProducts.Columns["ProductCategory_Id"], false);

            // Add Relation for FK_ProductBarcode_Product
            dataSet.Relations.Add("FK_ProductBarcode_Product", tableProducts.Columns["Id"], tableProductBarcodes.Columns["Product_Id"], false);

            // Add Relation for FK_ProductPrice_Product
            dataSet.Relations.Add("FK_ProductPrice_Product", tableProducts.Columns["Id"], tableProductPrices.Columns["Product_Id"], false);

            // Add Relation for FK_EasyProduct_EasyMenu
            dataSet.Relations.Add("FK_EasyProduct_EasyMenu", tableEasyMenus.Columns["Id"], tableEasyProducts.Columns["EasyMenu_Id"], false);


            // Create a new Xml Document
            var xmlDocument = new XmlDocument();
            // The root element is created first but appended after the declaration. An XML
            // declaration is only valid as the first node of the document, so these two appends
            // must stay in this order.
            var rootNode = xmlDocument.CreateElement("root");
            // The "utf-8" here is the encoding declared in the file header; XmlDocument.Save uses
            // it when writing to a path.
            xmlDocument.AppendChild(xmlDocument.CreateXmlDeclaration("1.0", "utf-8", "yes"));
            xmlDocument.AppendChild(rootNode);

            // Notify progress
            progress.StartSubPhase(35, 100);
            progress.ReportPercentDone("Append Category Elements", 0);

            // Enumerate each ProductCategory
            foreach (DataRow rowCategory in tableCategories.Rows)
            {
                // Append a new Category Element
                AppendCategoryElement(rootNode, rowCategory, exportResult);
                // This count is raised once per category row, including categories that have no
                // products.
                exportResult.ProductCategoriesCount++;
            }


            // Notify progress
            progress.ReportPercentDone("Append PressSubject Elements", 44);

            // Enumerate each PressSubject
            foreach (DataRow rowPressSubject in tablePressSubjects.Rows)
            {
                // Append a new PressSubject Element
                AppendPressSubjectElement(rootNode, rowPressSubject);
                exportResult.PressSubjectsCount++;
            }


            // Notify progress
            progress.ReportPercentDone("Append EasyMenu Elements", 52);

            // Enumerate each EasyMenu
            foreach (DataRow rowEasyMenu in tableEasyMenus.Rows)
            {
                // Append a new EasyMenu Element
                AppendEasyMenuElement(rootNode, rowEasyMenu, exportResult);
                exportResult.EasyMenusCount++;
            }



            // Notify progress
            progress.ReportPercentDone("Append CashierDepartment Elements", 60);

            // Enumerate each CashierDepartment
            foreach (DataRow rowCashierDepartment in tableCashierDepartments.Rows)
            {
                // Append a new CashierDepartment Element
                AppendCashierDepartmentElement(rootNode, rowCashierDepartment);
                exportResult.CashierDepartmentsCount++;
            }



            // Notify progress
            progress.ReportPercentDone("Append CashierDepartmentReverse Elements", 68);

            // Enumerate each CashierDepartmentReverse
            foreach (DataRow rowCashierDepartmentReverse in tableCashierDepartmentsReverse.Rows)
            {
                // Append a new CashierDepartmentReverse Element
                AppendCashierDepartmentReverseElement(rootNode, rowCashierDepartmentReverse);
                exportResult.CashierDepartmentsReverseCount++;
            }


            // Notify progress
            progress.ReportPercentDone("Append Supplier Elements", 76);

            // Enumerate each Supplier
            foreach (DataRow rowSupplier in tableSuppliers.Rows)
            {
                // Append a new Supplier Element
                AppendSupplierElement(rootNode, rowSupplier);
                exportResult.SuppliersCount++;
            }
            
            
            // Notify progress
            progress.ReportPercentDone("Append PressAgent Elements", 84);
            
            // Enumerate each PressAgent
            foreach (DataRow rowPressAgent in tablePressAgents.Rows)
            {
                // Append a new PressAgent Element
                AppendPressAgentElement(rootNode, rowPressAgent);
                exportResult.PressAgentsCount++;
            }
            

            // Notify progress
            progress.ReportPercentDone("Save Document", 92);

            // Save the file
            xmlDocument.Save(filePath);


            // Notify progress
            progress.ReportPercentDone("Export Finished", 100);

            // Return the Results
            return exportResult;
        }

        /// <summary>
        /// The product elements are nested inside the category element before the category is
        /// appended to the root. A product therefore appears only under its own category and never
        /// at root level.
        /// </summary>
        private static void AppendCategoryElement(XmlNode parentElement, DataRow dataRow, DBImportExportResult exportResult)
        {
            // Creat a Category Element
            var categoryElement = parentElement.OwnerDocument.CreateElement("category");

            // ProductCategory Attributes
            AppendAttribute(categoryElement, "id",              StringifyGuid(dataRow["Id"]));
            AppendAttribute(categoryElement, "code",            StringifyString(dataRow["Code"]));
            AppendAttribute(categoryElement, "description",     StringifyString(dataRow["Description"]));
            AppendAttribute(categoryElement, "productId",       StringifyGuid(dataRow["Product_Id"]));
            // This attribute is written only for press categories, because false is the default
            // and is left out.
            AppendAttribute(categoryElement, "isPress",         StringifyBoolean(dataRow["IsPress"], false));
            AppendAttribute(categoryElement, "createdOn",       StringifyDateTime(dataRow["CreatedOn"]));
            AppendAttribute(categoryElement, "modifiedOn",      StringifyDateTime(dataRow["ModifiedOn"]));


            // Get Related Products
            var rowsProduct = dataRow.GetChildRows("FK_Product_ProductCategory");

            // Enumerate each Product
            foreach (DataRow rowProduct in rowsProduct)
            {
                // Append a new Product Element
                AppendProductElement(categoryElement, rowProduct, exportResult);
                exportResult.ProductsCount++;
            }

            // Append the Category Element to the Parent
            parentElement.AppendChild(categoryElement);
        }

        private static void AppendPressSubjectElement(XmlNode parentElement, DataRow dataRow)
        {
            // Creat a PressSubject Element
            var pressSubjectElement = parentElement.OwnerDocument.CreateElement("pressSubject");

            // PressSubject Attributes
            AppendAttribute(pressSubjectElement, "id", StringifyGuid(dataRow["Id"]));
            AppendAttribute(pressSubjectElement, "description", StringifyString(dataRow["Description"]));
            // This attribute is written only when IsApproved is false.
            AppendAttribute(pressSubjectElement, "isApproved", StringifyBoolean(dataRow["IsApproved"], true));
            AppendAttribute(pressSubjectElement, "createdOn", StringifyDateTime(dataRow["CreatedOn"]));
            AppendAttribute(pressSubjectElement, "modifiedOn", StringifyDateTime(dataRow["ModifiedOn"]));

            // Append the PressSubject Element to the Parent
            parentElement.AppendChild(pressSubjectElement);
        }
        
        private static void AppendCashierDepartmentElement(XmlNode parentElement, DataRow dataRow)
        {
            // Creat a CashierDepartment Element
            var cashierDepartmentElement = parentElement.OwnerDocument.CreateElement("cashierDepartment");

            // CashierDepartment Attributes
            AppendAttribute(cashierDepartmentElement, "departmentNumber", StringifyInt32(dataRow["DepartmentNumber"]));
            AppendAttribute(cashierDepartmentElement, "productCategoryId", StringifyGuid(dataRow["ProductCategory_Id"]));
            AppendAttribute(cashierDepartmentElement, "departmentDescription", StringifyString(dataRow["DepartmentDescription"]));
            AppendAttribute(cashierDepartmentElement, "cashierVatEnum", StringifyInt32(dataRow["CashierVatEnum"]));
            // The value is written with two fixed decimals (see StringifyDouble); the column must
            // be a SQL float to cast to double.
            AppendAttribute(cashierDepartmentElement, "cashierVatPercent", StringifyDouble(dataRow["CashierVatPercent"]));
            AppendAttribute(cashierDepartmentElement, "createdOn", StringifyDateTime(dataRow["CreatedOn"]));
            AppendAttribute(cashierDepartmentElement, "modifiedOn", StringifyDateTime(dataRow["ModifiedOn"]));

            // Append the CashierDepartment Element to the Parent
            parentElement.AppendChild(cashierDepartmentElement);
        }

        private static void AppendCashierDepartmentReverseElement(XmlNode parentElement, DataRow dataRow)
        {
            // Creat a CashierDepartmentReverse Element
            var cashierDepartmentReverseElement = parentElement.OwnerDocument.CreateElement("cashierDepartmentReverse");

            // CashierDepartmentReverse Attributes
            AppendAttribute(cashierDepartmentReverseElement, "productCategoryId", StringifyGuid(dataRow["ProductCategory_Id"]));
            AppendAttribute(cashierDepartmentReverseElement, "departmentNumber", StringifyInt32(dataRow["DepartmentNumber"]));
            AppendAttribute(cashierDepartmentReverseElement, "createdOn", StringifyDateTime(dataRow["CreatedOn"]));
            AppendAttribute(cashierDepartmentReverseElement, "modifiedOn", StringifyDateTime(dataRow["ModifiedOn"]));

            // Append the CashierDepartmentReverse Element to the Parent
            parentElement.AppendChild(cashierDepartmentReverseElement);
        }


        /// <summary>
        /// Barcodes are written before prices inside each product element, and each of these is
        /// counted as it is written.
        /// </summary>
        private static void AppendProductElement(XmlNode parentElement, DataRow dataRow, DBImportExportResult exportResult)
        {
            // Creat a Product Element
            var productElement = parentElement.OwnerDocument.CreateElement("product");

            // Product Attributes
            AppendAttribute(productElement, "id", StringifyGuid(dataRow["Id"]));
            AppendAttribute(productElement, "measUniEnum", StringifyByte(dataRow["MeasUnit_Enum"]));
            AppendAttribute(productElement, "vatCategoryEnum", StringifyByte(dataRow["VatCategory_Enum"]));
            AppendAttribute(productElement, "code", StringifyString(dataRow["Code"]));
            AppendAttribute(productElement, "description", StringifyString(dataRow["Description"]));
            AppendAttribute(productElement, "defaultPrice", StringifyDecimal(dataRow["DefaultPrice"]));
            // This attribute is written only for inactive products.
            AppendAttribute(productElement, "active", StringifyBoolean(dataRow["Active"], true));
            AppendAttribute(productElement, "notes", StringifyString(dataRow["Notes"]));
            
			AppendAttribute(productElement, "isApproved", StringifyBoolean(dataRow["IsApproved"], true));
			AppendAttribute(productElement, "pressType", StringifyByte(dataRow["PressType"]));
			AppendAttribute(productElement, "pressSubjectId", StringifyGuid(dataRow["PressSubject_Id"]));
			AppendAttribute(productElement, "pressDefaultCommission", StringifyDecimal(dataRow["PressDefaultCommission"]));
			
			
			AppendAttribute(productElement, "createdOn", StringifyDateTime(dataRow["CreatedOn"]));
            AppendAttribute(productElement, "modifiedOn", StringifyDateTime(dataRow["ModifiedOn"]));

            // Get Related Product Barcodes
            var rowsProductBarcodes = dataRow.GetChildRows("FK_ProductBarcode_Product");

            // Enumerate each Product Barcode
            foreach (DataRow rowProductBarcode in rowsProductBarcodes)
            {
                // Append a new Product Barcode Element
                AppendBarcodeElement(productElement, rowProductBarcode);
                exportResult.ProductBarcodesCount++;
            }

            // Get Related Product Prices
            var rowsProductPrice = dataRow.GetChildRows("FK_ProductPrice_Product");

            // Enumerate each Product Price
            foreach (DataRow rowProductPrice in rowsProductPrice)
            {
                // Append a new Product Price Element
                AppendPriceElement(productElement, rowProductPrice);
                exportResult.ProductPricesCount++;
            }



            // Append the Product Element to the Parent
            parentElement.AppendChild(productElement);
        }

        private static void AppendBarcodeElement(XmlNode parentElement, DataRow dataRow)
        {
            // Creat a Product Barcode Element
            var barcodeElement = parentElement.OwnerDocument.CreateElement("barcode");

            // Product Barcode Attributes
            AppendAttribute(barcodeElement, "id", StringifyGuid(dataRow["Id"]));
            AppendAttribute(barcodeElement, "barcode", StringifyString(dataRow["Barcode"]));
            AppendAttribute(barcodeElement, "quantity", StringifyDecimal(dataRow["Quantity"]));
            AppendAttribute(barcodeElement, "active", StringifyBoolean(dataRow["Active"], true));
            AppendAttribute(barcodeElement, "createdOn", StringifyDateTime(dataRow["CreatedOn"]));
            AppendAttribute(barcodeElement, "modifiedOn", StringifyDateTime(dataRow["ModifiedOn"]));

            // Append the Product Barcode Element to the Parent
            parentElement.AppendChild(barcodeElement);
        }

        private static void AppendPriceElement(XmlNode parentElement, DataRow dataRow)
        {
            // Creat a Product Price Element
            var priceElement = parentElement.OwnerDocument.CreateElement("price");

            // Product Price Attributes
            AppendAttribute(priceElement, "purchasePrice", StringifyDecimal(dataRow["PurchasePrice"]));
            AppendAttribute(priceElement, "salePrice", StringifyDecimal(dataRow["SalePrice"]));
            AppendAttribute(priceElement, "createdOn", StringifyDateTime(dataRow["CreatedOn"]));
			
			AppendAttribute(priceElement, "pressCommissionPercent", StringifyDecimal(dataRow["PressCommissionPercent"]));
			AppendAttribute(priceElement, "purchaseMixedPrice", StringifyDecimal(dataRow["PurchaseMixedPrice"]));
			AppendAttribute(priceElement, "purchaseDiscountPercent", StringifyDecimal(dataRow["PurchaseDiscountPercent"]));
			
            AppendAttribute(priceElement, "modifiedOn", StringifyDateTime(dataRow["ModifiedOn"]));

            // Append the Product Price Element to the Parent
            parentElement.AppendChild(priceElement);
        }



        private static void AppendEasyMenuElement(XmlNode parentElement, DataRow dataRow, DBImportExportResult exportResult)
        {
            // Creat an EasyMenu Element
            var easyMenuElement = parentElement.OwnerDocument.CreateElement("easyMenu");

            // EasyMenu Attributes
            AppendAttribute(easyMenuElement, "page", StringifyInt32(dataRow["Page"]));
            AppendAttribute(easyMenuElement, "ordinal", StringifyInt32(dataRow["Ordinal"]));
            AppendAttribute(easyMenuElement, "description", StringifyString(dataRow["Description"]));
            AppendAttribute(easyMenuElement, "createdOn", StringifyDateTime(dataRow["CreatedOn"]));
            AppendAttribute(easyMenuElement, "modifiedOn", StringifyDateTime(dataRow["ModifiedOn"]));

            // Get Related EasyProducts
            var rowsEasyProduct = dataRow.GetChildRows("FK_EasyProduct_EasyMenu");

            // Enumerate each EasyProduct
            foreach (DataRow rowEasyProduct in rowsEasyProduct)
            {
                // Append a new EasyProduct Element
                AppendEasyProductElement(easyMenuElement, rowEasyProduct);
                exportResult.EasyProductsCount++;
            }

            // Append the EasyMenu Element to the Parent
            parentElement.AppendChild(easyMenuElement);
        }

        /// <summary>
        /// The productBarcodeId attribute is left out when ProductBarcode_Id is NULL.
        /// </summary>
        private static void AppendEasyProductElement(XmlNode parentElement, DataRow dataRow)
        {
            // Creat an EasyProduct Element
            var easyProductElement = parentElement.OwnerDocument.CreateElement("easyProduct");

            // EasyProduct Attributes
            AppendAttribute(easyProductElement, "productId", StringifyGuid(dataRow["Product_Id"]));
            AppendAttribute(easyProductElement, "ordinal", StringifyInt32(dataRow["Ordinal"]));
            AppendAttribute(easyProductElement, "productBarcodeId", StringifyGuid(dataRow["ProductBarcode_Id"]));
            AppendAttribute(easyProductElement, "description", StringifyString(dataRow["Description"]));
            AppendAttribute(easyProductElement, "createdOn", StringifyDateTime(dataRow["CreatedOn"]));
            AppendAttribute(easyProductElement, "modifiedOn", StringifyDateTime(dataRow["ModifiedOn"]));

            // Append the EasyProduct Element to the Parent
            parentElement.AppendChild(easyProductElement);
        }




        private static void AppendSupplierElement(XmlNode parentElement, DataRow dataRow)
        {
            // Creat a Supplier Element
            var supplierElement = parentElement.OwnerDocument.CreateElement("supplier");


            // Supplier Attributes
            AppendAttribute(supplierElement, "code", StringifyString(dataRow["Code"]));
            AppendAttribute(supplierElement, "description", StringifyString(dataRow["Description"]));
            AppendAttribute(supplierElement, "activity", StringifyString(dataRow["Activity"]));
            AppendAttribute(supplierElement, "afm", StringifyString(dataRow["AFM"]));
            AppendAttribute(supplierElement, "doyId", StringifyGuid(dataRow["Doy_Id"]));
            AppendAttribute(supplierElement, "address", StringifyString(dataRow["Address"]));
            AppendAttribute(supplierElement, "location", StringifyString(dataRow["Location"]));
            AppendAttribute(supplierElement, "cityId", StringifyGuid(dataRow["City_Id"]));
            AppendAttribute(supplierElement, "postalCode", StringifyString(dataRow["PostalCode"]));
            AppendAttribute(supplierElement, "countyId", StringifyGuid(dataRow["County_Id"]));
            AppendAttribute(supplierElement, "telephone1", StringifyString(dataRow["Telephone1"]));
            AppendAttribute(supplierElement, "telephone2", StringifyString(dataRow["Telephone2"]));
            AppendAttribute(supplierElement, "fax", StringifyString(dataRow["Fax"]));
            AppendAttribute(supplierElement, "email1", StringifyString(dataRow["Email1"]));
            AppendAttribute(supplierElement, "email2", StringifyString(dataRow["Email2"]));
            AppendAttribute(supplierElement, "notes", StringifyString(dataRow["Notes"]));
            AppendAttribute(supplierElement, "createdOn", StringifyDateTime(dataRow["CreatedOn"]));
            AppendAttribute(supplierElement, "modifiedOn", StringifyDateTime(dataRow["ModifiedOn"]));

            // Append the Supplier Element to the Parent
            parentElement.AppendChild(supplierElement);
        }

        private static void AppendPressAgentElement(XmlNode parentElement, DataRow dataRow)
        {
            // Creat a Press Agent Element
            var pressAgentElement = parentElement.OwnerDocument.CreateElement("pressAgent");


            // PressAgent Attributes
            AppendAttribute(pressAgentElement, "code", StringifyString(dataRow["Code"]));
            AppendAttribute(pressAgentElement, "description", StringifyString(dataRow["Description"]));
            AppendAttribute(pressAgentElement, "afm", StringifyString(dataRow["AFM"]));
            AppendAttribute(pressAgentElement, "doyId", StringifyGuid(dataRow["Doy_Id"]));
            AppendAttribute(pressAgentElement, "address", StringifyString(dataRow["Address"]));
            AppendAttribute(pressAgentElement, "location", StringifyString(dataRow["Location"]));
            AppendAttribute(pressAgentElement, "cityId", StringifyGuid(dataRow["City_Id"]));
            AppendAttribute(pressAgentElement, "postalCode", StringifyString(dataRow["PostalCode"]));
            AppendAttribute(pressAgentElement, "countyId", StringifyGuid(dataRow["County_Id"]));
            AppendAttribute(pressAgentElement, "telephone1", StringifyString(dataRow["Telephone1"]));
            AppendAttribute(pressAgentElement, "telephone2", StringifyString(dataRow["Telephone2"]));
            AppendAttribute(pressAgentElement, "fax", StringifyString(dataRow["Fax"]));
            AppendAttribute(pressAgentElement, "email1", StringifyString(dataRow["Email1"]));
            AppendAttribute(pressAgentElement, "email2", StringifyString(dataRow["Email2"]));
            AppendAttribute(pressAgentElement, "notes", StringifyString(dataRow["Notes"]));
            AppendAttribute(pressAgentElement, "createdOn", StringifyDateTime(dataRow["CreatedOn"]));
            AppendAttribute(pressAgentElement, "modifiedOn", StringifyDateTime(dataRow["ModifiedOn"]));

            // Append the Press Agent Element to the Parent
            parentElement.AppendChild(pressAgentElement);
        }

        #region Utilities
        /// <summary>
        /// Every Stringify helper returns null for DBNull and for its own "no value" case. Skipping
        /// null here means an absent attribute stands for "null or default", and a reader of the
        /// file must treat missing attributes that way. An empty string is not null, so it is still
        /// written as an attribute with an empty value.
        /// </summary>
        private static void AppendAttribute(XmlNode xmlNode, string name, string value)
        {
            // Check if empty
            if (value == null)
            {
                return;
            }

            // Append Attribute 
            var xmlAttribute = xmlNode.OwnerDocument.CreateAttribute(name);
            // InnerText stores the raw text, and XmlDocument escapes characters such as '&' and
            // '"' when the document is saved.
            xmlAttribute.InnerText = value;

            xmlNode.Attributes.Append(xmlAttribute);
        }


        /// <summary>
        /// Format "N" gives 32 hex digits with no hyphens or braces, and the result is upper-cased.
        /// All id and foreign-id attributes in the file share this form, so it must match on
        /// import.
        /// </summary>
        private static string StringifyGuid(object value)
        {
            // Handle null
            if (value is DBNull)
            {
                return null;
            }

            // Convert
            var guid = (Guid)value;

            // Stringify
            return guid.ToString("N").ToUpperInvariant();
        }

        /// <summary>
        /// Null and the empty string both give null, so no attribute is written. Any other value is
        /// trimmed, so a value made only of spaces becomes "" and is still written as an empty
        /// attribute.
        /// </summary>
        private static string StringifyString(object value)
        {
            // Handle null
            if (value is DBNull)
            {
                return null;
            }

            // Convert 
            var stringValue = (string)value;

            // Stringify
            if (!string.IsNullOrEmpty(stringValue))
            {
                return stringValue.Trim();
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// The attribute is written only when the value differs from defaultValue, so a missing
        /// attribute means "the default". For example, with defaultValue true a true value writes
        /// nothing and a false value writes "false". An importer must apply the same default per
        /// attribute: false for isPress and true for active and isApproved.
        /// </summary>
        private static string StringifyBoolean(object value, bool defaultValue)
        {
            // Handle null
            if (value is DBNull)
            {
                return null;
            }

            // Convert
            var valueBoolean = (bool) value;

            // Check <> defaultValue
            if (valueBoolean == defaultValue)
            {
                return null;
            }

            return valueBoolean ? "true" : "false";
        }

        /// <summary>
        /// DateTime.MinValue is treated like NULL and gives no attribute. A value with no time part
        /// is written as date only ("yyyy/MM/dd") and any other value with seconds ("yyyy/MM/dd
        /// HH:mm:ss"). Fractions of a second are not written.
        /// </summary>
        private static string StringifyDateTime(object value)
        {
            // Handle null
            if (value is DBNull)
            {
                return null;
            }

            // Convert
            var dateTime = (DateTime) value;

            // Check <> MinValue
            if (dateTime == DateTime.MinValue)
            {
                return null;
            }

            // Check if "Date Only"
            if (dateTime == dateTime.Date)
            {
                return dateTime.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
            }
            else
            {
                return dateTime.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// int.MinValue is treated as "no value" and gives no attribute, in the same way DBNull
        /// does.
        /// </summary>
        private static string StringifyInt32(object value)
        {
            // Handle null
            if (value is DBNull)
            {
                return null;
            }

            // Convert
            var valueInt32 = (int) value;
            
            // Check <> int.MinValue
            if (valueInt32 == int.MinValue)
            {
                return null;
            }

            // Stringify
            return valueInt32.ToString(CultureInfo.InvariantCulture);
        }


        /// <summary>
        /// The value is cast straight to byte, so the column must come back as a SQL tinyint. A
        /// wider type would throw an InvalidCastException here.
        /// </summary>
        private static string StringifyByte(object value)
        {
            // Handle null
            if (value is DBNull)
            {
                return null;
            }

            // Convert
            var valueByte = (byte)value;

            // Stringify
            return valueByte.ToString();
        }

        /// <summary>
        /// Invariant culture keeps '.' as the separator whatever the machine culture is. The
        /// decimal keeps its stored scale, so 1.50m is written as "1.50".
        /// </summary>
        private static string StringifyDecimal(object value)
        {
            // Handle null
            if (value is DBNull)
            {
                return null;
            }

            // Convert
            var valueDecimal = (decimal) value;

            // Stringify
            return valueDecimal.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The value is always written with exactly two decimals in invariant culture. For example,
        /// 24 gives "24.00" and 6.5 gives "6.50"; any further digits are rounded away.
        /// </summary>
        private static string StringifyDouble(object value)
        {
            // Handle null
            if (value is DBNull)
            {
                return null;
            }

            // Convert
            var valueDouble = (double)value;

            // Stringify
            return valueDouble.ToString("0.00", CultureInfo.InvariantCulture);
        }

        #endregion Utilities

        #region DB Stuff


        /// <summary>
        /// The table is detached from the DataSet that ExecuteDataSet returns because a DataTable
        /// can belong to only one DataSet. Without the Remove call, the later Tables.Add in
        /// ExportProducts would throw. Id is set as the primary key so it can act as the parent
        /// column of a relation.
        /// </summary>
        private static DataTable GetCategories(Database database)
        {
            // sql statement
            const string sql = @"
SELECT
  Id, Code, Description, Product_Id, IsPress, CreatedOn, ModifiedOn
FROM ProductCategory
ORDER BY Description, CreatedOn
            ";

            // Get the Categories
            var dataset = database.ExecuteDataSet(CommandType.Text, sql);

            // Get the Only Table
            var tableCategories = dataset.Tables[0];

            // Remove from the DataSet, so it could be included in another DataSet
            dataset.Tables.Remove(tableCategories);

            // Give a name to the Datatable
            tableCategories.TableName = "ProductCategory";

            // Set Primary Key
            tableCategories.PrimaryKey = new[] {tableCategories.Columns["Id"]};

            // Return the Datatable
            return tableCategories;
        }
        
        private static DataTable GetPressSubjects(Database database)
        {
            // sql statement
            const string sql = @"
SELECT
  Id, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn, IsApproved
FROM PressSubject
ORDER BY Description, CreatedOn
            ";

            // Get the PressSubjects
            var dataset = database.ExecuteDataSet(CommandType.Text, sql);

            // Get the Only Table
            var tablePressSubjects = dataset.Tables[0];

            // Remove from the DataSet, so it could be included in another DataSet
            dataset.Tables.Remove(tablePressSubjects);

            // Give a name to the Datatable
            tablePressSubjects.TableName = "PressSubject";

            // Set Primary Key
            tablePressSubjects.PrimaryKey = new[] { tablePressSubjects.Columns["Id"] };

            // Return the Datatable
            return tablePressSubjects;
        }




        /// <summary>
        /// Three kinds of product are left out: those referenced by VatCategory.Product_Id, top-up
        /// products, and products with a Biller_Id. Their barcodes and prices are dropped too,
        /// because their parent rows are absent. The INNER JOINs also drop products whose MeasUnit
        /// or VatCategory row is missing.
        /// </summary>
        private static DataTable GetExportableProducts(Database database)
        {
            // sql statement
            const string sql = @"
SELECT
  Product.Id,
  MeasUnit.Enum AS MeasUnit_Enum,
  VatCategory.Enum AS VatCategory_Enum,
  Product.ProductCategory_Id,
  Product.Code,
  Product.Description,
  Product.DefaultPrice,
  Product.Active,
  Product.Notes,
  Product.IsApproved,
  Product.PressType,
  Product.PressSubject_Id,
  Product.PressDefaultCommission,
  Product.CreatedOn,
  Product.ModifiedOn
FROM Product
INNER JOIN MeasUnit ON MeasUnit.Id = Product.MeasUnit_Id
INNER JOIN VatCategory ON VatCategory.Id = Product.VatCategory_Id
WHERE Product.Id NOT IN (SELECT Product_Id FROM VatCategory)
  AND Product.IsTopup = 0
  AND Product.Biller_Id IS NULL
ORDER BY Product.Description, Product.CreatedOn
            ";

            // Get the Products
            var dataset = database.ExecuteDataSet(CommandType.Text, sql);

            // Get the Only Table
            var tableProducts = dataset.Tables[0];

            // Remove from the DataSet, so it could be included in another DataSet
            dataset.Tables.Remove(tableProducts);

            // Give a name to the Datatable
            tableProducts.TableName = "Product";

            // Set Primary Key
            tableProducts.PrimaryKey = new[] { tableProducts.Columns["Id"] };

            // Return the Datatable
            return tableProducts;
        }

        private static DataTable GetProductBarcodes(Database database)
        {
            // Set up SQL query
            const string sql = @"
SELECT
  Id, Product_Id, Barcode, Quantity, Active, CreatedOn, ModifiedOn
FROM ProductBarcode
            ";



            // Get the ProductBarcodes
            var dataset = database.ExecuteDataSet(CommandType.Text, sql);

            // Get the Only Table
            var tableProductBarcodes = dataset.Tables[0];

            // Remove from the DataSet, so it could be included in another DataSet
            dataset.Tables.Remove(tableProductBarcodes);

            // Give a name to the Datatable
            tableProductBarcodes.TableName = "ProductBarcode";

            // Set Primary Key
            tableProductBarcodes.PrimaryKey = new[] { tableProductBarcodes.Columns["Id"] };

            // Return the Datatable
            return tableProductBarcodes;
        }

        /// <summary>
        /// The prices are filtered to the current store only. No primary key is set here; this
        /// table is only ever used as the child side of FK_ProductPrice_Product. Each matching row
        /// becomes one price element under its product.
        /// </summary>
        private static DataTable GetProductPrices(Database database)
        {
            // Get the StoreId
            var storeId = IxveliaRetailSettings.StoreId;


            // Set up SQL query
            const string sql = @"
SELECT
  Product_Id, PurchasePrice, SalePrice, PressCommissionPercent, PurchaseMixedPrice, PurchaseDiscountPercent, CreatedOn, ModifiedOn
FROM ProductPrice
WHERE Store_Id = @Store_Id
            ";

            // Create SQL Command
            var sqlCommand = database.GetSqlStringCommand(sql);
            database.AddInParameter(sqlCommand, "@Store_Id", DbType.Guid, storeId);

            // Get the ProductPrices
            var dataset = database.ExecuteDataSet(sqlCommand);

            // Get the Only Table
            var tableProductPrices = dataset.Tables[0];

            // Remove from the DataSet, so it could be included in another DataSet
            dataset.Tables.Remove(tableProductPrices);

            // Give a name to the Datatable
            tableProductPrices.TableName = "ProductPrice";

            // Return the Datatable
            return tableProductPrices;
        }





        /// <summary>
        /// Only menus with Page &gt;= 0 that belong to the current store and terminal are read. The
        /// rows come back ordered by Page and then Ordinal, and the elements are written in that
        /// order.
        /// </summary>
        private static DataTable GetExportableEasyMenus(Database database)
        {
            // Get the StoreId and TerminalId
            var storeId = IxveliaRetailSettings.StoreId;
            var terminalId = IxveliaRetailSettings.TerminalId;


            // Set up SQL query
            const string sql = @"
SELECT
  Id, Page, Ordinal, Description, CreatedOn, ModifiedOn
FROM EasyMenu
WHERE Page >= 0
  AND Store_Id = @Store_Id AND Terminal_Id = @Terminal_Id
ORDER BY Page, Ordinal
            ";


            // Create SQL Command
            var sqlCommand = database.GetSqlStringCommand(sql);
            database.AddInParameter(sqlCommand, "@Store_Id", DbType.Guid, storeId);
            database.AddInParameter(sqlCommand, "@Terminal_Id", DbType.Guid, terminalId);

            // Get the EasyMenus
            var dataset = database.ExecuteDataSet(sqlCommand);

            // Get the Only Table
            var table = dataset.Tables[0];

            // Remove from the DataSet, so it could be included in another DataSet
            dataset.Tables.Remove(table);

            // Give a name to the Datatable
            table.TableName = "EasyMenu";

            // Set Primary Key
            table.PrimaryKey = new[] { table.Columns["Id"] };

            // Return the Datatable
            return table;
        }

        /// <summary>
        /// EasyProduct rows are read for all menus. Only those whose EasyMenu_Id matches a menu
        /// exported by GetExportableEasyMenus are reached through FK_EasyProduct_EasyMenu; the rest
        /// are never written or counted.
        /// </summary>
        private static DataTable GetEasyProducts(Database database)
        {
            // Set up SQL query
            const string sql = @"
SELECT
  EasyMenu_Id, Product_Id, Ordinal, ProductBarcode_Id, Description, CreatedOn, ModifiedOn
FROM EasyProduct
ORDER BY EasyMenu_Id, Ordinal
            ";



            // Get the EasyProducts
            var dataset = database.ExecuteDataSet(CommandType.Text, sql);

            // Get the Only Table
            var table = dataset.Tables[0];

            // Remove from the DataSet, so it could be included in another DataSet
            dataset.Tables.Remove(table);

            // Give a name to the Datatable
            table.TableName = "EasyProduct";

            // Return the Datatable
            return table;
        }





        /// <summary>
        /// Only departments of the current store and terminal are read, in DepartmentNumber order.
        /// No key is set because the table is only enumerated directly.
        /// </summary>
        private static DataTable GetCashierDepartments(Database database)
        {
            // Get the StoreId and TerminalId
            var storeId = IxveliaRetailSettings.StoreId;
            var terminalId = IxveliaRetailSettings.TerminalId;


            // Set up SQL query
            const string sql = @"
SELECT
  DepartmentNumber, ProductCategory_Id, DepartmentDescription, CashierVatEnum, CashierVatPercent, CreatedOn, ModifiedOn
FROM CashierDepartment
WHERE Store_Id = @Store_Id AND Terminal_Id = @Terminal_Id
ORDER BY DepartmentNumber
            ";


            // Create SQL Command
            var sqlCommand = database.GetSqlStringCommand(sql);
            database.AddInParameter(sqlCommand, "@Store_Id", DbType.Guid, storeId);
            database.AddInParameter(sqlCommand, "@Terminal_Id", DbType.Guid, terminalId);

            // Get the CashierDepartments
            var dataset = database.ExecuteDataSet(sqlCommand);

            // Get the Only Table
            var table = dataset.Tables[0];

            // Remove from the DataSet, so it could be included in another DataSet
            dataset.Tables.Remove(table);

            // Give a name to the Datatable
            table.TableName = "CashierDepartment";

            // Return the Datatable
            return table;
        }


        private static DataTable GetCashierDepartmentsReverse(Database database)
        {
            // Get the StoreId and TerminalId
            var storeId = IxveliaRetailSettings.StoreId;
            var terminalId = IxveliaRetailSettings.TerminalId;


            // Set up SQL query
            const string sql = @"
SELECT
  ProductCategory_Id, DepartmentNumber, CreatedOn, ModifiedOn
FROM CashierDepartmentReverse
WHERE Store_Id = @Store_Id AND Terminal_Id = @Terminal_Id
ORDER BY DepartmentNumber
            ";


            // Create SQL Command
            var sqlCommand = database.GetSqlStringCommand(sql);
            database.AddInParameter(sqlCommand, "@Store_Id", DbType.Guid, storeId);
            database.AddInParameter(sqlCommand, "@Terminal_Id", DbType.Guid, terminalId);

            // Get the CashierDepartmentsReverse
            var dataset = database.ExecuteDataSet(sqlCommand);

            // Get the Only Table
            var table = dataset.Tables[0];

            // Remove from the DataSet, so it could be included in another DataSet
            dataset.Tables.Remove(table);

            // Give a name to the Datatable
            table.TableName = "CashierDepartmentReverse";

            // Return the Datatable
            return table;
        }



        /// <summary>
        /// Suppliers are filtered to the current store and ordered by Code. This table is
        /// enumerated directly and takes part in no relation.
        /// </summary>
        private static DataTable GetSuppliers(Database database)
        {
            // Get the Store Id
            var storeId = IxveliaRetailSettings.StoreId;


            // Set up SQL query
            const string sql = @"
SELECT
  Code, Description, Activity, AFM, Doy_Id, Address, Location, City_Id, PostalCode, County_Id, Telephone1, Telephone2, Fax, Email1, Email2, Notes, CreatedOn, ModifiedOn
FROM Supplier
WHERE Store_Id = @Store_Id
ORDER BY Code
            ";

            // Create SQL Command
            var sqlCommand = database.GetSqlStringCommand(sql);
            database.AddInParameter(sqlCommand, "@Store_Id", DbType.Guid, storeId);

            // Get the Suppliers
            var dataset = database.ExecuteDataSet(sqlCommand);

            // Get the Only Table
            var tableSuppliers = dataset.Tables[0];

            // Remove from the DataSet, so it could be included in another DataSet
            dataset.Tables.Remove(tableSuppliers);

            // Give a name to the Datatable
            tableSuppliers.TableName = "Supplier";

            // Return the Datatable
            return tableSuppliers;
        }

        /// <summary>
        /// AFMUnique is selected here but never written by AppendPressAgentElement.
        /// </summary>
        private static DataTable GetPressAgents(Database database)
        {
            // Get the Store Id
            var storeId = IxveliaRetailSettings.StoreId;


            // Set up SQL query
            const string sql = @"
SELECT
  Code, Description, AFM, AFMUnique, Doy_Id, Address, Location, City_Id, PostalCode, County_Id, Telephone1, Telephone2, Fax, Email1, Email2, Notes, CreatedOn, ModifiedOn
FROM PressAgent
WHERE Store_Id = @Store_Id
ORDER BY Code
            ";

            // Create SQL Command
            var sqlCommand = database.GetSqlStringCommand(sql);
            database.AddInParameter(sqlCommand, "@Store_Id", DbType.Guid, storeId);

            // Get the PressAgents
            var dataset = database.ExecuteDataSet(sqlCommand);

            // Get the Only Table
            var tablePressAgents = dataset.Tables[0];

            // Remove from the DataSet, so it could be included in another DataSet
            dataset.Tables.Remove(tablePressAgents);

            // Give a name to the Datatable
            tablePressAgents.TableName = "PressAgent";

            // Return the Datatable
            return tablePressAgents;
        }

        #endregion
    }


	public class SqlDatabaseEx : SqlDatabase
	{
		public int DefaultStoredProcTimeout { get; set; }
		public int NextStoredProcTimeout { get; set; }


		public SqlDatabaseEx(string connectionString, int defaultStoredProcTimeout)
			: base(connectionString)
		{
			this.DefaultStoredProcTimeout = defaultStoredProcTimeout;
			// int.MinValue is the "no override" marker that GetStoredProcCommand checks. Assigning
			// it here means a new instance has no pending one-shot timeout.
			this.NextStoredProcTimeout    = int.MinValue;
		}

		/// <summary>
		/// Passing int.MinValue as the default means that, unless a one-shot value is set,
		/// stored-procedure commands keep the timeout the base class gives them.
		/// </summary>
		public SqlDatabaseEx(string connectionString)
			: this(connectionString, int.MinValue)
		{
		}


		/// <summary>
		/// The command timeout is chosen in this order: a pending NextStoredProcTimeout is used
		/// once and then cleared, otherwise DefaultStoredProcTimeout is used, otherwise the timeout
		/// set by the base class is kept. int.MinValue means "not set" in both properties.
		/// </summary>
		public override DbCommand GetStoredProcCommand(string storedProcedureName, params object[] parameterValues)
		{
			var dbCommand = base.GetStoredProcCommand(storedProcedureName, parameterValues);

			if (this.NextStoredProcTimeout != int.MinValue)
			{
				// Dynamic
				dbCommand.CommandTimeout    = this.NextStoredProcTimeout;
				// Resetting here makes the dynamic timeout apply to exactly one stored-procedure
				// command. A caller must set NextStoredProcTimeout again before each call that
				// needs it.
				this.NextStoredProcTimeout = int.MinValue;
			}
			else if (this.DefaultStoredProcTimeout != int.MinValue)
			{
				// Static
				dbCommand.CommandTimeout = this.DefaultStoredProcTimeout;
			}

			return dbCommand;
		}
	}
}
