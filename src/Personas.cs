using System.Collections.Generic;
using MongoDB.Bson;

namespace MELTETIX.ADM
{
    /// <summary>
    /// A worker, stored in the collection personas. The grids read its columns by index, so the
    /// property order is fixed.
    /// </summary>
    public class Personas
    {
        public ObjectId _id { get; set; }
        /// <summary>Enrolled-finger mask: bit n-1 is set when finger n has a template.</summary>
        public int efm { get; set; }
        public string idEmpresa { get; set; }
        public string idSucursal { get; set; }
        public string idDispositivo { get; set; }
        public int codigoPersona { get; set; }
        public string rut { get; set; }
        public string nombres { get; set; }
        public string apellidoPaterno { get; set; }
        public string apellidoMaterno { get; set; }
        public bool registrado { get; set; }
        /// <summary>1 active, 0 inactive.</summary>
        public int estado { get; set; }
        public string activodesde { get; set; }
        public List<Huella> huellas { get; set; }

        public string nombreCompleto()
        {
            return nombres + " " + apellidoPaterno + " " + apellidoMaterno;
        }
    }

    public class Huella
    {
        public int numDedo { get; set; }
        public byte[] template { get; set; }
    }
}
