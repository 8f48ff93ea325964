/*
 * Maps each row of the database object dbo.vWarehouseTrans to a flat object that LINQ to SQL fills
 * from query results. Each column has one private field and one public property, and the
 * property's Column attribute gives the SQL type and nullability and names the backing field in
 * Storage. The columns cover a warehouse transaction along with fields for its transaction type,
 * store, store group, store type, terminal, product, product category, measurement unit and a
 * username, all in one row. No column is marked as a primary key and the class raises no change
 * notifications, so LINQ to SQL treats the type as read-only and cannot insert, update or delete
 * through it.
 */
namespace MiriLio {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;

	/// <summary>
	/// The Name string must match the database object exactly, schema included, because LINQ to SQL
	/// builds its SELECT from it; a rename on the database side breaks every query over this type
	/// at run time rather than at compile time.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vWarehouseTrans")]
	public class vWarehouseTran {
		
		/// <summary>
		/// LINQ to SQL writes these backing fields when it loads a row, because each Column
		/// attribute names one in Storage; renaming a field without changing its Storage string
		/// makes mapping fail at run time.
		/// </summary>
		private System.Guid _WarehouseTransactionId;
		
		private System.Guid _WarehouseTransactionTypeId;
		
		private System.Guid _StoreId;
		
		private System.Guid _TerminalId;
		
		private System.Guid _ProductId;
		
		/// <summary>
		/// This is one of only two nullable Guid fields. Its column has no NOT NULL, so a row
		/// without a value gives null here rather than Guid.Empty.
		/// </summary>
		private System.Nullable<System.Guid> _SaleItemId;
		
		private System.DateTime _TranDate;
		
		/// <summary>
		/// Held as short to match the SmallInt column, so the range is -32768 to 32767; nothing in
		/// this class gives the number a meaning or checks it.
		/// </summary>
		private short _TranSign;
		
		/// <summary>
		/// Decimal rather than double, so values from the Decimal(9,2) column round-trip without
		/// binary rounding.
		/// </summary>
		private decimal _Quantity;
		
		/// <summary>
		/// Strings mapped from columns without NOT NULL can be null on any row, so callers must
		/// check them before use.
		/// </summary>
		private string _WarehouseTransactionNotes;
		
		private System.Guid _WarehouseTransactionCreatedBy;
		
		private System.DateTime _WarehouseTransactionCreatedOn;
		
		private System.Guid _WarehouseTransactionModifiedBy;
		
		private System.DateTime _WarehouseTransactionModifiedOn;
		
		/// <summary>
		/// Byte matches the TinyInt column, giving the range 0 to 255.
		/// </summary>
		private byte _WarehouseTransactionTypeEnum;
		
		private string _WarehouseTransactionTypeCode;
		
		private string _WarehouseTransactionTypeDescription;
		
		private System.Guid _WarehouseTransactionTypeCreatedBy;
		
		private System.DateTime _WarehouseTransactionTypeCreatedOn;
		
		private System.Guid _WarehouseTransactionTypeModifiedBy;
		
		private System.DateTime _WarehouseTransactionTypeModifiedOn;
		
		private System.Guid _StoreGroupId;
		
		private System.Guid _StoreTypeId;
		
		private System.Guid _VatStateId;
		
		private string _StoreCode;
		
		private string _StoreDescription;
		
		private string _StoreAFM;
		
		private string _StoreAddress1;
		
		private string _StoreAddress2;
		
		private string _StoreTelephone1;
		
		private string _StoreTelephone2;
		
		private string _Storeemail1;
		
		private string _Storeemail2;
		
		private System.Nullable<System.Guid> _StoreGroupProviderId;
		
		private string _StoreGroupCode;
		
		private string _StoreGroupDescription;
		
		private string _StoreTypeCode;
		
		private string _StoreTypeDescription;
		
		private string _TerminalSerialNumber;
		
		private string _TerminalType;
		
		private string _TerminalModel;
		
		/// <summary>
		/// Bool fields map from Bit NOT NULL columns, so a loaded row never gives null; a new
		/// instance starts as false until a row is loaded.
		/// </summary>
		private bool _TerminalActive;
		
