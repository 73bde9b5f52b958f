/*
 * Gives each model entity a Clone method that builds a detached copy by reflection in Masol.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Reflection;

namespace DRANOVIA
{
    /// <summary>
    /// Clone(): új, a contexthez nem csatolt entitás ugyanazokkal a skalár értékekkel (kapcsolatok nélkül).
    /// </summary>
    internal static class EntitasMasolas
    {
        public static object Masol(EntityObject forras)
        {
            // This needs a public parameterless constructor, and the new object belongs to no
            // context and has no relationships.
            object uj = Activator.CreateInstance(forras.GetType());
            foreach (PropertyInfo p in forras.GetType().GetProperties())
            {
                // Only properties marked as EDM scalars are copied, the key ID among them, so
                // navigation collections and references stay empty on the copy.
                if (p.IsDefined(typeof(EdmScalarPropertyAttribute), false))
                {
                    p.SetValue(uj, p.GetValue(forras, null), null);
                }
            }
            return uj;
        }
    }

    public partial class VALLAL : ICloneable
    {
        /// <summary>
        /// Clone returns object, so callers cast the copy back to the entity type.
        /// </summary>
        public object Clone() { return EntitasMasolas.Masol(this); }
    }

    public partial class Felhasznalo : ICloneable
    {
        public object Clone() { return EntitasMasolas.Masol(this); }
    }

    public partial class FelhasznaloCege : ICloneable
    {
        public object Clone() { return EntitasMasolas.Masol(this); }
    }

    public partial class NAVM2MDokumentum : ICloneable
    {
        public object Clone() { return EntitasMasolas.Masol(this); }
    }

    public partial class VERZIO : ICloneable
    {
        public object Clone() { return EntitasMasolas.Masol(this); }
    }

    public partial class KozosParameter : ICloneable
    {
        public object Clone() { return EntitasMasolas.Masol(this); }
    }
}
