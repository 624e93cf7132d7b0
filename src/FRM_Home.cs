/*
 * Main administration window for a fingerprint attendance setup backed by the MongoDB database
 * "finger" on the host passed to the constructor. The constructor reads company, branch, device
 * and weekly-hours settings from AppSettings, fills the worker grid with active records and loads
 * the holiday grid for a selectable year. The add, modify and enroll buttons each open a modal
 * dialog, and when it reports success they reload the personas cursor and reapply the worker
 * filter. Every database action builds its own client from hostmongo on port 27017. Selecting a
 * report tab runs the matching report query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UI_Support;
using System.Drawing;
using Telerik.WinControls.UI;
using MongoDB;
using MongoDB.Driver;
using System.Configuration;
using MongoDB.Driver.Builders;
using System.Data;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Globalization;
using Font = System.Drawing.Font;
using Color = System.Drawing.Color;

namespace MELTETIX.ADM
{
    public partial class FRM_Home : Form
    {
        /// <summary>
        /// Created once in the constructor and reused for every enrollment; btnEnrolar_Click
        /// overwrites its identity, name and host properties before each ShowDialog, so nothing
        /// from a previous worker carries over.
        /// </summary>
        UI_Support.EnrollmentForm Enroller;
        /// <summary>
        /// Holds the FindAll cursor, not a materialized list; it is reassigned after each dialog
        /// that reports a change.
        /// </summary>
        private MongoCursor<Personas> personas { get; set; }
        /// <summary>
        /// Holidays of the year last loaded by CargarGrillaFeriados, each with fecha already
        /// composed.
        /// </summary>
        private List<Feriados> feriados { get; set; }

        /// <summary>
        /// These three identifiers come from AppSettings in the constructor.
        /// </summary>
        private string _idEmpresa { get; set; }
        private string _idSucursal { get; set; }
        private string _idDispositivo { get; set; }
        private string hostmongo;
        /// <summary>
        /// Convert.ToInt32 on a missing key's null gives 0, while a non-numeric value throws
        /// FormatException in the constructor.
        /// </summary>
        private int _horaMaxSemanal { get; set; }
        /// <summary>
        /// The three report lists start empty in the constructor, so they are never null.
        /// </summary>
        private List<DataReporte> datareporte;
        private List<DataReporte> reporteMensualDetalle;
        private List<ResumenMes> resumenMes;
        /// <summary>
        /// Spanish culture; culture names are matched case-insensitively, so "Es-Es" resolves like
        /// "es-ES".
        /// </summary>
        CultureInfo ci;

        /// <summary>
        /// Designer-managed controls; the column indexes used below depend on how these grids are
        /// bound, not on these declarations.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel txtEstatusBar;
        private Telerik.WinControls.UI.RadPageView radPageView1;
        private Telerik.WinControls.UI.RadPageViewPage tabTrabajadores;
        private System.Windows.Forms.DataGridView gridTrabajadores;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnEnrolar;
        private System.Windows.Forms.Button btnModificar;
        private System.Windows.Forms.Button btnAgregar;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Telerik.WinControls.UI.RadPageViewPage tabReportes;
        private System.Windows.Forms.Label lblTipoRepo;
        private Telerik.WinControls.UI.RadDateTimePicker timePickerFecha;
        private System.Windows.Forms.DataGridView gridReportes;
        private Telerik.WinControls.UI.RadPageView radPageView2;
        private Telerik.WinControls.UI.RadPageViewPage tabDiario;
        private System.Windows.Forms.TextBox txtFiltroCodigoDiario;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnFiltrarCodigoDiarioRepo;
        private System.Windows.Forms.Button btnExportPdfDiario;
        private System.Windows.Forms.Panel pnlRadioRepoDiario;
        private System.Windows.Forms.RadioButton radPendientesRepoDiario;
        private System.Windows.Forms.RadioButton radAusentesRepoDiario;
        private System.Windows.Forms.RadioButton radTodosRepoDiario;
        private System.Windows.Forms.Button btnVerificar;
        private System.Windows.Forms.CheckBox cbxTrabInactivos;
        private System.Windows.Forms.CheckBox cbxTrabActivos;
        private System.Windows.Forms.Label lblCountGridTrabajadores;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Panel pnlManual;
        private System.Windows.Forms.Button btnSalidaManual;
        private System.Windows.Forms.Button btnRegresoManual;
        private System.Windows.Forms.Button btnColacionManual;
        private Telerik.WinControls.UI.RadPageViewPage tabMensual;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel pnlDetalleTrabMensualFiltro;
        private System.Windows.Forms.TextBox txtNombreRepoMensual;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtRUTRepoMensual;
        private System.Windows.Forms.DataGridView gridReportesMensual;
        private System.Windows.Forms.Button btnExportPdfMensual;
        private System.Windows.Forms.Button btnFiltrarCodigoMensualRepo;
        private System.Windows.Forms.TextBox txtFiltroCodigoMensual;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker timePickerMensual;
        private System.Windows.Forms.Panel pnlDetalleTrabMensual;
        private System.Windows.Forms.Label lblInasistencias;
        private System.Windows.Forms.Label lblHorasExtraMensual;
        private System.Windows.Forms.Label lblHorasNoTrabajadas;
        private System.Windows.Forms.Button btnEntradaManual;
        private Telerik.WinControls.UI.RadPageViewPage tabConfig;
        private Telerik.WinControls.UI.RadPageView radPageView3;
        private Telerik.WinControls.UI.RadPageViewPage tabFeriados;
        private System.Windows.Forms.Button btnModificarFeriado;
        private System.Windows.Forms.Button btnAgregarFeriado;
        private System.Windows.Forms.DataGridView gridFeriados;
        private Telerik.WinControls.UI.RadPageViewPage tabPendientes;
        private System.Windows.Forms.DataGridView gridPendientes;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnSalidaManual_tabPendientes;
        private System.Windows.Forms.Button btnRegresoManual_tabPendientes;
        private System.Windows.Forms.Button btnColacionManual_tabPendientes;
        private System.Windows.Forms.RadioButton radManualesRepoDiario;
        private System.Windows.Forms.ComboBox cbx_anoFeriados;
        private System.Windows.Forms.Button btnCargarFeriados;
        private System.Windows.Forms.Label label5;

        /// <summary>
        /// InitializeComponent must run before any control is touched, because the controls only
        /// exist after it. The publishVersion, idEmpresa, idSucursal and idDispositivo keys must be
        /// present, since ToString on a missing key's null runs outside any try block.
        /// </summary>
        public FRM_Home(string ip)
        {
            resumenMes = new List<ResumenMes>();
            ci = new CultureInfo("Es-Es");
            InitializeComponent();
            lblVersion.Text = ConfigurationManager.AppSettings["publishVersion"].ToString();
            
            _idEmpresa = ConfigurationManager.AppSettings["idEmpresa"].ToString();
            _idSucursal = ConfigurationManager.AppSettings["idSucursal"].ToString();
            _idDispositivo = ConfigurationManager.AppSettings["idDispositivo"].ToString();
            _horaMaxSemanal = Convert.ToInt32(ConfigurationManager.AppSettings["HoraMaxSemanal"]);

            reporteMensualDetalle = new List<DataReporte>();
            hostmongo = ip;
            datareporte = new List<DataReporte>();

            // Only one enrollment form exists for the life of this window.
            Enroller = new EnrollmentForm();
            timePickerFecha.Value = DateTime.Now.Date;

            // All five grids get the same font and a light-gray selection; the holiday grid also
            // forces black selection text.
            gridReportesMensual.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            gridTrabajadores.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            gridReportes.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            gridPendientes.DefaultCellStyle.Font = new Font("Segoe UI", 9);
            gridFeriados.DefaultCellStyle.Font = new Font("Segoe UI", 9);


            gridTrabajadores.DefaultCellStyle.SelectionBackColor = Color.LightGray;
            gridReportes.DefaultCellStyle.SelectionBackColor = Color.LightGray;
            gridReportesMensual.DefaultCellStyle.SelectionBackColor = Color.LightGray;
            gridPendientes.DefaultCellStyle.SelectionBackColor = Color.LightGray;
            gridFeriados.DefaultCellStyle.SelectionBackColor = Color.LightGray;
            gridFeriados.DefaultCellStyle.SelectionForeColor = Color.Black;
            
            try
            {
                // Connection setup and the initial load sit inside one try, so an unreachable
                // server leaves the worker grid empty and the message in the status bar while the
                // constructor goes on to the holiday year list.
                string cnInternal = "mongodb://" + hostmongo + ":27017";
                MongoClient clientInternal = new MongoClient(cnInternal);
                MongoServer serverInternal = clientInternal.GetServer();
                MongoDatabase dbInternal = serverInternal.GetDatabase("finger");
                MongoCollection<Personas> colP = dbInternal.GetCollection<Personas>("personas");
                personas = colP.FindAll();


                // AsQueryable here is the System.Linq one over the enumerable cursor, so the
                // estado == 1 filter and the codigoPersona ordering run in memory after all
                // records are read.
                List<Personas> activos = personas.AsQueryable().Where(p => p.estado == 1).OrderBy(p => p.codigoPersona).ToList();
                gridTrabajadores.DataSource = activos;

                gridTrabajadores.Columns[0].Visible = false;
                gridTrabajadores.Columns[1].Visible = false;
                gridTrabajadores.Columns[2].Visible = false;
                gridTrabajadores.Columns[3].Visible = false;
                gridTrabajadores.Columns[4].Visible = false;

                gridTrabajadores.Columns[5].HeaderText = "Código";
                gridTrabajadores.Columns[6].HeaderText = "RUN";
                gridTrabajadores.Columns[7].HeaderText = "Nombres";
                gridTrabajadores.Columns[8].HeaderText = "Apellido paterno";
                gridTrabajadores.Columns[9].HeaderText = "Apellido materno";
                gridTrabajadores.Columns[10].HeaderText = "Registrado";
                gridTrabajadores.Columns[11].HeaderText = "Estado";

                // The count shows only the active workers bound above, not every record in the
                // collection.
                this.lblCountGridTrabajadores.Text = activos.Count.ToString();
                txtEstatusBar.Text = "Ready";

            }
            catch (Exception ex)
            {
                txtEstatusBar.Text = ex.Message;
            }

            // If the current year is Y, the list runs from 2014 to Y+1 and the last entry, Y+1, is
            // selected, so the holiday grid opens on next year rather than the current one.
            int year = DateTime.Now.Date.Year;
            var source = new List<int>();
            for (int i = 2014; i <= year + 1; i++)
            {
                source.Add(i);
            }
            cbx_anoFeriados.DataSource = source;
            cbx_anoFeriados.SelectedIndex = source.Count - 1;
            // SelectedItem is an int, turned into a string here and back into an int inside
            // CargarGrillaFeriados.
            CargarGrillaFeriados(cbx_anoFeriados.SelectedItem.ToString());
            
        }

        /// <summary>
        /// Replaces the feriados field with the holidays whose anio equals the given year; a
        /// non-numeric anio throws inside the try and is shown in the status bar.
        /// </summary>
        private void CargarGrillaFeriados(string anio) {
            try
            {
                string cnInternal = "mongodb://" + hostmongo + ":27017";
                MongoClient clientInternal = new MongoClient(cnInternal);
                MongoServer serverInternal = clientInternal.GetServer();
                MongoDatabase dbInternal = serverInternal.GetDatabase("finger");
                MongoCollection<Feriados> colP = dbInternal.GetCollection<Feriados>("feriados");
                IMongoQuery query = Query.EQ("anio", Convert.ToInt32(anio));
                feriados = colP.Find(query).ToList();

                // fecha is built as day-month-year joined by hyphens from the stored fields, e.g.
                // dia 5 and mes 9 give "5-9-" plus the year, with no zero padding when they are
                // numbers.
                foreach(var item in feriados)
                {
                    item.fecha = item.dia+"-"+item.mes+"-"+item.anio;
                }

                // The grid is bound to a new list, so it is separate from the feriados field.
                gridFeriados.DataSource = feriados.ToList();
       
                // Only column 2 and any columns after 5 stay visible; as with the worker grid,
                // these positions follow the Feriados property order.
                gridFeriados.Columns[0].Visible = false;
                gridFeriados.Columns[1].Visible = false;
                gridFeriados.Columns[3].Visible = false;
                gridFeriados.Columns[4].Visible = false;
                gridFeriados.Columns[5].Visible = false;
                txtEstatusBar.Text = "Ready";
                // Whether or not the year has holidays, the load button ends hidden and the add
                // and modify buttons disabled.
                if (feriados.Count == 0)
                {
                    btnCargarFeriados.Visible = false;
                    btnAgregarFeriado.Enabled = false;
                    btnModificarFeriado.Enabled = false;
                }
                else
                {
                    btnCargarFeriados.Visible = false;
                    btnAgregarFeriado.Enabled = false;
                    btnModificarFeriado.Enabled = false;
                }
                
            }
            catch (Exception ex)
            {
                txtEstatusBar.Text = ex.Message;
            }
        
        
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            // This constructor takes only the host, unlike the one used by btnModificar_Click that
            // passes the selected worker's cell values.
            FRM_AgregarTrabajador fc = new FRM_AgregarTrabajador(hostmongo);
            fc.ShowDialog();
            // The grid is reloaded only when the dialog reports success, with the Activos and
            // Inactivos filter that is checked.
            if (fc.ok)
            {
                // Only the collection fetch and the filter call are inside the try.
                string cnInternal = "mongodb://" + hostmongo + ":27017";
                MongoClient clientInternal = new MongoClient(cnInternal);
                MongoServer serverInternal = clientInternal.GetServer();
                MongoDatabase dbInternal = serverInternal.GetDatabase("finger");
                try
                {
                    MongoCollection<Personas> colP = dbInternal.GetCollection<Personas>("personas");
                    // The cursor is replaced before the filter runs, so any use of personas inside
                    // it sees the new query.
                    personas = colP.FindAll();
                    FiltrarEstadoCbxTrabajadores();
                }
                catch (Exception ex)
                {
                    txtEstatusBar.Text = ex.Message;
                }
            }
        }

        private void btnModificar_Click(object sender, EventArgs e)
        {
            // The check is on CurrentRow, but the values are read from SelectedRows[0].
            if (gridTrabajadores.CurrentRow != null && gridTrabajadores.CurrentRow.Index != -1)
            {
                // Values are taken by column position: 5 code, 7, 8 and 9 the name parts, 11
                // state, 6 RUN, then the hidden column 0 (the same value btnEnrolar_Click passes
                // as _idPersona), the host and column 12. A null in any of these cells makes
                // ToString throw before the dialog opens.
                FRM_AgregarTrabajador fc = new FRM_AgregarTrabajador(gridTrabajadores.SelectedRows[0].Cells[5].Value.ToString(),
                                                                     gridTrabajadores.SelectedRows[0].Cells[7].Value.ToString(),
                                                                     gridTrabajadores.SelectedRows[0].Cells[8].Value.ToString(),
                                                                     gridTrabajadores.SelectedRows[0].Cells[9].Value.ToString(),
                                                                     gridTrabajadores.SelectedRows[0].Cells[11].Value.ToString(),
                                                                     gridTrabajadores.SelectedRows[0].Cells[6].Value.ToString(),
                                                                     gridTrabajadores.SelectedRows[0].Cells[0].Value.ToString(), hostmongo, gridTrabajadores.SelectedRows[0].Cells[12].Value.ToString());
                fc.ShowDialog();
                // As in btnAgregar_Click, the data is reloaded only when the dialog reports
                // success.
                if (fc.ok)
                {
                    string cnInternal = "mongodb://" + hostmongo + ":27017";
                    MongoClient clientInternal = new MongoClient(cnInternal);
                    MongoServer serverInternal = clientInternal.GetServer();
                    MongoDatabase dbInternal = serverInternal.GetDatabase("finger");
                    try
                    {
                        MongoCollection<Personas> colP = dbInternal.GetCollection<Personas>("personas");
                        personas = colP.FindAll();
                        FiltrarEstadoCbxTrabajadores();
                    }
                    catch (Exception ex)
                    {
                        txtEstatusBar.Text = ex.Message;
                    }
                }
            }
        }

        private void btnEnrolar_Click(object sender, EventArgs e)
        {
            if (gridTrabajadores.CurrentRow != null && gridTrabajadores.CurrentRow.Index != -1)
            {
                // Column 0 becomes _idPersona and hidden column 1 becomes Efm; Convert.ToInt32
                // turns a null cell into 0 instead of throwing.
                Enroller._idPersona = Convert.ToString(gridTrabajadores.SelectedRows[0].Cells[0].Value);
                Enroller.Efm = Convert.ToInt32(gridTrabajadores.SelectedRows[0].Cells[1].Value);
                // The full name is the three name columns joined by single spaces.
                Enroller.NombreCompleto = gridTrabajadores.SelectedRows[0].Cells[7].Value.ToString() + " " +
                                                                    gridTrabajadores.SelectedRows[0].Cells[8].Value.ToString() + " " +
                                                                    gridTrabajadores.SelectedRows[0].Cells[9].Value.ToString();
                // The host is set on every call because the form instance is shared.
                Enroller.hostmongo = hostmongo;

                // After the modal form closes, its enrolamiento flag decides whether the worker
                // list is reloaded.
                Enroller.ShowDialog();
                if (Enroller.enrolamiento)
                {
                    string cnInternal = "mongodb://" + hostmongo + ":27017";
                    MongoClient clientInternal = new MongoClient(cnInternal);
                    MongoServer serverInternal = clientInternal.GetServer();
                    MongoDatabase dbInternal = serverInternal.GetDatabase("finger");
                    try
                    {
                        MongoCollection<Personas> colP = dbInternal.GetCollection<Personas>("personas");
                        personas = colP.FindAll();
                        FiltrarEstadoCbxTrabajadores();
                    }
                    catch (Exception ex)
                    {
                        txtEstatusBar.Text = ex.Message;
                    }
                }

            }
            else
            {
                // Shown only when no current row exists.
                MessageBox.Show("Debe seleccionar un trabajador", "Enrrolar", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void radRepMensual_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void tabReportes_Paint(object sender, PaintEventArgs e)
        {
            // The reports open on today once; a date picked later stays when the tab repaints.
            tabReportes.Paint -= tabReportes_Paint;
            timePickerFecha.Value = DateTime.Now.Date;
        }

        private void timePickerFecha_ValueChanged(object sender, EventArgs e)
        {
            
        }

        private void radPageView2_SelectedPageChanged(object sender, EventArgs e)
        {
            // Pages are told apart by their designer Name, so renaming a page would stop its
            // report from loading. Each selection reruns the query, so returning to a tab always
            // reloads its data.
            string name = radPageView2.SelectedPage.Name;
            if (name == "tabDiario")
            {
                ObtenerReporteDiario(null);
            }
            if (name == "tabMensual")
            {
                ObtenerReporteMensual();
            }
            if (name == "tabPendientes")
            {
                ObtenerMarcacionesPendientes();
            }
        }

    }
}
