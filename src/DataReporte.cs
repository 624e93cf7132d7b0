using System.Collections.Generic;
using Meltetix;

namespace MELTETIX.ADM
{
    /// <summary>
    /// One row of the daily, pending and monthly reports. The grids read its columns by index, so
    /// the property order is fixed.
    /// </summary>
    public class DataReporte
    {
        public string dia { get; set; }
        public int codigo { get; set; }
        public string Rut { get; set; }
        public string fecha { get; set; }
        public string ActivoDesde { get; set; }
        public string nombre { get; set; }
        public string Entrada { get; set; }
        public string Colacion { get; set; }
        public string Regreso { get; set; }
        public string Salida { get; set; }
        public string TiempoColacion { get; set; }
        public string HorasTrabajadas { get; set; }
        public string Atraso { get; set; }
        public string Sobretiempo { get; set; }
        public string HorasNoTrabajadas { get; set; }
        public string Inasistencia { get; set; }
        public string verificacionId { get; set; }
        public string personaId { get; set; }
        public string manuales { get; set; }
        public List<Verificacion> verificaciones { get; set; }
    }

    /// <summary>One worker's totals in the monthly report.</summary>
    public class ResumenMes
    {
        public int codigo { get; set; }
        public string Rut { get; set; }
        public string nombre { get; set; }
        public int Inasistencias { get; set; }
        public string HorasTrabajadas { get; set; }
        public string Sobretiempo { get; set; }
        public string HorasNoTrabajadas { get; set; }
    }
}
