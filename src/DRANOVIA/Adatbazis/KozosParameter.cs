/*
 * Entity Framework entity for one row of the KozosParameter table, with an integer key ID, a
 * required name Nev and an optional value Ertek. Each setter wraps the write to its backing field
 * in the On…Changing/On…Changed partial hooks and in ReportPropertyChanging/ReportPropertyChanged.
 * That lets an attached ObjectContext record the change so that SaveChanges writes it.
 */
namespace DRANOVIA
{
    using System;

    /// <summary>
    /// Közös (nem cégfüggő) paraméter: név-érték pár.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DBVeltaNoModel", Name="KozosParameter")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class KozosParameter : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Methods

        /// <summary>
        /// Create a new KozosParameter object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="nev">Initial value of the Nev property.</param>
        public static KozosParameter CreateKozosParameter(global::System.Int32 id, global::System.String nev)
        {
            // The factory sets only the two non-nullable properties, and Ertek stays null until it
            // is assigned.
            KozosParameter kozosParameter = new KozosParameter();
            kozosParameter.ID = id;
            kozosParameter.Nev = nev;
            return kozosParameter;
        }

        #endregion
        #region Primitive Properties

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                // Only the key setter skips an unchanged value. On an attached entity, EF rejects
                // a real key change at ReportPropertyChanging with an InvalidOperationException,
                // so assigning the same ID must not reach that call.
                if (_ID != value)
                {
                    OnIDChanging(value);
                    ReportPropertyChanging("ID");
                    _ID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ID");
                    OnIDChanged();
                }
            }
        }
        private global::System.Int32 _ID;
        /// <summary>
        /// When no other part of the partial class implements these hooks, the calls to them do
        /// nothing.
        /// </summary>
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Nev
        {
            get
            {
                return _Nev;
            }
            set
            {
                // There is no equality check here, so assigning the same name still raises the
                // change notifications.
                OnNevChanging(value);
                ReportPropertyChanging("Nev");
                // With isNullable set to false, SetValidValue throws a ConstraintException for
                // null, in line with the NOT NULL column.
                _Nev = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Nev");
                OnNevChanged();
            }
        }
        private global::System.String _Nev;
        partial void OnNevChanging(global::System.String value);
        partial void OnNevChanged();

        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Ertek
        {
            get
            {
                return _Ertek;
            }
            set
            {
                OnErtekChanging(value);
                ReportPropertyChanging("Ertek");
                // With isNullable set to true, null is let through; the NVARCHAR(4000) length
                // limit of the column is not checked here.
                _Ertek = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Ertek");
                OnErtekChanged();
            }
        }
        private global::System.String _Ertek;
        partial void OnErtekChanging(global::System.String value);
        partial void OnErtekChanged();

        #endregion
    }
}
