/*
 * Holds two Entity Framework entity classes for the ProteusModel store: Bedrijf keeps a site's
 * name, contact, address, area and centroid under the integer key CompanyId, and Components keeps
 * a substance's identifiers, toxicity values with durations and unit labels, physical properties
 * and Zb values under the key ComponentID. Every setter follows the same path:
 * ReportPropertyChanging lets the change tracker record the old value,
 * StructuralObject.SetValidValue checks the value against the column's nullability and returns it,
 * the backing field is written, and ReportPropertyChanged marks the property modified so
 * SaveChanges includes it. Key setters skip all three steps when the value is unchanged, because
 * the tracker refuses key edits on an attached entity. The static Create factories set only the
 * non-nullable columns, and every other property starts as null.
 */
namespace TorvoVo.Database {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// The EdmEntityType attribute binds this class to the conceptual type Bedrijf in ProteusModel,
    /// so renaming the class or changing NamespaceName or Name breaks the model mapping.
    /// EntityObject supplies the ReportPropertyChanging and ReportPropertyChanged hooks that every
    /// setter calls. With IsReference=true, DataContractSerializer writes each instance once and
    /// refers back to it when it appears again, which keeps object references intact.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName = "ProteusModel", Name = "Bedrijf")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class Bedrijf : EntityObject {
        #region Factory Method
        /// <summary>
        /// Create a new Bedrijf object.
        /// </summary>
        /// <param name="companyId">Initial value of the CompanyId property.</param>
        public static Bedrijf CreateBedrijf(int companyId) {
            // The new object is not attached to any context, so SaveChanges will not insert it
            // until it has been added to one.
            Bedrijf bedrijf = new Bedrijf();
            // This goes through the key setter, and _CompanyId starts at 0. CreateBedrijf(0)
            // therefore matches the default and reports nothing, while CreateBedrijf(42) reports a
            // change and stores 42. All other columns stay null because every one of them is
            // nullable.
            bedrijf.CompanyId = companyId;
            return bedrijf;
        }
        #endregion
        #region Primitive Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Bedrijfsnaam {
            get {
                return _Bedrijfsnaam;
            }
            set {
                // This call must come before the field is written, because the tracker takes the
                // current value as the original here. A Changed report without a matching Changing
                // report for the same property is rejected.
                this.ReportPropertyChanging("Bedrijfsnaam");
                // The true argument declares the column nullable, so SetValidValue accepts null
                // and passes any string through unchanged. With false, a null would throw
                // ConstraintException instead.
                this._Bedrijfsnaam = StructuralObject.SetValidValue(value, true, "Bedrijfsnaam");
                // Nothing compares the old and new value, so assigning the same name again still
                // marks Bedrijfsnaam modified and SaveChanges writes the column.
                this.ReportPropertyChanged("Bedrijfsnaam");
            }
        }
        /// <summary>
        /// The getter reads this backing field directly. Writing the field anywhere other than the
        /// setter bypasses both reports, so the context would not see the edit.
        /// </summary>
        private string _Bedrijfsnaam;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Omschrijving {
            get {
                return _Omschrijving;
            }
            set {
                this.ReportPropertyChanging("Omschrijving");
                // SetValidValue checks only for null here. Length is not checked, so a string of
                // any size is held in memory until it is saved.
                this._Omschrijving = StructuralObject.SetValidValue(value, true, "Omschrijving");
                this.ReportPropertyChanged("Omschrijving");
            }
        }
        private string _Omschrijving;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Contactpersoon {
            get {
                return _Contactpersoon;
            }
            set {
                this.ReportPropertyChanging("Contactpersoon");
                // Contactpersoon is free text and no format check is made. Null clears it, and the
                // clearing is reported like any other change.
                this._Contactpersoon = StructuralObject.SetValidValue(value, true, "Contactpersoon");
                this.ReportPropertyChanged("Contactpersoon");
            }
        }
        private string _Contactpersoon;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Telefoon {
            get {
                return _Telefoon;
            }
            set {
                this.ReportPropertyChanging("Telefoon");
                // The value is kept as a string, so leading zeros, spaces and separators are kept
                // exactly as typed. Nothing validates the format.
                this._Telefoon = StructuralObject.SetValidValue(value, true, "Telefoon");
                this.ReportPropertyChanged("Telefoon");
            }
        }
        private string _Telefoon;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string EMail {
            get {
                return _EMail;
            }
            set {
                this.ReportPropertyChanging("EMail");
                // No address validation happens at this point. Any string, including null, is
                // stored and reported.
                this._EMail = StructuralObject.SetValidValue(value, true, "EMail");
                this.ReportPropertyChanged("EMail");
            }
        }
        private string _EMail;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Postadres {
            get {
                return _Postadres;
            }
            set {
                this.ReportPropertyChanging("Postadres");
                // Postadres is independent of Postcode and Plaats. Changing one reports only that
                // one, so a partly updated address is possible until all three are set.
                this._Postadres = StructuralObject.SetValidValue(value, true, "Postadres");
                this.ReportPropertyChanged("Postadres");
            }
        }
        private string _Postadres;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Postcode {
            get {
                return _Postcode;
            }
            set {
                this.ReportPropertyChanging("Postcode");
                // Postcode is neither normalised nor checked, so differences in spacing or case
                // are stored as given and compare as different strings.
                this._Postcode = StructuralObject.SetValidValue(value, true, "Postcode");
                this.ReportPropertyChanged("Postcode");
            }
        }
        private string _Postcode;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Plaats {
            get {
                return _Plaats;
            }
            set {
                this.ReportPropertyChanging("Plaats");
                // Plaats follows the same report, validate and report pattern as the other text
                // columns, and accepts null.
                this._Plaats = StructuralObject.SetValidValue(value, true, "Plaats");
                this.ReportPropertyChanged("Plaats");
            }
        }
        private string _Plaats;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string UitgevoerdDoor {
            get {
                return _UitgevoerdDoor;
            }
            set {
                this.ReportPropertyChanging("UitgevoerdDoor");
                // UitgevoerdDoor is a plain nullable string with no link to any other column of
                // this class.
                this._UitgevoerdDoor = StructuralObject.SetValidValue(value, true, "UitgevoerdDoor");
                this.ReportPropertyChanged("UitgevoerdDoor");
            }
        }
        private string _UitgevoerdDoor;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string VanBedrijf {
            get {
                return _VanBedrijf;
            }
            set {
                this.ReportPropertyChanging("VanBedrijf");
                // VanBedrijf is held as plain text only. Nothing here ties it to another Bedrijf
                // row or to CompanyId.
                this._VanBedrijf = StructuralObject.SetValidValue(value, true, "VanBedrijf");
                this.ReportPropertyChanged("VanBedrijf");
            }
        }
        private string _VanBedrijf;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> OppervlakBedrijfsterrein {
            get {
                return _OppervlakBedrijfsterrein;
            }
            set {
                this.ReportPropertyChanging("OppervlakBedrijfsterrein");
                // The Nullable<double> overload of SetValidValue takes no nullability flag and
                // returns the value unchanged. Null, negative, NaN and infinite areas are all
                // stored, and no unit is held alongside the number.
                this._OppervlakBedrijfsterrein = StructuralObject.SetValidValue(value, "OppervlakBedrijfsterrein");
                this.ReportPropertyChanged("OppervlakBedrijfsterrein");
            }
        }
        private Nullable<double> _OppervlakBedrijfsterrein;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> CentroidX {
            get {
                return _CentroidX;
            }
            set {
                this.ReportPropertyChanging("CentroidX");
                // CentroidX and CentroidY have separate setters, so between the two assignments
                // the pair holds a mixed old and new position. Each assignment is reported on its
                // own.
                this._CentroidX = StructuralObject.SetValidValue(value, "CentroidX");
                this.ReportPropertyChanged("CentroidX");
            }
        }
        private Nullable<double> _CentroidX;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> CentroidY {
            get {
                return _CentroidY;
            }
            set {
                this.ReportPropertyChanging("CentroidY");
                // Nothing requires both coordinates to be present. Setting only CentroidY leaves
                // CentroidX null or at its previous value.
                this._CentroidY = StructuralObject.SetValidValue(value, "CentroidY");
                this.ReportPropertyChanged("CentroidY");
            }
        }
        private Nullable<double> _CentroidY;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int CompanyId {
            get {
                return _CompanyId;
            }
            set {
                // The early return keeps an unchanged key away from the change tracker, which
                // throws InvalidOperationException when a key property of an attached entity is
                // reported as changing. Assigning 7 to an entity that already holds 7 therefore
                // does nothing.
                if (_CompanyId != value) {
                    this.ReportPropertyChanging("CompanyId");
                    // For an int, SetValidValue only returns the value, so 0 and negative keys
                    // pass. Uniqueness is left to the store.
                    _CompanyId = StructuralObject.SetValidValue(value, "CompanyId");
                    this.ReportPropertyChanged("CompanyId");
                }
            }
        }
        /// <summary>
        /// The field defaults to 0, which is why a key of 0 set through the factory leaves no
        /// change record.
        /// </summary>
        private int _CompanyId;

        #endregion
    }

    /// <summary>
    /// The EdmEntityType attribute binds this class to the conceptual type Components in
    /// ProteusModel. Like Bedrijf, it relies on EntityObject for change reporting and on
    /// IsReference=true so that shared instances serialize once.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="ProteusModel", Name="Components")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class Components : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Components object.
        /// </summary>
        /// <param name="componentID">Initial value of the ComponentID property.</param>
        /// <param name="zbFlag">Initial value of the ZbFlag property.</param>
        public static Components CreateComponents(int componentID, int zbFlag)
        {
            // The entity starts detached, with every nullable property null and both ints at 0
            // until the two assignments below run.
            Components components = new Components();
            // ComponentID goes through the equality-guarded key setter. A componentID of 0 matches
            // the default and reports nothing, while 15 reports a change and stores 15.
            components.ComponentID = componentID;
            // ZbFlag is the only non-key column declared non-nullable, which is why the factory
            // asks for it. Its setter has no equality guard, so even zbFlag 0 is reported as a
            // change.
            components.ZbFlag = zbFlag;
            return components;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public int ComponentID
        {
            get
            {
                return _ComponentID;
            }
            set
            {
                // Skipping an equal value avoids the tracker exception for key changes on an
                // attached entity. A real change, such as 3 to 4 on a detached entity, still
                // reports normally.
                if (_ComponentID != value)
                {
                    this.ReportPropertyChanging("ComponentID");
                    // Any int is accepted, including 0 and negatives. No range or uniqueness check
                    // is made here.
                    this._ComponentID = StructuralObject.SetValidValue(value, "ComponentID");
                    this.ReportPropertyChanged("ComponentID");
                }
            }
        }
        /// <summary>
        /// The key field defaults to 0. Reading ComponentID before any assignment returns 0, not
        /// null.
        /// </summary>
        private int _ComponentID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                this.ReportPropertyChanging("Name");
                // Name is a nullable string, so an unnamed component is allowed. Uniqueness is not
                // checked.
                this._Name = StructuralObject.SetValidValue(value, true, "Name");
                this.ReportPropertyChanged("Name");
            }
        }
        private string _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<byte> isMixture
        {
            get
            {
                return _isMixture;
            }
            set
            {
                this.ReportPropertyChanging("isMixture");
                // isMixture is a Nullable<byte>, so it holds null or 0 through 255. The class
                // stores the value as given and gives none of the values a special meaning.
                this._isMixture = StructuralObject.SetValidValue(value, "isMixture");
                this.ReportPropertyChanged("isMixture");
            }
        }
        private Nullable<byte> _isMixture;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Bron
        {
            get
            {
                return _Bron;
            }
            set
            {
                this.ReportPropertyChanging("Bron");
                // Bron takes any text or null, and every assignment is reported even when the text
                // is unchanged.
                this._Bron = StructuralObject.SetValidValue(value, true, "Bron");
                this.ReportPropertyChanged("Bron");
            }
        }
        private string _Bron;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CASNummer
        {
            get
            {
                return _CASNummer;
            }
            set
            {
                this.ReportPropertyChanging("CASNummer");
                // CASNummer is stored as text, so no format or check-digit validation happens.
                // Separators and spacing are kept as entered.
                this._CASNummer = StructuralObject.SetValidValue(value, true, "CASNummer");
                this.ReportPropertyChanged("CASNummer");
            }
        }
        private string _CASNummer;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string VNNummer
        {
            get
            {
                return _VNNummer;
            }
            set
            {
                this.ReportPropertyChanging("VNNummer");
                // VNNummer is kept as a string. Leading zeros survive, which an int column would
                // lose.
                this._VNNummer = StructuralObject.SetValidValue(value, true, "VNNummer");
                this.ReportPropertyChanged("VNNummer");
            }
        }
        private string _VNNummer;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> LC50Vis
        {
            get
            {
                return _LC50Vis;
            }
            set
            {
                this.ReportPropertyChanging("LC50Vis");
                // Each toxicity result is split over three columns: the number, a duration and a
                // unit label. Their setters are independent, so updating LC50Vis without its unit
                // leaves the row inconsistent until both are set.
                this._LC50Vis = StructuralObject.SetValidValue(value, "LC50Vis");
                this.ReportPropertyChanged("LC50Vis");
            }
        }
        private Nullable<double> _LC50Vis;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> BlootstellingsduurLC50Vis
        {
            get
            {
                return _BlootstellingsduurLC50Vis;
            }
            set
            {
                this.ReportPropertyChanging("BlootstellingsduurLC50Vis");
                // The duration is a bare double with no unit of its own on this property. Nothing
                // in the class ties it to any unit column, so a null duration beside a set LC50Vis
                // is accepted.
                this._BlootstellingsduurLC50Vis = StructuralObject.SetValidValue(value, "BlootstellingsduurLC50Vis");
                this.ReportPropertyChanged("BlootstellingsduurLC50Vis");
            }
        }
        private Nullable<double> _BlootstellingsduurLC50Vis;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string LC50VisGuiUnit
        {
            get
            {
                return _LC50VisGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("LC50VisGuiUnit");
                // The unit is plain text. Nothing checks it against LC50Vis or converts the number
                // when the label changes, so switching the label alone changes what the stored
                // number means.
                this._LC50VisGuiUnit = StructuralObject.SetValidValue(value, true, "LC50VisGuiUnit");
                this.ReportPropertyChanged("LC50VisGuiUnit");
            }
        }
        private string _LC50VisGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> EC50Daphnia
        {
            get
            {
                return _EC50Daphnia;
            }
            set
            {
                this.ReportPropertyChanging("EC50Daphnia");
                // EC50Daphnia is stored unconverted, like LC50Vis. Null marks a missing value, and
                // negative numbers pass unchecked.
                this._EC50Daphnia = StructuralObject.SetValidValue(value, "EC50Daphnia");
                this.ReportPropertyChanged("EC50Daphnia");
            }
        }
        private Nullable<double> _EC50Daphnia;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> BlootstellingsduurEC50Daphnia
        {
            get
            {
                return _BlootstellingsduurEC50Daphnia;
            }
            set
            {
                this.ReportPropertyChanging("BlootstellingsduurEC50Daphnia");
                // The duration is held apart from EC50Daphnia, so either can be null while the
                // other is set.
                this._BlootstellingsduurEC50Daphnia = StructuralObject.SetValidValue(value, "BlootstellingsduurEC50Daphnia");
                this.ReportPropertyChanged("BlootstellingsduurEC50Daphnia");
            }
        }
        private Nullable<double> _BlootstellingsduurEC50Daphnia;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string EC50DaphniaGuiUnit
        {
            get
            {
                return _EC50DaphniaGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("EC50DaphniaGuiUnit");
                // This label accompanies EC50Daphnia only as text. Changing it does not touch or
                // rescale the stored number.
                this._EC50DaphniaGuiUnit = StructuralObject.SetValidValue(value, true, "EC50DaphniaGuiUnit");
                this.ReportPropertyChanged("EC50DaphniaGuiUnit");
            }
        }
        private string _EC50DaphniaGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> IC50Algae
        {
            get
            {
                return _IC50Algae;
            }
            set
            {
                this.ReportPropertyChanging("IC50Algae");
                // IC50Algae uses the same nullable double path. SetValidValue returns the value
                // untouched, so 0 and NaN are stored as given.
                this._IC50Algae = StructuralObject.SetValidValue(value, "IC50Algae");
                this.ReportPropertyChanged("IC50Algae");
            }
        }
        private Nullable<double> _IC50Algae;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> BlootstellingsduurIC50Algae
        {
            get
            {
                return _BlootstellingsduurIC50Algae;
            }
            set
            {
                this.ReportPropertyChanging("BlootstellingsduurIC50Algae");
                // The duration is reported separately from IC50Algae, so saving after setting only
                // one of them writes only that column.
                this._BlootstellingsduurIC50Algae = StructuralObject.SetValidValue(value, "BlootstellingsduurIC50Algae");
                this.ReportPropertyChanged("BlootstellingsduurIC50Algae");
            }
        }
        private Nullable<double> _BlootstellingsduurIC50Algae;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IC50AlgaeGuiUnit
        {
            get
            {
                return _IC50AlgaeGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("IC50AlgaeGuiUnit");
                // The unit string for IC50Algae is free text and is not checked against any list
                // of known units.
                this._IC50AlgaeGuiUnit = StructuralObject.SetValidValue(value, true, "IC50AlgaeGuiUnit");
                this.ReportPropertyChanged("IC50AlgaeGuiUnit");
            }
        }
        private string _IC50AlgaeGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> IC50Bacterie
        {
            get
            {
                return _IC50Bacterie;
            }
            set
            {
                this.ReportPropertyChanging("IC50Bacterie");
                // IC50Bacterie stores its number with no implied unit. The unit is kept as text in
                // IC50BacterieGuiUnit.
                this._IC50Bacterie = StructuralObject.SetValidValue(value, "IC50Bacterie");
                this.ReportPropertyChanged("IC50Bacterie");
            }
        }
        private Nullable<double> _IC50Bacterie;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> BlootstellingsduurIC50Bacterie
        {
            get
            {
                return _BlootstellingsduurIC50Bacterie;
            }
            set
            {
                this.ReportPropertyChanging("BlootstellingsduurIC50Bacterie");
                // This duration has no unit of its own on this property and no link to
                // IC50Bacterie beyond the name.
                this._BlootstellingsduurIC50Bacterie = StructuralObject.SetValidValue(value, "BlootstellingsduurIC50Bacterie");
                this.ReportPropertyChanged("BlootstellingsduurIC50Bacterie");
            }
        }
        private Nullable<double> _BlootstellingsduurIC50Bacterie;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string IC50BacterieGuiUnit
        {
            get
            {
                return _IC50BacterieGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("IC50BacterieGuiUnit");
                // This label is the unit kept beside IC50Bacterie. As with the other unit labels,
                // null is allowed and nothing converts between units.
                this._IC50BacterieGuiUnit = StructuralObject.SetValidValue(value, true, "IC50BacterieGuiUnit");
                this.ReportPropertyChanged("IC50BacterieGuiUnit");
            }
        }
        private string _IC50BacterieGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> BZV
        {
            get
            {
                return _BZV;
            }
            set
            {
                this.ReportPropertyChanging("BZV");
                // BZV is a nullable double with no unit column of its own in this class.
                this._BZV = StructuralObject.SetValidValue(value, "BZV");
                this.ReportPropertyChanged("BZV");
            }
        }
        private Nullable<double> _BZV;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> MolecuulMassa
        {
            get
            {
                return _MolecuulMassa;
            }
            set
            {
                this.ReportPropertyChanging("MolecuulMassa");
                // MolecuulMassa and MolMassaGuiUnit are set independently. Neither setter reads
                // the other, so no conversion happens on either.
                this._MolecuulMassa = StructuralObject.SetValidValue(value, "MolecuulMassa");
                this.ReportPropertyChanged("MolecuulMassa");
            }
        }
        private Nullable<double> _MolecuulMassa;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string MolMassaGuiUnit
        {
            get
            {
                return _MolMassaGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("MolMassaGuiUnit");
                // The unit text for the molar mass accepts null, so a set mass can exist with no
                // label.
                this._MolMassaGuiUnit = StructuralObject.SetValidValue(value, true, "MolMassaGuiUnit");
                this.ReportPropertyChanged("MolMassaGuiUnit");
            }
        }
        private string _MolMassaGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> Dichtheid
        {
            get
            {
                return _Dichtheid;
            }
            set
            {
                this.ReportPropertyChanging("Dichtheid");
                // Dichtheid is stored as given. Zero or negative values are not rejected, so any
                // division by the density elsewhere must guard against 0.
                this._Dichtheid = StructuralObject.SetValidValue(value, "Dichtheid");
                this.ReportPropertyChanged("Dichtheid");
            }
        }
        private Nullable<double> _Dichtheid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string DichtheidGuiUnit
        {
            get
            {
                return _DichtheidGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("DichtheidGuiUnit");
                // The density label is plain text, separate from Dichtheid, and changing it leaves
                // the number as it was.
                this._DichtheidGuiUnit = StructuralObject.SetValidValue(value, true, "DichtheidGuiUnit");
                this.ReportPropertyChanged("DichtheidGuiUnit");
            }
        }
        private string _DichtheidGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> Oplosbaarheid
        {
            get
            {
                return _Oplosbaarheid;
            }
            set
            {
                this.ReportPropertyChanging("Oplosbaarheid");
                // Oplosbaarheid is a nullable double with its unit held in OplosbaarheidGuiUnit.
                // Null means no value recorded.
                this._Oplosbaarheid = StructuralObject.SetValidValue(value, "Oplosbaarheid");
                this.ReportPropertyChanged("Oplosbaarheid");
            }
        }
        private Nullable<double> _Oplosbaarheid;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string OplosbaarheidGuiUnit
        {
            get
            {
                return _OplosbaarheidGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("OplosbaarheidGuiUnit");
                // The solubility unit label is stored and reported like every other nullable
                // string here.
                this._OplosbaarheidGuiUnit = StructuralObject.SetValidValue(value, true, "OplosbaarheidGuiUnit");
                this.ReportPropertyChanged("OplosbaarheidGuiUnit");
            }
        }
        private string _OplosbaarheidGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> LogPOW
        {
            get
            {
                return _LogPOW;
            }
            set
            {
                this.ReportPropertyChanging("LogPOW");
                // LogPOW has no unit column. Negative values are valid doubles and are stored
                // unchanged.
                this._LogPOW = StructuralObject.SetValidValue(value, "LogPOW");
                this.ReportPropertyChanged("LogPOW");
            }
        }
        private Nullable<double> _LogPOW;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> DampDruk
        {
            get
            {
                return _DampDruk;
            }
            set
            {
                this.ReportPropertyChanging("DampDruk");
                // DampDruk is stored unconverted. Its unit text sits in DampDrukGuiUnit and is not
                // applied by this setter.
                this._DampDruk = StructuralObject.SetValidValue(value, "DampDruk");
                this.ReportPropertyChanged("DampDruk");
            }
        }
        private Nullable<double> _DampDruk;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string DampDrukGuiUnit
        {
            get
            {
                return _DampDrukGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("DampDrukGuiUnit");
                // The vapour-pressure label accepts any text or null, and no check ties it to
                // DampDruk.
                this._DampDrukGuiUnit = StructuralObject.SetValidValue(value, true, "DampDrukGuiUnit");
                this.ReportPropertyChanged("DampDrukGuiUnit");
            }
        }
        private string _DampDrukGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Vlampunt
        {
            get
            {
                return _Vlampunt;
            }
            set
            {
                this.ReportPropertyChanging("Vlampunt");
                // Unlike the numeric properties, Vlampunt is a string, so it takes the nullable
                // string overload of SetValidValue. Any text is stored without parsing.
                this._Vlampunt = StructuralObject.SetValidValue(value, true, "Vlampunt");
                this.ReportPropertyChanged("Vlampunt");
            }
        }
        private string _Vlampunt;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ExposureLC50FishGuiUnit
        {
            get
            {
                return _ExposureLC50FishGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("ExposureLC50FishGuiUnit");
                // This label is independent of BlootstellingsduurLC50Vis in the code, and neither
                // setter updates the other.
                this._ExposureLC50FishGuiUnit = StructuralObject.SetValidValue(value, true, "ExposureLC50FishGuiUnit");
                this.ReportPropertyChanged("ExposureLC50FishGuiUnit");
            }
        }
        private string _ExposureLC50FishGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ExposureEC50DaphniaGuiUnit
        {
            get
            {
                return _ExposureEC50DaphniaGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("ExposureEC50DaphniaGuiUnit");
                // The exposure unit label for Daphnia is free text. A null is allowed even when a
                // duration is set.
                this._ExposureEC50DaphniaGuiUnit = StructuralObject.SetValidValue(value, true, "ExposureEC50DaphniaGuiUnit");
                this.ReportPropertyChanged("ExposureEC50DaphniaGuiUnit");
            }
        }
        private string _ExposureEC50DaphniaGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ExposureIC50AlgaeGuiUnit
        {
            get
            {
                return _ExposureIC50AlgaeGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("ExposureIC50AlgaeGuiUnit");
                // The exposure unit label for algae is stored as entered, and changing it does not
                // rescale BlootstellingsduurIC50Algae.
                this._ExposureIC50AlgaeGuiUnit = StructuralObject.SetValidValue(value, true, "ExposureIC50AlgaeGuiUnit");
                this.ReportPropertyChanged("ExposureIC50AlgaeGuiUnit");
            }
        }
        private string _ExposureIC50AlgaeGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ExposureIC50BacteriaGuiUnit
        {
            get
            {
                return _ExposureIC50BacteriaGuiUnit;
            }
            set
            {
                this.ReportPropertyChanging("ExposureIC50BacteriaGuiUnit");
                // The exposure unit label for bacteria follows the same nullable string path, and
                // each assignment is reported even when the text is unchanged.
                this._ExposureIC50BacteriaGuiUnit = StructuralObject.SetValidValue(value, true, "ExposureIC50BacteriaGuiUnit");
                this.ReportPropertyChanged("ExposureIC50BacteriaGuiUnit");
            }
        }
        private string _ExposureIC50BacteriaGuiUnit;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public int ZbFlag
        {
            get
            {
                return _ZbFlag;
            }
            set
            {
                // IsNullable=false in the attribute, but an int can never be null, so
                // SetValidValue always passes it. A Components object made without the factory
                // still saves ZbFlag as 0.
                this.ReportPropertyChanging("ZbFlag");
                this._ZbFlag = StructuralObject.SetValidValue(value, "ZbFlag");
                this.ReportPropertyChanged("ZbFlag");
            }
        }
        /// <summary>
        /// Defaults to 0, and that default is saved unless the factory or the setter assigns
        /// another value.
        /// </summary>
        private int _ZbFlag;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> ZbNumber
        {
            get
            {
                return _ZbNumber;
            }
            set
            {
                this.ReportPropertyChanging("ZbNumber");
                // ZbNumber is nullable, unlike ZbFlag, so a row may hold a ZbFlag while ZbNumber
                // stays null.
                this._ZbNumber = StructuralObject.SetValidValue(value, "ZbNumber");
                this.ReportPropertyChanged("ZbNumber");
            }
        }
        private Nullable<double> _ZbNumber;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> ZbConcentration
        {
            get
            {
                return _ZbConcentration;
            }
            set
            {
                this.ReportPropertyChanging("ZbConcentration");
                // ZbConcentration is stored as given. Range and unit are not checked, and null is
                // allowed.
                this._ZbConcentration = StructuralObject.SetValidValue(value, "ZbConcentration");
                this.ReportPropertyChanged("ZbConcentration");
            }
        }
        private Nullable<double> _ZbConcentration;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> ZbChgIC50
        {
            get
            {
                return _ZbChgIC50;
            }
            set
            {
                this.ReportPropertyChanging("ZbChgIC50");
                // ZbChgIC50 is a nullable double set independently of IC50Algae and IC50Bacterie.
                // No setter here derives one value from another.
                this._ZbChgIC50 = StructuralObject.SetValidValue(value, "ZbChgIC50");
                this.ReportPropertyChanged("ZbChgIC50");
            }
        }
        private Nullable<double> _ZbChgIC50;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<double> ZbChgEC50
        {
            get
            {
                return _ZbChgEC50;
            }
            set
            {
                this.ReportPropertyChanging("ZbChgEC50");
                // ZbChgEC50 is reported and stored like the other Zb values. Assigning the same
                // value still marks it modified.
                this._ZbChgEC50 = StructuralObject.SetValidValue(value, "ZbChgEC50");
                this.ReportPropertyChanged("ZbChgEC50");
            }
        }
        /// <summary>
        /// The backing field for ZbChgEC50 starts as null, so a new component saves this column as
        /// null unless it is set.
        /// </summary>
        private Nullable<double> _ZbChgEC50;

        #endregion

    }
}
