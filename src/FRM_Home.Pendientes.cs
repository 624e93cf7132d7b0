/*
 * Builds the pending-attendance grid. It reads every person, plus each verification record whose
 * last verification type is not 4, from a MongoDB database. It left-joins each record to its
 * person and flattens it into DataReporte rows. The Entrada, Colacion, Regreso and Salida cells
 * come from fixed positions in the record's verificaciones list, checked against an expected type
 * code. Rows are sorted newest entry first and bound to gridPendientes with several columns
 * hidden, and any failure is reported in the status bar instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using Meltetix;

namespace MELTETIX.ADM
{
    public partial class FRM_Home : Form
    {
        private void ObtenerMarcacionesPendientes()
        {
            // Only the host varies through hostmongo; the port and the database name "finger" are
            // fixed, so hostmongo must be set before this runs.
            string connectionString = "mongodb://" + hostmongo + ":27017";
            var cliente = new MongoClient(connectionString);
            var servidor = cliente.GetServer();
            var dbApp = servidor.GetDatabase("finger");

            try
            {
                var personasCollection = dbApp.GetCollection<Personas>("personas");
                var personas = personasCollection.FindAll();
                var verificacionesCollection = dbApp.GetCollection<ResumenVerificaciones>("verificaciones");
                // Type 4 is the code this method reads as Salida, so records whose last
                // verification is an exit are left out and only open days remain.
                var query = Query.NE("ultimoTipoVerificacion", 4);
                var verificaciones = verificacionesCollection.Find(query);

                // The join starts from verifications, so every record yields one row;
                // DefaultIfEmpty keeps a record whose _idPersona matches no person, and the person
                // fields then fall back to their defaults.
                var dataReporte = (from v in verificaciones.AsQueryable()
                               join p in personas.AsQueryable() on v._idPersona equals p._id into JoinTrabVerif
                               from p in JoinTrabVerif.DefaultIfEmpty()
                               select new DataReporte
                               {
                                   // Slots are read by position: index 0 must be type 1, index 1
                                   // type 2 and index 2 type 3. Salida is index 3 when there are
                                   // exactly four entries, or index 1 when there are exactly two.
                                   // For example, types [1, 4] fill Entrada and Salida and leave
                                   // Colacion empty. A slot whose type doesn't match stays empty.
                                   codigo = (p != null ? p.codigoPersona : 1234),
                                   Rut = (p != null ? p.rut : ""),
                                   fecha = (v != null ? v.timestampEntrada.Date.ToShortDateString() : ""),
                                   nombre = (p != null ? p.nombreCompleto() : ""),
                                   Entrada = (v != null
                                       ? (v.verificaciones.Count >= 1 && v.verificaciones[0].tipoVerificacion == 1
                                           ? v.verificaciones[0].timestamp.ToLocalTime().ToString()
                                           : "")
                                       : "AUSENTE"),
                                   Colacion = (v != null
                                       ? (v.verificaciones.Count >= 2
                                           ? (v.verificaciones[1].tipoVerificacion == 2
                                               ? v.verificaciones[1].timestamp.ToLocalTime().ToString()
                                               : "")
                                           : "")
                                       : ""),
                                   Regreso = (v != null
                                       ? (v.verificaciones.Count >= 3
                                           ? (v.verificaciones[2].tipoVerificacion == 3
                                               ? v.verificaciones[2].timestamp.ToLocalTime().ToString()
                                               : "")
                                           : "")
                                       : ""),
                                   Salida = (v != null
                                       ? (v.verificaciones.Count == 4 && v.verificaciones[3].tipoVerificacion == 4
                                           ? v.verificaciones[3].timestamp.ToLocalTime().ToString()
                                           : (v.verificaciones.Count == 2 && v.verificaciones[1].tipoVerificacion == 4
                                               ? v.verificaciones[1].timestamp.ToLocalTime().ToString()
                                               : ""))
                                       : ""),
                                   TiempoColacion = (v != null ? v.totalColacion.ToString(@"hh\:mm\:ss") : ""),
                                   HorasTrabajadas = (v != null ? v.totalTrabajado.ToString(@"hh\:mm\:ss") : ""),
                                   ActivoDesde = (p != null ? p.activodesde : ""),
                                   verificacionId = (v != null ? v._id.ToString() : ""),
                                   personaId = (p != null ? p._id.ToString() : "")
                               }).OrderByDescending(v => v.Entrada == "" ? DateTime.MinValue : Convert.ToDateTime(v.Entrada)).ToList();

                // The hidden indices follow the column order the grid builds from DataReporte's
                // properties, so adding or reordering properties changes which columns are hidden.
                gridPendientes.DataSource = dataReporte;
                gridPendientes.Columns[0].Visible = false;
                gridPendientes.Columns[3].Visible = false;
                gridPendientes.Columns[4].Visible = false;
                gridPendientes.Columns[12].Visible = false;
                gridPendientes.Columns[13].Visible = false;
                gridPendientes.Columns[16].Visible = false;
                gridPendientes.Columns[17].Visible = false;
                gridPendientes.Columns[14].Visible = false;
                gridPendientes.Columns[15].Visible = false;
                gridPendientes.Columns[10].Visible = false;
                gridPendientes.Columns[11].Visible = false;
            }
            catch (Exception ex)
            {
                // The grid keeps whatever it showed before; only the exception message reaches the
                // user.
                txtEstatusBar.Text = ex.Message;
            }
        }
    }
}
