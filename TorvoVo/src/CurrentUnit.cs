/*
 * Holds one persisted unit record for an Entity Framework ObjectContext, with an integer key, a
 * required text identifier and three optional text values, one of them the parent's identifier.
 * Every setter runs the same sequence: its changing hook, a changing report to the change tracker,
 * a validated assignment, a changed report, then its changed hook. The factory fills in only the
 * two required values, and the class sits in a region of entity types.
 */
namespace TorvoVo
{
    #region Entities
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="ProteusModel", Name="CurrentUnit")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class CurrentUnit : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CurrentUnit object.
        /// </summary>
        /// <param name="unitNo">Initial value of the UnitNo property.</param>
        /// <param name="uniqueID">Initial value of the UniqueID property.</param>
        public static CurrentUnit CreateCurrentUnit(int unitNo, global::System.String uniqueID)
        {
            // The name, bottom label and parent identifier stay null until someone assigns them,
            // which their nullable mapping allows.
            CurrentUnit currentUnit = new CurrentUnit();
            currentUnit.UnitNo = unitNo;
            currentUnit.UniqueID = uniqueID;
            return currentUnit;
        }
        #endregion
        #region Primitive Properties
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int UnitNo
        {
            get
            {
                return _UnitNo;
            }
            set
            {
                // Only the key setter skips an equal value, so assigning the same UnitNo raises no
                // events and does not mark the entity modified. The text setters below have no
                // such check, so reassigning an equal string still reports a change.
                if (_UnitNo != value)
                {
                    OnUnitNoChanging(value);
                    // The changing and changed reports must bracket the assignment, because the
                    // change tracker rejects a changed report that has no matching changing
                    // report. Because UnitNo is the entity key, Entity Framework rejects changing
                    // it once the object is attached to a context.
                    ReportPropertyChanging("UnitNo");
                    // An int cannot be null, so this validation returns the value unchanged.
                    _UnitNo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, "UnitNo");
                    ReportPropertyChanged("UnitNo");
                    OnUnitNoChanged();
                }
            }
        }
        private int _UnitNo;
        private global::System.String _UniqueID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String UniqueID
        {
            get
            {
                return _UniqueID;
            }
            set
            {
                // With no equality guard here, writing the identifier it already holds still
                // raises both hooks and both reports.
                OnUniqueIDChanging(value);
                ReportPropertyChanging("UniqueID");
                // Passing false marks the value as non-nullable, so assigning null throws a
                // constraint exception instead of storing it.
                _UniqueID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "UniqueID");
                ReportPropertyChanged("UniqueID");
                OnUniqueIDChanged();
            }
        }
        private global::System.String _UnitNaam;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String UnitNaam
        {
            get
            {
                return _UnitNaam;
            }
            set
            {
                OnUnitNaamChanging(value);
                ReportPropertyChanging("UnitNaam");
                // Passing true lets null through, which matches the IsNullable=true mapping above.
                _UnitNaam = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "UnitNaam");
                ReportPropertyChanged("UnitNaam");
                OnUnitNaamChanged();
            }
        }
        private global::System.String _BottomLabelNaam;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String BottomLabelNaam
        {
            get
            {
                return _BottomLabelNaam;
            }
            set
            {
                OnBottomLabelNaamChanging(value);
                ReportPropertyChanging("BottomLabelNaam");
                _BottomLabelNaam = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "BottomLabelNaam");
                ReportPropertyChanged("BottomLabelNaam");
                OnBottomLabelNaamChanged();
            }
        }
        private global::System.String _ParentUniqueID;
    
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ParentUniqueID
        {
            get
            {
                return _ParentUniqueID;
            }
            set
            {
                OnParentUniqueIDChanging(value);
                ReportPropertyChanging("ParentUniqueID");
                // The parent link is stored only as a text identifier with no navigation property,
                // so nothing here checks that the parent exists.
                _ParentUniqueID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ParentUniqueID");
                ReportPropertyChanged("ParentUniqueID");
                OnParentUniqueIDChanged();
            }
        }
        #endregion
    
		#region Partial Methods
    
        /// <summary>
        /// If no other part of this partial class supplies a body, a hook and every call to it drop
        /// out entirely. A body can inspect the incoming value in a changing hook before the store
        /// happens.
        /// </summary>
        partial void OnUnitNoChanging(int value);
        partial void OnUnitNoChanged();
        partial void OnUniqueIDChanging(global::System.String value);
        partial void OnUniqueIDChanged();
        partial void OnUnitNaamChanging(global::System.String value);
        partial void OnUnitNaamChanged();
        partial void OnBottomLabelNaamChanging(global::System.String value);
        partial void OnBottomLabelNaamChanged();
        partial void OnParentUniqueIDChanging(global::System.String value);
        partial void OnParentUniqueIDChanged();
        #endregion
    }

    #endregion

}
