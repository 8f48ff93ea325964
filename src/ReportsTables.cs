/*
 * Declares LINQ to SQL entity classes for three lookup tables. Each class maps its key, code and
 * description through attributes. Storage points each column at its private field, so LINQ to SQL
 * fills the fields directly when it loads rows, without going through the setters. The classes
 * raise no change notifications, so the data context has to track changes itself by comparing
 * against the original values.
 */
namespace MiriLio
{
    // The tables that IxveliaRetailDAL_ReportsDataContext maps beside its views: each row's key, code
    // and description.
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.Store")]
    public class Store
    {
        /// <summary>
        /// The backing fields that the Storage mapping reads and writes.
        /// </summary>
        private System.Guid _Id;
        private string _Code;
        private string _Description;

        public Store() {
        }

        /// <summary>
        /// Id is the primary key. Within one context, LINQ to SQL returns the same object for rows
        /// that have the same Id.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid Id {
            get {
                return this._Id;
            }
            set {
                // The setter assigns only when the value differs, and it raises no event.
                if ((this._Id != value))
                {
                    this._Id = value;
                }
            }
        }

        /// <summary>
        /// The declared length and NOT NULL describe the column to LINQ to SQL only. The setter
        /// itself checks neither length nor null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Code", DbType = "VarChar(16) NOT NULL", CanBeNull = false)]
        public string Code {
            get {
                return this._Code;
            }
            set {
                if ((this._Code != value))
                {
                    this._Code = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description", DbType = "VarChar(64) NOT NULL", CanBeNull = false)]
        public string Description {
            get {
                return this._Description;
            }
            set {
                if ((this._Description != value))
                {
                    this._Description = value;
                }
            }
        }
    }

    /// <summary>
    /// Has the same layout as Store, mapped to dbo.VatCategory.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.VatCategory")]
    public class VatCategory
    {
        private System.Guid _Id;
        private string _Code;
        private string _Description;

        public VatCategory() {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid Id {
            get {
                return this._Id;
            }
            set {
                if ((this._Id != value))
                {
                    this._Id = value;
                }
            }
        }

        /// <summary>
        /// Code has the same VarChar(16) NOT NULL mapping as in the other two tables.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Code", DbType = "VarChar(16) NOT NULL", CanBeNull = false)]
        public string Code {
            get {
                return this._Code;
            }
            set {
                if ((this._Code != value))
                {
                    this._Code = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description", DbType = "VarChar(64) NOT NULL", CanBeNull = false)]
        public string Description {
            get {
                return this._Description;
            }
            set {
                if ((this._Description != value))
                {
                    this._Description = value;
                }
            }
        }
    }

    /// <summary>
    /// Has the same layout as Store, except for Description below.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.ProductCategory")]
    public class ProductCategory
    {
        private System.Guid _Id;
        private string _Code;
        private string _Description;

        public ProductCategory() {
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = true)]
        public System.Guid Id {
            get {
                return this._Id;
            }
            set {
                if ((this._Id != value))
                {
                    this._Id = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Code", DbType = "VarChar(16) NOT NULL", CanBeNull = false)]
        public string Code {
            get {
                return this._Code;
            }
            set {
                if ((this._Code != value))
                {
                    this._Code = value;
                }
            }
        }

        /// <summary>
        /// Unlike the other two tables, this Description has no NOT NULL and leaves CanBeNull at
        /// its default of true, so a null description maps here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description", DbType = "VarChar(64)")]
        public string Description {
            get {
                return this._Description;
            }
            set {
                if ((this._Description != value))
                {
                    this._Description = value;
                }
            }
        }
    }
}
