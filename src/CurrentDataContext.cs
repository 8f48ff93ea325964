/*
 * Maps three database row shapes to attribute-mapped LINQ to SQL entity classes: stock balances
 * with store, product and lookup columns; sales amounts by VAT category, product category and
 * store; and products with prices and VAT percentages. TableAttribute names the database object
 * and each ColumnAttribute names a private Storage field. When LINQ to SQL reads rows it writes
 * those fields directly, so the property setters run only when application code assigns values. No
 * column is marked IsPrimaryKey, so a DataContext can query these types but cannot insert, update
 * or delete them through SubmitChanges. The classes share no state and need no call order.
 */
using System;
using System.Data;
using System.Data.Linq;

namespace MiriLio
{
    /// <summary>
    /// One row of dbo.vWarehouseStock: a decimal balance for a warehouse, store and product
    /// identifier triple, with flattened store, store group, store type, product, measurement unit,
    /// VAT category and product category columns in the same row.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.vWarehouseStock")]
    public class vWarehouseStock
    {
        /// <summary>
        /// These three identifiers locate a balance, but none is flagged IsPrimaryKey. LINQ to SQL
        /// therefore keeps no identity cache for this type: each query yields new objects, even for
        /// rows with equal ids.
        /// </summary>
        private System.Guid _WarehouseId;
        private System.Guid _StoreId;
        private System.Guid _ProductId;
        /// <summary>
        /// Backing field for the Decimal(9,2) balance. It is a non-nullable decimal, so a new
        /// instance reads 0 until LINQ to SQL fills it.
        /// </summary>
        private decimal _QuantityBalance;
        /// <summary>
        /// Audit columns of the warehouse record. On an instance built by hand they hold Guid.Empty
        /// and DateTime.MinValue, which lies outside the range SQL datetime accepts.
        /// </summary>
        private System.Guid _WarehouseCreatedBy;
        private System.DateTime _WarehouseCreatedOn;
        private System.Guid _WarehouseModifiedBy;
        private System.DateTime _WarehouseModifiedOn;
        /// <summary>
        /// Non-null Guid keys of the store's group and type. The matching code and description
        /// strings further down may still be null where their columns allow it.
        /// </summary>
        private System.Guid _StoreGroupId;
        private System.Guid _StoreTypeId;
        /// <summary>
        /// String fields start as null on a new instance. Only the columns mapped with
        /// CanBeNull=false are declared non-nullable to LINQ to SQL; the others may be read back as
        /// null.
        /// </summary>
        private string _StoreCode;
        private string _StoreDescription;
        private string _StoreAFM;
        private string _StoreAddress1;
        private string _StoreAddress2;
        private string _StoreTelephone1;
        private string _StoreTelephone2;
        private string _Storeemail1;
        private string _Storeemail2;
        private string _StoreGroupCode;
        private string _StoreGroupDescription;
        private string _StoreTypeCode;
        private string _StoreTypeDescription;
        /// <summary>
        /// Lookup keys for measurement unit, VAT category and product category, each mapped
        /// UniqueIdentifier NOT NULL.
        /// </summary>
        private System.Guid _MeasUnitId;
        private System.Guid _VatCategoryId;
        private System.Guid _ProductCategoryId;
        private string _ProductCode;
        private string _ProductDescription;
        /// <summary>
        /// The default price is a plain decimal because its column is Money NOT NULL. The two price
        /// fields below are Nullable&lt;decimal&gt; because their Money columns allow null.
        /// </summary>
        private decimal _ProductDefaultPrice;
        private bool _ProductActive;
        private string _ProductNotes;
        private bool _ProductIsTopup;
        /// <summary>
        /// An int mapped Int NOT NULL, so every row carries some integer here whatever
        /// ProductIsTopup holds; the shown code defines no sentinel for the non-topup case.
        /// </summary>
        private int _ProductTopupId;
        private System.Nullable<decimal> _ProductPricePurchasePrice;
        private System.Nullable<decimal> _ProductPriceSalePrice;
        private string _MeasUnitCode;
        private string _MeasUnitDescription;
        private string _VatCategoryCode;
        private string _VatCategoryDescription;
        private string _ProductCategoryCode;
        private string _ProductCategoryDescription;

        /// <summary>
        /// LINQ to SQL creates each row's object through this parameterless constructor and then
        /// sets the Storage fields, so an object built here holds only default values until it is
        /// filled.
        /// </summary>
        public vWarehouseStock() {
        }

        /// <summary>
        /// Storage points LINQ to SQL at the private field, so materialization bypasses this
        /// setter. The setter only matters for objects filled by application code.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_WarehouseId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid WarehouseId {
            get {
                return this._WarehouseId;
            }
            set {
                // Guid inequality compares all 16 bytes by value, so assigning an equal Guid
                // leaves the field untouched.
                if ((this._WarehouseId != value))
                {
                    this._WarehouseId = value;
                }
            }
        }

