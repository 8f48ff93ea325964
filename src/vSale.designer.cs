namespace MiriLio
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
    using System;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vSale")]
	public class vSale
	{
		
		private System.Guid _SaleId;
		
		private System.Guid _DocType_Id;
		
		private System.Guid _Terminal_Id;
		
		private System.Nullable<System.Guid> _Customer_Id;
		
		private System.DateTime _IssueDate;
		
		private System.DateTime _IssueCalendarDate;
		
		private string _UserNotes;
		
		private string _InternalNotes;
		
		private byte _TaxStampStatus;
		
		private string _TaxStampValue;
		
		private byte _SentToTaxStampCount;
		
		private byte _SentToPrinterCount;
		
		private decimal _SaleDiscountAmount;
		
		private decimal _SaleNetAmount;
		
		private decimal _SaleVatAmount;
		
		private decimal _SaleAmount;
		
		private System.Guid _SaleCreatedBy;
		
		private System.DateTime _SaleCreatedOn;
		
		private System.Guid _SaleModifiededBy;
		
		private System.DateTime _SaleModifiedOn;
		
		private string _ProdCatCode;
		
		private string _Description;
		
		private System.Guid _ProdCatCreatedBy;
		
		private System.DateTime _ProdCatCreatedOn;
		
		private System.Guid _ProdCatModifiedBy;
		
		private System.DateTime _ProdCatModifiedOn;
		
		private System.Nullable<decimal> _PurchasePrice;
		
		private System.Nullable<decimal> _SalePrice;
		
		private System.Nullable<System.Guid> _ProdPriceCreatedBy;
		
		private System.Nullable<System.DateTime> _ProdPriceCreatedOn;
		
		private System.Nullable<System.Guid> _ProdPriceModifiedBy;
		
		private System.Nullable<System.DateTime> _ProdPriceModifiedOn;
		
		private System.Nullable<System.Guid> _ProductBarcode_Id;
		
		private string _ProductDescription;
		
		private decimal _VATPercent;
		
		private decimal _Quantity;
		
		private decimal _SaleItemSalePrice;
		
		private decimal _SaleItemDiscountAmount;
		
		private decimal _SaleItemNetAmount;
		
		private decimal _SaleItemVATAmount;
		
		private decimal _SaleItemAmount;
		
		private System.Guid _SaleItemCreatedBy;
		
		private System.DateTime _SaleItemCreatedOn;
		
		private System.Guid _SaleItemModifiedBy;
		
		private System.DateTime _SaleItemModifiedOn;
		
		private string _StoreCode;
		
		private string _StoreDescription;
		
		private string _AFM;
		
		private string _Address1;
		
		private string _Address2;
		
		private string _Telephone1;
		
		private string _Telephone2;
		
		private string _email1;
		
		private string _email2;
		
		private System.Guid _StoreCreatedBy;
		
		private System.DateTime _StoreCreatedOn;
		
		private System.Guid _StoreModifiedBy;
		
		private System.DateTime _StoreModifiedOn;
		
		private string _ProdCode;
		
		private string _ProdDescription;
		
		private decimal _DefaultPrice;
		
		private bool _Active;
		
		private string _Notes;
		
		private bool _IsTopup;
		
		private int _Topup_Id;
		
		private System.Guid _ProdCreatedBy;
		
		private System.DateTime _ProdCreatedOn;
		
		private System.Guid _ProdModifiedBy;
		
		private System.DateTime _ProdModifiedOn;
		
		private string _StoreTypeDescription;
		
		private string _StoreGroupDescription;
		
		private System.Guid _StoreId;
		
		private System.Nullable<System.Guid> _CashFlowId;
		
		private System.Nullable<System.Guid> _ShiftId;
		
		private System.Nullable<int> _ShiftOrdinal;
		
		private string _UserUsername;
		
		private string _UserFirstName;
		
		private string _UserLastName;
		
		private bool _UserActive;
		
		private string _PaymentTypeName;
		
		public vSale()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SaleId
		{
			get
			{
				return this._SaleId;
			}
			set
			{
                if ((this._SaleId != value))
                {
                    this._SaleId = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocType_Id", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid DocType_Id
		{
			get
			{
				return this._DocType_Id;
			}
			set
			{
                if ((this._DocType_Id != value))
                {
                    this._DocType_Id = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Terminal_Id", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid Terminal_Id
		{
			get
			{
				return this._Terminal_Id;
			}
			set
			{
                if ((this._Terminal_Id != value))
                {
                    this._Terminal_Id = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Customer_Id", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> Customer_Id
		{
			get
			{
				return this._Customer_Id;
			}
			set
			{
                if ((this._Customer_Id != value))
                {
                    this._Customer_Id = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueDate", DbType="DateTime NOT NULL")]
		public System.DateTime IssueDate
		{
			get
			{
				return this._IssueDate;
			}
			set
			{
                if ((this._IssueDate != value))
                {
                    this._IssueDate = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IssueCalendarDate", DbType="DateTime NOT NULL")]
		public System.DateTime IssueCalendarDate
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserNotes", DbType="VarChar(64)")]
		public string UserNotes
		{
			get
			{
				return this._UserNotes;
			}
			set
			{
                if ((this._UserNotes != value))
                {
                    this._UserNotes = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InternalNotes", DbType="VarChar(64)")]
		public string InternalNotes
		{
			get
			{
				return this._InternalNotes;
			}
			set
			{
                if ((this._InternalNotes != value))
                {
                    this._InternalNotes = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxStampStatus", DbType="TinyInt NOT NULL")]
		public byte TaxStampStatus
		{
			get
			{
				return this._TaxStampStatus;
			}
			set
			{
                if ((this._TaxStampStatus != value))
                {
                    this._TaxStampStatus = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TaxStampValue", DbType="VarChar(64)")]
		public string TaxStampValue
		{
			get
			{
				return this._TaxStampValue;
			}
			set
			{
                if ((this._TaxStampValue != value))
                {
                    this._TaxStampValue = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SentToTaxStampCount", DbType="TinyInt NOT NULL")]
		public byte SentToTaxStampCount
		{
			get
			{
				return this._SentToTaxStampCount;
			}
			set
			{
                if ((this._SentToTaxStampCount != value))
                {
                    this._SentToTaxStampCount = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SentToPrinterCount", DbType="TinyInt NOT NULL")]
		public byte SentToPrinterCount
		{
			get
			{
				return this._SentToPrinterCount;
			}
			set
			{
                if ((this._SentToPrinterCount != value))
                {
                    this._SentToPrinterCount = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleDiscountAmount", DbType="Money NOT NULL")]
		public decimal SaleDiscountAmount
		{
			get
			{
				return this._SaleDiscountAmount;
			}
			set
			{
                if ((this._SaleDiscountAmount != value))
                {
                    this._SaleDiscountAmount = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleNetAmount", DbType="Money NOT NULL")]
		public decimal SaleNetAmount
		{
			get
			{
				return this._SaleNetAmount;
			}
			set
			{
                if ((this._SaleNetAmount != value))
                {
                    this._SaleNetAmount = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleVatAmount", DbType="Money NOT NULL")]
		public decimal SaleVatAmount
		{
			get
			{
				return this._SaleVatAmount;
			}
			set
			{
                if ((this._SaleVatAmount != value))
                {
                    this._SaleVatAmount = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleAmount", DbType="Money NOT NULL")]
		public decimal SaleAmount
		{
			get
			{
				return this._SaleAmount;
			}
			set
			{
                if ((this._SaleAmount != value))
                {
                    this._SaleAmount = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleCreatedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SaleCreatedBy
		{
			get
			{
				return this._SaleCreatedBy;
			}
			set
			{
                if ((this._SaleCreatedBy != value))
                {
                    this._SaleCreatedBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleCreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime SaleCreatedOn
		{
			get
			{
				return this._SaleCreatedOn;
			}
			set
			{
                if ((this._SaleCreatedOn != value))
                {
                    this._SaleCreatedOn = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleModifiededBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SaleModifiededBy
		{
			get
			{
				return this._SaleModifiededBy;
			}
			set
			{
                if ((this._SaleModifiededBy != value))
                {
                    this._SaleModifiededBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleModifiedOn", DbType="DateTime NOT NULL")]
		public System.DateTime SaleModifiedOn
		{
			get
			{
				return this._SaleModifiedOn;
			}
			set
			{
                if ((this._SaleModifiedOn != value))
                {
                    this._SaleModifiedOn = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdCatCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string ProdCatCode
		{
			get
			{
				return this._ProdCatCode;
			}
			set
			{
                if ((this._ProdCatCode != value))
                {
                    this._ProdCatCode = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(64)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
                if ((this._Description != value))
                {
                    this._Description = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdCatCreatedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProdCatCreatedBy
		{
			get
			{
				return this._ProdCatCreatedBy;
			}
			set
			{
                if ((this._ProdCatCreatedBy != value))
                {
                    this._ProdCatCreatedBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdCatCreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime ProdCatCreatedOn
		{
			get
			{
				return this._ProdCatCreatedOn;
			}
			set
			{
                if ((this._ProdCatCreatedOn != value))
                {
                    this._ProdCatCreatedOn = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdCatModifiedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProdCatModifiedBy
		{
			get
			{
				return this._ProdCatModifiedBy;
			}
			set
			{
                if ((this._ProdCatModifiedBy != value))
                {
                    this._ProdCatModifiedBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdCatModifiedOn", DbType="DateTime NOT NULL")]
		public System.DateTime ProdCatModifiedOn
		{
			get
			{
				return this._ProdCatModifiedOn;
			}
			set
			{
                if ((this._ProdCatModifiedOn != value))
                {
                    this._ProdCatModifiedOn = value;
                }
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SalePrice", DbType="Money")]
		public System.Nullable<decimal> SalePrice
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdPriceCreatedBy", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ProdPriceCreatedBy
		{
			get
			{
				return this._ProdPriceCreatedBy;
			}
			set
			{
                if ((this._ProdPriceCreatedBy != value))
                {
                    this._ProdPriceCreatedBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdPriceCreatedOn", DbType="DateTime")]
		public System.Nullable<System.DateTime> ProdPriceCreatedOn
		{
			get
			{
				return this._ProdPriceCreatedOn;
			}
			set
			{
                if ((this._ProdPriceCreatedOn != value))
                {
                    this._ProdPriceCreatedOn = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdPriceModifiedBy", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ProdPriceModifiedBy
		{
			get
			{
				return this._ProdPriceModifiedBy;
			}
			set
			{
                if ((this._ProdPriceModifiedBy != value))
                {
                    this._ProdPriceModifiedBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdPriceModifiedOn", DbType="DateTime")]
		public System.Nullable<System.DateTime> ProdPriceModifiedOn
		{
			get
			{
				return this._ProdPriceModifiedOn;
			}
			set
			{
                if ((this._ProdPriceModifiedOn != value))
                {
                    this._ProdPriceModifiedOn = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductBarcode_Id", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> ProductBarcode_Id
		{
			get
			{
				return this._ProductBarcode_Id;
			}
			set
			{
                if ((this._ProductBarcode_Id != value))
                {
                    this._ProductBarcode_Id = value;
                }
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VATPercent", DbType="Decimal(9,2) NOT NULL")]
		public decimal VATPercent
		{
			get
			{
				return this._VATPercent;
			}
			set
			{
                if ((this._VATPercent != value))
                {
                    this._VATPercent = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Quantity", DbType="Decimal(9,2) NOT NULL")]
		public decimal Quantity
		{
			get
			{
				return this._Quantity;
			}
			set
			{
                if ((this._Quantity != value))
                {
                    this._Quantity = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemSalePrice", DbType="Money NOT NULL")]
		public decimal SaleItemSalePrice
		{
			get
			{
				return this._SaleItemSalePrice;
			}
			set
			{
                if ((this._SaleItemSalePrice != value))
                {
                    this._SaleItemSalePrice = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemDiscountAmount", DbType="Money NOT NULL")]
		public decimal SaleItemDiscountAmount
		{
			get
			{
				return this._SaleItemDiscountAmount;
			}
			set
			{
                if ((this._SaleItemDiscountAmount != value))
                {
                    this._SaleItemDiscountAmount = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemNetAmount", DbType="Money NOT NULL")]
		public decimal SaleItemNetAmount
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemVATAmount", DbType="Money NOT NULL")]
		public decimal SaleItemVATAmount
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemAmount", DbType="Money NOT NULL")]
		public decimal SaleItemAmount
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemCreatedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SaleItemCreatedBy
		{
			get
			{
				return this._SaleItemCreatedBy;
			}
			set
			{
                if ((this._SaleItemCreatedBy != value))
                {
                    this._SaleItemCreatedBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemCreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime SaleItemCreatedOn
		{
			get
			{
				return this._SaleItemCreatedOn;
			}
			set
			{
                if ((this._SaleItemCreatedOn != value))
                {
                    this._SaleItemCreatedOn = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemModifiedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SaleItemModifiedBy
		{
			get
			{
				return this._SaleItemModifiedBy;
			}
			set
			{
                if ((this._SaleItemModifiedBy != value))
                {
                    this._SaleItemModifiedBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleItemModifiedOn", DbType="DateTime NOT NULL")]
		public System.DateTime SaleItemModifiedOn
		{
			get
			{
				return this._SaleItemModifiedOn;
			}
			set
			{
                if ((this._SaleItemModifiedOn != value))
                {
                    this._SaleItemModifiedOn = value;
                }
			}
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AFM", DbType="VarChar(9) NOT NULL", CanBeNull=false)]
		public string AFM
		{
			get
			{
				return this._AFM;
			}
			set
			{
                if ((this._AFM != value))
                {
                    this._AFM = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address1", DbType="VarChar(64)")]
		public string Address1
		{
			get
			{
				return this._Address1;
			}
			set
			{
                if ((this._Address1 != value))
                {
                    this._Address1 = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address2", DbType="VarChar(64)")]
		public string Address2
		{
			get
			{
				return this._Address2;
			}
			set
			{
                if ((this._Address2 != value))
                {
                    this._Address2 = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Telephone1", DbType="VarChar(64)")]
		public string Telephone1
		{
			get
			{
				return this._Telephone1;
			}
			set
			{
                if ((this._Telephone1 != value))
                {
                    this._Telephone1 = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Telephone2", DbType="VarChar(64)")]
		public string Telephone2
		{
			get
			{
				return this._Telephone2;
			}
			set
			{
                if ((this._Telephone2 != value))
                {
                    this._Telephone2 = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email1", DbType="VarChar(64)")]
		public string email1
		{
			get
			{
				return this._email1;
			}
			set
			{
                if ((this._email1 != value))
                {
                    this._email1 = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_email2", DbType="VarChar(64)")]
		public string email2
		{
			get
			{
				return this._email2;
			}
			set
			{
                if ((this._email2 != value))
                {
                    this._email2 = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreCreatedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid StoreCreatedBy
		{
			get
			{
				return this._StoreCreatedBy;
			}
			set
			{
                if ((this._StoreCreatedBy != value))
                {
                    this._StoreCreatedBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreCreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime StoreCreatedOn
		{
			get
			{
				return this._StoreCreatedOn;
			}
			set
			{
                if ((this._StoreCreatedOn != value))
                {
                    this._StoreCreatedOn = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreModifiedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid StoreModifiedBy
		{
			get
			{
				return this._StoreModifiedBy;
			}
			set
			{
                if ((this._StoreModifiedBy != value))
                {
                    this._StoreModifiedBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreModifiedOn", DbType="DateTime NOT NULL")]
		public System.DateTime StoreModifiedOn
		{
			get
			{
				return this._StoreModifiedOn;
			}
			set
			{
                if ((this._StoreModifiedOn != value))
                {
                    this._StoreModifiedOn = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdCode", DbType="VarChar(16)")]
		public string ProdCode
		{
			get
			{
				return this._ProdCode;
			}
			set
			{
                if ((this._ProdCode != value))
                {
                    this._ProdCode = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
		public string ProdDescription
		{
			get
			{
				return this._ProdDescription;
			}
			set
			{
                if ((this._ProdDescription != value))
                {
                    this._ProdDescription = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultPrice", DbType="Money NOT NULL")]
		public decimal DefaultPrice
		{
			get
			{
				return this._DefaultPrice;
			}
			set
			{
                if ((this._DefaultPrice != value))
                {
                    this._DefaultPrice = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Active", DbType="Bit NOT NULL")]
		public bool Active
		{
			get
			{
				return this._Active;
			}
			set
			{
                if ((this._Active != value))
                {
                    this._Active = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Notes", DbType="VarChar(64)")]
		public string Notes
		{
			get
			{
				return this._Notes;
			}
			set
			{
                if ((this._Notes != value))
                {
                    this._Notes = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsTopup", DbType="Bit NOT NULL")]
		public bool IsTopup
		{
			get
			{
				return this._IsTopup;
			}
			set
			{
                if ((this._IsTopup != value))
                {
                    this._IsTopup = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Topup_Id", DbType="Int NOT NULL")]
		public int Topup_Id
		{
			get
			{
				return this._Topup_Id;
			}
			set
			{
                if ((this._Topup_Id != value))
                {
                    this._Topup_Id = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdCreatedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProdCreatedBy
		{
			get
			{
				return this._ProdCreatedBy;
			}
			set
			{
                if ((this._ProdCreatedBy != value))
                {
                    this._ProdCreatedBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdCreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime ProdCreatedOn
		{
			get
			{
				return this._ProdCreatedOn;
			}
			set
			{
                if ((this._ProdCreatedOn != value))
                {
                    this._ProdCreatedOn = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdModifiedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid ProdModifiedBy
		{
			get
			{
				return this._ProdModifiedBy;
			}
			set
			{
                if ((this._ProdModifiedBy != value))
                {
                    this._ProdModifiedBy = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProdModifiedOn", DbType="DateTime NOT NULL")]
		public System.DateTime ProdModifiedOn
		{
			get
			{
				return this._ProdModifiedOn;
			}
			set
			{
                if ((this._ProdModifiedOn != value))
                {
                    this._ProdModifiedOn = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTypeDescription", DbType="VarChar(64)")]
		public string StoreTypeDescription
		{
			get
			{
				return this._StoreTypeDescription;
			}
			set
			{
                if ((this._StoreTypeDescription != value))
                {
                    this._StoreTypeDescription = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreGroupDescription", DbType="VarChar(64)")]
		public string StoreGroupDescription
		{
			get
			{
				return this._StoreGroupDescription;
			}
			set
			{
                if ((this._StoreGroupDescription != value))
                {
                    this._StoreGroupDescription = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid StoreId
		{
			get
			{
				return this._StoreId;
			}
			set
			{
                if ((this._StoreId != value))
                {
                    this._StoreId = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowId", DbType="UniqueIdentifier NOT NULL")]
		public System.Nullable<System.Guid> CashFlowId
		{
			get
			{
				return this._CashFlowId;
			}
			set
			{
                if ((this._CashFlowId != value))
                {
                    this._CashFlowId = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftId", DbType="UniqueIdentifier NOT NULL")]
		public System.Nullable<System.Guid> ShiftId
		{
			get
			{
				return this._ShiftId;
			}
			set
			{
                if ((this._ShiftId != value))
                {
                    this._ShiftId = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftOrdinal", DbType="Int NOT NULL")]
		public System.Nullable<int> ShiftOrdinal
		{
			get
			{
				return this._ShiftOrdinal;
			}
			set
			{
                if ((this._ShiftOrdinal != value))
                {
                    this._ShiftOrdinal = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserUsername", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
		public string UserUsername
		{
			get
			{
				return this._UserUsername;
			}
			set
			{
                if ((this._UserUsername != value))
                {
                    this._UserUsername = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFirstName", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string UserFirstName
		{
			get
			{
				return this._UserFirstName;
			}
			set
			{
                if ((this._UserFirstName != value))
                {
                    this._UserFirstName = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserLastName", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string UserLastName
		{
			get
			{
				return this._UserLastName;
			}
			set
			{
                if ((this._UserLastName != value))
                {
                    this._UserLastName = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserActive", DbType="Bit NOT NULL")]
		public bool UserActive
		{
			get
			{
				return this._UserActive;
			}
			set
			{
                if ((this._UserActive != value))
                {
                    this._UserActive = value;
                }
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PaymentTypeName", DbType="VarChar(32) NOT NULL", CanBeNull=false)]
		public string PaymentTypeName
		{
			get
			{
				return this._PaymentTypeName;
			}
			set
			{
                if ((this._PaymentTypeName != value))
                {
                    this._PaymentTypeName = value;
                }
			}
		}
		
		public decimal VATRatio
		{
			get
			{
				return (this._VATPercent / 100m);
			}
		}
	}
}
