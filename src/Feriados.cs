using MongoDB.Bson;

namespace MELTETIX.ADM
{
    /// <summary>A holiday, stored in the collection feriados. fecha is built for display only.</summary>
    public class Feriados
    {
        public ObjectId _id { get; set; }
        public string nombre { get; set; }
        public string fecha { get; set; }
        public int dia { get; set; }
        public int mes { get; set; }
        public int anio { get; set; }
    }
}