        /// <summary>
        /// Store identifier of the balance, NOT NULL in the mapping, so it is a plain Guid rather
        /// than Nullable&lt;Guid&gt;.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid StoreId {
            get {
                return this._StoreId;
            }
            set {
                if ((this._StoreId != value))
                {
                    this._StoreId = value;
                }
            }
        }

        /// <summary>
        /// Product identifier of the balance. A hand-built instance reads Guid.Empty here until it
        /// is assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProductId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid ProductId {
            get {
                return this._ProductId;
            }
            set {
                if ((this._ProductId != value))
                {
                    this._ProductId = value;
                }
            }
        }

        /// <summary>
        /// Decimal(9,2) allows signed values from -9999999.99 to 9999999.99 with two decimal
        /// places, so every stored balance fits System.Decimal without loss on read.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_QuantityBalance", DbType="Decimal(9,2) NOT NULL")]
        public decimal QuantityBalance {
            get {
                return this._QuantityBalance;
            }
            set {
                // Decimal equality ignores scale. If the field holds 1.0m and 1.00m is assigned,
                // the test finds them equal and keeps 1.0m, so ToString still yields "1.0".
                if ((this._QuantityBalance != value))
                {
                    this._QuantityBalance = value;
                }
            }
        }

        /// <summary>
        /// Identifier of whoever created the warehouse record. This is a non-null Guid, unlike the
        /// nullable strings further down.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_WarehouseCreatedBy", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid WarehouseCreatedBy {
            get {
                return this._WarehouseCreatedBy;
            }
            set {
                if ((this._WarehouseCreatedBy != value))
                {
                    this._WarehouseCreatedBy = value;
                }
            }
        }

        /// <summary>
        /// SQL datetime stores time in steps of about 3.33 ms, so values read here are rounded to
        /// that resolution. The SqlClient reader returns them with DateTimeKind.Unspecified.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_WarehouseCreatedOn", DbType = "DateTime NOT NULL")]
        public System.DateTime WarehouseCreatedOn {
            get {
                return this._WarehouseCreatedOn;
            }
            set {
                // DateTime inequality compares ticks only and ignores Kind. Assigning the same
                // instant with a different Kind therefore leaves the stored Kind unchanged.
                if ((this._WarehouseCreatedOn != value))
                {
                    this._WarehouseCreatedOn = value;
                }
            }
        }

        /// <summary>
        /// Identifier of the last modifier, mapped NOT NULL like the creator, so it always has a
        /// Guid value once read.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_WarehouseModifiedBy", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid WarehouseModifiedBy {
            get {
                return this._WarehouseModifiedBy;
            }
            set {
                if ((this._WarehouseModifiedBy != value))
                {
                    this._WarehouseModifiedBy = value;
                }
            }
        }

        /// <summary>
        /// Last-modified timestamp. It has the same SQL datetime resolution and unspecified Kind as
        /// WarehouseCreatedOn.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_WarehouseModifiedOn", DbType = "DateTime NOT NULL")]
        public System.DateTime WarehouseModifiedOn {
            get {
                return this._WarehouseModifiedOn;
            }
            set {
                if ((this._WarehouseModifiedOn != value))
                {
                    this._WarehouseModifiedOn = value;
                }
            }
        }

        /// <summary>
        /// Store group key. It is non-null here even though StoreGroupCode and
        /// StoreGroupDescription are mapped as nullable.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreGroupId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid StoreGroupId {
            get {
                return this._StoreGroupId;
            }
            set {
                if ((this._StoreGroupId != value))
                {
                    this._StoreGroupId = value;
                }
            }
        }

        /// <summary>
        /// Store type key. Its code column is NOT NULL, but its description column is not.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreTypeId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid StoreTypeId {
            get {
                return this._StoreTypeId;
            }
            set {
                if ((this._StoreTypeId != value))
                {
                    this._StoreTypeId = value;
                }
            }
        }

        /// <summary>
        /// VarChar(16) NOT NULL with CanBeNull=false. The 16-character limit exists only in the
        /// database; the setter accepts any length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
        public string StoreCode {
            get {
                return this._StoreCode;
            }
            set {
                // String inequality is ordinal and case-sensitive, so assigning "a1" over "A1"
                // replaces the value. Comparisons inside SQL queries follow the column collation
                // instead.
                if ((this._StoreCode != value))
                {
                    this._StoreCode = value;
                }
            }
        }

        /// <summary>
        /// Non-nullable VarChar(64) description of the store. A hand-built instance still holds
        /// null here until assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
        public string StoreDescription {
            get {
                return this._StoreDescription;
            }
            set {
                if ((this._StoreDescription != value))
                {
                    this._StoreDescription = value;
                }
            }
        }

        /// <summary>
        /// VarChar(9) NOT NULL. The database rejects longer text, but this property performs no
        /// length check.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreAFM", DbType="VarChar(9) NOT NULL", CanBeNull=false)]
        public string StoreAFM {
            get {
                return this._StoreAFM;
            }
            set {
                if ((this._StoreAFM != value))
                {
                    this._StoreAFM = value;
                }
            }
        }

        /// <summary>
        /// First address line. It is nullable VarChar(64), so null is a normal value after a read.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreAddress1", DbType="VarChar(64)")]
        public string StoreAddress1 {
            get {
                return this._StoreAddress1;
            }
            set {
                if ((this._StoreAddress1 != value))
                {
                    this._StoreAddress1 = value;
                }
            }
        }

        /// <summary>
        /// Second address line, nullable like the first.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreAddress2", DbType="VarChar(64)")]
        public string StoreAddress2 {
            get {
                return this._StoreAddress2;
            }
            set {
                if ((this._StoreAddress2 != value))
                {
                    this._StoreAddress2 = value;
                }
            }
        }

        /// <summary>
        /// Both telephone columns are nullable VarChar(64) and are mapped independently; nothing
        /// here links the two.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTelephone1", DbType="VarChar(64)")]
        public string StoreTelephone1 {
            get {
                return this._StoreTelephone1;
            }
            set {
                if ((this._StoreTelephone1 != value))
                {
                    this._StoreTelephone1 = value;
                }
            }
        }

        /// <summary>
        /// Second telephone column, with the same nullable VarChar(64) mapping as the first.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTelephone2", DbType="VarChar(64)")]
        public string StoreTelephone2 {
            get {
                return this._StoreTelephone2;
            }
            set {
                if ((this._StoreTelephone2 != value))
                {
                    this._StoreTelephone2 = value;
                }
            }
        }

        /// <summary>
        /// Nullable VarChar(64). The property name is kept exactly as mapped, with a lower-case
        /// "email".
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Storeemail1", DbType="VarChar(64)")]
        public string Storeemail1 {
            get {
                return this._Storeemail1;
            }
            set {
                if ((this._Storeemail1 != value))
                {
                    this._Storeemail1 = value;
                }
            }
        }

        /// <summary>
        /// Second e-mail column with the same nullable mapping as Storeemail1.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Storeemail2", DbType="VarChar(64)")]
        public string Storeemail2 {
            get {
                return this._Storeemail2;
            }
            set {
                if ((this._Storeemail2 != value))
                {
                    this._Storeemail2 = value;
                }
            }
        }
        /// <summary>
        /// Kωδικός της ομάδας καταστημάτων στην οποία ο συγκεκριμένος έμπορος ανήκει
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreGroupCode", DbType="VarChar(16)")]
        public string StoreGroupCode {
            // The mapping makes this code nullable, while StoreGroupId is a non-null Guid. A row
            // can therefore carry a group key with a null group code.
            get {
                return this._StoreGroupCode;
            }
            set {
                if ((this._StoreGroupCode != value))
                {
                    this._StoreGroupCode = value;
                }
            }
        }
        /// <summary>
        /// Περιγραφή της ομάδας εμπόρων στην οποία ο συγκεκριμένος έμπορος ανήκει
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreGroupDescription", DbType="VarChar(64)")]
        public string StoreGroupDescription {
            // Nullable VarChar(64) group description, read as null when the column is null.
            get {
                return this._StoreGroupDescription;
            }
            set {
                if ((this._StoreGroupDescription != value))
                {
                    this._StoreGroupDescription = value;
                }
            }
        }
        /// <summary>
        /// Kωδικός Tύπου Καταστήματος στο οποίο ανήκει το συγκεκριμένο κατάστημα
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTypeCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
        public string StoreTypeCode {
            // Non-null VarChar(16) type code, with CanBeNull=false in the mapping, unlike
            // StoreGroupCode.
            get {
                return this._StoreTypeCode;
            }
            set {
                if ((this._StoreTypeCode != value))
                {
                    this._StoreTypeCode = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTypeDescription", DbType="VarChar(64)")]
        public string StoreTypeDescription {
            // Nullable VarChar(64), so a type description can be absent even though its code is
            // NOT NULL.
            get {
                return this._StoreTypeDescription;
            }
            set {
                if ((this._StoreTypeDescription != value))
                {
                    this._StoreTypeDescription = value;
                }
            }
        }
        /// <summary>
        /// Το αναγνωριστικό της Μονάδας Μέτρησης του προϊόντος
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MeasUnitId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid MeasUnitId {
            // Returns Guid.Empty on a hand-built instance; rows read from the database carry the
            // stored non-null value.
            get {
                return this._MeasUnitId;
            }
            set {
                if ((this._MeasUnitId != value))
                {
                    this._MeasUnitId = value;
                }
            }
        }
        /// <summary>
        /// Το αναγνωριστικό της Kατηγορίας ΦΠΑ, στην οποία εμπίπτει το προϊόν
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_VatCategoryId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid VatCategoryId {
            // Non-null VAT category key that matches VatCategoryCode and VatCategoryDescription in
            // the same row.
            get {
                return this._VatCategoryId;
            }
            set {
                if ((this._VatCategoryId != value))
                {
                    this._VatCategoryId = value;
                }
            }
        }
        /// <summary>
        /// Το αναγνωριστικό της υποκατηγορίας του προϊόντος
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProductCategoryId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid ProductCategoryId {
            // Non-null product category key. Its description column is nullable while its code
            // column is not.
            get {
                return this._ProductCategoryId;
            }
            set {
                if ((this._ProductCategoryId != value))
                {
                    this._ProductCategoryId = value;
                }
            }
        }
        /// <summary>
        /// Ο kωδικός του προϊόντος
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCode", DbType="VarChar(16)")]
        public string ProductCode {
            // ProductCode is nullable VarChar(16), while ProductDescription is NOT NULL. A row can
            // have a description without a code.
            get {
                return this._ProductCode;
            }
            set {
                if ((this._ProductCode != value))
                {
                    this._ProductCode = value;
                }
            }
        }
        /// <summary>
        /// Η περιγραφή του προϊόντος
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
        public string ProductDescription {
            // Non-null VarChar(64) description, declared CanBeNull=false for LINQ to SQL queries.
            get {
                return this._ProductDescription;
            }
            set {
                if ((this._ProductDescription != value))
                {
                    this._ProductDescription = value;
                }
            }
        }
        /// <summary>
        /// Η καθορισμένη τιμή του προϊόντος (χωρίς ΦΠΑ).
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProductDefaultPrice", DbType="Money NOT NULL")]
        public decimal ProductDefaultPrice {
            // SQL money holds four decimal places within about ±922 trillion, so every stored
            // value converts to System.Decimal exactly.
            get {
                return this._ProductDefaultPrice;
            }
            set {
                if ((this._ProductDefaultPrice != value))
                {
                    this._ProductDefaultPrice = value;
                }
            }
        }
        /// <summary>
        /// Σηματοδοτεί ότι το προϊόν είναι ενεργό και μπορεί να χρησιμοποιηθεί σε συναλλαγές
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProductActive", DbType = "Bit NOT NULL")]
        public bool ProductActive
        {
            // Bit NOT NULL maps to a plain bool, so a database row never yields an unknown state
            // here.
            get {
                return this._ProductActive;
            }
            set
            {
                if ((this._ProductActive != value))
                {
                    this._ProductActive = value;
                }
            }
        }
        /// <summary>
        /// Σχόλια σχετικά με το προϊόν
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNotes", DbType="VarChar(64)")]
        public string ProductNotes {
            // Nullable VarChar(64) notes text.
            get {
                return this._ProductNotes;
            }
            set {
                if ((this._ProductNotes != value))
                {
                    this._ProductNotes = value;
                }
            }
        }
        /// <summary>
        /// Σηματοδοτεί εάν το προϊόν αφορά Πακέτο Κλήσεων (Topup)
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProductIsTopup", DbType = "Bit NOT NULL")]
        public bool ProductIsTopup
        {
            // Bit NOT NULL flag. Its value governs nothing in this class; ProductTopupId is
            // populated independently of it.
            get {
                return this._ProductIsTopup;
            }
            set
            {
                if ((this._ProductIsTopup != value))
                {
                    this._ProductIsTopup = value;
                }
            }
        }
        /// <summary>
        /// Το αναγνωριστικό του Πακέτου Κλήσεων στην περίπτωση που το προϊόν αφορά σε κάρτα Πακέτου Κλήσεων (Topup)
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProductTopupId", DbType = "Int NOT NULL")]
        public int ProductTopupId {
            // Int NOT NULL, so the getter always returns an integer, including 0 on a hand-built
            // instance.
            get {
                return this._ProductTopupId;
            }
            set {
                if ((this._ProductTopupId != value))
                {
                    this._ProductTopupId = value;
                }
            }
        }
        /// <summary>
        /// Η Τιμή Αγοράς του Προϊόντος στο οποίο η Τελική τιμή ως προς την αντίστοιχη ημερομηνία έναρξης αντιστοιχεί 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ProductPricePurchasePrice", DbType = "Money")]
        public System.Nullable<decimal> ProductPricePurchasePrice {
            // A database null reads as HasValue false. In the setter the lifted != treats null and
            // null as equal and null and 5.00m as different, so only a real change is assigned.
            get {
                return this._ProductPricePurchasePrice;
            }
            set {
                if ((this._ProductPricePurchasePrice != value))
                {
                    this._ProductPricePurchasePrice = value;
                }
            }
        }
        /// <summary>
        /// Η Τιμή Πώλησης του Προϊόντος στο οποίο η Τελική τιμή ως προς την αντίστοιχη ημερομηνία έναρξης αντιστοιχεί 
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductPriceSalePrice", DbType="Money")]
        public System.Nullable<decimal> ProductPriceSalePrice {
            // Nullable sale price, unlike the NOT NULL ProductDefaultPrice. Callers must handle
            // HasValue false separately from a zero price.
            get {
                return this._ProductPriceSalePrice;
            }
            set {
                if ((this._ProductPriceSalePrice != value))
                {
                    this._ProductPriceSalePrice = value;
                }
            }
        }
        /// <summary>
        /// Ο Κωδικός της ΜΜ στο οποίο η Παρούσα τιμή εκφράζεται
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeasUnitCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
        public string MeasUnitCode {
            // Non-null VarChar(16) unit code with CanBeNull=false, while the unit description
            // below is nullable.
            get {
                return this._MeasUnitCode;
            }
            set {
                if ((this._MeasUnitCode != value))
                {
                    this._MeasUnitCode = value;
                }
            }
        }
        /// <summary>
        /// Η περιγραφή της ΜΜ στο οποίο η Παρούσα τιμή εκφράζεται
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeasUnitDescription", DbType="VarChar(64)")]
        public string MeasUnitDescription {
            // Nullable VarChar(64). It may be null even when MeasUnitCode is set.
            get {
                return this._MeasUnitDescription;
            }
            set {
                if ((this._MeasUnitDescription != value))
                {
                    this._MeasUnitDescription = value;
                }
            }
        }
        /// <summary>
        /// Ο κωδικός της Κατηγορίας ΦΠΑ, στην οποία εμπίπτει το προϊόν
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatCategoryCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
        public string VatCategoryCode {
            // Non-null VarChar(16) VAT code.
            get {
                return this._VatCategoryCode;
            }
            set {
                if ((this._VatCategoryCode != value))
                {
                    this._VatCategoryCode = value;
                }
            }
        }
        /// <summary>
        /// Η περιγραφή της Κατηγορίας ΦΠΑ, στην οποία εμπίπτει το προϊόν
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatCategoryDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
        public string VatCategoryDescription {
            // Both VAT strings are NOT NULL in this mapping, unlike the store group and product
            // category descriptions.
            get {
                return this._VatCategoryDescription;
            }
            set {
                if ((this._VatCategoryDescription != value))
                {
                    this._VatCategoryDescription = value;
                }
            }
        }
        /// <summary>
        /// Ο Κωδικός της Υποκατηγορίας του Προϊόντος
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCategoryCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
        public string ProductCategoryCode {
            // Non-null VarChar(16) product category code.
            get {
                return this._ProductCategoryCode;
            }
            set {
                if ((this._ProductCategoryCode != value))
                {
                    this._ProductCategoryCode = value;
                }
            }
        }
        /// <summary>
        /// Η Περιγραφή της Κατηγορίας του Προϊόντος
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCategoryDescription", DbType="VarChar(64)")]
        public string ProductCategoryDescription {
            // Nullable VarChar(64), so this can be null while ProductCategoryCode always has a
            // value.
            get {
                return this._ProductCategoryDescription;
            }
            set {
                if ((this._ProductCategoryDescription != value))
                {
                    this._ProductCategoryDescription = value;
                }
            }
        }

    }

    /// <summary>
    /// One row of dbo.vProdCategorySale: nullable date and Money amount columns together with VAT
    /// category, product category and store keys and descriptions. It is mapped read-only, like the
    /// other classes here, because it has no primary key.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vProdCategorySale")]
    public class vProdCategorySale
    {
        /// <summary>
        /// All three dates are Nullable&lt;DateTime&gt;, so a row may have any of them missing. The
        /// code does not enforce MinSaleIssueDate ≤ MaxSaleIssueDate.
        /// </summary>
        private System.Nullable<System.DateTime> _IssueCalendarDate;

        private System.Nullable<System.DateTime> _MaxSaleIssueDate;

        private System.Nullable<System.DateTime> _MinSaleIssueDate;

        /// <summary>
        /// The money fields are all Nullable&lt;decimal&gt;. Null (HasValue false) and zero
        /// (HasValue true, Value 0) stay distinct and must be summed or displayed accordingly.
        /// </summary>
        private System.Nullable<decimal> _SaleItemNetAmount;

        private System.Nullable<decimal> _SaleItemVATAmount;

        private System.Nullable<decimal> _SaleItemAmount;

        private System.Nullable<decimal> _PurchaseNetAmount;

        private System.Nullable<decimal> _SaleItemNetAmountWithKnownPurchase;

        /// <summary>
        /// The category keys are non-null Guids, while the amount columns are nullable.
        /// </summary>
        private System.Guid _VatCategoryId;

        private System.Guid _ProductCategoryId;

        /// <summary>
        /// TinyInt maps to byte, an unsigned 0–255 value that converts to int or an enum without
        /// loss.
        /// </summary>
        private byte _VatCategoryEnum;

        private string _VatCategoryDescription;

        private string _ProductCategoryDescription;

        /// <summary>
        /// Store code and description are NOT NULL here, as they are in vWarehouseStock.
        /// </summary>
        private string _StoreDescription;

        private string _StoreCode;

        /// <summary>
        /// Mapped to Decimal(38,2). SQL can hold values with more significant digits than
        /// System.Decimal's roughly 28–29, and reading such a value fails with an overflow.
        /// </summary>
        private System.Nullable<decimal> _SaleItemQuantity;

        /// <summary>
        /// Store key under this exact name, Store_Id, rather than StoreId as in vWarehouseStock.
        /// </summary>
        private System.Guid _Store_Id;

        /// <summary>
        /// Parameterless constructor used by LINQ to SQL for materialization. All Nullable fields
        /// start as null and all Guids start as Guid.Empty.
        /// </summary>
        public vProdCategorySale()
        {
        }

        /// <summary>
        /// Nullable datetime. Comparing two rows' values with == is lifted, so null equals null and
        /// differs from any date.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueCalendarDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> IssueCalendarDate
        {
            get
            {
                return this._IssueCalendarDate;
            }
            set
            {
                if ((this._IssueCalendarDate != value))
                {
                    this._IssueCalendarDate = value;
                }
            }
        }

        /// <summary>
        /// Latest date in the row's date columns. It has the same nullable, 3.33 ms-resolution
        /// mapping as IssueCalendarDate.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaxSaleIssueDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> MaxSaleIssueDate
        {
            get
            {
                return this._MaxSaleIssueDate;
            }
            set
            {
                if ((this._MaxSaleIssueDate != value))
                {
                    this._MaxSaleIssueDate = value;
                }
            }
        }

        /// <summary>
        /// Earliest of the date columns, nullable like the others.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MinSaleIssueDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> MinSaleIssueDate
        {
            get
            {
                return this._MinSaleIssueDate;
            }
            set
            {
                if ((this._MinSaleIssueDate != value))
                {
                    this._MinSaleIssueDate = value;
                }
            }
        }

        /// <summary>
        /// Nullable Money; adding it to a null amount in C# gives null, not the other operand. For
        /// example, 10m + (decimal?)null is null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemNetAmount", DbType="Money")]
        public System.Nullable<decimal> SaleItemNetAmount
        {
            get
            {
                return this._SaleItemNetAmount;
            }
            set
            {
                if ((this._SaleItemNetAmount != value))
                {
                    this._SaleItemNetAmount = value;
                }
            }
        }

        /// <summary>
        /// Nullable Money VAT amount. Nothing in the class computes or checks it against the net
        /// amount or SaleItemAmount.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemVATAmount", DbType="Money")]
        public System.Nullable<decimal> SaleItemVATAmount
        {
            get
            {
                return this._SaleItemVATAmount;
            }
            set
            {
                if ((this._SaleItemVATAmount != value))
                {
                    this._SaleItemVATAmount = value;
                }
            }
        }

        /// <summary>
        /// Nullable Money amount, read exactly as stored; the class derives no value from the other
        /// amount fields.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemAmount", DbType="Money")]
        public System.Nullable<decimal> SaleItemAmount
        {
            get
            {
                return this._SaleItemAmount;
            }
            set
            {
                if ((this._SaleItemAmount != value))
                {
                    this._SaleItemAmount = value;
                }
            }
        }

        /// <summary>
        /// Nullable Money purchase amount. A null here reads as HasValue false and is not turned
        /// into 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseNetAmount", DbType="Money")]
        public System.Nullable<decimal> PurchaseNetAmount
        {
            get
            {
                return this._PurchaseNetAmount;
            }
            set
            {
                if ((this._PurchaseNetAmount != value))
                {
                    this._PurchaseNetAmount = value;
                }
            }
        }

        /// <summary>
        /// Nullable Money, with the same null-versus-zero rule as the other amount columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemNetAmountWithKnownPurchase", DbType="Money")]
        public System.Nullable<decimal> SaleItemNetAmountWithKnownPurchase
        {
            get
            {
                return this._SaleItemNetAmountWithKnownPurchase;
            }
            set
            {
                if ((this._SaleItemNetAmountWithKnownPurchase != value))
                {
                    this._SaleItemNetAmountWithKnownPurchase = value;
                }
            }
        }

        /// <summary>
        /// Non-null VAT category key, matching VatCategoryEnum and VatCategoryDescription of the
        /// same row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatCategoryId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid VatCategoryId
        {
            get
            {
                return this._VatCategoryId;
            }
            set
            {
                if ((this._VatCategoryId != value))
                {
                    this._VatCategoryId = value;
                }
            }
        }

        /// <summary>
        /// Non-null product category key. Its description below may be null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCategoryId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid ProductCategoryId
        {
            get
            {
                return this._ProductCategoryId;
            }
            set
            {
                if ((this._ProductCategoryId != value))
                {
                    this._ProductCategoryId = value;
                }
            }
        }

        /// <summary>
        /// CanBeNull=false on a value type adds nothing at runtime; a byte can never hold null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatCategoryEnum", DbType="TinyInt NOT NULL", CanBeNull=false)]
        public byte VatCategoryEnum
        {
            get
            {
                return this._VatCategoryEnum;
            }
            set
            {
                if ((this._VatCategoryEnum != value))
                {
                    this._VatCategoryEnum = value;
                }
            }
        }

        /// <summary>
        /// Non-null VarChar(64) with CanBeNull=false, as in the other two classes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatCategoryDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
        public string VatCategoryDescription
        {
            get
            {
                return this._VatCategoryDescription;
            }
            set
            {
                if ((this._VatCategoryDescription != value))
                {
                    this._VatCategoryDescription = value;
                }
            }
        }

        /// <summary>
        /// Nullable VarChar(64), the only nullable string among this class's descriptions.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCategoryDescription", DbType="VarChar(64)")]
        public string ProductCategoryDescription
        {
            get
            {
                return this._ProductCategoryDescription;
            }
            set
            {
                if ((this._ProductCategoryDescription != value))
                {
                    this._ProductCategoryDescription = value;
                }
            }
        }

        /// <summary>
        /// Non-null store description, VarChar(64).
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
        public string StoreDescription
        {
            get
            {
                return this._StoreDescription;
            }
            set
            {
                if ((this._StoreDescription != value))
                {
                    this._StoreDescription = value;
                }
            }
        }

        /// <summary>
        /// Non-null VarChar(16) store code. The setter compares it ordinally, as the other string
        /// setters do.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
        public string StoreCode
        {
            get
            {
                return this._StoreCode;
            }
            set
            {
                if ((this._StoreCode != value))
                {
                    this._StoreCode = value;
                }
            }
        }

        /// <summary>
        /// Nullable quantity. A stored value such as 12.50 reads as 12.50m with scale 2 preserved.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemQuantity", DbType="Decimal(38,2)")]
        public System.Nullable<decimal> SaleItemQuantity
        {
            get
            {
                return this._SaleItemQuantity;
            }
            set
            {
                if ((this._SaleItemQuantity != value))
                {
                    this._SaleItemQuantity = value;
                }
            }
        }

        /// <summary>
        /// Non-null Guid; a hand-built instance reads Guid.Empty until assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Store_Id", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid Store_Id
        {
            get
            {
                return this._Store_Id;
            }
            set
            {
                if ((this._Store_Id != value))
                {
                    this._Store_Id = value;
                }
            }
        }
    }

    /// <summary>
    /// One row of dbo.vProduct: product codes, flags and prices with unit, VAT and category
    /// lookups. It carries no Guid keys, and no column is a primary key, so LINQ to SQL gives it no
    /// identity tracking.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vProduct")]
    public class vProduct
    {
        /// <summary>
        /// As in vWarehouseStock, the product code is nullable and the description is NOT NULL.
        /// </summary>
        private string _ProductCode;

        private string _ProductDescription;

        /// <summary>
        /// Default and sale prices are non-null decimals; only the purchase price is nullable.
        /// </summary>
        private decimal _ProductDefaultPrice;

        private bool _ProductActive;

        private string _ProductNotes;

        private bool _ProductIsTopup;

        /// <summary>
        /// A third Bit NOT NULL flag, present here but absent from vWarehouseStock.
        /// </summary>
        private bool _ProductIsApproved;

        private string _MeasUnitCode;

        private string _MeasUnitDescription;

        private string _VatCategoryCode;

        private string _VatCategoryDescription;

        /// <summary>
        /// Upper and lower VAT percentages, each Decimal(9,2) NOT NULL. Nothing here checks that
        /// Min ≤ Max.
        /// </summary>
        private decimal _VatCategoryPercentMax;

        private decimal _VatCategoryPercentMin;

        private string _ProductCategoryCode;

        private string _ProductCategoryDescription;

        /// <summary>
        /// The only nullable price field in this class.
        /// </summary>
        private System.Nullable<decimal> _PurchasePrice;

        private decimal _SalePrice;

        /// <summary>
        /// Creation and modification timestamps of the price, both NOT NULL.
        /// </summary>
        private System.DateTime _ProductPriceCreatedOn;

        private System.DateTime _ProductPriceModifiedOn;

        /// <summary>
        /// Parameterless constructor for materialization. Booleans start false and decimals start 0
        /// until LINQ to SQL fills the fields.
        /// </summary>
        public vProduct()
        {
        }

        /// <summary>
        /// Nullable VarChar(16) code, so two product rows can both read null here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCode", DbType="VarChar(16)")]
        public string ProductCode
        {
            get
            {
                return this._ProductCode;
            }
            set
            {
                if ((this._ProductCode != value))
                {
                    this._ProductCode = value;
                }
            }
        }

        /// <summary>
        /// Non-null description with CanBeNull=false.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
        public string ProductDescription
        {
            get
            {
                return this._ProductDescription;
            }
            set
            {
                if ((this._ProductDescription != value))
                {
                    this._ProductDescription = value;
                }
            }
        }

        /// <summary>
        /// Money NOT NULL. The four-decimal-place values fit System.Decimal exactly.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductDefaultPrice", DbType="Money NOT NULL")]
        public decimal ProductDefaultPrice
        {
            get
            {
                return this._ProductDefaultPrice;
            }
            set
            {
                if ((this._ProductDefaultPrice != value))
                {
                    this._ProductDefaultPrice = value;
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL active flag.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductActive", DbType="Bit NOT NULL")]
        public bool ProductActive
        {
            get
            {
                return this._ProductActive;
            }
            set
            {
                if ((this._ProductActive != value))
                {
                    this._ProductActive = value;
                }
            }
        }

        /// <summary>
        /// Nullable VarChar(64) notes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNotes", DbType="VarChar(64)")]
        public string ProductNotes
        {
            get
            {
                return this._ProductNotes;
            }
            set
            {
                if ((this._ProductNotes != value))
                {
                    this._ProductNotes = value;
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL topup flag. This class carries no topup identifier alongside it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductIsTopup", DbType="Bit NOT NULL")]
        public bool ProductIsTopup
        {
            get
            {
                return this._ProductIsTopup;
            }
            set
            {
                if ((this._ProductIsTopup != value))
                {
                    this._ProductIsTopup = value;
                }
            }
        }

        /// <summary>
        /// Bit NOT NULL, so every row reads true or false here, never unknown.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductIsApproved", DbType="Bit NOT NULL")]
        public bool ProductIsApproved
        {
            get
            {
                return this._ProductIsApproved;
            }
            set
            {
                if ((this._ProductIsApproved != value))
                {
                    this._ProductIsApproved = value;
                }
            }
        }

        /// <summary>
        /// Non-null VarChar(16) unit code.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeasUnitCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
        public string MeasUnitCode
        {
            get
            {
                return this._MeasUnitCode;
            }
            set
            {
                if ((this._MeasUnitCode != value))
                {
                    this._MeasUnitCode = value;
                }
            }
        }

        /// <summary>
        /// Nullable unit description.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeasUnitDescription", DbType="VarChar(64)")]
        public string MeasUnitDescription
        {
            get
            {
                return this._MeasUnitDescription;
            }
            set
            {
                if ((this._MeasUnitDescription != value))
                {
                    this._MeasUnitDescription = value;
                }
            }
        }

        /// <summary>
        /// Non-null VAT code.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatCategoryCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
        public string VatCategoryCode
        {
            get
            {
                return this._VatCategoryCode;
            }
            set
            {
                if ((this._VatCategoryCode != value))
                {
                    this._VatCategoryCode = value;
                }
            }
        }

        /// <summary>
        /// Non-null VAT description.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatCategoryDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
        public string VatCategoryDescription
        {
            get
            {
                return this._VatCategoryDescription;
            }
            set
            {
                if ((this._VatCategoryDescription != value))
                {
                    this._VatCategoryDescription = value;
                }
            }
        }

        /// <summary>
        /// Decimal(9,2) holds at most seven integer digits and two decimals. A stored 17.50 reads
        /// as 17.50m with its scale kept.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatCategoryPercentMax", DbType="Decimal(9,2) NOT NULL")]
        public decimal VatCategoryPercentMax
        {
            get
            {
                return this._VatCategoryPercentMax;
            }
            set
            {
                if ((this._VatCategoryPercentMax != value))
                {
                    this._VatCategoryPercentMax = value;
                }
            }
        }

        /// <summary>
        /// Same Decimal(9,2) mapping as the maximum; the two are read independently.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatCategoryPercentMin", DbType="Decimal(9,2) NOT NULL")]
        public decimal VatCategoryPercentMin
        {
            get
            {
                return this._VatCategoryPercentMin;
            }
            set
            {
                if ((this._VatCategoryPercentMin != value))
                {
                    this._VatCategoryPercentMin = value;
                }
            }
        }

        /// <summary>
        /// Non-null category code.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCategoryCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
        public string ProductCategoryCode
        {
            get
            {
                return this._ProductCategoryCode;
            }
            set
            {
                if ((this._ProductCategoryCode != value))
                {
                    this._ProductCategoryCode = value;
                }
            }
        }

        /// <summary>
        /// Nullable category description.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCategoryDescription", DbType="VarChar(64)")]
        public string ProductCategoryDescription
        {
            get
            {
                return this._ProductCategoryDescription;
            }
            set
            {
                if ((this._ProductCategoryDescription != value))
                {
                    this._ProductCategoryDescription = value;
                }
            }
        }

        /// <summary>
        /// Nullable Money. HasValue is false when no purchase price is stored, which differs from a
        /// stored price of 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchasePrice", DbType="Money")]
        public System.Nullable<decimal> PurchasePrice
        {
            get
            {
                return this._PurchasePrice;
            }
            set
            {
                if ((this._PurchasePrice != value))
                {
                    this._PurchasePrice = value;
                }
            }
        }

        /// <summary>
        /// Money NOT NULL, so SalePrice always has a value here, unlike the nullable
        /// ProductPriceSalePrice in vWarehouseStock.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Money NOT NULL")]
        public decimal SalePrice
        {
            get
            {
                return this._SalePrice;
            }
            set
            {
                if ((this._SalePrice != value))
                {
                    this._SalePrice = value;
                }
            }
        }

        /// <summary>
        /// DateTime NOT NULL, read with SQL datetime resolution and DateTimeKind.Unspecified.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductPriceCreatedOn", DbType="DateTime NOT NULL")]
        public System.DateTime ProductPriceCreatedOn
        {
            get
            {
                return this._ProductPriceCreatedOn;
            }
            set
            {
                if ((this._ProductPriceCreatedOn != value))
                {
                    this._ProductPriceCreatedOn = value;
                }
            }
        }

        /// <summary>
        /// Same mapping as ProductPriceCreatedOn. The setter compares ticks only, so a change of
        /// Kind alone is not assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductPriceModifiedOn", DbType="DateTime NOT NULL")]
        public System.DateTime ProductPriceModifiedOn
        {
            get
            {
                return this._ProductPriceModifiedOn;
            }
            set
            {
                if ((this._ProductPriceModifiedOn != value))
                {
                    this._ProductPriceModifiedOn = value;
                }
            }
        }
    }
}
