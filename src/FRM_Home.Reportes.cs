using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MELTETIX.ADM
{
    public partial class FRM_Home
    {
        /// <summary>
        /// Reloads the picked day (only the worker typed in txtFiltroCodigoDiario, when there is
        /// one) and shows the rows of the view the radio buttons choose.
        /// </summary>
        private void FiltrarMarcacionesDiarias()
        {
            string codigo = txtFiltroCodigoDiario.Text.Trim();
            ObtenerReporteDiario(codigo == "" ? null : codigo);

            if (radAusentesRepoDiario.Checked)
            {
                gridReportes.DataSource = datareporte.FindAll(r => r.Entrada == "AUSENTE");
            }
            else if (radPendientesRepoDiario.Checked)
            {
                // An entry and no exit yet.
                gridReportes.DataSource = datareporte.FindAll(r => r.verificacionId != "" && r.Entrada != "INACTIVO" && r.Salida == "");
            }
            else if (radManualesRepoDiario.Checked)
            {
                gridReportes.DataSource = datareporte.FindAll(r => r.manuales != "0000");
            }
            else
            {
                gridReportes.DataSource = datareporte;
            }
            btnExportPdfDiario.Enabled = true;
        }

        private void btnFiltrarCodigoDiarioRepo_Click(object sender, EventArgs e)
        {
            FiltrarMarcacionesDiarias();
        }

        /// <summary>Todos, Ausentes and Pendientes reload the day when they become checked.</summary>
        private void radVistaRepoDiario_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                FiltrarMarcacionesDiarias();
            }
        }

        private void btnExportPdfDiario_Click(object sender, EventArgs e)
        {
            string archivo = PedirArchivoPdf("InformeDiario_" + timePickerFecha.Value.ToString("yyyyMMdd"));
            if (archivo != null)
            {
                GenerarInformeDiario((List<DataReporte>)gridReportes.DataSource, archivo);
            }
        }

        /// <summary>Asks where to write a PDF report; null when the user cancels.</summary>
        private string PedirArchivoPdf(string nombre)
        {
            using (SaveFileDialog dialogo = new SaveFileDialog())
            {
                dialogo.Filter = "PDF (*.pdf)|*.pdf";
                dialogo.FileName = nombre + ".pdf";
                return dialogo.ShowDialog(this) == DialogResult.OK ? dialogo.FileName : null;
            }
        }

        /// <summary>
        /// Monthly report of the month in timePickerMensual: every Monday to Friday up to today as
        /// the daily report computes it, into reporteMensualDetalle, and one row a worker into
        /// resumenMes. With a code typed, the grid shows that worker's days and the panels the
        /// worker's totals; else it shows the summary.
        /// </summary>
        private void ObtenerReporteMensual()
        {
            string codigo = txtFiltroCodigoMensual.Text.Trim();
            TimeSpan jornada = TimeSpan.FromHours(_horaMaxSemanal / 5.0);
            DateTime fechaDiario = timePickerFecha.Value;
            DateTime primerDia = new DateTime(timePickerMensual.Value.Year, timePickerMensual.Value.Month, 1);
            reporteMensualDetalle = new List<DataReporte>();
            for (DateTime dia = primerDia; dia.Month == primerDia.Month && dia <= DateTime.Now.Date; dia = dia.AddDays(1))
            {
                if (dia.DayOfWeek == DayOfWeek.Saturday || dia.DayOfWeek == DayOfWeek.Sunday)
                {
                    continue;
                }
                // The daily report reads its day from timePickerFecha.
                timePickerFecha.Value = dia;
                ObtenerReporteDiario(codigo == "" ? null : codigo);
                foreach (DataReporte fila in datareporte)
                {
                    fila.dia = ci.DateTimeFormat.GetDayName(dia.DayOfWeek);
                    fila.fecha = dia.ToShortDateString();
                    fila.Inasistencia = fila.Entrada == "AUSENTE" ? "1" : "0";
                    // Days before the worker was active and holidays owe no hours.
                    TimeSpan noTrabajadas = jornada - Horas(fila.HorasTrabajadas);
                    bool debeHoras = fila.Entrada != "INACTIVO" && fila.Entrada != "FERIADO" && noTrabajadas > TimeSpan.Zero;
                    fila.HorasNoTrabajadas = FormatoHoras(debeHoras ? noTrabajadas : TimeSpan.Zero);
                }
                reporteMensualDetalle.AddRange(datareporte);
            }
            timePickerFecha.Value = fechaDiario;

            resumenMes = reporteMensualDetalle.GroupBy(f => f.personaId).Select(g => new ResumenMes
            {
                codigo = g.First().codigo,
                Rut = g.First().Rut,
                nombre = g.First().nombre,
                Inasistencias = g.Count(f => f.Inasistencia == "1"),
                HorasTrabajadas = FormatoHoras(new TimeSpan(g.Sum(f => Horas(f.HorasTrabajadas).Ticks))),
                Sobretiempo = FormatoHoras(new TimeSpan(g.Sum(f => Horas(f.Sobretiempo).Ticks))),
                HorasNoTrabajadas = FormatoHoras(new TimeSpan(g.Sum(f => Horas(f.HorasNoTrabajadas).Ticks)))
            }).OrderBy(r => r.codigo).ToList();

            bool filtrado = codigo != "" && resumenMes.Count > 0;
            pnlDetalleTrabMensualFiltro.Visible = filtrado;
            pnlDetalleTrabMensual.Visible = filtrado;
            if (codigo == "")
            {
                gridReportesMensual.DataSource = resumenMes;
                return;
            }
            gridReportesMensual.DataSource = reporteMensualDetalle;
            // codigo, Rut, ActivoDesde and nombre are in the panels; ids and flags are not shown.
            foreach (int columna in new[] { 1, 2, 4, 5, 16, 17, 18 })
            {
                gridReportesMensual.Columns[columna].Visible = false;
            }
            if (!filtrado)
            {
                txtEstatusBar.Text = "No existe un trabajador activo con el código " + codigo;
                return;
            }
            txtNombreRepoMensual.Text = resumenMes[0].nombre;
            txtRUTRepoMensual.Text = resumenMes[0].Rut;
            lblInasistencias.Text = resumenMes[0].Inasistencias.ToString();
            lblHorasExtraMensual.Text = resumenMes[0].Sobretiempo;
            lblHorasNoTrabajadas.Text = resumenMes[0].HorasNoTrabajadas;
        }

        /// <summary>Reads a time text of the reports; an empty one is no time.</summary>
        private static TimeSpan Horas(string texto)
        {
            return string.IsNullOrEmpty(texto) ? TimeSpan.Zero : TimeSpan.Parse(texto);
        }

        /// <summary>HH:mm:ss with the days folded into the hours.</summary>
        private static string FormatoHoras(TimeSpan horas)
        {
            return ((int)horas.TotalHours).ToString("D2") + horas.ToString(@"\:mm\:ss");
        }

        private void btnFiltrarCodigoMensualRepo_Click(object sender, EventArgs e)
        {
            ObtenerReporteMensual();
        }

        /// <summary>Writes the rows shown in gridReportesMensual, with their visible columns.</summary>
        private void btnExportPdfMensual_Click(object sender, EventArgs e)
        {
            string archivo = PedirArchivoPdf("InformeMensual_" + timePickerMensual.Value.ToString("yyyyMM"));
            if (archivo == null)
            {
                return;
            }
            List<DataGridViewColumn> columnas = gridReportesMensual.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            string subtitulo = "MES:  " + timePickerMensual.Value.ToString("MMMM yyyy", ci).ToUpper();
            if (gridReportesMensual.DataSource == reporteMensualDetalle)
            {
                subtitulo += "    TRABAJADOR:  " + txtNombreRepoMensual.Text + "  " + txtRUTRepoMensual.Text;
            }
            List<string[]> filas = gridReportesMensual.Rows.Cast<DataGridViewRow>()
                .Select(r => columnas.Select(c => Convert.ToString(r.Cells[c.Index].Value)).ToArray()).ToList();
            // Each column is as wide as its longest text, from eight characters (a time) up to ten
            // (a date; a date and time wraps at its space).
            int[] anchos = columnas.Select((c, i) => Math.Min(10, filas.Select(f => f[i].Length).Concat(new[] { 8 }).Max())).ToArray();
            GenerarInforme("INFORME DE ASISTENCIA MENSUAL", subtitulo, columnas.Select(c => c.HeaderText.ToUpper()).ToArray(), anchos, filas, archivo);
        }
    }
}
