namespace MELTETIX.ADM
{
    partial class FRM_Home
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.txtEstatusBar = new System.Windows.Forms.ToolStripStatusLabel();
            this.radPageView1 = new Telerik.WinControls.UI.RadPageView();
            this.tabTrabajadores = new Telerik.WinControls.UI.RadPageViewPage();
            this.gridTrabajadores = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.btnModificar = new System.Windows.Forms.Button();
            this.btnEnrolar = new System.Windows.Forms.Button();
            this.btnVerificar = new System.Windows.Forms.Button();
            this.cbxTrabActivos = new System.Windows.Forms.CheckBox();
            this.cbxTrabInactivos = new System.Windows.Forms.CheckBox();
            this.lblCountGridTrabajadores = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tabReportes = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPageView2 = new Telerik.WinControls.UI.RadPageView();
            this.tabDiario = new Telerik.WinControls.UI.RadPageViewPage();
            this.lblTipoRepo = new System.Windows.Forms.Label();
            this.timePickerFecha = new Telerik.WinControls.UI.RadDateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFiltroCodigoDiario = new System.Windows.Forms.TextBox();
            this.btnFiltrarCodigoDiarioRepo = new System.Windows.Forms.Button();
            this.btnExportPdfDiario = new System.Windows.Forms.Button();
            this.pnlRadioRepoDiario = new System.Windows.Forms.Panel();
            this.radTodosRepoDiario = new System.Windows.Forms.RadioButton();
            this.radAusentesRepoDiario = new System.Windows.Forms.RadioButton();
            this.radPendientesRepoDiario = new System.Windows.Forms.RadioButton();
            this.radManualesRepoDiario = new System.Windows.Forms.RadioButton();
            this.pnlManual = new System.Windows.Forms.Panel();
            this.btnEntradaManual = new System.Windows.Forms.Button();
            this.btnColacionManual = new System.Windows.Forms.Button();
            this.btnRegresoManual = new System.Windows.Forms.Button();
            this.btnSalidaManual = new System.Windows.Forms.Button();
            this.gridReportes = new System.Windows.Forms.DataGridView();
            this.tabMensual = new Telerik.WinControls.UI.RadPageViewPage();
            this.label2 = new System.Windows.Forms.Label();
            this.timePickerMensual = new System.Windows.Forms.DateTimePicker();
            this.txtFiltroCodigoMensual = new System.Windows.Forms.TextBox();
            this.btnFiltrarCodigoMensualRepo = new System.Windows.Forms.Button();
            this.btnExportPdfMensual = new System.Windows.Forms.Button();
            this.pnlDetalleTrabMensualFiltro = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtNombreRepoMensual = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtRUTRepoMensual = new System.Windows.Forms.TextBox();
            this.pnlDetalleTrabMensual = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.lblInasistencias = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblHorasExtraMensual = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.lblHorasNoTrabajadas = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.gridReportesMensual = new System.Windows.Forms.DataGridView();
            this.tabPendientes = new Telerik.WinControls.UI.RadPageViewPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnColacionManual_tabPendientes = new System.Windows.Forms.Button();
            this.btnRegresoManual_tabPendientes = new System.Windows.Forms.Button();
            this.btnSalidaManual_tabPendientes = new System.Windows.Forms.Button();
            this.gridPendientes = new System.Windows.Forms.DataGridView();
            this.tabConfig = new Telerik.WinControls.UI.RadPageViewPage();
            this.radPageView3 = new Telerik.WinControls.UI.RadPageView();
            this.tabFeriados = new Telerik.WinControls.UI.RadPageViewPage();
            this.label5 = new System.Windows.Forms.Label();
            this.cbx_anoFeriados = new System.Windows.Forms.ComboBox();
            this.btnCargarFeriados = new System.Windows.Forms.Button();
            this.btnAgregarFeriado = new System.Windows.Forms.Button();
            this.btnModificarFeriado = new System.Windows.Forms.Button();
            this.gridFeriados = new System.Windows.Forms.DataGridView();
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.txtEstatusBar });
            this.statusBar.Name = "statusBar";
            this.txtEstatusBar.Name = "txtEstatusBar";
            // 
            // radPageView1
            // 
            this.radPageView1.Controls.Add(this.tabTrabajadores);
            this.radPageView1.Controls.Add(this.tabReportes);
            this.radPageView1.Controls.Add(this.tabConfig);
            this.radPageView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPageView1.Name = "radPageView1";
            // 
            // tabTrabajadores
            // 
            this.tabTrabajadores.Controls.Add(this.gridTrabajadores);
            this.tabTrabajadores.Controls.Add(this.panel1);
            this.tabTrabajadores.Name = "tabTrabajadores";
            this.tabTrabajadores.Text = "Trabajadores";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAgregar);
            this.panel1.Controls.Add(this.btnModificar);
            this.panel1.Controls.Add(this.btnEnrolar);
            this.panel1.Controls.Add(this.btnVerificar);
            this.panel1.Controls.Add(this.cbxTrabActivos);
            this.panel1.Controls.Add(this.cbxTrabInactivos);
            this.panel1.Controls.Add(this.lblCountGridTrabajadores);
            this.panel1.Controls.Add(this.lblVersion);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1000, 45);
            this.btnAgregar.Location = new System.Drawing.Point(10, 10);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            this.btnModificar.Location = new System.Drawing.Point(95, 10);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Text = "Modificar";
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            this.btnEnrolar.Location = new System.Drawing.Point(180, 10);
            this.btnEnrolar.Name = "btnEnrolar";
            this.btnEnrolar.Text = "Enrolar";
            this.btnEnrolar.Click += new System.EventHandler(this.btnEnrolar_Click);
            this.btnVerificar.Location = new System.Drawing.Point(265, 10);
            this.btnVerificar.Name = "btnVerificar";
            this.btnVerificar.Text = "Verificar";
            this.btnVerificar.Click += new System.EventHandler(this.btnVerificar_Click);
            this.cbxTrabActivos.Checked = true;
            this.cbxTrabActivos.Location = new System.Drawing.Point(360, 12);
            this.cbxTrabActivos.Name = "cbxTrabActivos";
            this.cbxTrabActivos.Size = new System.Drawing.Size(80, 20);
            this.cbxTrabActivos.Text = "Activos";
            this.cbxTrabActivos.CheckedChanged += new System.EventHandler(this.cbxTrabActivos_CheckedChanged);
            this.cbxTrabInactivos.Location = new System.Drawing.Point(440, 12);
            this.cbxTrabInactivos.Name = "cbxTrabInactivos";
            this.cbxTrabInactivos.Size = new System.Drawing.Size(90, 20);
            this.cbxTrabInactivos.Text = "Inactivos";
            this.cbxTrabInactivos.CheckedChanged += new System.EventHandler(this.cbxTrabInactivos_CheckedChanged);
            this.lblCountGridTrabajadores.Location = new System.Drawing.Point(540, 15);
            this.lblCountGridTrabajadores.Name = "lblCountGridTrabajadores";
            this.lblCountGridTrabajadores.Size = new System.Drawing.Size(60, 20);
            this.lblVersion.Location = new System.Drawing.Point(620, 15);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(100, 20);
            this.pictureBox1.Location = new System.Drawing.Point(730, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 40);
            // 
            // gridTrabajadores
            // 
            this.gridTrabajadores.AllowUserToAddRows = false;
            this.gridTrabajadores.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridTrabajadores.Name = "gridTrabajadores";
            this.gridTrabajadores.ReadOnly = true;
            this.gridTrabajadores.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabReportes
            // 
            this.tabReportes.Controls.Add(this.radPageView2);
            this.tabReportes.Name = "tabReportes";
            this.tabReportes.Text = "Reportes";
            this.tabReportes.Paint += new System.Windows.Forms.PaintEventHandler(this.tabReportes_Paint);
            // 
            // radPageView2
            // 
            this.radPageView2.Controls.Add(this.tabDiario);
            this.radPageView2.Controls.Add(this.tabMensual);
            this.radPageView2.Controls.Add(this.tabPendientes);
            this.radPageView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPageView2.Name = "radPageView2";
            this.radPageView2.SelectedPageChanged += new System.EventHandler(this.radPageView2_SelectedPageChanged);
            // 
            // tabDiario
            // 
            this.tabDiario.Controls.Add(this.gridReportes);
            this.tabDiario.Controls.Add(this.lblTipoRepo);
            this.tabDiario.Controls.Add(this.timePickerFecha);
            this.tabDiario.Controls.Add(this.label1);
            this.tabDiario.Controls.Add(this.txtFiltroCodigoDiario);
            this.tabDiario.Controls.Add(this.btnFiltrarCodigoDiarioRepo);
            this.tabDiario.Controls.Add(this.btnExportPdfDiario);
            this.tabDiario.Controls.Add(this.pnlRadioRepoDiario);
            this.tabDiario.Controls.Add(this.pnlManual);
            this.tabDiario.Name = "tabDiario";
            this.tabDiario.Padding = new System.Windows.Forms.Padding(0, 75, 0, 0);
            this.tabDiario.Text = "Diario";
            this.lblTipoRepo.Location = new System.Drawing.Point(10, 12);
            this.lblTipoRepo.Name = "lblTipoRepo";
            this.lblTipoRepo.Size = new System.Drawing.Size(45, 20);
            this.lblTipoRepo.Text = "Fecha";
            this.timePickerFecha.Location = new System.Drawing.Point(60, 8);
            this.timePickerFecha.Name = "timePickerFecha";
            this.timePickerFecha.Size = new System.Drawing.Size(260, 25);
            this.timePickerFecha.ValueChanged += new System.EventHandler(this.timePickerFecha_ValueChanged);
            this.label1.Location = new System.Drawing.Point(335, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 20);
            this.label1.Text = "Código";
            this.txtFiltroCodigoDiario.Location = new System.Drawing.Point(390, 8);
            this.txtFiltroCodigoDiario.Name = "txtFiltroCodigoDiario";
            this.txtFiltroCodigoDiario.Size = new System.Drawing.Size(80, 25);
            this.btnFiltrarCodigoDiarioRepo.Location = new System.Drawing.Point(480, 7);
            this.btnFiltrarCodigoDiarioRepo.Name = "btnFiltrarCodigoDiarioRepo";
            this.btnFiltrarCodigoDiarioRepo.Text = "Filtrar";
            this.btnFiltrarCodigoDiarioRepo.Click += new System.EventHandler(this.btnFiltrarCodigoDiarioRepo_Click);
            this.btnExportPdfDiario.Enabled = false;
            this.btnExportPdfDiario.Location = new System.Drawing.Point(565, 7);
            this.btnExportPdfDiario.Name = "btnExportPdfDiario";
            this.btnExportPdfDiario.Size = new System.Drawing.Size(100, 25);
            this.btnExportPdfDiario.Text = "Exportar PDF";
            this.btnExportPdfDiario.Click += new System.EventHandler(this.btnExportPdfDiario_Click);
            // 
            // pnlRadioRepoDiario
            // 
            this.pnlRadioRepoDiario.Controls.Add(this.radTodosRepoDiario);
            this.pnlRadioRepoDiario.Controls.Add(this.radAusentesRepoDiario);
            this.pnlRadioRepoDiario.Controls.Add(this.radPendientesRepoDiario);
            this.pnlRadioRepoDiario.Controls.Add(this.radManualesRepoDiario);
            this.pnlRadioRepoDiario.Location = new System.Drawing.Point(10, 40);
            this.pnlRadioRepoDiario.Name = "pnlRadioRepoDiario";
            this.pnlRadioRepoDiario.Size = new System.Drawing.Size(420, 30);
            this.radTodosRepoDiario.Checked = true;
            this.radTodosRepoDiario.Location = new System.Drawing.Point(0, 5);
            this.radTodosRepoDiario.Name = "radTodosRepoDiario";
            this.radTodosRepoDiario.Size = new System.Drawing.Size(80, 20);
            this.radTodosRepoDiario.Text = "Todos";
            this.radTodosRepoDiario.CheckedChanged += new System.EventHandler(this.radVistaRepoDiario_CheckedChanged);
            this.radAusentesRepoDiario.Location = new System.Drawing.Point(90, 5);
            this.radAusentesRepoDiario.Name = "radAusentesRepoDiario";
            this.radAusentesRepoDiario.Size = new System.Drawing.Size(90, 20);
            this.radAusentesRepoDiario.Text = "Ausentes";
            this.radAusentesRepoDiario.CheckedChanged += new System.EventHandler(this.radVistaRepoDiario_CheckedChanged);
            this.radPendientesRepoDiario.Location = new System.Drawing.Point(190, 5);
            this.radPendientesRepoDiario.Name = "radPendientesRepoDiario";
            this.radPendientesRepoDiario.Size = new System.Drawing.Size(100, 20);
            this.radPendientesRepoDiario.Text = "Pendientes";
            this.radPendientesRepoDiario.CheckedChanged += new System.EventHandler(this.radVistaRepoDiario_CheckedChanged);
            this.radManualesRepoDiario.Location = new System.Drawing.Point(300, 5);
            this.radManualesRepoDiario.Name = "radManualesRepoDiario";
            this.radManualesRepoDiario.Size = new System.Drawing.Size(100, 20);
            this.radManualesRepoDiario.Text = "Manuales";
            this.radManualesRepoDiario.CheckedChanged += new System.EventHandler(this.radManualesRepoDiario_CheckedChanged);
            // 
            // pnlManual
            // 
            this.pnlManual.Controls.Add(this.btnEntradaManual);
            this.pnlManual.Controls.Add(this.btnColacionManual);
            this.pnlManual.Controls.Add(this.btnRegresoManual);
            this.pnlManual.Controls.Add(this.btnSalidaManual);
            this.pnlManual.Location = new System.Drawing.Point(440, 38);
            this.pnlManual.Name = "pnlManual";
            this.pnlManual.Size = new System.Drawing.Size(480, 32);
            this.pnlManual.Visible = false;
            this.btnEntradaManual.Location = new System.Drawing.Point(0, 3);
            this.btnEntradaManual.Name = "btnEntradaManual";
            this.btnEntradaManual.Size = new System.Drawing.Size(115, 25);
            this.btnEntradaManual.Text = "Entrada manual";
            this.btnEntradaManual.Visible = false;
            this.btnEntradaManual.Click += new System.EventHandler(this.btnEntradaManual_Click);
            this.btnColacionManual.Location = new System.Drawing.Point(120, 3);
            this.btnColacionManual.Name = "btnColacionManual";
            this.btnColacionManual.Size = new System.Drawing.Size(115, 25);
            this.btnColacionManual.Text = "Colación manual";
            this.btnColacionManual.Visible = false;
            this.btnColacionManual.Click += new System.EventHandler(this.btnColacionManual_Click);
            this.btnRegresoManual.Location = new System.Drawing.Point(240, 3);
            this.btnRegresoManual.Name = "btnRegresoManual";
            this.btnRegresoManual.Size = new System.Drawing.Size(115, 25);
            this.btnRegresoManual.Text = "Regreso manual";
            this.btnRegresoManual.Visible = false;
            this.btnRegresoManual.Click += new System.EventHandler(this.btnRegresoManual_Click);
            this.btnSalidaManual.Location = new System.Drawing.Point(360, 3);
            this.btnSalidaManual.Name = "btnSalidaManual";
            this.btnSalidaManual.Size = new System.Drawing.Size(115, 25);
            this.btnSalidaManual.Text = "Salida manual";
            this.btnSalidaManual.Visible = false;
            this.btnSalidaManual.Click += new System.EventHandler(this.btnSalidaManual_Click);
            // 
            // gridReportes
            // 
            this.gridReportes.AllowUserToAddRows = false;
            this.gridReportes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridReportes.Name = "gridReportes";
            this.gridReportes.ReadOnly = true;
            this.gridReportes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridReportes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridReportes_CellClick);
            this.gridReportes.DataSourceChanged += new System.EventHandler(this.gridReportes_DataSourceChanged);
            // 
            // tabMensual
            // 
            this.tabMensual.Controls.Add(this.gridReportesMensual);
            this.tabMensual.Controls.Add(this.label2);
            this.tabMensual.Controls.Add(this.timePickerMensual);
            this.tabMensual.Controls.Add(this.txtFiltroCodigoMensual);
            this.tabMensual.Controls.Add(this.btnFiltrarCodigoMensualRepo);
            this.tabMensual.Controls.Add(this.btnExportPdfMensual);
            this.tabMensual.Controls.Add(this.pnlDetalleTrabMensualFiltro);
            this.tabMensual.Controls.Add(this.pnlDetalleTrabMensual);
            this.tabMensual.Name = "tabMensual";
            this.tabMensual.Padding = new System.Windows.Forms.Padding(0, 105, 0, 0);
            this.tabMensual.Text = "Mensual";
            this.label2.Location = new System.Drawing.Point(10, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 20);
            this.label2.Text = "Mes";
            this.timePickerMensual.CustomFormat = "MMMM yyyy";
            this.timePickerMensual.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.timePickerMensual.Location = new System.Drawing.Point(60, 8);
            this.timePickerMensual.Name = "timePickerMensual";
            this.timePickerMensual.Size = new System.Drawing.Size(180, 25);
            this.txtFiltroCodigoMensual.Location = new System.Drawing.Point(260, 8);
            this.txtFiltroCodigoMensual.Name = "txtFiltroCodigoMensual";
            this.txtFiltroCodigoMensual.Size = new System.Drawing.Size(80, 25);
            this.btnFiltrarCodigoMensualRepo.Location = new System.Drawing.Point(350, 7);
            this.btnFiltrarCodigoMensualRepo.Name = "btnFiltrarCodigoMensualRepo";
            this.btnFiltrarCodigoMensualRepo.Size = new System.Drawing.Size(100, 25);
            this.btnFiltrarCodigoMensualRepo.Text = "Filtrar código";
            this.btnFiltrarCodigoMensualRepo.Click += new System.EventHandler(this.btnFiltrarCodigoMensualRepo_Click);
            this.btnExportPdfMensual.Location = new System.Drawing.Point(460, 7);
            this.btnExportPdfMensual.Name = "btnExportPdfMensual";
            this.btnExportPdfMensual.Size = new System.Drawing.Size(100, 25);
            this.btnExportPdfMensual.Text = "Exportar PDF";
            this.btnExportPdfMensual.Click += new System.EventHandler(this.btnExportPdfMensual_Click);
            // 
            // pnlDetalleTrabMensualFiltro
            // 
            this.pnlDetalleTrabMensualFiltro.Controls.Add(this.label3);
            this.pnlDetalleTrabMensualFiltro.Controls.Add(this.txtNombreRepoMensual);
            this.pnlDetalleTrabMensualFiltro.Controls.Add(this.label4);
            this.pnlDetalleTrabMensualFiltro.Controls.Add(this.txtRUTRepoMensual);
            this.pnlDetalleTrabMensualFiltro.Location = new System.Drawing.Point(10, 40);
            this.pnlDetalleTrabMensualFiltro.Name = "pnlDetalleTrabMensualFiltro";
            this.pnlDetalleTrabMensualFiltro.Size = new System.Drawing.Size(330, 60);
            this.pnlDetalleTrabMensualFiltro.Visible = false;
            this.label3.Location = new System.Drawing.Point(0, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 20);
            this.label3.Text = "Nombre";
            this.txtNombreRepoMensual.Location = new System.Drawing.Point(65, 2);
            this.txtNombreRepoMensual.Name = "txtNombreRepoMensual";
            this.txtNombreRepoMensual.ReadOnly = true;
            this.txtNombreRepoMensual.Size = new System.Drawing.Size(260, 25);
            this.label4.Location = new System.Drawing.Point(0, 35);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 20);
            this.label4.Text = "RUT";
            this.txtRUTRepoMensual.Location = new System.Drawing.Point(65, 32);
            this.txtRUTRepoMensual.Name = "txtRUTRepoMensual";
            this.txtRUTRepoMensual.ReadOnly = true;
            this.txtRUTRepoMensual.Size = new System.Drawing.Size(140, 25);
            // 
            // pnlDetalleTrabMensual
            // 
            this.pnlDetalleTrabMensual.Controls.Add(this.label9);
            this.pnlDetalleTrabMensual.Controls.Add(this.lblInasistencias);
            this.pnlDetalleTrabMensual.Controls.Add(this.label12);
            this.pnlDetalleTrabMensual.Controls.Add(this.label10);
            this.pnlDetalleTrabMensual.Controls.Add(this.lblHorasExtraMensual);
            this.pnlDetalleTrabMensual.Controls.Add(this.label13);
            this.pnlDetalleTrabMensual.Controls.Add(this.label11);
            this.pnlDetalleTrabMensual.Controls.Add(this.lblHorasNoTrabajadas);
            this.pnlDetalleTrabMensual.Controls.Add(this.label14);
            this.pnlDetalleTrabMensual.Location = new System.Drawing.Point(360, 40);
            this.pnlDetalleTrabMensual.Name = "pnlDetalleTrabMensual";
            this.pnlDetalleTrabMensual.Size = new System.Drawing.Size(600, 60);
            this.pnlDetalleTrabMensual.Visible = false;
            this.label9.Location = new System.Drawing.Point(0, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 20);
            this.label9.Text = "Inasistencias";
            this.lblInasistencias.Location = new System.Drawing.Point(100, 5);
            this.lblInasistencias.Name = "lblInasistencias";
            this.lblInasistencias.Size = new System.Drawing.Size(70, 20);
            this.label12.Location = new System.Drawing.Point(170, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 20);
            this.label12.Text = "días";
            this.label10.Location = new System.Drawing.Point(220, 5);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Text = "Horas extra";
            this.lblHorasExtraMensual.Location = new System.Drawing.Point(320, 5);
            this.lblHorasExtraMensual.Name = "lblHorasExtraMensual";
            this.lblHorasExtraMensual.Size = new System.Drawing.Size(70, 20);
            this.label13.Location = new System.Drawing.Point(390, 5);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(40, 20);
            this.label13.Text = "hrs";
            this.label11.Location = new System.Drawing.Point(0, 35);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(140, 20);
            this.label11.Text = "Horas no trabajadas";
            this.lblHorasNoTrabajadas.Location = new System.Drawing.Point(140, 35);
            this.lblHorasNoTrabajadas.Name = "lblHorasNoTrabajadas";
            this.lblHorasNoTrabajadas.Size = new System.Drawing.Size(70, 20);
            this.label14.Location = new System.Drawing.Point(210, 35);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(40, 20);
            this.label14.Text = "hrs";
            // 
            // gridReportesMensual
            // 
            this.gridReportesMensual.AllowUserToAddRows = false;
            this.gridReportesMensual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridReportesMensual.Name = "gridReportesMensual";
            this.gridReportesMensual.ReadOnly = true;
            this.gridReportesMensual.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // tabPendientes
            // 
            this.tabPendientes.Controls.Add(this.gridPendientes);
            this.tabPendientes.Controls.Add(this.panel2);
            this.tabPendientes.Name = "tabPendientes";
            this.tabPendientes.Text = "Pendientes";
            this.panel2.Controls.Add(this.btnColacionManual_tabPendientes);
            this.panel2.Controls.Add(this.btnRegresoManual_tabPendientes);
            this.panel2.Controls.Add(this.btnSalidaManual_tabPendientes);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1000, 35);
            this.panel2.Visible = false;
            this.btnColacionManual_tabPendientes.Location = new System.Drawing.Point(10, 5);
            this.btnColacionManual_tabPendientes.Name = "btnColacionManual_tabPendientes";
            this.btnColacionManual_tabPendientes.Size = new System.Drawing.Size(115, 25);
            this.btnColacionManual_tabPendientes.Text = "Colación manual";
            this.btnColacionManual_tabPendientes.Visible = false;
            this.btnColacionManual_tabPendientes.Click += new System.EventHandler(this.btnColacionManual_tabPendientes_Click);
            this.btnRegresoManual_tabPendientes.Location = new System.Drawing.Point(130, 5);
            this.btnRegresoManual_tabPendientes.Name = "btnRegresoManual_tabPendientes";
            this.btnRegresoManual_tabPendientes.Size = new System.Drawing.Size(115, 25);
            this.btnRegresoManual_tabPendientes.Text = "Regreso manual";
            this.btnRegresoManual_tabPendientes.Visible = false;
            this.btnRegresoManual_tabPendientes.Click += new System.EventHandler(this.btnRegresoManual_tabPendientes_Click);
            this.btnSalidaManual_tabPendientes.Location = new System.Drawing.Point(250, 5);
            this.btnSalidaManual_tabPendientes.Name = "btnSalidaManual_tabPendientes";
            this.btnSalidaManual_tabPendientes.Size = new System.Drawing.Size(115, 25);
            this.btnSalidaManual_tabPendientes.Text = "Salida manual";
            this.btnSalidaManual_tabPendientes.Visible = false;
            this.btnSalidaManual_tabPendientes.Click += new System.EventHandler(this.btnSalidaManual_tabPendientes_Click);
            this.gridPendientes.AllowUserToAddRows = false;
            this.gridPendientes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPendientes.Name = "gridPendientes";
            this.gridPendientes.ReadOnly = true;
            this.gridPendientes.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPendientes.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPendientes_CellClick);
            this.gridPendientes.DataSourceChanged += new System.EventHandler(this.gridPendientes_DataSourceChanged);
            // 
            // tabConfig
            // 
            this.tabConfig.Controls.Add(this.radPageView3);
            this.tabConfig.Name = "tabConfig";
            this.tabConfig.Text = "Configuración";
            this.radPageView3.Controls.Add(this.tabFeriados);
            this.radPageView3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.radPageView3.Name = "radPageView3";
            this.radPageView3.SelectedPageChanged += new System.EventHandler(this.radPageView3_SelectedPageChanged);
            // 
            // tabFeriados
            // 
            this.tabFeriados.Controls.Add(this.gridFeriados);
            this.tabFeriados.Controls.Add(this.label5);
            this.tabFeriados.Controls.Add(this.cbx_anoFeriados);
            this.tabFeriados.Controls.Add(this.btnCargarFeriados);
            this.tabFeriados.Controls.Add(this.btnAgregarFeriado);
            this.tabFeriados.Controls.Add(this.btnModificarFeriado);
            this.tabFeriados.Name = "tabFeriados";
            this.tabFeriados.Padding = new System.Windows.Forms.Padding(0, 40, 0, 0);
            this.tabFeriados.Text = "Feriados";
            this.label5.Location = new System.Drawing.Point(10, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 20);
            this.label5.Text = "Año";
            this.cbx_anoFeriados.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_anoFeriados.Location = new System.Drawing.Point(55, 8);
            this.cbx_anoFeriados.Name = "cbx_anoFeriados";
            this.cbx_anoFeriados.Size = new System.Drawing.Size(100, 25);
            this.cbx_anoFeriados.SelectedIndexChanged += new System.EventHandler(this.cbx_anoFeriados_SelectedIndexChanged);
            this.btnCargarFeriados.Location = new System.Drawing.Point(170, 7);
            this.btnCargarFeriados.Name = "btnCargarFeriados";
            this.btnCargarFeriados.Text = "Cargar";
            this.btnAgregarFeriado.Location = new System.Drawing.Point(255, 7);
            this.btnAgregarFeriado.Name = "btnAgregarFeriado";
            this.btnAgregarFeriado.Text = "Agregar";
            this.btnAgregarFeriado.Click += new System.EventHandler(this.btnAgregarFeriado_Click);
            this.btnModificarFeriado.Location = new System.Drawing.Point(340, 7);
            this.btnModificarFeriado.Name = "btnModificarFeriado";
            this.btnModificarFeriado.Text = "Modificar";
            this.btnModificarFeriado.Click += new System.EventHandler(this.btnModificarFeriado_Click);
            this.gridFeriados.AllowUserToAddRows = false;
            this.gridFeriados.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridFeriados.Name = "gridFeriados";
            this.gridFeriados.ReadOnly = true;
            this.gridFeriados.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // FRM_Home
            // 
            this.ClientSize = new System.Drawing.Size(1000, 640);
            this.Controls.Add(this.radPageView1);
            this.Controls.Add(this.statusBar);
            this.Name = "FRM_Home";
            this.Text = "MELTETIX ADM";
            // Mono's DataGridView rebuilds its columns when its handle is created, which would undo
            // the column settings made after binding, so the grids get their handles here.
            foreach (System.Windows.Forms.DataGridView grilla in new[] { this.gridTrabajadores, this.gridReportes, this.gridReportesMensual, this.gridPendientes, this.gridFeriados })
            {
                System.IntPtr handle = grilla.Handle;
            }
        }

        #endregion
    }
}
