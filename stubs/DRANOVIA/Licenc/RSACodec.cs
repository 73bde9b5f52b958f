// Stand-in for the licence centre's codec (RSACodec). The centre's keys cannot be had here, so this
// class holds no key: it encodes nothing and decodes nothing (both return null). Tulajdonos.RegisztraciosKod
// then reports that no registration code could be made, and Authorizal reports its error and the
// program stays DEMO. The licence check itself is left in force.
namespace DRANOVIA
{
    public class RSACodec
    {
        /// <summary>Would encode the registration data for the licence centre; without its key, null.</summary>
        public byte[] KodolKozpontnak(byte[] adat)
        {
            return null;
        }

        /// <summary>Would decode a code issued by the licence centre; without its key, null.</summary>
        public byte[] DekodolKozponttol(byte[] adat)
        {
            return null;
        }
    }
}