		private string _ActivationCode;
		
		private string _TerminalTopup_User;
		
		private System.Guid _MeasUnitId;
		
		private System.Guid _ProductCategoryId;
		
		private string _ProductCode;
		
		private string _ProductDescription;
		
		private decimal _ProductDefaultPrice;
		
		private bool _ProductActive;
		
		private string _ProductNotes;
		
		private string _ProductCategoryCode;
		
		private string _ProductCategoryDescription;
		
		private string _MeasUnitCode;
		
		private string _MeasUnitDescription;
		
		private string _UserUsername;
		
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create an instance for each result
		/// row before it fills the fields. An object built directly keeps the defaults: Guid.Empty,
		/// DateTime.MinValue, zero, false and null strings.
		/// </summary>
		public vWarehouseTran() {
		}
		
		/// <summary>
		/// Every property below repeats this pattern: a Column attribute with Storage and DbType, a
		/// getter that returns the field, and a setter that assigns only when the value differs.
		/// NOT NULL in DbType together with a non-nullable CLR type means a database null cannot be
		/// loaded into the property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid WarehouseTransactionId {
			// Returns the field as it is, with no conversion and no lazy loading.
			get {
				return this._WarehouseTransactionId;
			}
			set {
				// Compares before assigning, so setting the current value leaves the field as it
				// is; nothing else in the class watches for the change.
				if ((this._WarehouseTransactionId != value)) {
					this._WarehouseTransactionId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid WarehouseTransactionTypeId {
			get {
				return this._WarehouseTransactionTypeId;
			}
			set {
				if ((this._WarehouseTransactionTypeId != value)) {
					this._WarehouseTransactionTypeId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid StoreId {
			get {
				return this._StoreId;
			}
			set {
				if ((this._StoreId != value)) {
					this._StoreId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid TerminalId {
			get {
				return this._TerminalId;
			}
			set {
				if ((this._TerminalId != value)) {
					this._TerminalId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductId {
			get {
				return this._ProductId;
			}
			set {
				if ((this._ProductId != value)) {
					this._ProductId = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable Guid for a column without NOT NULL. The setter's != uses lifted comparison:
		/// null against null counts as equal and nothing is assigned, while null against any Guid
		/// counts as different.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> SaleItemId {
			get {
				return this._SaleItemId;
			}
			set {
				if ((this._SaleItemId != value)) {
					this._SaleItemId = value;
				}
			}
		}
		
		/// <summary>
		/// The SQL DateTime type starts in the year 1753, so DateTime.MinValue, the default of an
		/// unset field, cannot be stored in a column of this type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TranDate", DbType="DateTime NOT NULL")]
		public System.DateTime TranDate {
			get {
				return this._TranDate;
			}
			set {
				if ((this._TranDate != value)) {
					this._TranDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TranSign", DbType="SmallInt NOT NULL")]
		public short TranSign {
			get {
				return this._TranSign;
			}
			set {
				if ((this._TranSign != value)) {
					this._TranSign = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(9,2) allows nine digits in all, two of them after the point, so the largest
		/// magnitude is 9,999,999.99; for example 1234567.89 fits, while 12345678.90 needs ten
		/// digits and does not.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(9,2) NOT NULL")]
		public decimal Quantity {
			get {
				return this._Quantity;
			}
			set {
				if ((this._Quantity != value)) {
					this._Quantity = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(64) with neither NOT NULL nor CanBeNull=false, so null is an allowed value for
		/// this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionNotes", DbType="VarChar(64)")]
		public string WarehouseTransactionNotes {
			get {
				return this._WarehouseTransactionNotes;
			}
			set {
				if ((this._WarehouseTransactionNotes != value)) {
					this._WarehouseTransactionNotes = value;
				}
			}
		}
		
		/// <summary>
		/// The transaction and its type each have their own CreatedBy, CreatedOn, ModifiedBy and
		/// ModifiedOn columns, so the two sets of audit values can differ within one row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionCreatedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid WarehouseTransactionCreatedBy {
			get {
				return this._WarehouseTransactionCreatedBy;
			}
			set {
				if ((this._WarehouseTransactionCreatedBy != value)) {
					this._WarehouseTransactionCreatedBy = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionCreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime WarehouseTransactionCreatedOn {
			get {
				return this._WarehouseTransactionCreatedOn;
			}
			set {
				if ((this._WarehouseTransactionCreatedOn != value)) {
					this._WarehouseTransactionCreatedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionModifiedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid WarehouseTransactionModifiedBy {
			get {
				return this._WarehouseTransactionModifiedBy;
			}
			set {
				if ((this._WarehouseTransactionModifiedBy != value)) {
					this._WarehouseTransactionModifiedBy = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionModifiedOn", DbType="DateTime NOT NULL")]
		public System.DateTime WarehouseTransactionModifiedOn {
			get {
				return this._WarehouseTransactionModifiedOn;
			}
			set {
				if ((this._WarehouseTransactionModifiedOn != value)) {
					this._WarehouseTransactionModifiedOn = value;
				}
			}
		}
		
		/// <summary>
		/// Kept as a raw byte rather than a C# enum, so callers compare it with numbers themselves;
		/// this class defines no named values for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionTypeEnum", DbType="TinyInt NOT NULL")]
		public byte WarehouseTransactionTypeEnum {
			get {
				return this._WarehouseTransactionTypeEnum;
			}
			set {
				if ((this._WarehouseTransactionTypeEnum != value)) {
					this._WarehouseTransactionTypeEnum = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the string is non-nullable, in line with NOT NULL in
		/// DbType. A CLR string can still hold null, so the rule only holds for values read from
		/// the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionTypeCode", DbType="VarChar(32) NOT NULL", CanBeNull=false)]
		public string WarehouseTransactionTypeCode {
			get {
				return this._WarehouseTransactionTypeCode;
			}
			set {
				if ((this._WarehouseTransactionTypeCode != value)) {
					this._WarehouseTransactionTypeCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionTypeDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
		public string WarehouseTransactionTypeDescription {
			get {
				return this._WarehouseTransactionTypeDescription;
			}
			set {
				if ((this._WarehouseTransactionTypeDescription != value)) {
					this._WarehouseTransactionTypeDescription = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionTypeCreatedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid WarehouseTransactionTypeCreatedBy {
			get {
				return this._WarehouseTransactionTypeCreatedBy;
			}
			set {
				if ((this._WarehouseTransactionTypeCreatedBy != value)) {
					this._WarehouseTransactionTypeCreatedBy = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionTypeCreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime WarehouseTransactionTypeCreatedOn {
			get {
				return this._WarehouseTransactionTypeCreatedOn;
			}
			set {
				if ((this._WarehouseTransactionTypeCreatedOn != value)) {
					this._WarehouseTransactionTypeCreatedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionTypeModifiedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid WarehouseTransactionTypeModifiedBy {
			get {
				return this._WarehouseTransactionTypeModifiedBy;
			}
			set {
				if ((this._WarehouseTransactionTypeModifiedBy != value)) {
					this._WarehouseTransactionTypeModifiedBy = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_WarehouseTransactionTypeModifiedOn", DbType="DateTime NOT NULL")]
		public System.DateTime WarehouseTransactionTypeModifiedOn {
			get {
				return this._WarehouseTransactionTypeModifiedOn;
			}
			set {
				if ((this._WarehouseTransactionTypeModifiedOn != value)) {
					this._WarehouseTransactionTypeModifiedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreGroupId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid StoreGroupId {
			get {
				return this._StoreGroupId;
			}
			set {
				if ((this._StoreGroupId != value)) {
					this._StoreGroupId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid StoreTypeId {
			get {
				return this._StoreTypeId;
			}
			set {
				if ((this._StoreTypeId != value)) {
					this._StoreTypeId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatStateId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid VatStateId {
			get {
				return this._VatStateId;
			}
			set {
				if ((this._VatStateId != value)) {
					this._VatStateId = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(16) limits the stored code to 16 characters; nothing in this class checks
		/// length, so the database column is the only limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string StoreCode {
			get {
				return this._StoreCode;
			}
			set {
				if ((this._StoreCode != value)) {
					this._StoreCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
		public string StoreDescription {
			get {
				return this._StoreDescription;
			}
			set {
				if ((this._StoreDescription != value)) {
					this._StoreDescription = value;
				}
			}
		}
		
		/// <summary>
		/// At VarChar(9) this is the narrowest string column in the class, and it is declared NOT
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreAFM", DbType="VarChar(9) NOT NULL", CanBeNull=false)]
		public string StoreAFM {
			get {
				return this._StoreAFM;
			}
			set {
				if ((this._StoreAFM != value)) {
					this._StoreAFM = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreAddress1", DbType="VarChar(64)")]
		public string StoreAddress1 {
			get {
				return this._StoreAddress1;
			}
			set {
				if ((this._StoreAddress1 != value)) {
					this._StoreAddress1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreAddress2", DbType="VarChar(64)")]
		public string StoreAddress2 {
			get {
				return this._StoreAddress2;
			}
			set {
				if ((this._StoreAddress2 != value)) {
					this._StoreAddress2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTelephone1", DbType="VarChar(64)")]
		public string StoreTelephone1 {
			get {
				return this._StoreTelephone1;
			}
			set {
				if ((this._StoreTelephone1 != value)) {
					this._StoreTelephone1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTelephone2", DbType="VarChar(64)")]
		public string StoreTelephone2 {
			get {
				return this._StoreTelephone2;
			}
			set {
				if ((this._StoreTelephone2 != value)) {
					this._StoreTelephone2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Storeemail1", DbType="VarChar(64)")]
		public string Storeemail1 {
			get {
				return this._Storeemail1;
			}
			set {
				if ((this._Storeemail1 != value)) {
					this._Storeemail1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Storeemail2", DbType="VarChar(64)")]
		public string Storeemail2 {
			get {
				return this._Storeemail2;
			}
			set {
				if ((this._Storeemail2 != value)) {
					this._Storeemail2 = value;
				}
			}
		}
		
		/// <summary>
		/// The second nullable Guid. StoreGroupId is NOT NULL, but this value can be missing on a
		/// row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreGroupProviderId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> StoreGroupProviderId {
			get {
				return this._StoreGroupProviderId;
			}
			set {
				if ((this._StoreGroupProviderId != value)) {
					this._StoreGroupProviderId = value;
				}
			}
		}
		
		/// <summary>
		/// The group code and description can be null even though StoreGroupId is NOT NULL, so a
		/// row can carry a group id with no code or description text.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreGroupCode", DbType="VarChar(16)")]
		public string StoreGroupCode {
			get {
				return this._StoreGroupCode;
			}
			set {
				if ((this._StoreGroupCode != value)) {
					this._StoreGroupCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreGroupDescription", DbType="VarChar(64)")]
		public string StoreGroupDescription {
			get {
				return this._StoreGroupDescription;
			}
			set {
				if ((this._StoreGroupDescription != value)) {
					this._StoreGroupDescription = value;
				}
			}
		}
		
		/// <summary>
		/// StoreTypeCode is NOT NULL while StoreTypeDescription below can be null, so only the code
		/// is certain to be present on each row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTypeCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string StoreTypeCode {
			get {
				return this._StoreTypeCode;
			}
			set {
				if ((this._StoreTypeCode != value)) {
					this._StoreTypeCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTypeDescription", DbType="VarChar(64)")]
		public string StoreTypeDescription {
			get {
				return this._StoreTypeDescription;
			}
			set {
				if ((this._StoreTypeDescription != value)) {
					this._StoreTypeDescription = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalSerialNumber", DbType="VarChar(64)")]
		public string TerminalSerialNumber {
			get {
				return this._TerminalSerialNumber;
			}
			set {
				if ((this._TerminalSerialNumber != value)) {
					this._TerminalSerialNumber = value;
				}
			}
		}
		
		/// <summary>
		/// TerminalType and TerminalModel are NOT NULL, while TerminalSerialNumber above can be
		/// null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalType", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
		public string TerminalType {
			get {
				return this._TerminalType;
			}
			set {
				if ((this._TerminalType != value)) {
					this._TerminalType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalModel", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
		public string TerminalModel {
			get {
				return this._TerminalModel;
			}
			set {
				if ((this._TerminalModel != value)) {
					this._TerminalModel = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalActive", DbType="Bit NOT NULL")]
		public bool TerminalActive {
			get {
				return this._TerminalActive;
			}
			set {
				if ((this._TerminalActive != value)) {
					this._TerminalActive = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivationCode", DbType="VarChar(64)")]
		public string ActivationCode {
			get {
				return this._ActivationCode;
			}
			set {
				if ((this._ActivationCode != value)) {
					this._ActivationCode = value;
				}
			}
		}
		
		/// <summary>
		/// The Storage value repeats the underscore in the field name, and the field, property and
		/// Storage string must keep the same spelling for mapping to work.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalTopup_User", DbType="VarChar(16)")]
		public string TerminalTopup_User {
			get {
				return this._TerminalTopup_User;
			}
			set {
				if ((this._TerminalTopup_User != value)) {
					this._TerminalTopup_User = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeasUnitId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid MeasUnitId {
			get {
				return this._MeasUnitId;
			}
			set {
				if ((this._MeasUnitId != value)) {
					this._MeasUnitId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCategoryId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProductCategoryId {
			get {
				return this._ProductCategoryId;
			}
			set {
				if ((this._ProductCategoryId != value)) {
					this._ProductCategoryId = value;
				}
			}
		}
		
		/// <summary>
		/// ProductCode can be null although ProductDescription below is NOT NULL, so code that keys
		/// on the product code must handle a missing value; ProductId is the identifier that is
		/// never null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCode", DbType="VarChar(16)")]
		public string ProductCode {
			get {
				return this._ProductCode;
			}
			set {
				if ((this._ProductCode != value)) {
					this._ProductCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
		public string ProductDescription {
			get {
				return this._ProductDescription;
			}
			set {
				if ((this._ProductDescription != value)) {
					this._ProductDescription = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal for a Money column. Money keeps four decimal places, so values can have up to
		/// four digits after the point, unlike the two of Quantity.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductDefaultPrice", DbType="Money NOT NULL")]
		public decimal ProductDefaultPrice {
			get {
				return this._ProductDefaultPrice;
			}
			set {
				if ((this._ProductDefaultPrice != value)) {
					this._ProductDefaultPrice = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductActive", DbType="Bit NOT NULL")]
		public bool ProductActive {
			get {
				return this._ProductActive;
			}
			set {
				if ((this._ProductActive != value)) {
					this._ProductActive = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductNotes", DbType="VarChar(64)")]
		public string ProductNotes {
			get {
				return this._ProductNotes;
			}
			set {
				if ((this._ProductNotes != value)) {
					this._ProductNotes = value;
				}
			}
		}
		
		/// <summary>
		/// ProductCategoryCode and MeasUnitCode are NOT NULL while their description columns can be
		/// null, the same split as the store type columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCategoryCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string ProductCategoryCode {
			get {
				return this._ProductCategoryCode;
			}
			set {
				if ((this._ProductCategoryCode != value)) {
					this._ProductCategoryCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductCategoryDescription", DbType="VarChar(64)")]
		public string ProductCategoryDescription {
			get {
				return this._ProductCategoryDescription;
			}
			set {
				if ((this._ProductCategoryDescription != value)) {
					this._ProductCategoryDescription = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeasUnitCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string MeasUnitCode {
			get {
				return this._MeasUnitCode;
			}
			set {
				if ((this._MeasUnitCode != value)) {
					this._MeasUnitCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeasUnitDescription", DbType="VarChar(64)")]
		public string MeasUnitDescription {
			get {
				return this._MeasUnitDescription;
			}
			set {
				if ((this._MeasUnitDescription != value)) {
					this._MeasUnitDescription = value;
				}
			}
		}
		
		/// <summary>
		/// VarChar(30) NOT NULL with CanBeNull=false, so each loaded row carries a username string
		/// that is not null; no property here links it to any one of the CreatedBy or ModifiedBy
		/// Guids.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserUsername", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string UserUsername {
			get {
				return this._UserUsername;
			}
			set {
				if ((this._UserUsername != value)) {
					this._UserUsername = value;
				}
			}
		}
	}
}
