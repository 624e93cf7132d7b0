/*
 * Creates or modifies one worker document in the personas collection of the finger database on the
 * given MongoDB host. The short constructor starts a new worker with Activo checked; the long one
 * fills the fields from the caller's strings and keeps the id, which makes saving load and update
 * that document. btnGuardar_Click validates the code and names, copies the fields onto the
 * document, saves it and closes only on success.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using MongoDB.Bson;
using MongoDB.Driver;

namespace MELTETIX.ADM
{
    /// <summary>
    /// Adds a worker, or modifies one when opened with the worker's values. ok is true once the
    /// worker was saved.
    /// </summary>
    public class FRM_AgregarTrabajador : Form
    {
        /// <summary>
        /// True only after a successful save.
        /// </summary>
        public bool ok;
        private string hostmongo;
        /// <summary>
        /// Null for a new worker; otherwise the ObjectId string of the worker being modified.
        /// </summary>
        private string idPersona;

        private TextBox txtCodigo = new TextBox();
        private TextBox txtRut = new TextBox();
        private TextBox txtNombres = new TextBox();
        private TextBox txtApellidoPaterno = new TextBox();
        private TextBox txtApellidoMaterno = new TextBox();
        private CheckBox cbxActivo = new CheckBox();
        private DateTimePicker timePickerActivoDesde = new DateTimePicker();
        private Button btnGuardar = new Button();
        private Button btnCancelar = new Button();

        public FRM_AgregarTrabajador(string hostmongo)
        {
            this.hostmongo = hostmongo;
            InitializeComponent();
            Text = "Agregar trabajador";
            cbxActivo.Checked = true;
        }

        public FRM_AgregarTrabajador(string codigo, string nombres, string apellidoPaterno, string apellidoMaterno, string estado, string rut, string id, string hostmongo, string activodesde)
        {
            this.hostmongo = hostmongo;
            idPersona = id;
            InitializeComponent();
            Text = "Modificar trabajador";
            txtCodigo.Text = codigo;
            txtNombres.Text = nombres;
            txtApellidoPaterno.Text = apellidoPaterno;
            txtApellidoMaterno.Text = apellidoMaterno;
            // Only the string "1" checks the box; any other estado, including null, leaves the
            // worker inactive.
            cbxActivo.Checked = estado == "1";
            txtRut.Text = rut;
            // Parsed with the current culture, the same one ToShortDateString uses when saving, so
            // a date stored by this form reads back.
            timePickerActivoDesde.Value = Convert.ToDateTime(activodesde);
        }

        private void InitializeComponent()
        {
            string[] etiquetas = { "Código", "RUT", "Nombres", "Apellido paterno", "Apellido materno", "Activo", "Activo desde" };
            Control[] campos = { txtCodigo, txtRut, txtNombres, txtApellidoPaterno, txtApellidoMaterno, cbxActivo, timePickerActivoDesde };
            for (int i = 0; i < campos.Length; i++)
            {
                Controls.Add(new Label { Text = etiquetas[i], Location = new Point(15, 18 + i * 32), Size = new Size(120, 20) });
                campos[i].Location = new Point(140, 15 + i * 32);
                campos[i].Size = new Size(220, 25);
                Controls.Add(campos[i]);
            }
            timePickerActivoDesde.Format = DateTimePickerFormat.Short;
            btnGuardar.Text = "Guardar";
            btnGuardar.Location = new Point(140, 245);
            btnGuardar.Click += new EventHandler(btnGuardar_Click);
            btnCancelar.Text = "Cancelar";
            btnCancelar.Location = new Point(250, 245);
            btnCancelar.Click += new EventHandler(btnCancelar_Click);
            Controls.Add(btnGuardar);
            Controls.Add(btnCancelar);
            AcceptButton = btnGuardar;
            CancelButton = btnCancelar;
            ClientSize = new Size(380, 285);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        private void btnGuardar_Click(object sender, EventArgs e)
        {
            int codigo;
            // The code is trimmed and must be a whole number: " 42 " gives 42, while "4.2" or an
            // empty box stops here.
            if (!int.TryParse(txtCodigo.Text.Trim(), out codigo))
            {
                MessageBox.Show("El código debe ser un número entero", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            if (txtNombres.Text.Trim() == "")
            {
                MessageBox.Show("Debe ingresar los nombres", Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            try
            {
                string cnInternal = "mongodb://" + hostmongo + ":27017";
                MongoClient clientInternal = new MongoClient(cnInternal);
                MongoServer serverInternal = clientInternal.GetServer();
                MongoDatabase dbInternal = serverInternal.GetDatabase("finger");
                MongoCollection<Personas> colP = dbInternal.GetCollection<Personas>("personas");

                // Modifying loads the stored worker, so its fingerprints and ids stay as they are.
                Personas persona = idPersona != null ? colP.FindOneById(ObjectId.Parse(idPersona)) : new Personas
                {
                    _id = ObjectId.GenerateNewId(),
                    idEmpresa = ConfigurationManager.AppSettings["idEmpresa"],
                    idSucursal = ConfigurationManager.AppSettings["idSucursal"],
                    idDispositivo = ConfigurationManager.AppSettings["idDispositivo"],
                    registrado = false,
                    efm = 0
                };
                // These fields are overwritten on both paths; a new worker also gets its ids from
                // the application settings, registrado false and an empty finger mask.
                persona.codigoPersona = codigo;
                persona.rut = txtRut.Text.Trim();
                persona.nombres = txtNombres.Text.Trim();
                persona.apellidoPaterno = txtApellidoPaterno.Text.Trim();
                persona.apellidoMaterno = txtApellidoMaterno.Text.Trim();
                persona.estado = cbxActivo.Checked ? 1 : 0;
                // Only the date part is kept, as a short date string in the current culture.
                persona.activodesde = timePickerActivoDesde.Value.Date.ToShortDateString();
                // Save writes by _id, inserting the new worker or replacing the loaded one.
                colP.Save(persona);

                ok = true;
                Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open and ok is not set, so the user can correct the
                // fields and save again.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            ok = false;
            Close();
        }
    }
}
