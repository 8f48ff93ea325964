/*
 * Loads the product catalogue from an XML resource embedded in the assembly, once per process, and
 * keeps it as a shared instance. The constructor hashes the raw bytes with SHA-256 before parsing,
 * reads the root's version attribute, then builds one Menu per menu element, one Item per item
 * element inside it, and at most one RetailProduct per Item. Absent optional attributes become
 * null strings, 0 integers or Guid.Empty. A missing or malformed page, price, id or version makes
 * the load throw, while a missing name or button text becomes an empty string. No setter is
 * public, so the tree cannot be changed from outside once it is loaded.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Xml;

namespace IxveliaProductsXml
{
    /// <summary>
    /// The product catalogue shipped inside this assembly (Products.xml): its version, its menus and
    /// a hash of the file, so that a changed catalogue is loaded again.
    /// </summary>
    public class Products
    {
        /// <summary>
        /// Set on the first read of Default and never reset.
        /// </summary>
        private static Products defaultInstance;

        public static Products Default
        {
            get
            {
                if (defaultInstance == null)
                {
                    // If no resource has this name, the stream is null and the copy below throws.
                    using (Stream stream = typeof(Products).Assembly.GetManifestResourceStream("IxveliaProductsXml.Products.xml"))
                    using (MemoryStream memory = new MemoryStream())
                    {
                        // The bytes are copied into memory so that the same array feeds both the
                        // hash and the XML parser.
                        stream.CopyTo(memory);
                        defaultInstance = new Products(memory.ToArray());
                    }
                }
                return defaultInstance;
            }
        }

        public Version Version { get; private set; }
        public byte[] RetailHash { get; private set; }
        public List<Menu> Menus { get; private set; }

        private Products(byte[] xml)
        {
            // The hash covers the raw bytes, so any change to the file changes it, even a change
            // to whitespace only.
            using (SHA256 sha = SHA256.Create())
                RetailHash = sha.ComputeHash(xml);

            XmlDocument document = new XmlDocument();
            document.Load(new MemoryStream(xml));
            // For example, "1.2.3" gives major 1, minor 2 and build 3. A missing or empty
            // attribute throws, because Version needs two to four numeric parts.
            Version = new Version(document.DocumentElement.GetAttribute("version"));
            Menus = new List<Menu>();
            // The path is absolute: it finds only menu elements directly under a root named
            // products, and it keeps their order from the file.
            foreach (XmlElement menuElement in document.SelectNodes("/products/menu"))
                Menus.Add(new Menu(menuElement));
        }

        public class Menu
        {
            public int Page { get; private set; }
            public string Name { get; private set; }
            public string ImageKey { get; private set; }
            public List<Item> Items { get; private set; }

            internal Menu(XmlElement element)
            {
                // The page is required. It is parsed with the invariant culture, so the machine's
                // culture does not change the result.
                Page = int.Parse(element.GetAttribute("page"), CultureInfo.InvariantCulture);
                Name = element.GetAttribute("name");
                ImageKey = Optional(element, "imageKey");
                Items = new List<Item>();
                // The path is relative, so only item elements that are direct children of this
                // menu are taken.
                foreach (XmlElement itemElement in element.SelectNodes("item"))
                    Items.Add(new Item(itemElement));
            }
        }

        public class Item
        {
            /// <summary>
            /// Null when there is no retailProduct child or that child has no retailName.
            /// </summary>
            private readonly string retailName;

            public RetailProduct RetailProduct { get; private set; }
            public int TopupId { get; private set; }
            public string ActionKey { get; private set; }
            public int BillerId { get; private set; }
            public string Barcode { get; private set; }
            public string ButtonText { get; private set; }
            public string ImageKey { get; private set; }

            internal Item(XmlElement element)
            {
                ButtonText = element.GetAttribute("buttonText");
                ImageKey = Optional(element, "imageKey");
                TopupId = OptionalInt(element, "topupId");
                ActionKey = Optional(element, "actionKey");
                BillerId = OptionalInt(element, "billerId");
                Barcode = Optional(element, "barcode");
                // Only the first retailProduct child is read. Without one, RetailProduct stays
                // null, which callers must allow for.
                XmlElement productElement = (XmlElement)element.SelectSingleNode("retailProduct");
                if (productElement != null)
                {
                    RetailProduct = new RetailProduct(productElement);
                    retailName = Optional(productElement, "retailName");
                }
            }

            /// <summary>
            /// The product's name at the till: its own retail name, else the button's text.
            /// </summary>
            public string GetRetailName()
            {
                // With no retailName and a buttonText of "Milk", this gives "Milk". A retailName
                // that is present but empty gives "", not the button text.
                return retailName ?? ButtonText;
            }
        }

        public class RetailProduct
        {
            public Guid ProductId { get; private set; }
            public Guid MeasureUnitId { get; private set; }
            public Guid VatCategoryId { get; private set; }
            public Guid ProductCategoryId { get; private set; }
            public decimal Price { get; private set; }
            public Guid ProductBarcodeId { get; private set; }

            internal RetailProduct(XmlElement element)
            {
                ProductId = new Guid(element.GetAttribute("productId"));
                MeasureUnitId = new Guid(element.GetAttribute("measureUnitId"));
                VatCategoryId = new Guid(element.GetAttribute("vatCategoryId"));
                ProductCategoryId = new Guid(element.GetAttribute("productCategoryId"));
                // The invariant culture treats a comma as a group separator, so "1.50" gives 1.50
                // but "1,50" gives 150.
                Price = decimal.Parse(element.GetAttribute("price"), CultureInfo.InvariantCulture);
                string barcodeId = Optional(element, "productBarcodeId");
                // Guid.Empty stands for "no barcode id" when the attribute is absent.
                ProductBarcodeId = (barcodeId == null) ? Guid.Empty : new Guid(barcodeId);
            }
        }

        private static string Optional(XmlElement element, string name)
        {
            // This tells absent apart from empty: an attribute written as "" returns "", not null.
            return element.HasAttribute(name) ? element.GetAttribute(name) : null;
        }

        private static int OptionalInt(XmlElement element, string name)
        {
            string value = Optional(element, name);
            // An absent attribute gives 0, but an attribute that is present and empty still fails
            // int.Parse.
            return (value == null) ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
