/*
 * Maps each row of the database view dbo.vCashFlow onto one flat object through LINQ to SQL
 * attribute mapping, so a DataContext query can return a cash-flow entry together with its reason,
 * shift, store, store group and type descriptions and a username in a single read. Each column has
 * a private backing field, named in the Storage setting of its Column attribute, and a public
 * property over it. No member is marked as primary key, so a DataContext can read these rows but
 * cannot submit inserts, updates or deletes for them. No property reads or updates another.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using IxveliaRetail_Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace MiriLio
{
    /// <summary>
    /// Binds the class to the view by name; renaming the view in the database means changing this
    /// string, since the class name itself plays no part in the mapping.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vCashFlow")]
    public class vCashFlow
    {
        /// <summary>
        /// Backing fields are filled by LINQ to SQL directly through the Storage names in the
        /// Column attributes, so a renamed field must be renamed in its attribute too, or
        /// materialization fails for that column.
        /// </summary>
        private System.Guid _CashFlowId;

        private System.Guid _CashFlowReasonId;

        private System.Guid _CashFlowStoreId;

        private System.Guid _CashFlowTerminalId;

        private System.Guid _CashFlowShiftId;

        /// <summary>
        /// The only nullable id among the cash-flow columns: null means the database row has no
        /// sale reference, and HasValue is the test to use before reading Value.
        /// </summary>
        private System.Nullable<System.Guid> _CashFlowSaleId;

        /// <summary>
        /// An unset DateTime field holds DateTime.MinValue (year 1), which lies below the SQL
        /// datetime lower bound of 1753, so an object built in code rather than loaded from the
        /// view carries a date the column type cannot store.
        /// </summary>
        private System.DateTime _CashFlowTranDate;

        /// <summary>
        /// The transaction sign is kept apart from the amount; the class never multiplies them, so
        /// a row read with sign -1 and amount 50.00 still returns 50.00 from CashFlowAmount and the
        /// caller must apply the sign.
        /// </summary>
        private short _CashFlowTranSign;

        /// <summary>
        /// Mapped to SQL money, which keeps four decimal places and tops out near 922 trillion,
        /// while a C# decimal holds far more digits; values read from the view always fit, but a
        /// larger value set in code would not.
        /// </summary>
        private decimal _CashFlowAmount;

        /// <summary>
        /// Nullable in the view, so this field can be null after a load as well as before one;
        /// callers formatting notes should handle both cases.
        /// </summary>
        private string _CashFlowNotes;

        private System.Guid _CashFlowCreatedBy;

        private System.DateTime _CashFlowCreatedOn;

        private System.Guid _CashFlowModifiedBy;

        private System.DateTime _CashFlowModifiedOn;

        /// <summary>
        /// Read from a tinyint column, so its range is 0 to 255; the class keeps the raw byte and
        /// converts it to no enum type.
        /// </summary>
        private byte _CashFlowReasonEnum;

        private string _CashFlowReasonCode;

        private string _CashFlowReasonDescription;

        /// <summary>
        /// The reason's own sign, separate from CashFlowTranSign; both come from the row as stored
        /// and the class does not compare or reconcile them.
        /// </summary>
        private short _CashFlowReasonTranSign;

        private System.Guid _CashFlowReasonCreatedBy;

        private System.DateTime _CashFlowReasonCreatedOn;

        private System.Guid _CashFlowReasonModifiedBy;

        private System.DateTime _CashFlowReasonModifiedOn;

        /// <summary>
        /// The Shift fields repeat the joined shift row; ShiftId is a separate field from
        /// _CashFlowShiftId, and setting one leaves the other unchanged.
        /// </summary>
        private System.Guid _ShiftId;

        private System.Guid _ShiftStoreId;

        private System.Guid _ShiftTerminalId;

        private int _ShiftOrdinal;

        private System.DateTime _ShiftStartDate;

        /// <summary>
        /// Nullable because the view allows no end date for a shift; a null here is the only signal
        /// the class gives, and it is not linked to _ShiftActive in any way.
        /// </summary>
        private System.Nullable<System.DateTime> _ShiftEndDate;

        /// <summary>
        /// Loaded from a bit column; nothing in this class derives it from the end date or the
        /// amounts, so it reflects only what the database stored.
        /// </summary>
        private bool _ShiftActive;

        /// <summary>
        /// Unlike the three shift totals below, the opening amount is declared NOT NULL, so it
        /// reads as 0 rather than null when the database holds zero.
        /// </summary>
        private decimal _ShiftOpeningAmount;

        /// <summary>
        /// The revenue, payment and closing totals are all nullable; a null means the view returned
        /// no value, which is distinct from 0.00, and summing them needs GetValueOrDefault or a
        /// null check.
        /// </summary>
        private System.Nullable<decimal> _ShiftRevenuesAmount;

        private System.Nullable<decimal> _ShiftPaymentsAmount;

        private System.Nullable<decimal> _ShiftClosingAmount;

        private System.Guid _ShiftCreatedBy;

        private System.DateTime _ShiftCreatedOn;

        private System.Guid _ShiftModifiedBy;

        private System.DateTime _ShiftModifiedOn;

        /// <summary>
        /// The Store fields repeat the joined store row; StoreId is independent of _CashFlowStoreId
        /// and of _ShiftStoreId, so the three can disagree if set by hand in code.
        /// </summary>
        private System.Guid _StoreId;

        private System.Guid _StoreGroupId;

        private System.Guid _StoreTypeId;

        private System.Guid _StoreVatStateId;

        private string _StoreCode;

        private string _StoreDescription;

        /// <summary>
        /// Mapped to VarChar(9) NOT NULL; the name is kept exactly as the column is named.
        /// </summary>
        private string _StoreAFM;

        /// <summary>
        /// The address, telephone and email columns are all VarChar(10) and nullable; the field
        /// accepts a longer string in code, because the length lives only in the mapping metadata.
        /// </summary>
        private string _StoreAddress1;

        private string _StoreAddress2;

        private string _StoreTelephone1;

        private string _StoreTelephone2;

        /// <summary>
        /// Named with a lower-case "email" to match the column; the Storage string in its attribute
        /// must keep this exact spelling.
        /// </summary>
        private string _Storeemail1;

        private string _Storeemail2;

        private System.Guid _StoreCreatedBy;

        private System.DateTime _StoreCreatedOn;

        private System.Guid _StoreModifiedBy;

        private System.DateTime _StoreModifiedOn;

        private string _StoreGroupDescription;

        private string _StoreTypeDescription;

        /// <summary>
        /// The only value taken from a user record; it is declared NOT NULL with a 30-character
        /// limit in the mapping.
        /// </summary>
        private string _UserUsername;
        
        /// <summary>
        /// Sets no fields, so every Guid starts as Guid.Empty, every number as 0, every DateTime as
        /// DateTime.MinValue and every string and nullable value as null until LINQ to SQL or a
        /// caller assigns them.
        /// </summary>
        public vCashFlow()
        {
        }

        /// <summary>
        /// Each Column attribute names the backing field in Storage and the SQL type in DbType;
        /// LINQ to SQL uses DbType when it builds SQL from a query, so a mismatch with the view
        /// changes the generated SQL, not just documentation.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid CashFlowId
        {
            get
            {
                return this._CashFlowId;
            }
            set
            {
                // Each setter writes only when the new value differs and raises no change
                // notification, since the class implements no notify interface; assigning an equal
                // value is therefore a no-op with no observable effect.
                if ((this._CashFlowId != value))
                {
                    this._CashFlowId = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowReasonId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid CashFlowReasonId
        {
            get
            {
                return this._CashFlowReasonId;
            }
            set
            {
                if ((this._CashFlowReasonId != value))
                {
                    this._CashFlowReasonId = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowStoreId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid CashFlowStoreId
        {
            get
            {
                return this._CashFlowStoreId;
            }
            set
            {
                if ((this._CashFlowStoreId != value))
                {
                    this._CashFlowStoreId = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowTerminalId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid CashFlowTerminalId
        {
            get
            {
                return this._CashFlowTerminalId;
            }
            set
            {
                if ((this._CashFlowTerminalId != value))
                {
                    this._CashFlowTerminalId = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowShiftId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid CashFlowShiftId
        {
            get
            {
                return this._CashFlowShiftId;
            }
            set
            {
                if ((this._CashFlowShiftId != value))
                {
                    this._CashFlowShiftId = value;
                }
            }
        }

        /// <summary>
        /// Exposes the nullable sale id as Nullable&lt;Guid&gt;, so a filter such as
        /// x.CashFlowSaleId == null in a query is translated to an IS NULL test by LINQ to SQL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowSaleId", DbType="UniqueIdentifier")]
        public System.Nullable<System.Guid> CashFlowSaleId
        {
            get
            {
                return this._CashFlowSaleId;
            }
            set
            {
                // Comparison here is lifted over nulls: null against null counts as equal and
                // skips the write, while null against any Guid counts as different and assigns.
                if ((this._CashFlowSaleId != value))
                {
                    this._CashFlowSaleId = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowTranDate", DbType="DateTime NOT NULL")]
        public System.DateTime CashFlowTranDate
        {
            get
            {
                return this._CashFlowTranDate;
            }
            set
            {
                if ((this._CashFlowTranDate != value))
                {
                    this._CashFlowTranDate = value;
                }
            }
        }

        /// <summary>
        /// Stored as SmallInt, so the range is -32768 to 32767; the setter accepts any short and
        /// does not restrict the value to -1 or 1.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowTranSign", DbType="SmallInt NOT NULL")]
        public short CashFlowTranSign
        {
            get
            {
                return this._CashFlowTranSign;
            }
            set
            {
                if ((this._CashFlowTranSign != value))
                {
                    this._CashFlowTranSign = value;
                }
            }
        }

        /// <summary>
        /// Returns the stored amount without applying CashFlowTranSign, so totals built from this
        /// property alone ignore direction.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowAmount", DbType="Money NOT NULL")]
        public decimal CashFlowAmount
        {
            get
            {
                return this._CashFlowAmount;
            }
            set
            {
                if ((this._CashFlowAmount != value))
                {
                    this._CashFlowAmount = value;
                }
            }
        }

        /// <summary>
        /// The setter's string comparison is by value, so assigning an equal but separate string
        /// instance is skipped like any other unchanged value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowNotes", DbType="VarChar(64)")]
        public string CashFlowNotes
        {
            get
            {
                return this._CashFlowNotes;
            }
            set
            {
                if ((this._CashFlowNotes != value))
                {
                    this._CashFlowNotes = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowCreatedBy", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid CashFlowCreatedBy
        {
            get
            {
                return this._CashFlowCreatedBy;
            }
            set
            {
                if ((this._CashFlowCreatedBy != value))
                {
                    this._CashFlowCreatedBy = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowCreatedOn", DbType="DateTime NOT NULL")]
        public System.DateTime CashFlowCreatedOn
        {
            get
            {
                return this._CashFlowCreatedOn;
            }
            set
            {
                if ((this._CashFlowCreatedOn != value))
                {
                    this._CashFlowCreatedOn = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowModifiedBy", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid CashFlowModifiedBy
        {
            get
            {
                return this._CashFlowModifiedBy;
            }
            set
            {
                if ((this._CashFlowModifiedBy != value))
                {
                    this._CashFlowModifiedBy = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowModifiedOn", DbType="DateTime NOT NULL")]
        public System.DateTime CashFlowModifiedOn
        {
            get
            {
                return this._CashFlowModifiedOn;
            }
            set
            {
                if ((this._CashFlowModifiedOn != value))
                {
                    this._CashFlowModifiedOn = value;
                }
            }
        }

        /// <summary>
        /// Exposed as a plain byte; casting it to an enum type is left to callers, and values
        /// outside that enum's members would pass through unchecked.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowReasonEnum", DbType="TinyInt NOT NULL")]
        public byte CashFlowReasonEnum
        {
            get
            {
                return this._CashFlowReasonEnum;
            }
            set
            {
                if ((this._CashFlowReasonEnum != value))
                {
                    this._CashFlowReasonEnum = value;
                }
            }
        }

        /// <summary>
        /// CanBeNull=false marks the column as non-null to LINQ to SQL, but the field itself still
        /// starts null on a fresh object because the constructor assigns nothing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowReasonCode", DbType="VarChar(32) NOT NULL", CanBeNull=false)]
        public string CashFlowReasonCode
        {
            get
            {
                return this._CashFlowReasonCode;
            }
            set
            {
                if ((this._CashFlowReasonCode != value))
                {
                    this._CashFlowReasonCode = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowReasonDescription", DbType="VarChar(64) NOT NULL", CanBeNull=false)]
        public string CashFlowReasonDescription
        {
            get
            {
                return this._CashFlowReasonDescription;
            }
            set
            {
                if ((this._CashFlowReasonDescription != value))
                {
                    this._CashFlowReasonDescription = value;
                }
            }
        }

        /// <summary>
        /// Copied from the reason row; for a single cash-flow row, this value and CashFlowTranSign
        /// are read independently, and neither property consults the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowReasonTranSign", DbType="SmallInt NOT NULL")]
        public short CashFlowReasonTranSign
        {
            get
            {
                return this._CashFlowReasonTranSign;
            }
            set
            {
                if ((this._CashFlowReasonTranSign != value))
                {
                    this._CashFlowReasonTranSign = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowReasonCreatedBy", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid CashFlowReasonCreatedBy
        {
            get
            {
                return this._CashFlowReasonCreatedBy;
            }
            set
            {
                if ((this._CashFlowReasonCreatedBy != value))
                {
                    this._CashFlowReasonCreatedBy = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowReasonCreatedOn", DbType="DateTime NOT NULL")]
        public System.DateTime CashFlowReasonCreatedOn
        {
            get
            {
                return this._CashFlowReasonCreatedOn;
            }
            set
            {
                if ((this._CashFlowReasonCreatedOn != value))
                {
                    this._CashFlowReasonCreatedOn = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowReasonModifiedBy", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid CashFlowReasonModifiedBy
        {
            get
            {
                return this._CashFlowReasonModifiedBy;
            }
            set
            {
                if ((this._CashFlowReasonModifiedBy != value))
                {
                    this._CashFlowReasonModifiedBy = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CashFlowReasonModifiedOn", DbType="DateTime NOT NULL")]
        public System.DateTime CashFlowReasonModifiedOn
        {
            get
            {
                return this._CashFlowReasonModifiedOn;
            }
            set
            {
                if ((this._CashFlowReasonModifiedOn != value))
                {
                    this._CashFlowReasonModifiedOn = value;
                }
            }
        }

        /// <summary>
        /// ShiftId and CashFlowShiftId come from two sides of the join; for rows read from the view
        /// they are expected to match, but this class never checks that.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid ShiftId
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftStoreId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid ShiftStoreId
        {
            get
            {
                return this._ShiftStoreId;
            }
            set
            {
                if ((this._ShiftStoreId != value))
                {
                    this._ShiftStoreId = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftTerminalId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid ShiftTerminalId
        {
            get
            {
                return this._ShiftTerminalId;
            }
            set
            {
                if ((this._ShiftTerminalId != value))
                {
                    this._ShiftTerminalId = value;
                }
            }
        }

        /// <summary>
        /// Stored as a plain int with no bounds check; any ordering or uniqueness of ordinals is up
        /// to the database, not this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftOrdinal", DbType="Int NOT NULL")]
        public int ShiftOrdinal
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftStartDate", DbType="DateTime NOT NULL")]
        public System.DateTime ShiftStartDate
        {
            get
            {
                return this._ShiftStartDate;
            }
            set
            {
                if ((this._ShiftStartDate != value))
                {
                    this._ShiftStartDate = value;
                }
            }
        }

        /// <summary>
        /// Declared without NOT NULL, so LINQ to SQL reads a SQL NULL here as a null
        /// Nullable&lt;DateTime&gt; rather than throwing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftEndDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> ShiftEndDate
        {
            get
            {
                return this._ShiftEndDate;
            }
            set
            {
                // With a nullable DateTime, assigning null to a field that already holds a date
                // counts as a change and clears it, while null over null is skipped.
                if ((this._ShiftEndDate != value))
                {
                    this._ShiftEndDate = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftActive", DbType="Bit NOT NULL")]
        public bool ShiftActive
        {
            get
            {
                return this._ShiftActive;
            }
            set
            {
                if ((this._ShiftActive != value))
                {
                    this._ShiftActive = value;
                }
            }
        }

        /// <summary>
        /// The only shift amount mapped as Money NOT NULL, so reading it never yields null; a
        /// missing opening amount in the database would fail to load as this type.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftOpeningAmount", DbType="Money NOT NULL")]
        public decimal ShiftOpeningAmount
        {
            get
            {
                return this._ShiftOpeningAmount;
            }
            set
            {
                if ((this._ShiftOpeningAmount != value))
                {
                    this._ShiftOpeningAmount = value;
                }
            }
        }

        /// <summary>
        /// A null revenue value stays null through this property; adding it to a decimal with +
        /// yields null as well, so arithmetic on these totals needs care.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftRevenuesAmount", DbType="Money")]
        public System.Nullable<decimal> ShiftRevenuesAmount
        {
            get
            {
                return this._ShiftRevenuesAmount;
            }
            set
            {
                if ((this._ShiftRevenuesAmount != value))
                {
                    this._ShiftRevenuesAmount = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftPaymentsAmount", DbType="Money")]
        public System.Nullable<decimal> ShiftPaymentsAmount
        {
            get
            {
                return this._ShiftPaymentsAmount;
            }
            set
            {
                if ((this._ShiftPaymentsAmount != value))
                {
                    this._ShiftPaymentsAmount = value;
                }
            }
        }

        /// <summary>
        /// The closing amount is read as stored; the class does not compute it from opening,
        /// revenues and payments, so any such check must be done by the caller.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftClosingAmount", DbType="Money")]
        public System.Nullable<decimal> ShiftClosingAmount
        {
            get
            {
                return this._ShiftClosingAmount;
            }
            set
            {
                if ((this._ShiftClosingAmount != value))
                {
                    this._ShiftClosingAmount = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftCreatedBy", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid ShiftCreatedBy
        {
            get
            {
                return this._ShiftCreatedBy;
            }
            set
            {
                if ((this._ShiftCreatedBy != value))
                {
                    this._ShiftCreatedBy = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftCreatedOn", DbType="DateTime NOT NULL")]
        public System.DateTime ShiftCreatedOn
        {
            get
            {
                return this._ShiftCreatedOn;
            }
            set
            {
                if ((this._ShiftCreatedOn != value))
                {
                    this._ShiftCreatedOn = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftModifiedBy", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid ShiftModifiedBy
        {
            get
            {
                return this._ShiftModifiedBy;
            }
            set
            {
                if ((this._ShiftModifiedBy != value))
                {
                    this._ShiftModifiedBy = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShiftModifiedOn", DbType="DateTime NOT NULL")]
        public System.DateTime ShiftModifiedOn
        {
            get
            {
                return this._ShiftModifiedOn;
            }
            set
            {
                if ((this._ShiftModifiedOn != value))
                {
                    this._ShiftModifiedOn = value;
                }
            }
        }

        /// <summary>
        /// Part of the joined store columns; StoreId, ShiftStoreId and CashFlowStoreId are exposed
        /// separately and kept in step only by the view.
        /// </summary>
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreVatStateId", DbType="UniqueIdentifier NOT NULL")]
        public System.Guid StoreVatStateId
        {
            get
            {
                return this._StoreVatStateId;
            }
            set
            {
                if ((this._StoreVatStateId != value))
                {
                    this._StoreVatStateId = value;
                }
            }
        }

        /// <summary>
        /// VarChar(16) NOT NULL in the mapping; the property accepts longer strings in code without
        /// truncating them.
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
        /// VarChar(9) NOT NULL with CanBeNull=false; the property name follows the column name
        /// exactly and the setter applies no format or length check.
        /// </summary>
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

        /// <summary>
        /// Nullable VarChar(10); the column length is recorded only in metadata, so values written
        /// from code are not cut or checked here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreAddress1", DbType="VarChar(10)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreAddress2", DbType="VarChar(10)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTelephone1", DbType="VarChar(10)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StoreTelephone2", DbType="VarChar(10)")]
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

        /// <summary>
        /// Mapped to VarChar(10) like the other contact columns; the lower-case spelling of the
        /// property matches the backing field and Storage string.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Storeemail1", DbType="VarChar(10)")]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Storeemail2", DbType="VarChar(10)")]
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

        /// <summary>
        /// Descriptions of the store group and store type are nullable in the view, so either can
        /// come back null while the matching id fields are still filled.
        /// </summary>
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

        /// <summary>
        /// Mapped as VarChar(30) NOT NULL with CanBeNull=false; it is the one column in the view
        /// drawn from a user record rather than from the cash-flow, reason, shift or store rows.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserUsername", DbType="VarChar(30) NOT NULL", CanBeNull=false)]
        public string UserUsername
        {
            get
            {
                return this._UserUsername;
            }
            set
            {
                // Like every other setter in the class, this writes the field only on a real
                // change and notifies nothing, so binding frameworks will not see updates made
                // through it.
                if ((this._UserUsername != value))
                {
                    this._UserUsername = value;
                }
            }
        }
    }
}
#pragma warning restore 1591
