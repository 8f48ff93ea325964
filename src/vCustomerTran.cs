/*
 * Carries one row of the dbo.vCustomerTrans view for LINQ to SQL. Each row joins a customer
 * transaction with its transaction type, store, store group, store type, terminal, customer and
 * user columns into one flat object. A DataContext query fills an instance by writing each private
 * field named in a ColumnAttribute's Storage directly, so the public setters run only when other
 * code assigns values. No member is marked IsPrimaryKey, so LINQ to SQL treats the type as
 * read-only: it neither tracks instances nor submits inserts, updates or deletes for them. The
 * class holds no shared state and needs no call order.
 */
using System;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Data;
using System.Data.Linq;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IxveliaRetail_Common;


namespace MiriLio
{
    /// <summary>
    /// The Name binds the type to the view in the dbo schema, and queries such as
    /// GetTable&lt;vCustomerTran&gt;() select from it. Renaming the view means changing this
    /// string, since nothing else ties the class to its source.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.vCustomerTrans")]
    public class vCustomerTran
    {

        /// <summary>
        /// Each Storage value in the attributes below names one of these private fields, and LINQ
        /// to SQL writes that field by name. Renaming a field without changing its Storage string
        /// breaks materialization, because the mapping can no longer find the member.
        /// </summary>
        private System.Guid _CustomerTransactionId;

        private System.Guid _CustomerTransactionTypeId;

        private System.Guid _StoreId;

        private System.Guid _TerminalId;

        /// <summary>
        /// SaleId and CashFlowId are the only nullable identifiers of the transaction itself. A row
        /// may carry either, both or neither, because nothing in this type relates the two.
        /// </summary>
        private System.Nullable<System.Guid> _SaleId;

        private System.Nullable<System.Guid> _CashFlowId;

        /// <summary>
        /// A new instance built in code holds DateTime.MinValue here until assigned, which lies
        /// below the SQL datetime range that starts in 1753.
        /// </summary>
        private System.DateTime _TranDate;

        /// <summary>
        /// TranSign is kept apart from Amount, and this type never combines them. Any signed total
        /// has to be computed by the caller from both values.
        /// </summary>
        private short _TranSign;

        /// <summary>
        /// The Money column type holds four fractional digits, so amounts read from the view never
        /// carry more than four decimal places.
        /// </summary>
        private decimal _Amount;

        /// <summary>
        /// The only nullable text column of the transaction part. A null in the view arrives here
        /// as a null reference, not as an empty string.
        /// </summary>
        private string _CustomerTransactionNotes;

        private System.Guid _CustomerTransactionCreatedBy;

        private System.DateTime _CustomerTransactionCreatedOn;

        private System.Guid _CustomerTransactionModifiedBy;

        private System.DateTime _CustomerTransactionModifiedOn;

        /// <summary>
        /// Byte matches the TinyInt column, so the value always lies in 0 to 255; any cast to a
        /// named type is left to callers.
        /// </summary>
        private byte _CustomerTransactionTypeEnum;

        private string _CustomerTransactionTypeCode;

        private string _CustomerTransactionTypeDescription;

        private System.Guid _CustomerTransactionTypeCreatedBy;

        private System.DateTime _CustomerTransactionTypeCreatedOn;

        private System.Guid _CustomerTransactionTypeModifiedBy;

        private System.DateTime _CustomerTransactionTypeModifiedOn;

        /// <summary>
        /// StoreGroupId, StoreTypeId and VatStateId are all NOT NULL, so every row names a group, a
        /// type and a VAT state for its store even when the related text columns are null.
        /// </summary>
        private System.Guid _StoreGroupId;

        private System.Guid _StoreTypeId;

        private System.Guid _VatStateId;

        private string _StoreCode;

        private string _StoreDescription;

        /// <summary>
        /// Mapped as VarChar(9) NOT NULL, the narrowest required text column in the view.
        /// </summary>
        private string _StoreAFM;

        private string _StoreAddress1;

        private string _StoreAddress2;

        private string _StoreTelephone1;

        private string _StoreTelephone2;

        private string _Storeemail1;

        private string _Storeemail2;

        /// <summary>
        /// Unlike StoreGroupId, this group identifier is nullable, so a row may name a store group
        /// that carries no value here.
        /// </summary>
        private System.Nullable<System.Guid> _StoreGroupProviderId;

        private string _StoreGroupCode;

        private string _StoreGroupDescription;

        private string _StoreTypeCode;

        private string _StoreTypeDescription;

