namespace DRANOVIA
{
    using System;
    using System.Linq;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DBVeltaNoModel", Name="VALLAL")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class VALLAL : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Methods
    
        /// <summary>
        /// Create a new VALLAL object.
        /// </summary>
        /// <param name="vAzon">Initial value of the VAzon property.</param>
        /// <param name="vNEV">Initial value of the VNEV property.</param>
        public static VALLAL CreateVALLAL(global::System.String vAzon, global::System.String vNEV)
        {
            VALLAL vALLAL = new VALLAL();
            vALLAL.VAzon = vAzon;
            vALLAL.VNEV = vNEV;
            return vALLAL;
        }

        public static String KovetkeozUresVAzon
        {
            get
            {
                string azon = null;
                azon = "001";
                VALLAL utolso = Adatbazis.DB.DbForint.VALLAL.OrderByDescending(v0 => v0.VAzon).FirstOrDefault();
                if (utolso != null)
                {
                    var szam = Segedeszkoz.toInt(utolso.VAzon) + 1;
                    azon = Segedeszkoz.Right("000" + szam.ToString(), 3);
                }
                return azon;
            }
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VAzon
        {
            get
            {
                return _VAzon;
            }
            set
            {
                if (_VAzon != value)
                {
                    OnVAzonChanging(value);
                    ReportPropertyChanging("VAzon");
                    _VAzon = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                    ReportPropertyChanged("VAzon");
                    OnVAzonChanged();
                }
            }
        }
        private global::System.String _VAzon;
        partial void OnVAzonChanging(global::System.String value);
        partial void OnVAzonChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VNEV
        {
            get
            {
                return _VNEV;
            }
            set
            {
                OnVNEVChanging(value);
                ReportPropertyChanging("VNEV");
                _VNEV = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("VNEV");
                OnVNEVChanged();
            }
        }
        private global::System.String _VNEV;
        partial void OnVNEVChanging(global::System.String value);
        partial void OnVNEVChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ADOSZAM
        {
            get
            {
                return _ADOSZAM;
            }
            set
            {
                OnADOSZAMChanging(value);
                ReportPropertyChanging("ADOSZAM");
                _ADOSZAM = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ADOSZAM");
                OnADOSZAMChanged();
            }
        }
        private global::System.String _ADOSZAM;
        partial void OnADOSZAMChanging(global::System.String value);
        partial void OnADOSZAMChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String EMAIL
        {
            get
            {
                return _EMAIL;
            }
            set
            {
                OnEMAILChanging(value);
                ReportPropertyChanging("EMAIL");
                _EMAIL = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("EMAIL");
                OnEMAILChanged();
            }
        }
        private global::System.String _EMAIL;
        partial void OnEMAILChanging(global::System.String value);
        partial void OnEMAILChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> MODDATE
        {
            get
            {
                return _MODDATE;
            }
            set
            {
                OnMODDATEChanging(value);
                ReportPropertyChanging("MODDATE");
                _MODDATE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MODDATE");
                OnMODDATEChanged();
            }
        }
        private Nullable<global::System.DateTime> _MODDATE;
        partial void OnMODDATEChanging(Nullable<global::System.DateTime> value);
        partial void OnMODDATEChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MODNEV
        {
            get
            {
                return _MODNEV;
            }
            set
            {
                OnMODNEVChanging(value);
                ReportPropertyChanging("MODNEV");
                _MODNEV = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MODNEV");
                OnMODNEVChanged();
            }
        }
        private global::System.String _MODNEV;
        partial void OnMODNEVChanging(global::System.String value);
        partial void OnMODNEVChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("DBVeltaNoModel", "FK__NAVM2MDokumentum__000000000000140B", "NAVM2MDokumentum")]
        public global::System.Data.Objects.DataClasses.EntityCollection<NAVM2MDokumentum> NAVM2MDokumentum
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<NAVM2MDokumentum>("DBVeltaNoModel.FK__NAVM2MDokumentum__000000000000140B", "NAVM2MDokumentum");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<NAVM2MDokumentum>("DBVeltaNoModel.FK__NAVM2MDokumentum__000000000000140B", "NAVM2MDokumentum", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DBVeltaNoModel", Name="Felhasznalo")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class Felhasznalo : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Methods
    
        /// <summary>
        /// Create a new Felhasznalo object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="felhasznaloNev">Initial value of the FelhasznaloNev property.</param>
        /// <param name="jelszo">Initial value of the Jelszo property.</param>
        /// <param name="jogosultsagCsoport">Initial value of the JogosultsagCsoport property.</param>
        public static Felhasznalo CreateFelhasznalo(global::System.Int32 id, global::System.String felhasznaloNev, global::System.Byte[] jelszo, global::System.String jogosultsagCsoport)
        {
            Felhasznalo felhasznalo = new Felhasznalo();
            felhasznalo.ID = id;
            felhasznalo.FelhasznaloNev = felhasznaloNev;
            felhasznalo.Jelszo = jelszo;
            felhasznalo.JogosultsagCsoport = jogosultsagCsoport;
            return felhasznalo;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FelhasznaloNev
        {
            get
            {
                return _FelhasznaloNev;
            }
            set
            {
                OnFelhasznaloNevChanging(value);
                ReportPropertyChanging("FelhasznaloNev");
                _FelhasznaloNev = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FelhasznaloNev");
                OnFelhasznaloNevChanged();
            }
        }
        private global::System.String _FelhasznaloNev;
        partial void OnFelhasznaloNevChanging(global::System.String value);
        partial void OnFelhasznaloNevChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SzemelyNev
        {
            get
            {
                return _SzemelyNev;
            }
            set
            {
                OnSzemelyNevChanging(value);
                ReportPropertyChanging("SzemelyNev");
                _SzemelyNev = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SzemelyNev");
                OnSzemelyNevChanged();
            }
        }
        private global::System.String _SzemelyNev;
        partial void OnSzemelyNevChanging(global::System.String value);
        partial void OnSzemelyNevChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String email
        {
            get
            {
                return _email;
            }
            set
            {
                OnemailChanging(value);
                ReportPropertyChanging("email");
                _email = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("email");
                OnemailChanged();
            }
        }
        private global::System.String _email;
        partial void OnemailChanging(global::System.String value);
        partial void OnemailChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte[] Jelszo
        {
            get
            {
                return global::System.Data.Objects.DataClasses.StructuralObject.GetValidValue(_Jelszo);
            }
            set
            {
                OnJelszoChanging(value);
                ReportPropertyChanging("Jelszo");
                _Jelszo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Jelszo");
                OnJelszoChanged();
            }
        }
        private global::System.Byte[] _Jelszo;
        partial void OnJelszoChanging(global::System.Byte[] value);
        partial void OnJelszoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String JogosultsagCsoport
        {
            get
            {
                return _JogosultsagCsoport;
            }
            set
            {
                OnJogosultsagCsoportChanging(value);
                ReportPropertyChanging("JogosultsagCsoport");
                _JogosultsagCsoport = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("JogosultsagCsoport");
                OnJogosultsagCsoportChanged();
            }
        }
        private global::System.String _JogosultsagCsoport;
        partial void OnJogosultsagCsoportChanging(global::System.String value);
        partial void OnJogosultsagCsoportChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NAVM2MFelhasznaloNev
        {
            get
            {
                return _NAVM2MFelhasznaloNev;
            }
            set
            {
                OnNAVM2MFelhasznaloNevChanging(value);
                ReportPropertyChanging("NAVM2MFelhasznaloNev");
                _NAVM2MFelhasznaloNev = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NAVM2MFelhasznaloNev");
                OnNAVM2MFelhasznaloNevChanged();
            }
        }
        private global::System.String _NAVM2MFelhasznaloNev;
        partial void OnNAVM2MFelhasznaloNevChanging(global::System.String value);
        partial void OnNAVM2MFelhasznaloNevChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NAVM2MAlairoKulcs
        {
            get
            {
                return _NAVM2MAlairoKulcs;
            }
            set
            {
                OnNAVM2MAlairoKulcsChanging(value);
                ReportPropertyChanging("NAVM2MAlairoKulcs");
                _NAVM2MAlairoKulcs = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NAVM2MAlairoKulcs");
                OnNAVM2MAlairoKulcsChanged();
            }
        }
        private global::System.String _NAVM2MAlairoKulcs;
        partial void OnNAVM2MAlairoKulcsChanging(global::System.String value);
        partial void OnNAVM2MAlairoKulcsChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String NAVM2MJelszo
        {
            get
            {
                return _NAVM2MJelszo;
            }
            set
            {
                OnNAVM2MJelszoChanging(value);
                ReportPropertyChanging("NAVM2MJelszo");
                _NAVM2MJelszo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("NAVM2MJelszo");
                OnNAVM2MJelszoChanged();
            }
        }
        private global::System.String _NAVM2MJelszo;
        partial void OnNAVM2MJelszoChanging(global::System.String value);
        partial void OnNAVM2MJelszoChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("DBVeltaNoModel", "FK_FelhasznaloCege_Felhasznalo", "FelhasznaloCege")]
        public global::System.Data.Objects.DataClasses.EntityCollection<FelhasznaloCege> FelhasznaloCege
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<FelhasznaloCege>("DBVeltaNoModel.FK_FelhasznaloCege_Felhasznalo", "FelhasznaloCege");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<FelhasznaloCege>("DBVeltaNoModel.FK_FelhasznaloCege_Felhasznalo", "FelhasznaloCege", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DBVeltaNoModel", Name="FelhasznaloCege")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class FelhasznaloCege : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Methods
    
        /// <summary>
        /// Create a new FelhasznaloCege object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="felhasznalo">Initial value of the Felhasznalo property.</param>
        /// <param name="vAzon">Initial value of the VAzon property.</param>
        public static FelhasznaloCege CreateFelhasznaloCege(global::System.Int32 id, global::System.Int32 felhasznalo, global::System.String vAzon)
        {
            FelhasznaloCege felhasznaloCege = new FelhasznaloCege();
            felhasznaloCege.ID = id;
            felhasznaloCege.Felhasznalo = felhasznalo;
            felhasznaloCege.VAzon = vAzon;
            return felhasznaloCege;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Felhasznalo
        {
            get
            {
                return _Felhasznalo;
            }
            set
            {
                OnFelhasznaloChanging(value);
                ReportPropertyChanging("Felhasznalo");
                _Felhasznalo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Felhasznalo");
                OnFelhasznaloChanged();
            }
        }
        private global::System.Int32 _Felhasznalo;
        partial void OnFelhasznaloChanging(global::System.Int32 value);
        partial void OnFelhasznaloChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VAzon
        {
            get
            {
                return _VAzon;
            }
            set
            {
                OnVAzonChanging(value);
                ReportPropertyChanging("VAzon");
                _VAzon = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("VAzon");
                OnVAzonChanged();
            }
        }
        private global::System.String _VAzon;
        partial void OnVAzonChanging(global::System.String value);
        partial void OnVAzonChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("DBVeltaNoModel", "FK_FelhasznaloCege_Felhasznalo", "Felhasznalo")]
        public Felhasznalo Felhasznalo1
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Felhasznalo>("DBVeltaNoModel.FK_FelhasznaloCege_Felhasznalo", "Felhasznalo").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Felhasznalo>("DBVeltaNoModel.FK_FelhasznaloCege_Felhasznalo", "Felhasznalo").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<Felhasznalo> Felhasznalo1Reference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<Felhasznalo>("DBVeltaNoModel.FK_FelhasznaloCege_Felhasznalo", "Felhasznalo");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<Felhasznalo>("DBVeltaNoModel.FK_FelhasznaloCege_Felhasznalo", "Felhasznalo", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DBVeltaNoModel", Name="NAVM2MDokumentum")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class NAVM2MDokumentum : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Methods
    
        /// <summary>
        /// Create a new NAVM2MDokumentum object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        /// <param name="vAzon">Initial value of the VAzon property.</param>
        /// <param name="nev">Initial value of the Nev property.</param>
        /// <param name="fileNev">Initial value of the FileNev property.</param>
        /// <param name="fileID">Initial value of the FileID property.</param>
        /// <param name="feltoltesiIdo">Initial value of the FeltoltesiIdo property.</param>
        /// <param name="utolsoStatuszLekerdezesiIdo">Initial value of the UtolsoStatuszLekerdezesiIdo property.</param>
        public static NAVM2MDokumentum CreateNAVM2MDokumentum(global::System.Int32 id, global::System.String vAzon, global::System.String nev, global::System.String fileNev, global::System.String fileID, global::System.DateTime feltoltesiIdo, global::System.DateTime utolsoStatuszLekerdezesiIdo)
        {
            NAVM2MDokumentum nAVM2MDokumentum = new NAVM2MDokumentum();
            nAVM2MDokumentum.ID = id;
            nAVM2MDokumentum.VAzon = vAzon;
            nAVM2MDokumentum.Nev = nev;
            nAVM2MDokumentum.FileNev = fileNev;
            nAVM2MDokumentum.FileID = fileID;
            nAVM2MDokumentum.FeltoltesiIdo = feltoltesiIdo;
            nAVM2MDokumentum.UtolsoStatuszLekerdezesiIdo = utolsoStatuszLekerdezesiIdo;
            return nAVM2MDokumentum;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
        partial void OnIDChanging(global::System.Int32 value);
        partial void OnIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VAzon
        {
            get
            {
                return _VAzon;
            }
            set
            {
                OnVAzonChanging(value);
                ReportPropertyChanging("VAzon");
                _VAzon = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("VAzon");
                OnVAzonChanged();
            }
        }
        private global::System.String _VAzon;
        partial void OnVAzonChanging(global::System.String value);
        partial void OnVAzonChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                OnNevChanging(value);
                ReportPropertyChanging("Nev");
                _Nev = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Nev");
                OnNevChanged();
            }
        }
        private global::System.String _Nev;
        partial void OnNevChanging(global::System.String value);
        partial void OnNevChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FileNev
        {
            get
            {
                return _FileNev;
            }
            set
            {
                OnFileNevChanging(value);
                ReportPropertyChanging("FileNev");
                _FileNev = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FileNev");
                OnFileNevChanged();
            }
        }
        private global::System.String _FileNev;
        partial void OnFileNevChanging(global::System.String value);
        partial void OnFileNevChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String FileID
        {
            get
            {
                return _FileID;
            }
            set
            {
                OnFileIDChanging(value);
                ReportPropertyChanging("FileID");
                _FileID = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("FileID");
                OnFileIDChanged();
            }
        }
        private global::System.String _FileID;
        partial void OnFileIDChanging(global::System.String value);
        partial void OnFileIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime FeltoltesiIdo
        {
            get
            {
                return _FeltoltesiIdo;
            }
            set
            {
                OnFeltoltesiIdoChanging(value);
                ReportPropertyChanging("FeltoltesiIdo");
                _FeltoltesiIdo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("FeltoltesiIdo");
                OnFeltoltesiIdoChanged();
            }
        }
        private global::System.DateTime _FeltoltesiIdo;
        partial void OnFeltoltesiIdoChanging(global::System.DateTime value);
        partial void OnFeltoltesiIdoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime UtolsoStatuszLekerdezesiIdo
        {
            get
            {
                return _UtolsoStatuszLekerdezesiIdo;
            }
            set
            {
                OnUtolsoStatuszLekerdezesiIdoChanging(value);
                ReportPropertyChanging("UtolsoStatuszLekerdezesiIdo");
                _UtolsoStatuszLekerdezesiIdo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UtolsoStatuszLekerdezesiIdo");
                OnUtolsoStatuszLekerdezesiIdoChanged();
            }
        }
        private global::System.DateTime _UtolsoStatuszLekerdezesiIdo;
        partial void OnUtolsoStatuszLekerdezesiIdoChanging(global::System.DateTime value);
        partial void OnUtolsoStatuszLekerdezesiIdoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> LejaratiIdo
        {
            get
            {
                return _LejaratiIdo;
            }
            set
            {
                OnLejaratiIdoChanging(value);
                ReportPropertyChanging("LejaratiIdo");
                _LejaratiIdo = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LejaratiIdo");
                OnLejaratiIdoChanged();
            }
        }
        private Nullable<global::System.DateTime> _LejaratiIdo;
        partial void OnLejaratiIdoChanging(Nullable<global::System.DateTime> value);
        partial void OnLejaratiIdoChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> VirusStatusz
        {
            get
            {
                return _VirusStatusz;
            }
            set
            {
                OnVirusStatuszChanging(value);
                ReportPropertyChanging("VirusStatusz");
                _VirusStatusz = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("VirusStatusz");
                OnVirusStatuszChanged();
            }
        }
        private Nullable<global::System.Int32> _VirusStatusz;
        partial void OnVirusStatuszChanging(Nullable<global::System.Int32> value);
        partial void OnVirusStatuszChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> DokumentumStatusz
        {
            get
            {
                return _DokumentumStatusz;
            }
            set
            {
                OnDokumentumStatuszChanging(value);
                ReportPropertyChanging("DokumentumStatusz");
                _DokumentumStatusz = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DokumentumStatusz");
                OnDokumentumStatuszChanged();
            }
        }
        private Nullable<global::System.Int32> _DokumentumStatusz;
        partial void OnDokumentumStatuszChanging(Nullable<global::System.Int32> value);
        partial void OnDokumentumStatuszChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ErkeztetesiSzam
        {
            get
            {
                return _ErkeztetesiSzam;
            }
            set
            {
                OnErkeztetesiSzamChanging(value);
                ReportPropertyChanging("ErkeztetesiSzam");
                _ErkeztetesiSzam = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ErkeztetesiSzam");
                OnErkeztetesiSzamChanged();
            }
        }
        private global::System.String _ErkeztetesiSzam;
        partial void OnErkeztetesiSzamChanging(global::System.String value);
        partial void OnErkeztetesiSzamChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.DateTime> MODDATE
        {
            get
            {
                return _MODDATE;
            }
            set
            {
                OnMODDATEChanging(value);
                ReportPropertyChanging("MODDATE");
                _MODDATE = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MODDATE");
                OnMODDATEChanged();
            }
        }
        private Nullable<global::System.DateTime> _MODDATE;
        partial void OnMODDATEChanging(Nullable<global::System.DateTime> value);
        partial void OnMODDATEChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String MODNEV
        {
            get
            {
                return _MODNEV;
            }
            set
            {
                OnMODNEVChanging(value);
                ReportPropertyChanging("MODNEV");
                _MODNEV = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("MODNEV");
                OnMODNEVChanged();
            }
        }
        private global::System.String _MODNEV;
        partial void OnMODNEVChanging(global::System.String value);
        partial void OnMODNEVChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("DBVeltaNoModel", "FK__NAVM2MDokumentum__000000000000140B", "VALLAL")]
        public VALLAL VALLAL
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VALLAL>("DBVeltaNoModel.FK__NAVM2MDokumentum__000000000000140B", "VALLAL").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VALLAL>("DBVeltaNoModel.FK__NAVM2MDokumentum__000000000000140B", "VALLAL").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityReference<VALLAL> VALLALReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<VALLAL>("DBVeltaNoModel.FK__NAVM2MDokumentum__000000000000140B", "VALLAL");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<VALLAL>("DBVeltaNoModel.FK__NAVM2MDokumentum__000000000000140B", "VALLAL", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="DBVeltaNoModel", Name="VERZIO")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class VERZIO : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Methods
    
        /// <summary>
        /// Create a new VERZIO object.
        /// </summary>
        /// <param name="verzio1">Initial value of the Verzio1 property.</param>
        /// <param name="utolsoLekezeltUzenetSzama">Initial value of the UtolsoLekezeltUzenetSzama property.</param>
        public static VERZIO CreateVERZIO(global::System.Int32 verzio1, global::System.Int32 utolsoLekezeltUzenetSzama)
        {
            VERZIO vERZIO = new VERZIO();
            vERZIO.Verzio1 = verzio1;
            vERZIO.UtolsoLekezeltUzenetSzama = utolsoLekezeltUzenetSzama;
            return vERZIO;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 Verzio1
        {
            get
            {
                return _Verzio1;
            }
            set
            {
                if (_Verzio1 != value)
                {
                    OnVerzio1Changing(value);
                    ReportPropertyChanging("Verzio1");
                    _Verzio1 = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Verzio1");
                    OnVerzio1Changed();
                }
            }
        }
        private global::System.Int32 _Verzio1;
        partial void OnVerzio1Changing(global::System.Int32 value);
        partial void OnVerzio1Changed();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 UtolsoLekezeltUzenetSzama
        {
            get
            {
                return _UtolsoLekezeltUzenetSzama;
            }
            set
            {
                OnUtolsoLekezeltUzenetSzamaChanging(value);
                ReportPropertyChanging("UtolsoLekezeltUzenetSzama");
                _UtolsoLekezeltUzenetSzama = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UtolsoLekezeltUzenetSzama");
                OnUtolsoLekezeltUzenetSzamaChanged();
            }
        }
        private global::System.Int32 _UtolsoLekezeltUzenetSzama;
        partial void OnUtolsoLekezeltUzenetSzamaChanging(global::System.Int32 value);
        partial void OnUtolsoLekezeltUzenetSzamaChanged();

        #endregion
    }
}
