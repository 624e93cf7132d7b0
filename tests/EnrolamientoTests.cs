/*
 * Tests of the enrollment button on the main window. They run against the stub reader, which sends
 * a sample about once a second, and the stub enrollment, which needs four feature sets. Enrolling
 * a selected worker should store one finger's template and mark the worker registered. Cancelling
 * the dialog should store nothing. With no worker selected, a message box appears instead of the
 * dialog.
 */
using System.Linq;
using System.Windows.Forms;
using MongoDB.Driver;
using UI_Support;
using Xunit;

namespace MELTETIX.ADM.Tests
{
    public class EnrolamientoTests
    {
        public EnrolamientoTests()
        {
            Db.Limpiar();
        }

        private static void Seleccionar(DataGridView grid, int codigo)
        {
            // Column 5 holds the code, as InicioTests checks through the headers. Single throws if
            // no row or more than one row has the code. Setting CurrentCell moves the grid's
            // current row to that worker.
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[5].Value == codigo).Cells[5];
        }

        [Fact]
        public void EnrolarGuardaLaHuellaDelPrimerDedoLibre()
        {
            Db.Trabajador(1, "Luis");
            Personas ana = Db.Trabajador(2, "Ana");
            Ui.ConHome(home =>
            {
                DataGridView grid = Ui.Campo<DataGridView>(home, "gridTrabajadores");
                EnrollmentForm enrolador = Ui.Campo<EnrollmentForm>(home, "Enroller");
                Seleccionar(grid, 2);
                // No dialog is answered here. The test relies on the enrollment finishing by
                // itself once the stub has sent four samples, about four seconds after capture
                // starts.
                Ui.Click(home, "btnEnrolar_Click");

                Assert.True(enrolador.enrolamiento);
                Personas guardado = Db.Personas.Find(p => p._id == ana._id).Single();
                Assert.Equal(1, guardado.efm);
                Assert.True(guardado.registrado);
                Assert.Equal(1, guardado.huellas.Single().numDedo);
                Assert.NotEmpty(guardado.huellas.Single().template);
                // Column 10 is the Registrado column, which follows Código, RUN, Nombres and the
                // two surnames.
                Assert.True((bool)grid.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells[5].Value == 2).Cells[10].Value);

                // The same dialog, shown again, opens on the next free finger.
                Seleccionar(grid, 2);
                Ui.Click(home, "btnEnrolar_Click");
                guardado = Db.Personas.Find(p => p._id == ana._id).Single();
                // efm goes from 1 to 3 once fingers 1 and 2 are both stored. The new template is
                // added next to the first one rather than replacing it.
                Assert.Equal(3, guardado.efm);
                Assert.Equal(new[] { 1, 2 }, guardado.huellas.Select(h => h.numDedo).OrderBy(d => d));
            });
        }

        [Fact]
        public void CerrarAntesDeTerminarNoGuardaNada()
        {
            Db.Trabajador(1, "Luis");
            Ui.ConHome(home =>
            {
                // The poll runs every 100 ms, and the stub reader's first sample comes only after
                // 1000 ms. So cancel is pressed before any sample is processed.
                Ui.AlAbrir("EnrollmentForm", dialogo => Ui.Campo<Button>(dialogo, "btnCancelar").PerformClick());
                Ui.Click(home, "btnEnrolar_Click");

                Assert.False(Ui.Campo<EnrollmentForm>(home, "Enroller").enrolamiento);
                // p => true matches every document. Single also confirms that no other worker was
                // created.
                Personas guardado = Db.Personas.Find(p => true).Single();
                Assert.False(guardado.registrado);
                Assert.Null(guardado.huellas);
            });
        }

        [Fact]
        public void SinTrabajadorSeleccionadoLoPide()
        {
            Ui.ConHome(home =>
            {
                string mensaje = null;
                // Text is the message box caption. Closing the box lets the handler, and so Click,
                // return.
                Ui.AlAbrir("MessageBoxForm", aviso => { mensaje = aviso.Text; aviso.Close(); });
                Ui.Click(home, "btnEnrolar_Click");
                Assert.Equal("Enrrolar", mensaje);
            });
        }
    }
}
