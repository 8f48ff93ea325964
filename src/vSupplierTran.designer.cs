namespace MiriLio
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vSupplierTrans")]
	public partial class vSupplierTran
	{
		
		private System.Guid _SupplierTransactionId;
		
		private System.Guid _SupplierTransactionTypeId;
		
		private System.Guid _StoreId;
		
		private System.Guid _TerminalId;
		
		private System.Nullable<System.Guid> _PurchaseId;
		
		private System.Nullable<System.Guid> _CashFlowId;
		
		private System.DateTime _TranDate;
		
		private short _TranSign;
		
		private decimal _Amount;
		
		private string _DocumentNumber;
		
		private string _SupplierTransactionNotes;
		
		private System.Guid _SupplierTransactionCreatedBy;
		
		private System.DateTime _SupplierTransactionCreatedOn;
		
		private System.Guid _SupplierTransactionModifiedBy;
		
		private System.DateTime _SupplierTransactionModifiedOn;
		
		private byte _SupplierTransactionTypeEnum;
		
		private string _SupplierTransactionTypeCode;
		
		private string _SupplierTransactionTypeDescription;
		
		private System.Guid _SupplierTransactionTypeCreatedBy;
		
		private System.DateTime _SupplierTransactionTypeCreatedOn;
		
		private System.Guid _SupplierTransactionTypeModifiedBy;
		
		private System.DateTime _SupplierTransactionTypeModifiedOn;
		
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
		
		private bool _TerminalActive;
		
		private string _ActivationCode;
		
		private string _TerminalTopup_User;
		
		private System.Guid _SupplierId;
		
		private string _SupplierCode;
		
		private string _SupplierDescription;
		
		private string _SupplierActivity;
		
		private string _SupplierAFM;
		
		private string _SupplierAddress;
		
		private string _SupplierLocation;
		
		private string _UserUsername;
		
		public vSupplierTran()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SupplierTransactionId
		{
			get
			{
				return this._SupplierTransactionId;
			}
			set
			{
				if ((this._SupplierTransactionId != value))
				{
					this._SupplierTransactionId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SupplierTransactionTypeId
		{
			get
			{
				return this._SupplierTransactionTypeId;
			}
			set
			{
				if ((this._SupplierTransactionTypeId != value))
				{
					this._SupplierTransactionTypeId = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid TerminalId
		{
			get
			{
				return this._TerminalId;
			}
			set
			{
				if ((this._TerminalId != value))
				{
					this._TerminalId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PurchaseId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> PurchaseId
		{
			get
			{
				return this._PurchaseId;
			}
			set
			{
				if ((this._PurchaseId != value))
				{
					this._PurchaseId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowId", DbType="UniqueIdentifier")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TranDate", DbType="DateTime NOT NULL")]
		public System.DateTime TranDate
		{
			get
			{
				return this._TranDate;
			}
			set
			{
				if ((this._TranDate != value))
				{
					this._TranDate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TranSign", DbType="SmallInt NOT NULL")]
		public short TranSign
		{
			get
			{
				return this._TranSign;
			}
			set
			{
				if ((this._TranSign != value))
				{
					this._TranSign = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Amount", DbType="Money NOT NULL")]
		public decimal Amount
		{
			get
			{
				return this._Amount;
			}
			set
			{
				if ((this._Amount != value))
				{
					this._Amount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DocumentNumber", DbType="VarChar(64)")]
		public string DocumentNumber
		{
			get
			{
				return this._DocumentNumber;
			}
			set
			{
				if ((this._DocumentNumber != value))
				{
					this._DocumentNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionNotes", DbType="VarChar(64)")]
		public string SupplierTransactionNotes
		{
			get
			{
				return this._SupplierTransactionNotes;
			}
			set
			{
				if ((this._SupplierTransactionNotes != value))
				{
					this._SupplierTransactionNotes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionCreatedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SupplierTransactionCreatedBy
		{
			get
			{
				return this._SupplierTransactionCreatedBy;
			}
			set
			{
				if ((this._SupplierTransactionCreatedBy != value))
				{
					this._SupplierTransactionCreatedBy = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionCreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime SupplierTransactionCreatedOn
		{
			get
			{
				return this._SupplierTransactionCreatedOn;
			}
			set
			{
				if ((this._SupplierTransactionCreatedOn != value))
				{
					this._SupplierTransactionCreatedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionModifiedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SupplierTransactionModifiedBy
		{
			get
			{
				return this._SupplierTransactionModifiedBy;
			}
			set
			{
				if ((this._SupplierTransactionModifiedBy != value))
				{
					this._SupplierTransactionModifiedBy = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionModifiedOn", DbType="DateTime NOT NULL")]
		public System.DateTime SupplierTransactionModifiedOn
		{
			get
			{
				return this._SupplierTransactionModifiedOn;
			}
			set
			{
				if ((this._SupplierTransactionModifiedOn != value))
				{
					this._SupplierTransactionModifiedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionTypeEnum", DbType="TinyInt NOT NULL")]
		public byte SupplierTransactionTypeEnum
		{
			get
			{
				return this._SupplierTransactionTypeEnum;
			}
			set
			{
				if ((this._SupplierTransactionTypeEnum != value))
				{
					this._SupplierTransactionTypeEnum = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionTypeCode", DbType="VarChar(32) NOT NULL", CanBeNull=false)]
		public string SupplierTransactionTypeCode
		{
			get
			{
				return this._SupplierTransactionTypeCode;
			}
			set
			{
				if ((this._SupplierTransactionTypeCode != value))
				{
					this._SupplierTransactionTypeCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionTypeDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
		public string SupplierTransactionTypeDescription
		{
			get
			{
				return this._SupplierTransactionTypeDescription;
			}
			set
			{
				if ((this._SupplierTransactionTypeDescription != value))
				{
					this._SupplierTransactionTypeDescription = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionTypeCreatedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SupplierTransactionTypeCreatedBy
		{
			get
			{
				return this._SupplierTransactionTypeCreatedBy;
			}
			set
			{
				if ((this._SupplierTransactionTypeCreatedBy != value))
				{
					this._SupplierTransactionTypeCreatedBy = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionTypeCreatedOn", DbType="DateTime NOT NULL")]
		public System.DateTime SupplierTransactionTypeCreatedOn
		{
			get
			{
				return this._SupplierTransactionTypeCreatedOn;
			}
			set
			{
				if ((this._SupplierTransactionTypeCreatedOn != value))
				{
					this._SupplierTransactionTypeCreatedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionTypeModifiedBy", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SupplierTransactionTypeModifiedBy
		{
			get
			{
				return this._SupplierTransactionTypeModifiedBy;
			}
			set
			{
				if ((this._SupplierTransactionTypeModifiedBy != value))
				{
					this._SupplierTransactionTypeModifiedBy = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierTransactionTypeModifiedOn", DbType="DateTime NOT NULL")]
		public System.DateTime SupplierTransactionTypeModifiedOn
		{
			get
			{
				return this._SupplierTransactionTypeModifiedOn;
			}
			set
			{
				if ((this._SupplierTransactionTypeModifiedOn != value))
				{
					this._SupplierTransactionTypeModifiedOn = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreGroupId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid StoreGroupId
		{
			get
			{
				return this._StoreGroupId;
			}
			set
			{
				if ((this._StoreGroupId != value))
				{
					this._StoreGroupId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTypeId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid StoreTypeId
		{
			get
			{
				return this._StoreTypeId;
			}
			set
			{
				if ((this._StoreTypeId != value))
				{
					this._StoreTypeId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VatStateId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid VatStateId
		{
			get
			{
				return this._VatStateId;
			}
			set
			{
				if ((this._VatStateId != value))
				{
					this._VatStateId = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreAFM", DbType="VarChar(9) NOT NULL", CanBeNull=false)]
		public string StoreAFM
		{
			get
			{
				return this._StoreAFM;
			}
			set
			{
				if ((this._StoreAFM != value))
				{
					this._StoreAFM = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreAddress1", DbType="VarChar(64)")]
		public string StoreAddress1
		{
			get
			{
				return this._StoreAddress1;
			}
			set
			{
				if ((this._StoreAddress1 != value))
				{
					this._StoreAddress1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreAddress2", DbType="VarChar(64)")]
		public string StoreAddress2
		{
			get
			{
				return this._StoreAddress2;
			}
			set
			{
				if ((this._StoreAddress2 != value))
				{
					this._StoreAddress2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTelephone1", DbType="VarChar(64)")]
		public string StoreTelephone1
		{
			get
			{
				return this._StoreTelephone1;
			}
			set
			{
				if ((this._StoreTelephone1 != value))
				{
					this._StoreTelephone1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTelephone2", DbType="VarChar(64)")]
		public string StoreTelephone2
		{
			get
			{
				return this._StoreTelephone2;
			}
			set
			{
				if ((this._StoreTelephone2 != value))
				{
					this._StoreTelephone2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Storeemail1", DbType="VarChar(64)")]
		public string Storeemail1
		{
			get
			{
				return this._Storeemail1;
			}
			set
			{
				if ((this._Storeemail1 != value))
				{
					this._Storeemail1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Storeemail2", DbType="VarChar(64)")]
		public string Storeemail2
		{
			get
			{
				return this._Storeemail2;
			}
			set
			{
				if ((this._Storeemail2 != value))
				{
					this._Storeemail2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreGroupProviderId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> StoreGroupProviderId
		{
			get
			{
				return this._StoreGroupProviderId;
			}
			set
			{
				if ((this._StoreGroupProviderId != value))
				{
					this._StoreGroupProviderId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreGroupCode", DbType="VarChar(16)")]
		public string StoreGroupCode
		{
			get
			{
				return this._StoreGroupCode;
			}
			set
			{
				if ((this._StoreGroupCode != value))
				{
					this._StoreGroupCode = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTypeCode", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string StoreTypeCode
		{
			get
			{
				return this._StoreTypeCode;
			}
			set
			{
				if ((this._StoreTypeCode != value))
				{
					this._StoreTypeCode = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalSerialNumber", DbType="VarChar(64)")]
		public string TerminalSerialNumber
		{
			get
			{
				return this._TerminalSerialNumber;
			}
			set
			{
				if ((this._TerminalSerialNumber != value))
				{
					this._TerminalSerialNumber = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalType", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
		public string TerminalType
		{
			get
			{
				return this._TerminalType;
			}
			set
			{
				if ((this._TerminalType != value))
				{
					this._TerminalType = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalModel", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
		public string TerminalModel
		{
			get
			{
				return this._TerminalModel;
			}
			set
			{
				if ((this._TerminalModel != value))
				{
					this._TerminalModel = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalActive", DbType="Bit NOT NULL")]
		public bool TerminalActive
		{
			get
			{
				return this._TerminalActive;
			}
			set
			{
				if ((this._TerminalActive != value))
				{
					this._TerminalActive = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivationCode", DbType="VarChar(64)")]
		public string ActivationCode
		{
			get
			{
				return this._ActivationCode;
			}
			set
			{
				if ((this._ActivationCode != value))
				{
					this._ActivationCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TerminalTopup_User", DbType="VarChar(16)")]
		public string TerminalTopup_User
		{
			get
			{
				return this._TerminalTopup_User;
			}
			set
			{
				if ((this._TerminalTopup_User != value))
				{
					this._TerminalTopup_User = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierId", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid SupplierId
		{
			get
			{
				return this._SupplierId;
			}
			set
			{
				if ((this._SupplierId != value))
				{
					this._SupplierId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierCode", DbType="VarChar(16)")]
		public string SupplierCode
		{
			get
			{
				return this._SupplierCode;
			}
			set
			{
				if ((this._SupplierCode != value))
				{
					this._SupplierCode = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
		public string SupplierDescription
		{
			get
			{
				return this._SupplierDescription;
			}
			set
			{
				if ((this._SupplierDescription != value))
				{
					this._SupplierDescription = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierActivity", DbType="VarChar(64)")]
		public string SupplierActivity
		{
			get
			{
				return this._SupplierActivity;
			}
			set
			{
				if ((this._SupplierActivity != value))
				{
					this._SupplierActivity = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierAFM", DbType="VarChar(9) NOT NULL", CanBeNull=false)]
		public string SupplierAFM
		{
			get
			{
				return this._SupplierAFM;
			}
			set
			{
				if ((this._SupplierAFM != value))
				{
					this._SupplierAFM = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierAddress", DbType="VarChar(64)")]
		public string SupplierAddress
		{
			get
			{
				return this._SupplierAddress;
			}
			set
			{
				if ((this._SupplierAddress != value))
				{
					this._SupplierAddress = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SupplierLocation", DbType="VarChar(64)")]
		public string SupplierLocation
		{
			get
			{
				return this._SupplierLocation;
			}
			set
			{
				if ((this._SupplierLocation != value))
				{
					this._SupplierLocation = value;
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
	}
}
#pragma warning restore 1591
