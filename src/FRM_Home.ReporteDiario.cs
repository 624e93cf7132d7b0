/*
 * Builds the daily attendance report for the date in timePickerFecha and leaves it in the form's
 * datareporte list. ObtenerReporteDiario reads active people and that day's verification records
 * from MongoDB, then pairs them in memory with a left join so that a person without a record still
 * gets a row. Later passes over the same list mark inactive people, encode which punches have
 * numDedo 11, and turn unmatched people into holidays when the date is in feriados. They also
 * compute delay, overtime and worked hours. The outcome, or the exception message, is shown in
 * txtEstatusBar.
 */
#region

using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DPFP;
using DPFP.Capture;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Builders;

#endregion

namespace MELTETIX.ADM
{
    public partial class FRM_Home
    {
        /// <summary>
        /// Replaces datareporte with one row per active person, or one per pairing when a person
        /// has several records whose timestampEntrada falls in the day, sorted by codigo. A
        /// non-null codigoTrabajador narrows the list to that worker. The passes that follow must
        /// keep their order: INACTIVO is set before the holiday pass reads Entrada, so inactive
        /// people never become FERIADO.
        /// </summary>
        private void ObtenerReporteDiario(string codigoTrabajador)
        {
            // A new client and connection string are built on every call from the hostmongo field,
            // on the fixed port.
            var connectionString = "mongodb://" + hostmongo + ":27017";
            var mongoclient = new MongoClient(connectionString);
            // The legacy server API is used; the database and collection names must match the ones
            // the records are stored under.
            var mongoserver = mongoclient.GetServer();
            var mongodb = mongoserver.GetDatabase("finger");

            try
            {
                var collection = mongodb.GetCollection<Personas>("personas");
                // Only people whose estado equals 1 enter the report; any other value leaves them
                // out entirely, not even as AUSENTE.
                var Personaquery = Query.EQ("estado", 1);
                var Personascursor = collection.Find(Personaquery);
                var desde = timePickerFecha.Value.Date;
                // The day runs from the picked date's midnight up to, not including, the next
                // midnight, whatever time of day the picker holds.
                var hastalimit = desde.AddDays(1);
                var collectionVerif = mongodb.GetCollection<ResumenVerificaciones>("verificaciones");
                // A record belongs to the day by its timestampEntrada alone, so punches stored
                // inside it are reported even if they fall after midnight.
                var queryDesde = Query.GTE("timestampEntrada", desde);
                var queryHasta = Query.LT("timestampEntrada", hastalimit);
                var queryDia = Query.And(queryDesde, queryHasta);
                MongoCursor<ResumenVerificaciones> Verificacionescursor = collectionVerif.Find(queryDia);

                // Dates on or before a fixed cutoff take Entrada from the punch timestamp
                // converted to local time; later dates use the stored timestampString instead. No
                // other field differs between the two branches.
                if (timePickerFecha.Value.Date.CompareTo( new DateTime(2015, 4, 9)) <= 0)
                {
                    // The cursors are enumerated and joined in memory through System.Linq.
                    // DefaultIfEmpty makes v null for people with no record, which yields Entrada
                    // "AUSENTE" and empty punch fields. Punches are read by position: Colacion
                    // must be the second with type 2, Regreso the third with type 3. Salida is the
                    // fourth with type 4 when there are exactly four, or the second with type 4
                    // when there are exactly two.
                    datareporte =
                        Personascursor.AsQueryable()
                            .GroupJoin(Verificacionescursor.AsQueryable(), p => p._id, v => v._idPersona,
                                (p, JoinTrabVerif) => new { p, JoinTrabVerif })
                            .SelectMany(h => h.JoinTrabVerif.DefaultIfEmpty(), (h, v) => new DataReporte
                            {
                                codigo = h.p.codigoPersona,
                                Rut = h.p.rut,
                                fecha =
                                    v != null
                                        ? v.timestampEntrada.Date.ToShortDateString()
                                        : "",
                                nombre = h.p.nombreCompleto(),
                                Entrada = (v != null)
                                    ? (v.verificaciones.Count >= 1) && (v.verificaciones[0].tipoVerificacion == 1)
                                        ? v.verificaciones[0].timestamp.ToLocalTime().ToString()
                                        : ""
                                    : "AUSENTE",
                                Colacion = (v != null) && (v.verificaciones.Count >= 2)
                                    ? (v.verificaciones[1].tipoVerificacion == 2)
                                        ? v.verificaciones[1].timestamp.ToLocalTime().ToString()
                                        : ""
                                    : "",
                                Regreso = (v != null) && (v.verificaciones.Count >= 3)
                                    ? (v.verificaciones[2].tipoVerificacion == 3)
                                        ? v.verificaciones[2].timestamp.ToLocalTime().ToString()
                                        : ""
                                    : "",
                                Salida = (v != null)
                                    ? (v.verificaciones.Count == 4) && (v.verificaciones[3].tipoVerificacion == 4)
                                        ? v.verificaciones[3].timestamp.ToLocalTime().ToString()
                                        : (v.verificaciones.Count == 2) && (v.verificaciones[1].tipoVerificacion == 4)
                                            ? v.verificaciones[1].timestamp.ToLocalTime().ToString()
                                            : ""
                                    : "",
                                TiempoColacion = (v != null)
                                    ? v.totalColacion.ToString(@"hh\:mm\:ss")
                                        : "",
                                HorasTrabajadas = (v != null)
                                    ? v.totalTrabajado.ToString(@"hh\:mm\:ss")
                                        : "",
                                ActivoDesde = h.p.activodesde,
                                verificacionId = (v != null) ? v._id.ToString() : "",
                                personaId = h.p._id.ToString(),
                                verificaciones =
                                    (v != null) ? v.verificaciones : null
                            }).OrderBy(p => p.codigo).ToList();
                }
                else
                {
                    // Same projection as the branch above, except that Entrada is the record's
                    // preformatted timestampString, so later passes must still be able to parse it
                    // as a date.
                    datareporte =
                        Personascursor.AsQueryable()
                            .GroupJoin(Verificacionescursor.AsQueryable(), p => p._id, v => v._idPersona,
                                (p, JoinTrabVerif) => new { p, JoinTrabVerif })
                            .SelectMany(h => h.JoinTrabVerif.DefaultIfEmpty(), (h, v) => new DataReporte
                            {
                                codigo = h.p.codigoPersona,
                                Rut = h.p.rut,
                                fecha =
                                    v != null
                                        ? v.timestampEntrada.Date.ToShortDateString()
                                        : "",
                                nombre = h.p.nombreCompleto(),
                                Entrada = (v != null)
                                    ? (v.verificaciones.Count >= 1) && (v.verificaciones[0].tipoVerificacion == 1)
                                        ? v.verificaciones[0].timestampString
                                        : ""
                                    : "AUSENTE",
                                Colacion = (v != null) && (v.verificaciones.Count >= 2)
                                    ? (v.verificaciones[1].tipoVerificacion == 2)
                                        ? v.verificaciones[1].timestamp.ToLocalTime().ToString()
                                        : ""
                                    : "",
                                Regreso = (v != null) && (v.verificaciones.Count >= 3)
                                    ? (v.verificaciones[2].tipoVerificacion == 3)
                                        ? v.verificaciones[2].timestamp.ToLocalTime().ToString()
                                        : ""
                                    : "",
                                Salida = (v != null)
                                    ? (v.verificaciones.Count == 4) && (v.verificaciones[3].tipoVerificacion == 4)
                                        ? v.verificaciones[3].timestamp.ToLocalTime().ToString()
                                        : (v.verificaciones.Count == 2) && (v.verificaciones[1].tipoVerificacion == 4)
                                            ? v.verificaciones[1].timestamp.ToLocalTime().ToString()
                                            : ""
                                    : "",
                                TiempoColacion = (v != null)
                                    ? v.totalColacion.ToString(@"hh\:mm\:ss")
                                        : "",
                                HorasTrabajadas = (v != null)
                                    ? v.totalTrabajado.ToString(@"hh\:mm\:ss")
                                        : "",
                                ActivoDesde = h.p.activodesde,
                                verificacionId = (v != null) ? v._id.ToString() : "",
                                personaId = h.p._id.ToString(),
                                verificaciones =
                                    (v != null) ? v.verificaciones : null
                            }).OrderBy(p => p.codigo).ToList();
                }

                // A code keeps only that worker's rows; null means no code filter.
                if (codigoTrabajador != null) datareporte = datareporte.FindAll(r => r.codigo.ToString() == codigoTrabajador);

                foreach (var report in datareporte)
                {
                    // The comparison uses the picker's full value plus one day, time of day
                    // included. So a person whose ActivoDesde falls after that moment is shown as
                    // INACTIVO instead of an entry time or AUSENTE.
                    if (Convert.ToDateTime(report.ActivoDesde) > timePickerFecha.Value.AddDays(1))
                    {
                        report.Entrada = "INACTIVO";
                    }

                    // Each of the four characters stands for one punch slot, in the order entry,
                    // lunch out, lunch back, exit. A '1' means that slot's punch has numDedo 11.
                    var manual = "0000";
                    if (report.verificaciones != null)
                    {
                        // A count of 0 or more than 4 leaves "0000". Positions follow the punch
                        // index except in one case.
                        switch (report.verificaciones.Count)
                        {
                            case 1:
                                if (report.verificaciones[0].numDedo == 11)
                                {
                                    var temp = new StringBuilder(manual);
                                    temp[0] = '1';
                                    manual = temp.ToString();
                                }
                                break;
                            // With two punches where the second is an exit (type 4), its flag goes
                            // to the exit slot, position 3. For example, both punches with numDedo
                            // 11 gives "1001" here but "1100" in the else branch.
                            case 2:
                                if (report.verificaciones[1].tipoVerificacion == 4)
                                {
                                    if (report.verificaciones[0].numDedo == 11)
                                    {
                                        var temp = new StringBuilder(manual);
                                        temp[0] = '1';
                                        manual = temp.ToString();
                                    }
                                    if (report.verificaciones[1].numDedo == 11)
                                    {
                                        var temp = new StringBuilder(manual);
                                        temp[3] = '1';
                                        manual = temp.ToString();
                                    }
                                }
                                else
                                {
                                    if (report.verificaciones[0].numDedo == 11)
                                    {
                                        var temp = new StringBuilder(manual);
                                        temp[0] = '1';
                                        manual = temp.ToString();
                                    }
                                    if (report.verificaciones[1].numDedo == 11)
                                    {
                                        var temp = new StringBuilder(manual);
                                        temp[1] = '1';
                                        manual = temp.ToString();
                                    }
                                }
                                break;
                            case 3:
                                if (report.verificaciones[0].numDedo == 11)
                                {
                                    var temp = new StringBuilder(manual);
                                    temp[0] = '1';
                                    manual = temp.ToString();
                                }
                                if (report.verificaciones[1].numDedo == 11)
                                {
                                    var temp = new StringBuilder(manual);
                                    temp[1] = '1';
                                    manual = temp.ToString();
                                }
                                if (report.verificaciones[2].numDedo == 11)
                                {
                                    var temp = new StringBuilder(manual);
                                    temp[2] = '1';
                                    manual = temp.ToString();
                                }
                                break;
                            case 4:
                                if (report.verificaciones[0].numDedo == 11)
                                {
                                    var temp = new StringBuilder(manual);
                                    temp[0] = '1';
                                    manual = temp.ToString();
                                }
                                if (report.verificaciones[1].numDedo == 11)
                                {
                                    var temp = new StringBuilder(manual);
                                    temp[1] = '1';
                                    manual = temp.ToString();
                                }
                                if (report.verificaciones[2].numDedo == 11)
                                {
                                    var temp = new StringBuilder(manual);
                                    temp[2] = '1';
                                    manual = temp.ToString();
                                }
                                if (report.verificaciones[3].numDedo == 11)
                                {
                                    var temp = new StringBuilder(manual);
                                    temp[3] = '1';
                                    manual = temp.ToString();
                                }
                                break;
                        }
                    }
                    report.manuales = manual;
                }

                // A date counts as a holiday when any feriados entry matches the report day's
                // year, month and day; duplicate entries change nothing.
                var esFeriado = false;
                var localfer = feriados.ToList().FindAll(f =>
                    (f.anio == desde.Year) && f.mes == desde.Month &&
                    f.dia == desde.Day);
                if (localfer.Count > 0)
                {
                    esFeriado = true;
                }

                foreach (var report in datareporte)
                {
                    // Only rows still marked AUSENTE become FERIADO; people with punches on a
                    // holiday keep them and are processed normally.
                    if ((report.Entrada == "AUSENTE") && (esFeriado))
                    {
                        report.Entrada = "FERIADO";
                    }
                    else
                    {
                        // Delay is computed only for a real entry time, so AUSENTE, INACTIVO and
                        // an entry whose first punch was not type 1 get no Atraso.
                        if ((report.Entrada != "AUSENTE") && (report.Entrada != "INACTIVO") && (report.Entrada != ""))
                        {
                            // The time of day is rebuilt by splitting the long time string, which
                            // relies on the current culture giving hours, minutes and seconds
                            // separated by colons.
                            string[] horaentrada = Convert.ToDateTime(report.Entrada).ToLongTimeString().Split(':');
                            TimeSpan horaEntradaTs = new TimeSpan(Convert.ToInt32(horaentrada[0]),
                                Convert.ToInt32(horaentrada[1]), Convert.ToInt32(horaentrada[2]));
                            // Delay is the part of the entry time after 07:15, floored at zero.
                            // For example, an entry at 08:02:30 gives 00:47:30, and one at
                            // 07:10:00 gives 00:00:00.
                            TimeSpan atraso =
                                (horaEntradaTs.Subtract(new TimeSpan(7, 15, 0)) > TimeSpan.Zero)
                                    ? horaEntradaTs.Subtract(new TimeSpan(7, 15, 0))
                                    : TimeSpan.Zero;
                            // Hours are taken as days times 24 plus hours, so the string stays in
                            // hh:mm:ss form with no day part.
                            report.Atraso = (atraso.Days * 24 + atraso.Hours).ToString("D2") + ":" +
                                                atraso.Minutes.ToString("D2") + ":" + atraso.Seconds.ToString("D2");
                        }
                        // Worked time and overtime are only recalculated when an entry and an
                        // exit were recognised. Otherwise the totals formatted from the record
                        // remain.
                        if ((report.Salida != "") && (report.Entrada != ""))
                        {
                            // With a lunch return, lunch time is Regreso minus Colacion and is
                            // subtracted from the day's span. For example, entry 08:00, lunch
                            // 13:00 to 14:00 and exit 17:30 gives 01:00:00 lunch and 08:30:00
                            // worked.
                            if ((report.Regreso != ""))
                            {
                                // TimeSpan.ToString replaces the hh:mm:ss value formatted from the
                                // record's totalColacion.
                                report.TiempoColacion =
                                    (Convert.ToDateTime(report.Regreso) - Convert.ToDateTime(report.Colacion)).ToString();
                                report.HorasTrabajadas =
                                    (Convert.ToDateTime(report.Salida) - Convert.ToDateTime(report.Entrada) -
                                     (Convert.ToDateTime(report.Regreso) - Convert.ToDateTime(report.Colacion)))
                                        .ToString();
                            }
                            else
                            {
                                // Without a lunch return, worked time is simply the span from
                                // entry to exit, and the record's lunch total is kept.
                                report.HorasTrabajadas =
                                    (Convert.ToDateTime(report.Salida) - Convert.ToDateTime(report.Entrada)).ToString();
                            }
                            string[] horasalida = Convert.ToDateTime(report.Salida).ToLongTimeString().Split(':');
                            TimeSpan horaSalidaTs = new TimeSpan(Convert.ToInt32(horasalida[0]),
                                Convert.ToInt32(horasalida[1]), Convert.ToInt32(horasalida[2]));
                            // Overtime is the part of the exit time after 17:00, floored at zero.
                            // For example, an exit at 18:30:00 gives 01:30:00, and one at 16:45:00
                            // gives 00:00:00.
                            TimeSpan sobretiempo =
                                (horaSalidaTs.Subtract(new TimeSpan(17, 00, 0)) > TimeSpan.Zero)
                                    ? horaSalidaTs.Subtract(new TimeSpan(17, 00, 0))
                                    : TimeSpan.Zero;
                            report.Sobretiempo = (sobretiempo.Days * 24 + sobretiempo.Hours).ToString("D2") + ":" +
                                                    sobretiempo.Minutes.ToString("D2") + ":" + sobretiempo.Seconds.ToString("D2");
                        }
                    }
                }

                // Reached only when every step succeeded.
                txtEstatusBar.Text = @"Ready";
            }
            catch (Exception ex)
            {
                // Any failure from the connection, a query or a date conversion ends here. The
                // message replaces the status text, and datareporte keeps whatever state the
                // passes had reached.
                txtEstatusBar.Text = ex.Message;
            }
        }
    }
}
