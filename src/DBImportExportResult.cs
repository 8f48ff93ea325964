/*
 * Holds per-table row counts from a database import or export and renders them as a readable
 * summary. Callers set each count property, then ToString writes one line per table. The
 * PressAgents and Suppliers lines appear only when the object was built with withSuppliers set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml.Serialization;
using System.Data.SqlClient;
using IxveliaRetail_Common;

namespace MiriLio
{
    public class DBImportExportResult
    {
        /// <summary>
        /// Fixed at construction. It decides whether ToString includes the last two counts, which
        /// are still stored and settable either way.
        /// </summary>
        public bool WithSuppliers { get; private set; }

        public int ProductCategoriesCount { get; set; }
        public int CashierDepartmentsCount { get; set; }
        public int CashierDepartmentsReverseCount { get; set; }
        public int ProductsCount { get; set; }
        public int ProductBarcodesCount { get; set; }
        public int ProductPricesCount { get; set; }
        public int EasyMenusCount { get; set; }
        public int EasyProductsCount { get; set; }
        public int PressSubjectsCount { get; set; }

        public int PressAgentsCount { get; set; }
        public int SuppliersCount { get; set; }

        public DBImportExportResult(bool withSuppliers)
        {
            this.WithSuppliers = withSuppliers;
        }

        public override string ToString()
        {
            List<string> sl = new List<string>();

            // The "#,0" format groups thousands using the current culture and drops decimals, so
            // 12345 becomes "12,345" under an English culture and 0 becomes "0".
            sl.Add("ProductCategories: " + ProductCategoriesCount.ToString("#,0"));
            sl.Add("CashierDepartments: " + CashierDepartmentsCount.ToString("#,0"));
            sl.Add("CashierDepartmentsReverse: " + CashierDepartmentsReverseCount.ToString("#,0"));
            sl.Add("Products: " + ProductsCount.ToString("#,0"));
            sl.Add("ProductBarcodes: " + ProductBarcodesCount.ToString("#,0"));
            sl.Add("ProductPrices: " + ProductPricesCount.ToString("#,0"));
            sl.Add("EasyMenus: " + EasyMenusCount.ToString("#,0"));
            sl.Add("EasyProducts: " + EasyProductsCount.ToString("#,0"));
            sl.Add("PressSubjects: " + PressSubjectsCount.ToString("#,0"));

            if (WithSuppliers)
            {
                sl.Add("PressAgents: " + PressAgentsCount.ToString("#,0"));
                sl.Add("Suppliers: " + SuppliersCount.ToString("#,0"));
            }

            // Lines are joined with CRLF and there is no trailing line break, so the text ends
            // with the last count shown.
            return String.Join("\r\n", sl.ToArray());
        }
    }
}
