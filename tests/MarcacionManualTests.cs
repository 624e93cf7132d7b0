/*
 * Tests of manual marks entered from the daily report and from the pending tab, each on the day
 * seeded by the constructor through Jornada.Sembrar. Marcar arms an answer for the next manual
 * mark dialog before the test clicks the button that opens it. Each test then reads the stored day
 * straight from the database and checks the rows the report shows.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MongoDB.Driver;
using Telerik.WinControls.UI;
using Xunit;

namespace MELTETIX.ADM.Tests
{
    public class MarcacionManualTests
    {
        public MarcacionManualTests()
        {
            Jornada.Sembrar();
        }

        /// <summary>Answers the next manual mark dialog with the given time of the seeded day.</summary>
        private static void Marcar(int hora, int minuto, Action<DateTime> abiertoEn = null)
        {
            // The picker's value is read before it is changed, so abiertoEn sees the time the
            // dialog opened with. The mark is then set on Dia at the given hour and minute and
            // accepted.
            Ui.AlAbrir("FRM_MarcacionManual", dialogo =>
            {
                DateTimePicker marca = Ui.Campo<DateTimePicker>(dialogo, "timePickerMarca");
                abiertoEn?.Invoke(marca.Value);
                marca.Value = Jornada.Dia.AddHours(hora).AddMinutes(minuto);
                Ui.Campo<Button>(dialogo, "btnAceptar").PerformClick();
            });
        }

        private static ResumenVerificaciones DiaDe(Personas persona)
        {
            // Single fails if the worker has no day document or has more than one, so it also
            // checks that no duplicate day was created.
            return Db.Verificaciones.Find(v => v._idPersona == persona._id).Single();
        }

        [Fact]
        public void UnAusenteRecibeSuEntradaManual()
        {
            Ui.ConHome(home =>
            {
                Jornada.AbrirDia(home);
                // The absent list should hold only worker 3. Workers 1, 2 and 4 have marks, and
                // worker 5 is active only from 2030.
                Ui.Campo<RadioButton>(home, "radAusentesRepoDiario").Checked = true;
                DateTime abierto = DateTime.MinValue;
                Marcar(8, 15, valor => abierto = valor);
                Ui.Click(home, "btnEntradaManual_Click");

                Assert.Equal(Jornada.Dia, abierto.Date);
                Assert.Empty(Jornada.Filas(home));
                Meltetix.Verificacion entrada = DiaDe(Jornada.Ausente).verificaciones.Single();
                // Type 1 is an entry and finger 11 marks a manual mark.
                Assert.Equal(new[] { 1, 11 }, new[] { entrada.tipoVerificacion, entrada.numDedo });
                Ui.Campo<RadioButton>(home, "radTodosRepoDiario").Checked = true;
                DataReporte fila = Jornada.Filas(home)[3];
                Assert.Equal(Jornada.Dia.AddHours(8).AddMinutes(15), Convert.ToDateTime(fila.Entrada));
                Assert.Equal("01:00:00", fila.Atraso);
                Assert.Equal("1000", fila.manuales);
            });
        }

        [Fact]
        public void UnDiaPendienteSeCierraDesdeLaPestanaPendientes()
        {
            Ui.ConHome(home =>
            {
                Ui.Campo<RadPageView>(home, "radPageView1").SelectedPage = Ui.Campo<RadPageViewPage>(home, "tabReportes");
                Ui.Campo<RadPageView>(home, "radPageView2").SelectedPage = Ui.Campo<RadPageViewPage>(home, "tabPendientes");
                DataGridView pendientes = Ui.Campo<DataGridView>(home, "gridPendientes");
                // The only pending worker is code 4, whose day has just an entry.
                Assert.Equal(4, pendientes.Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);

                Marcar(13, 0);
                Ui.Click(home, "btnColacionManual_tabPendientes_Click");
                Marcar(14, 0);
                Ui.Click(home, "btnRegresoManual_tabPendientes_Click");
                // The exit button is checked only after the return from break has been stored.
                Assert.True(Ui.Campo<Button>(home, "btnSalidaManual_tabPendientes").Visible);
                Marcar(17, 0);
                Ui.Click(home, "btnSalidaManual_tabPendientes_Click");

                Assert.Equal(0, pendientes.RowCount);
                ResumenVerificaciones dia = DiaDe(Jornada.Pendiente);
                Assert.Equal(new[] { 1, 2, 3, 4 }, dia.verificaciones.Select(v => v.tipoVerificacion));
                Assert.Equal(4, dia.ultimoTipoVerificacion);
                // The break runs from 13:00 to 14:00, which is one hour.
                Assert.Equal(TimeSpan.FromHours(1), dia.totalColacion);
                // The day runs from 07:00 to 17:00, ten hours, less the one-hour break, giving
                // nine hours.
                Assert.Equal(TimeSpan.FromHours(9), dia.totalTrabajado);
            });
        }

        [Fact]
        public void UnaCorreccionEnManualesCambiaSoloEsaMarca()
        {
            Ui.ConHome(home =>
            {
                Jornada.AbrirDia(home);
                // The manuales filter should then list only worker 2, the only one with a finger
                // 11 mark. So only the exit can be corrected and the entry button is hidden.
                Ui.Click(home, "btnFiltrarCodigoDiarioRepo_Click");
                Ui.Campo<RadioButton>(home, "radManualesRepoDiario").Checked = true;
                Assert.True(Ui.Campo<Button>(home, "btnSalidaManual").Visible);
                Assert.False(Ui.Campo<Button>(home, "btnEntradaManual").Visible);
                DateTime abierto = DateTime.MinValue;
                Marcar(17, 45, valor => abierto = valor);
                Ui.Click(home, "btnSalidaManual_Click");

                // The dialog opens on the stored 18:00 exit, not on the current time.
                Assert.Equal(Jornada.Dia.AddHours(18), abierto);
                ResumenVerificaciones dia = DiaDe(Jornada.Tarde);
                Assert.Equal(2, dia.verificaciones.Count);
                // The driver reads stored DateTimes back as UTC by default, so they are turned to
                // local time before comparing with the seeded wall-clock times.
                Assert.Equal(Jornada.Dia.AddHours(8).AddMinutes(2).AddSeconds(30), dia.verificaciones[0].timestamp.ToLocalTime());
                Assert.Equal(Jornada.Dia.AddHours(17).AddMinutes(45), dia.verificaciones[1].timestamp.ToLocalTime());
                // There is no break, so the total is 17:45 minus 08:02:30, which is 9:42:30.
                Assert.Equal(new TimeSpan(9, 42, 30), dia.totalTrabajado);
                Assert.Equal(Jornada.Dia.AddHours(17).AddMinutes(45), Convert.ToDateTime(Jornada.Filas(home)[2].Salida));
            });
        }
    }
}