        private string _TerminalSerialNumber;

        private string _TerminalType;

        private string _TerminalModel;

        /// <summary>
        /// Bit NOT NULL maps to a plain bool, so a row cannot report an unknown activation state.
        /// </summary>
        private bool _TerminalActive;

        private string _ActivationCode;

        private string _TerminalTopup_User;

        /// <summary>
        /// A Guid that is always present, because the column is NOT NULL. On instances built in
        /// code it stays Guid.Empty until assigned.
        /// </summary>
        private System.Guid _CustomerId;

        private string _CustomerCode;

        private string _CustomerFullName;

        private string _CustomerActivity;

        private string _CustomerAddress;

        private string _CustomerLocation;

        private string _UserUsername;

        /// <summary>
        /// LINQ to SQL needs a public parameterless constructor to create each instance before it
        /// writes the mapped fields. Removing this constructor, or adding required parameters,
        /// stops queries from materializing rows.
        /// </summary>
        public vCustomerTran()
        {
        }

        /// <summary>
        /// DbType describes the SQL column. LINQ to SQL uses it for schema creation and typing, not
        /// to check values assigned in memory, so out-of-range strings or dates are not rejected by
        /// this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid CustomerTransactionId
        {
            get
            {
                return this._CustomerTransactionId;
            }
            set
            {
                // Guid inequality compares all sixteen bytes, so assigning the identifier the
                // field already holds leaves it unchanged.
                if ((this._CustomerTransactionId != value))
                {
                    this._CustomerTransactionId = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionTypeId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid CustomerTransactionTypeId
        {
            get
            {
                return this._CustomerTransactionTypeId;
            }
            set
            {
                if ((this._CustomerTransactionTypeId != value))
                {
                    this._CustomerTransactionTypeId = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreId", DbType = "UniqueIdentifier NOT NULL")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TerminalId", DbType = "UniqueIdentifier NOT NULL")]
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

        /// <summary>
        /// The DbType has no NOT NULL, which matches the Nullable&lt;Guid&gt; property type. Making
        /// the property a plain Guid would break materialization of rows where the column is null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SaleId", DbType = "UniqueIdentifier")]
        public System.Nullable<System.Guid> SaleId
        {
            get
            {
                return this._SaleId;
            }
            set
            {
                // Nullable inequality is lifted. If both sides are null the comparison is false
                // and nothing is written; if one side is null and the other is not, it is true and
                // the new value is stored.
                if ((this._SaleId != value))
                {
                    this._SaleId = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CashFlowId", DbType = "UniqueIdentifier")]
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

        /// <summary>
        /// SQL datetime is stored with a precision of about 3.33 milliseconds. A value read back
        /// may therefore differ in its last milliseconds from one set in code.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TranDate", DbType = "DateTime NOT NULL")]
        public System.DateTime TranDate
        {
            get
            {
                return this._TranDate;
            }
            set
            {
                // DateTime inequality compares ticks only, not Kind. A Utc and a Local value with
                // equal ticks count as equal, so the setter keeps the old Kind.
                if ((this._TranDate != value))
                {
                    this._TranDate = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TranSign", DbType = "SmallInt NOT NULL")]
        public short TranSign
        {
            get
            {
                return this._TranSign;
            }
            set
            {
                // Short matches the SmallInt column, so the stored value lies in -32768 to 32767.
                if ((this._TranSign != value))
                {
                    this._TranSign = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Amount", DbType = "Money NOT NULL")]
        public decimal Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                // Decimal inequality compares numeric value, not scale. For example, if the field
                // holds 10.5m and 10.50m is assigned, 10.50m != 10.5m is false, so the field keeps
                // 10.5m and its ToString still gives "10.5".
                if ((this._Amount != value))
                {
                    this._Amount = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionNotes", DbType = "VarChar(64)")]
        public string CustomerTransactionNotes
        {
            get
            {
                return this._CustomerTransactionNotes;
            }
            set
            {
                // String inequality is an ordinal value comparison. An equal but separate string
                // instance is not assigned, while "ABC" replacing "abc" is assigned because the
                // case differs.
                if ((this._CustomerTransactionNotes != value))
                {
                    this._CustomerTransactionNotes = value;
                }
            }
        }

        /// <summary>
        /// The created-by and modified-by pairs hold Guids, not names. Mapping them to users
        /// requires a separate lookup, since only UserUsername is carried as text.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionCreatedBy", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid CustomerTransactionCreatedBy
        {
            get
            {
                return this._CustomerTransactionCreatedBy;
            }
            set
            {
                if ((this._CustomerTransactionCreatedBy != value))
                {
                    this._CustomerTransactionCreatedBy = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionCreatedOn", DbType = "DateTime NOT NULL")]
        public System.DateTime CustomerTransactionCreatedOn
        {
            get
            {
                return this._CustomerTransactionCreatedOn;
            }
            set
            {
                if ((this._CustomerTransactionCreatedOn != value))
                {
                    this._CustomerTransactionCreatedOn = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionModifiedBy", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid CustomerTransactionModifiedBy
        {
            get
            {
                return this._CustomerTransactionModifiedBy;
            }
            set
            {
                if ((this._CustomerTransactionModifiedBy != value))
                {
                    this._CustomerTransactionModifiedBy = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionModifiedOn", DbType = "DateTime NOT NULL")]
        public System.DateTime CustomerTransactionModifiedOn
        {
            get
            {
                return this._CustomerTransactionModifiedOn;
            }
            set
            {
                if ((this._CustomerTransactionModifiedOn != value))
                {
                    this._CustomerTransactionModifiedOn = value;
                }
            }
        }

        /// <summary>
        /// The type's enum, code and description come from the transaction-type side of the view.
        /// Rows with the same CustomerTransactionTypeId therefore repeat these values.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionTypeEnum", DbType = "TinyInt NOT NULL")]
        public byte CustomerTransactionTypeEnum
        {
            get
            {
                return this._CustomerTransactionTypeEnum;
            }
            set
            {
                if ((this._CustomerTransactionTypeEnum != value))
                {
                    this._CustomerTransactionTypeEnum = value;
                }
            }
        }

        /// <summary>
        /// CanBeNull = false marks the column as never yielding null from the view. A fresh
        /// instance built in code still holds null until the property is assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionTypeCode", DbType = "VarChar(32) NOT NULL", CanBeNull = false)]
        public string CustomerTransactionTypeCode
        {
            get
            {
                return this._CustomerTransactionTypeCode;
            }
            set
            {
                if ((this._CustomerTransactionTypeCode != value))
                {
                    this._CustomerTransactionTypeCode = value;
                }
            }
        }

        /// <summary>
        /// Description is required here, while the other text columns of the transaction itself are
        /// optional.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionTypeDescription", DbType = "VarChar(64) NOT NULL", CanBeNull = false)]
        public string CustomerTransactionTypeDescription
        {
            get
            {
                return this._CustomerTransactionTypeDescription;
            }
            set
            {
                if ((this._CustomerTransactionTypeDescription != value))
                {
                    this._CustomerTransactionTypeDescription = value;
                }
            }
        }

        /// <summary>
        /// The audit columns of the transaction type are distinct from those of the transaction
        /// above. Each row carries both sets, and they need not match.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionTypeCreatedBy", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid CustomerTransactionTypeCreatedBy
        {
            get
            {
                return this._CustomerTransactionTypeCreatedBy;
            }
            set
            {
                if ((this._CustomerTransactionTypeCreatedBy != value))
                {
                    this._CustomerTransactionTypeCreatedBy = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionTypeCreatedOn", DbType = "DateTime NOT NULL")]
        public System.DateTime CustomerTransactionTypeCreatedOn
        {
            get
            {
                return this._CustomerTransactionTypeCreatedOn;
            }
            set
            {
                if ((this._CustomerTransactionTypeCreatedOn != value))
                {
                    this._CustomerTransactionTypeCreatedOn = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionTypeModifiedBy", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid CustomerTransactionTypeModifiedBy
        {
            get
            {
                return this._CustomerTransactionTypeModifiedBy;
            }
            set
            {
                if ((this._CustomerTransactionTypeModifiedBy != value))
                {
                    this._CustomerTransactionTypeModifiedBy = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerTransactionTypeModifiedOn", DbType = "DateTime NOT NULL")]
        public System.DateTime CustomerTransactionTypeModifiedOn
        {
            get
            {
                return this._CustomerTransactionTypeModifiedOn;
            }
            set
            {
                if ((this._CustomerTransactionTypeModifiedOn != value))
                {
                    this._CustomerTransactionTypeModifiedOn = value;
                }
            }
        }

        /// <summary>
        /// The store group's identifier is NOT NULL, but StoreGroupCode and StoreGroupDescription
        /// below are nullable. Readers should null-check those two even when this Guid is set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreGroupId", DbType = "UniqueIdentifier NOT NULL")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreTypeId", DbType = "UniqueIdentifier NOT NULL")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_VatStateId", DbType = "UniqueIdentifier NOT NULL")]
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

        /// <summary>
        /// StoreCode, StoreDescription and StoreAFM are the required store text columns. The two
        /// address, telephone and email pairs after them may all be null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreCode", DbType = "VarChar(16) NOT NULL", CanBeNull = false)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreDescription", DbType = "VarChar(64) NOT NULL", CanBeNull = false)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreAFM", DbType = "VarChar(9) NOT NULL", CanBeNull = false)]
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

        /// <summary>
        /// Address, telephone and email come in numbered pairs of VarChar(64) columns. Each member
        /// of a pair is nullable on its own, so the second may be set while the first is null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreAddress1", DbType = "VarChar(64)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreAddress2", DbType = "VarChar(64)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreTelephone1", DbType = "VarChar(64)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreTelephone2", DbType = "VarChar(64)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Storeemail1", DbType = "VarChar(64)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Storeemail2", DbType = "VarChar(64)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreGroupProviderId", DbType = "UniqueIdentifier")]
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

        /// <summary>
        /// Nullable VarChar(16), so a row can have a group identifier without a group code.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreGroupCode", DbType = "VarChar(16)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreGroupDescription", DbType = "VarChar(64)")]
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

        /// <summary>
        /// The store type's code is required while its description below is nullable, the reverse
        /// of how the group's columns are mapped.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreTypeCode", DbType = "VarChar(16) NOT NULL", CanBeNull = false)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_StoreTypeDescription", DbType = "VarChar(64)")]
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

        /// <summary>
        /// The serial number is nullable, while TerminalType and TerminalModel are required. A
        /// terminal row can therefore identify its kind without a serial.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TerminalSerialNumber", DbType = "VarChar(64)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TerminalType", DbType = "VarChar(64) NOT NULL", CanBeNull = false)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TerminalModel", DbType = "VarChar(64) NOT NULL", CanBeNull = false)]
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

        /// <summary>
        /// Backed by the Bit column, and false on instances built in code until set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TerminalActive", DbType = "Bit NOT NULL")]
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

        /// <summary>
        /// Nullable VarChar(64). No check here ties its presence to TerminalActive.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ActivationCode", DbType = "VarChar(64)")]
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

        /// <summary>
        /// Nullable VarChar(16), narrower than the other terminal text columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TerminalTopup_User", DbType = "VarChar(16)")]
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

        /// <summary>
        /// Each transaction row names exactly one customer, because the identifier is NOT NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerId", DbType = "UniqueIdentifier NOT NULL")]
        public System.Guid CustomerId
        {
            get
            {
                return this._CustomerId;
            }
            set
            {
                if ((this._CustomerId != value))
                {
                    this._CustomerId = value;
                }
            }
        }

        /// <summary>
        /// The customer code is nullable while CustomerFullName is required, so callers that key on
        /// the code must handle null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerCode", DbType = "VarChar(16)")]
        public string CustomerCode
        {
            get
            {
                return this._CustomerCode;
            }
            set
            {
                if ((this._CustomerCode != value))
                {
                    this._CustomerCode = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerFullName", DbType = "VarChar(64) NOT NULL", CanBeNull = false)]
        public string CustomerFullName
        {
            get
            {
                return this._CustomerFullName;
            }
            set
            {
                if ((this._CustomerFullName != value))
                {
                    this._CustomerFullName = value;
                }
            }
        }

        /// <summary>
        /// Activity, address and location are each optional VarChar(64) text.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerActivity", DbType = "VarChar(64)")]
        public string CustomerActivity
        {
            get
            {
                return this._CustomerActivity;
            }
            set
            {
                if ((this._CustomerActivity != value))
                {
                    this._CustomerActivity = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerAddress", DbType = "VarChar(64)")]
        public string CustomerAddress
        {
            get
            {
                return this._CustomerAddress;
            }
            set
            {
                if ((this._CustomerAddress != value))
                {
                    this._CustomerAddress = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CustomerLocation", DbType = "VarChar(64)")]
        public string CustomerLocation
        {
            get
            {
                return this._CustomerLocation;
            }
            set
            {
                if ((this._CustomerLocation != value))
                {
                    this._CustomerLocation = value;
                }
            }
        }

        /// <summary>
        /// The username is a required VarChar(30) column, and it is the only user field this view
        /// exposes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_UserUsername", DbType = "VarChar(30) NOT NULL", CanBeNull = false)]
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
