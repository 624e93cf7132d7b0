/*
 * Exercises the daily attendance report on the home form through its own controls. Each test opens
 * the seeded day with Jornada.AbrirDia, filters through the same button handler the UI uses, and
 * reads rows back keyed by worker code from Jornada.Filas. The assertions cover computed times,
 * row states, the view radio buttons, the code filter and the exported PDF. Hora builds expected
 * timestamps relative to the seeded day, so they match the report text.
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
    public class ReporteDiarioTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so the data is reseeded before each one and
        /// no test sees the workers or marks another test added.
        /// </summary>
        public ReporteDiarioTests()
        {
            Jornada.Sembrar();
        }

        /// <summary>
        /// Returns the day's midnight plus the given hours and minutes in default ToString format,
        /// so Hora(7, 10) equals the text the report shows for a 7:10 mark.
        /// </summary>
        private static string Hora(int hora, int minuto)
        {
            return Jornada.Dia.AddHours(hora).AddMinutes(minuto).ToString();
        }

        [Fact]
        public void ElDiaCalculaHorasAtrasosYEstados()
        {
            // A day that starts with a break mark has no entry; one before 9 April 2015 is read
            // from the timestamps.
            Db.Marcas(Db.Trabajador(0, "SinEntrada"), Jornada.Dia, new[] { 2, 13, 0, 1 });
            DateTime antiguo = new DateTime(2015, 4, 8);
            Db.Marcas(Db.Trabajador(6, "Antiguo", activodesde: "01-01-2010"), antiguo, new[] { 1, 8, 0, 1 }, new[] { 4, 18, 0, 1 });
            Ui.ConHome(home =>
            {
                Jornada.AbrirDia(home);
                Ui.Click(home, "btnFiltrarCodigoDiarioRepo_Click");
                Dictionary<int, DataReporte> filas = Jornada.Filas(home);

                // Worker 1 enters at 7:10, leaves for the break at 13:00, returns at 14:00 and
                // exits at 17:30: 10:20 present minus the 1:00 break gives 09:20:00 worked.
                DataReporte puntual = filas[1];
                Assert.Equal(new[] { Hora(7, 10), Hora(13, 0), Hora(14, 0), Hora(17, 30) },
                    new[] { puntual.Entrada, puntual.Colacion, puntual.Regreso, puntual.Salida });
                Assert.Equal(new[] { "00:00:00", "00:30:00", "01:00:00", "09:20:00", "0000" },
                    new[] { puntual.Atraso, puntual.Sobretiempo, puntual.TiempoColacion, puntual.HorasTrabajadas, puntual.manuales });
                DataReporte tarde = filas[2];
                Assert.Equal(Hora(18, 0), tarde.Salida);
                Assert.Equal(new[] { "00:47:30", "01:00:00", "09:57:30", "0001" },
                    new[] { tarde.Atraso, tarde.Sobretiempo, tarde.HorasTrabajadas, tarde.manuales });
                // Worker 3 has no marks and shows AUSENTE, worker 4 has no exit yet, worker 5 is
                // inactive, and worker 0, whose first mark is a break, shows an empty entry.
                Assert.Equal("AUSENTE", filas[3].Entrada);
                Assert.Equal("", filas[4].Salida);
                Assert.Equal("INACTIVO", filas[5].Entrada);
                Assert.Equal("", filas[0].Entrada);

                // With the holiday's year loaded, the absent worker is on holiday.
                Ui.Campo<ComboBox>(home, "cbx_anoFeriados").SelectedItem = Jornada.Dia.Year;
                Ui.Click(home, "btnFiltrarCodigoDiarioRepo_Click");
                filas = Jornada.Filas(home);
                Assert.Equal("FERIADO", filas[3].Entrada);
                // Only the date part of the late worker's entry is compared, which checks that the
                // reload kept the row on the same day.
                Assert.Equal(Hora(8, 2).Substring(0, 10), filas[2].Entrada.Substring(0, 10));

                // The picker's time of day does not cut the day short.
                Ui.Campo<RadDateTimePicker>(home, "timePickerFecha").Value = Jornada.Dia.AddHours(12);
                Ui.Click(home, "btnFiltrarCodigoDiarioRepo_Click");
                Assert.Equal(Hora(7, 10), Jornada.Filas(home)[1].Entrada);
                Ui.Campo<RadDateTimePicker>(home, "timePickerFecha").Value = antiguo;
                Ui.Click(home, "btnFiltrarCodigoDiarioRepo_Click");
                // The worker active since 2010 marked 8:00 and 18:00 on the older date with no
                // break, so the report gives 10:00:00 worked.
                Assert.Equal("10:00:00", Jornada.Filas(home)[6].HorasTrabajadas);
            });
        }

        [Fact]
        public void LasVistasYElCodigoEligenLasFilas()
        {
            Ui.ConHome(home =>
            {
                Jornada.AbrirDia(home);
                // Each view radio button refilters without a button click. Absent shows worker 3
                // and the manual entry button, pending shows worker 4 and the manual exit button,
                // and manual shows worker 2, whose manuales count is 0001.
                Ui.Campo<RadioButton>(home, "radAusentesRepoDiario").Checked = true;
                Assert.Equal(new[] { 3 }, Jornada.Filas(home).Keys);
                Assert.True(Ui.Campo<Button>(home, "btnEntradaManual").Visible);
                Assert.False(Ui.Campo<Button>(home, "btnSalidaManual").Visible);
                Ui.Campo<RadioButton>(home, "radPendientesRepoDiario").Checked = true;
                Assert.Equal(new[] { 4 }, Jornada.Filas(home).Keys);
                Assert.True(Ui.Campo<Button>(home, "btnSalidaManual").Visible);
                Ui.Campo<RadioButton>(home, "radManualesRepoDiario").Checked = true;
                Assert.Equal(new[] { 2 }, Jornada.Filas(home).Keys);
                Ui.Campo<RadioButton>(home, "radTodosRepoDiario").Checked = true;
                Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Jornada.Filas(home).Keys);
                // The code filter applies only after the button click, and then it keeps only the
                // matching code.
                Ui.Campo<TextBox>(home, "txtFiltroCodigoDiario").Text = "2";
                Ui.Click(home, "btnFiltrarCodigoDiarioRepo_Click");
                Assert.Equal(new[] { 2 }, Jornada.Filas(home).Keys);
            });
        }

        [Fact]
        public void ElPdfTieneLasFilasMostradas()
        {
            // A unique temp name keeps repeated or parallel runs from sharing a file. The file is
            // deleted before the assertions, so a failing check does not leave it behind.
            string ruta = Path.Combine(Path.GetTempPath(), "diario-" + Guid.NewGuid() + ".pdf");
            Ui.ConHome(home =>
            {
                Jornada.AbrirDia(home);
                Ui.Campo<RadioButton>(home, "radAusentesRepoDiario").Checked = true;
                // Back on the reports after the workers, a repaint keeps the picked day.
                RadPageView paginas = Ui.Campo<RadPageView>(home, "radPageView1");
                paginas.SelectedPage = Ui.Campo<RadPageViewPage>(home, "tabTrabajadores");
                paginas.SelectedPage = Ui.Campo<RadPageViewPage>(home, "tabReportes");
                paginas.SelectedPage.Refresh();
                // The save path is given before the export click.
                Ui.GuardarComo(ruta);
                Ui.Click(home, "btnExportPdfDiario_Click");
            });
            string texto = Ui.TextoPdf(ruta);
            File.Delete(ruta);
            Assert.Contains("INFORME DE ASISTENCIA DIARIO", texto);
            Assert.Contains(Jornada.Dia.ToString("dd/MM/yyyy"), texto);
            // With the absent view selected, the PDF carries the absent worker but not the
            // punctual one.
            Assert.Contains("Ausente Paterno Materno", texto);
            Assert.DoesNotContain("Puntual", texto);
            Assert.Contains("Página 1", texto);
        }
    }
}
