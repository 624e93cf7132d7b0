using System;
using System.Collections.Generic;
using Meltetix;
using MongoDB.Bson;

namespace MELTETIX.ADM
{
    /// <summary>One worker's clock marks for one day, stored in the collection verificaciones.</summary>
    public class ResumenVerificaciones
    {
        public ObjectId _id { get; set; }
        public ObjectId _idPersona { get; set; }
        public DateTime timestampEntrada { get; set; }
        public int ultimoTipoVerificacion { get; set; }
        public List<Verificacion> verificaciones { get; set; }
        public TimeSpan totalColacion { get; set; }
        public TimeSpan totalTrabajado { get; set; }
    }
}

namespace Meltetix
{
    /// <summary>
    /// One clock mark. tipoVerificacion: 1 entry, 2 break out, 3 break return, 4 exit. numDedo is
    /// the finger (1 to 10), or 11 for a mark entered by hand.
    /// </summary>
    public class Verificacion
    {
        public int tipoVerificacion { get; set; }
        public DateTime timestamp { get; set; }
        public string timestampString { get; set; }
        public int numDedo { get; set; }
    }
}
