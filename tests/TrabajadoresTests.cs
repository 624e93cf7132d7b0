/*
 * Exercises adding, editing and validating workers through the home form and its add dialog, then
 * reads the saved documents back with the MongoDB driver. Each dialog or message box handler is
 * registered with Ui.AlAbrir before the click that opens it. The handler fills the fields and
 * presses a button, and the test checks both the stored document and the workers grid. The
 * constructor clears the data so each test starts from an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MongoDB.Driver;
using Xunit;

namespace MELTETIX.ADM.Tests
{
    public class TrabajadoresTests
    {
        public TrabajadoresTests()
        {
            Db.Limpiar();
        }

        /// <summary>
        /// Fills the shared identity fields with a fixed RUT and fixed surnames, so only the code
        /// and first names vary between tests.
        /// </summary>
        private static void Llenar(Form dialogo, string codigo, string nombres)
        {
            Ui.Campo<TextBox>(dialogo, "txtCodigo").Text = codigo;
            Ui.Campo<TextBox>(dialogo, "txtRut").Text = "9.876.543-2";
            Ui.Campo<TextBox>(dialogo, "txtNombres").Text = nombres;
            Ui.Campo<TextBox>(dialogo, "txtApellidoPaterno").Text = "Fuentes";
            Ui.Campo<TextBox>(dialogo, "txtApellidoMaterno").Text = "Lagos";
        }

        [Fact]
        public void AgregarGuardaElTrabajadorYLoMuestra()
        {
            Ui.ConHome(home =>
            {
                Ui.AlAbrir("FRM_AgregarTrabajador", dialogo =>
                {
                    Llenar(dialogo, "7", "Rosa");
                    Ui.Campo<DateTimePicker>(dialogo, "timePickerActivoDesde").Value = new DateTime(2024, 3, 5);
                    Ui.Campo<Button>(dialogo, "btnGuardar").PerformClick();
                });
                Ui.Click(home, "btnAgregar_Click");

                // Single fails if the save wrote no worker or more than one worker with code 7.
                Personas guardado = Db.Personas.Find(p => p.codigoPersona == 7).Single();
                Assert.Equal("Rosa Fuentes Lagos", guardado.nombreCompleto());
                // A new worker gets "1" for company, branch and device, state 1 and not
                // registered. The activation date comes from the picker.
                Assert.Equal(new[] { "1", "1", "1" }, new[] { guardado.idEmpresa, guardado.idSucursal, guardado.idDispositivo });
                Assert.Equal(1, guardado.estado);
                Assert.False(guardado.registrado);
                Assert.Equal(new DateTime(2024, 3, 5), Convert.ToDateTime(guardado.activodesde));
                DataGridView grid = Ui.Campo<DataGridView>(home, "gridTrabajadores");
                // Column 5 of the grid holds the worker code, shown in the only row after the
                // empty start.
                Assert.Equal(7, grid.Rows[0].Cells[5].Value);
            });
        }

        [Fact]
        public void ModificarCambiaElMismoDocumentoYConservaLasHuellas()
        {
            // Prepares a registered worker with a fingerprint template, so the test can show that
            // editing keeps the fields the dialog does not display.
            Personas original = Db.Trabajador(4, "Juan");
            original.efm = 1;
            original.registrado = true;
            original.huellas = new List<Huella> { new Huella { numDedo = 1, template = new byte[] { 1, 2, 3 } } };
            Db.Personas.ReplaceOne(p => p._id == original._id, original);
            Ui.ConHome(home =>
            {
                DataGridView grid = Ui.Campo<DataGridView>(home, "gridTrabajadores");
                // Selecting a cell in the only row picks the worker that the modify handler loads
                // into the dialog.
                grid.CurrentCell = grid.Rows[0].Cells[5];
                string nombresMostrados = null;
                Ui.AlAbrir("FRM_AgregarTrabajador", dialogo =>
                {
                    nombresMostrados = Ui.Campo<TextBox>(dialogo, "txtNombres").Text;
                    Llenar(dialogo, "40", "Juan Pablo");
                    Ui.Campo<CheckBox>(dialogo, "cbxActivo").Checked = false;
                    Ui.Campo<Button>(dialogo, "btnGuardar").PerformClick();
                });
                Ui.Click(home, "btnModificar_Click");

                Assert.Equal("Juan", nombresMostrados);
                // Because the collection started empty, exactly one document must remain, and it
                // must keep the original _id instead of being added as a copy.
                Personas guardado = Db.Personas.Find(p => true).Single();
                Assert.Equal(original._id, guardado._id);
                Assert.Equal(40, guardado.codigoPersona);
                Assert.Equal("Juan Pablo", guardado.nombres);
                // Unchecking the active box stores state 0, while efm, registrado and the template
                // bytes are kept.
                Assert.Equal(0, guardado.estado);
                Assert.Equal(1, guardado.efm);
                Assert.True(guardado.registrado);
                Assert.Equal(new byte[] { 1, 2, 3 }, guardado.huellas.Single().template);
            });
        }

        [Fact]
        public void UnCodigoNoNumericoNoGuardaNada()
        {
            Ui.ConHome(home =>
            {
                string mensaje = null;
                // The message box text plus its control count only has to be non-null to show that
                // a notice appeared. Closing the box lets the dialog continue.
                Ui.AlAbrir("MessageBoxForm", aviso => { mensaje = aviso.Text + aviso.Controls.Count; aviso.Close(); });
                Ui.AlAbrir("FRM_AgregarTrabajador", dialogo =>
                {
                    Llenar(dialogo, "7a", "Rosa");
                    Ui.Campo<Button>(dialogo, "btnGuardar").PerformClick();
                    // The dialog stays open after the rejected save, so the test cancels it itself
                    // before counting documents.
                    Assert.True(dialogo.Visible);
                    Ui.Campo<Button>(dialogo, "btnCancelar").PerformClick();
                });
                Ui.Click(home, "btnAgregar_Click");

                Assert.NotNull(mensaje);
                Assert.Equal(0, Db.Personas.CountDocuments(p => true));
            });
        }
    }
}
