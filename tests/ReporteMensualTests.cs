/*
 * Exercises the monthly attendance report for June 2025 with two seeded workers. The constructor
 * clears the database and writes the marks. AbrirMes sets the code filter and month, then switches
 * to the monthly tab, after which the test reads the data source of gridReportesMensual. An empty
 * code binds a per-worker summary list, while a single code binds that worker's day list and shows
 * the detail panel. The PDF test adds one more day before exporting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Xunit;

namespace MELTETIX.ADM.Tests
{
    /// <summary>
    /// June 2025 (21 working days): worker 1 works 8:00 to 18:00 with an hour's break every
    /// working day; worker 2 comes only on 2 June, from 7:00 to 12:00.
    /// </summary>
    public class ReporteMensualTests
    {
        private static readonly DateTime Junio = new DateTime(2025, 6, 1);
        /// <summary>
        /// Kept as a field so the PDF test can add marks for this worker after the constructor has
        /// seeded the month.
        /// </summary>
        private readonly Personas faltador;

        public ReporteMensualTests()
        {
            Db.Limpiar();
            Personas cumplidor = Db.Trabajador(1, "Cumplidor");
            faltador = Db.Trabajador(2, "Faltador");
            // The loop stops when the month changes and marks weekdays only, which gives 21 days
            // from 2 to 30 June. Each mark array starts with its kind, here 1 entry, 2 break, 3
            // return and 4 exit, followed by hour and minute.
            for (DateTime dia = Junio; dia.Month == 6; dia = dia.AddDays(1))
            {
                if (dia.DayOfWeek != DayOfWeek.Saturday && dia.DayOfWeek != DayOfWeek.Sunday)
                {
                    Db.Marcas(cumplidor, dia, new[] { 1, 8, 0, 1 }, new[] { 2, 13, 0, 1 }, new[] { 3, 14, 0, 1 }, new[] { 4, 18, 0, 1 });
                }
            }
            // Junio.AddDays(1) is Monday 2 June, the only day this worker attends, working 7:00 to
            // 12:00 with no break.
            Db.Marcas(faltador, Junio.AddDays(1), new[] { 1, 7, 0, 1 }, new[] { 4, 12, 0, 1 });
        }

        /// <summary>
        /// The filter and month are set before the tabs switch, and DoEvents processes the pending
        /// UI events so the tab change is handled before the grid is read.
        /// </summary>
        private static void AbrirMes(FRM_Home home, string codigo)
        {
            Ui.Campo<TextBox>(home, "txtFiltroCodigoMensual").Text = codigo;
            Ui.Campo<DateTimePicker>(home, "timePickerMensual").Value = Junio;
            Ui.Campo<RadPageView>(home, "radPageView1").SelectedPage = Ui.Campo<RadPageViewPage>(home, "tabReportes");
            Ui.Campo<RadPageView>(home, "radPageView2").SelectedPage = Ui.Campo<RadPageViewPage>(home, "tabMensual");
            Application.DoEvents();
        }

        [Fact]
        public void ElResumenSumaInasistenciasSobretiempoYHorasNoTrabajadas()
        {
            Ui.ConHome(home =>
            {
                AbrirMes(home, "");
                List<ResumenMes> resumen = (List<ResumenMes>)Ui.Campo<DataGridView>(home, "gridReportesMensual").DataSource;
                Assert.Equal(new[] { 1, 2 }, resumen.Select(r => r.codigo));
                // Worker 1 works 10 hours minus a 1-hour break, which is 9 hours a day. Over 21
                // days that gives 189:00:00, plus 21:00:00 overtime at one hour a day and nothing
                // missing.
                Assert.Equal(new object[] { 0, "189:00:00", "21:00:00", "00:00:00" },
                    new object[] { resumen[0].Inasistencias, resumen[0].HorasTrabajadas, resumen[0].Sobretiempo, resumen[0].HorasNoTrabajadas });
                // Worker 2 misses 20 of the 21 days. Each absent day counts 9 hours and the worked
                // day lacks 4, so 20 × 9 + 4 gives 184:00:00.
                Assert.Equal(new object[] { 20, "05:00:00", "00:00:00", "184:00:00" },
                    new object[] { resumen[1].Inasistencias, resumen[1].HorasTrabajadas, resumen[1].Sobretiempo, resumen[1].HorasNoTrabajadas });
                Assert.False(Ui.Campo<Panel>(home, "pnlDetalleTrabMensual").Visible);
            });
        }

        [Fact]
        public void ElCodigoMuestraLosDiasDelTrabajadorYSusTotales()
        {
            Ui.ConHome(home =>
            {
                AbrirMes(home, "2");
                List<DataReporte> dias = (List<DataReporte>)Ui.Campo<DataGridView>(home, "gridReportesMensual").DataSource;
                Assert.Equal(21, dias.Count);
                // The 5 hours worked on Monday leave 04:00:00 of a 9-hour day unworked. Tuesday
                // shows AUSENTE with the full 09:00:00 and counts as an absence.
                Assert.Equal(new[] { "lunes", "05:00:00", "04:00:00", "0" }, new[] { dias[0].dia, dias[0].HorasTrabajadas, dias[0].HorasNoTrabajadas, dias[0].Inasistencia });
                Assert.Equal(new[] { "martes", "AUSENTE", "09:00:00", "1" }, new[] { dias[1].dia, dias[1].Entrada, dias[1].HorasNoTrabajadas, dias[1].Inasistencia });
                Assert.True(Ui.Campo<Panel>(home, "pnlDetalleTrabMensual").Visible);
                Assert.Equal("Faltador Paterno Materno", Ui.Campo<TextBox>(home, "txtNombreRepoMensual").Text);
                Assert.Equal("2-2", Ui.Campo<TextBox>(home, "txtRUTRepoMensual").Text);
                Assert.Equal(new[] { "20", "00:00:00", "184:00:00" }, new[] { "lblInasistencias", "lblHorasExtraMensual", "lblHorasNoTrabajadas" }
                    .Select(l => Ui.Campo<Label>(home, l).Text));

                // A code with no worker is reported in the status bar, and the detail panel is
                // hidden again.
                Ui.Campo<TextBox>(home, "txtFiltroCodigoMensual").Text = "9";
                Ui.Click(home, "btnFiltrarCodigoMensualRepo_Click");
                Assert.Contains("9", Ui.Campo<ToolStripStatusLabel>(home, "txtEstatusBar").Text);
                Assert.False(Ui.Campo<Panel>(home, "pnlDetalleTrabMensual").Visible);
            });
        }

        [Fact]
        public void ElPdfMensualTieneElMesElTrabajadorYSusDias()
        {
            string ruta = Path.Combine(Path.GetTempPath(), "mensual-" + Guid.NewGuid() + ".pdf");
            // Junio.AddDays(2) is Tuesday 3 June, worked 8:00 to 17:30 with a 30-minute break,
            // which the PDF shows as 00:30:00.
            Db.Marcas(faltador, Junio.AddDays(2), new[] { 1, 8, 0, 1 }, new[] { 2, 13, 0, 1 }, new[] { 3, 13, 30, 1 }, new[] { 4, 17, 30, 1 });
            Ui.ConHome(home =>
            {
                AbrirMes(home, "2");
                Ui.GuardarComo(ruta);
                Ui.Click(home, "btnExportPdfMensual_Click");
            });
            string texto = Ui.TextoPdf(ruta);
            File.Delete(ruta);
            Assert.Contains("INFORME DE ASISTENCIA MENSUAL", texto);
            Assert.Contains("JUNIO 2025", texto);
            Assert.Contains("Faltador Paterno Materno", texto);
            Assert.Contains("(AUSENTE)", texto);
            Assert.Contains("(00:30:00)", texto);
            // Splitting on the marker counts its occurrences: 21 working days minus the two
            // attended days leaves 19 absent rows.
            Assert.Equal(19, texto.Split(new[] { "(AUSENTE)" }, StringSplitOptions.None).Length - 1);
        }
    }
}
