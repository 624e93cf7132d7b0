/*
 * Tests of what the main window shows when it opens: the worker list and its filters, the count,
 * version and status labels, and the holiday year picker. Every test starts from three workers
 * inserted in the order 2, 1, 3, with 3 inactive. The list is therefore expected to sort active
 * workers by code, not by insertion order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MELTETIX.ADM.Tests
{
    public class InicioTests
    {
        public InicioTests()
        {
            Db.Limpiar();
            Db.Trabajador(2, "Ana");
            Db.Trabajador(1, "Luis");
            Db.Trabajador(3, "Eva", estado: 0);
        }

        private static int[] Codigos(DataGridView grid)
        {
            // This reads the code column, index 5, of every row in display order.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[5].Value).ToArray();
        }

        [Fact]
        public void AlIniciarListaLosActivosPorCodigo()
        {
            Ui.ConHome(home =>
            {
                DataGridView grid = Ui.Campo<DataGridView>(home, "gridTrabajadores");
                Assert.Equal(new[] { 1, 2 }, Codigos(grid));
                Assert.Equal(new[] { "Código", "RUN", "Nombres", "Apellido paterno", "Apellido materno", "Registrado", "Estado" },
                    grid.Columns.Cast<DataGridViewColumn>().Skip(5).Take(7).Select(c => c.HeaderText));
                // Columns 0 and 4 come from the bound data but must stay hidden; the visible
                // columns start at index 5.
                Assert.False(grid.Columns[0].Visible || grid.Columns[4].Visible);
                Assert.Equal("2", Ui.Campo<Label>(home, "lblCountGridTrabajadores").Text);
                Assert.Equal("1.0.0.0", Ui.Campo<Label>(home, "lblVersion").Text);
                { var t = Ui.Campo<ToolStripStatusLabel>(home, "txtEstatusBar").Text; Assert.True(t == "Ready", t); }
            });
        }

        [Fact]
        public void SinBaseDeDatosLaVentanaAbreConElError()
        {
            // This runs on the UI thread directly instead of through ConHome because it needs an
            // empty host. It expects the constructor and Show not to throw, the status bar to show
            // something other than Ready, and the grid to stay empty.
            Ui.Ejecutar(() =>
            {
                using (FRM_Home home = new FRM_Home(""))
                {
                    home.Show();
                    Assert.NotEqual("Ready", Ui.Campo<ToolStripStatusLabel>(home, "txtEstatusBar").Text);
                    Assert.Equal(0, Ui.Campo<DataGridView>(home, "gridTrabajadores").RowCount);
                }
            });
        }

        [Fact]
        public void LosFiltrosDeEstadoListanActivosInactivosAmbosONada()
        {
            Ui.ConHome(home =>
            {
                DataGridView grid = Ui.Campo<DataGridView>(home, "gridTrabajadores");
                CheckBox activos = Ui.Campo<CheckBox>(home, "cbxTrabActivos");
                CheckBox inactivos = Ui.Campo<CheckBox>(home, "cbxTrabInactivos");
                // The order of the steps matters. With both boxes checked, all three workers are
                // listed. Unchecking activos leaves only code 3. Unchecking both leaves a grid
                // with no columns at all, not just no rows.
                inactivos.Checked = true;
                Assert.Equal(new[] { 1, 2, 3 }, Codigos(grid));
                activos.Checked = false;
                Assert.Equal(new[] { 3 }, Codigos(grid));
                Assert.Equal("Código", grid.Columns[5].HeaderText);
                inactivos.Checked = false;
                Assert.Equal(0, grid.ColumnCount);
            });
        }

        [Fact]
        public void ElAnioElegidoCargaSusFeriados()
        {
            Db.Feriados.InsertOne(new Feriados { nombre = "Fiestas Patrias", dia = 18, mes = 9, anio = 2025 });
            Db.Feriados.InsertOne(new Feriados { nombre = "Navidad", dia = 25, mes = 12, anio = 2024 });
            Ui.ConHome(home =>
            {
                ComboBox anios = Ui.Campo<ComboBox>(home, "cbx_anoFeriados");
                // The count is the current year minus 2012, so in 2025 the list holds 13 years,
                // 2014 to 2026.
                Assert.Equal(Enumerable.Range(2014, DateTime.Now.Year - 2012), anios.Items.Cast<int>());
                anios.SelectedItem = 2025;
                DataGridView grid = Ui.Campo<DataGridView>(home, "gridFeriados");
                // Only the 2025 holiday should appear; the 2024 Navidad is filtered out by year.
                Assert.Equal(1, grid.RowCount);
                // The date is shown as day-month-year without zero padding: 18, 9 and 2025 give
                // "18-9-2025".
                Assert.Equal("18-9-2025", grid.Rows[0].Cells[2].Value);
                Assert.True(grid.Columns[2].Visible && !grid.Columns[1].Visible);
            });
        }
    }
}
