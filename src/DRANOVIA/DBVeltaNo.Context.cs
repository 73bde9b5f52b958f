/*
 * Exposes the DBVeltaNo model through an Entity Framework ObjectContext, with six typed entity
 * sets and one add method per set. Each set property builds its ObjectSet on first read and caches
 * it in a private field, so later reads on the same context return that same instance. Each AddTo
 * method passes its entity to the set named by a string literal. All three constructors use the
 * same container name and turn lazy loading on.
 */
namespace DRANOVIA
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    
    public partial class DBVeltaNoEntities : ObjectContext
    {
        /// <summary>
        /// The "name=" form reads the connection string called DBVeltaNoEntities from the
        /// application config. The second argument is the default container name, which must match
        /// the model's entity container or the set names below will not resolve.
        /// </summary>
        public DBVeltaNoEntities()
            : base("name=DBVeltaNoEntities", "DBVeltaNoEntities")
        {
            // With lazy loading on, reading a navigation property such as a related collection
            // queries the database the first time it is touched, as long as this context is still
            // open.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// The string may be a full entity connection string or the "name=" form used above; the
        /// container name stays the same either way.
        /// </summary>
        public DBVeltaNoEntities(string connectionString)
            : base(connectionString, "DBVeltaNoEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public DBVeltaNoEntities(EntityConnection connection)
            : base(connection, "DBVeltaNoEntities")
        {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<Felhasznalo> Felhasznalo
        {
            get
            {
                // CreateObjectSet looks up the set by its string name, so that literal must match
                // the model's entity set; a wrong name throws here on first read, not in the
                // constructor.
                if ((_Felhasznalo == null))
                {
                    _Felhasznalo = base.CreateObjectSet<Felhasznalo>("Felhasznalo");
                }
                return _Felhasznalo;
            }
        }
        private ObjectSet<Felhasznalo> _Felhasznalo;
    
        public ObjectSet<FelhasznaloCege> FelhasznaloCege
        {
            get
            {
                if ((_FelhasznaloCege == null))
                {
                    _FelhasznaloCege = base.CreateObjectSet<FelhasznaloCege>("FelhasznaloCege");
                }
                return _FelhasznaloCege;
            }
        }
        private ObjectSet<FelhasznaloCege> _FelhasznaloCege;
    
        public ObjectSet<KozosParameter> KozosParameter
        {
            get
            {
                if ((_KozosParameter == null))
                {
                    _KozosParameter = base.CreateObjectSet<KozosParameter>("KozosParameter");
                }
                return _KozosParameter;
            }
        }
        private ObjectSet<KozosParameter> _KozosParameter;
    
        public ObjectSet<NAVM2MDokumentum> NAVM2MDokumentum
        {
            get
            {
                if ((_NAVM2MDokumentum == null))
                {
                    _NAVM2MDokumentum = base.CreateObjectSet<NAVM2MDokumentum>("NAVM2MDokumentum");
                }
                return _NAVM2MDokumentum;
            }
        }
        private ObjectSet<NAVM2MDokumentum> _NAVM2MDokumentum;
    
        public ObjectSet<VALLAL> VALLAL
        {
            get
            {
                if ((_VALLAL == null))
                {
                    _VALLAL = base.CreateObjectSet<VALLAL>("VALLAL");
                }
                return _VALLAL;
            }
        }
        private ObjectSet<VALLAL> _VALLAL;
    
        public ObjectSet<VERZIO> VERZIO
        {
            get
            {
                if ((_VERZIO == null))
                {
                    _VERZIO = base.CreateObjectSet<VERZIO>("VERZIO");
                }
                return _VERZIO;
            }
        }
        private ObjectSet<VERZIO> _VERZIO;

        public void AddToFelhasznalo(Felhasznalo felhasznalo)
        {
            // AddObject only marks the entity as Added in this context; the row is inserted when
            // SaveChanges runs. The string must name the same set the matching property uses.
            base.AddObject("Felhasznalo", felhasznalo);
        }

        public void AddToFelhasznaloCege(FelhasznaloCege felhasznaloCege)
        {
            base.AddObject("FelhasznaloCege", felhasznaloCege);
        }

        public void AddToKozosParameter(KozosParameter kozosParameter)
        {
            base.AddObject("KozosParameter", kozosParameter);
        }

        public void AddToNAVM2MDokumentum(NAVM2MDokumentum nAVM2MDokumentum)
        {
            base.AddObject("NAVM2MDokumentum", nAVM2MDokumentum);
        }

        public void AddToVALLAL(VALLAL vALLAL)
        {
            base.AddObject("VALLAL", vALLAL);
        }

        public void AddToVERZIO(VERZIO vERZIO)
        {
            base.AddObject("VERZIO", vERZIO);
        }
    }
}
