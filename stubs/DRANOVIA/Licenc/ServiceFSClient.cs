// Stand-in for the client of the licence centre's online activation service (ServiceFS). The
// service cannot be reached from here, so this client opens no connection and reaches no address:
// every request is refused (ok = false) with a message saying so. The licence check stays in force.
namespace DRANOVIA
{
    public class ServiceFSClient
    {
        private const string Elutasitas = "A licencszerver nem érhető el, az on-line aktiváló kód igénylése nem lehetséges! Kérje a kódot a forgalmazótól.";

        public ServiceFSClient(string endpointName, string address)
        {
        }

        /// <summary>Online activation code request: always refused.</summary>
        public string KodKeres(out bool ok, string regkod, string ugyfelkod, string os, string user, string machine)
        {
            ok = false;
            return Elutasitas;
        }

        /// <summary>Repeated activation code request: always refused.</summary>
        public string KodUjrakeres(out bool ok, string regkod, string os, string user, string machine)
        {
            ok = false;
            return Elutasitas;
        }
    }
}
