/*
 * Dialog that enters one hand-made clock mark for a worker. The caller fills the public fields
 * before showing it. Load writes them into the labels and picker. Accept builds a Verificacion
 * from the picked time, then starts a new day document, replaces the mark of the same type, or
 * appends the mark. It then recomputes the day's totals and saves the document in the
 * verificaciones collection. The caller reads esOk after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Meltetix;
using MongoDB.Bson;
using MongoDB.Driver;

namespace MELTETIX.ADM
{
    /// <summary>
    /// Enters a clock mark by hand (numDedo 11) of type tipoVerificacion: 1 entry, 2 break out,
    /// 3 break return, 4 exit. With no idVerificacion it starts the day of idPersona; with manuales
    /// set it corrects the existing mark of that type; else it adds the mark to the day. esOk is
    /// true once the mark was saved.
    /// </summary>
    public class FRM_MarcacionManual : Form
    {
        public string nombreTrabajador;
        public string codigoTrabajador;
        public string rut;
        public string entrada;
        public string colacion;
        public string regreso;
        public string salida;
        /// <summary>
        /// Indexes the label arrays in Load, so it must be 1 to 4 before the form loads; 0 shows a
        /// blank label and anything past 4 throws.
        /// </summary>
        public int tipoVerificacion;
        public string idVerificacion;
        public string idPersona;
        public string manuales;
        public bool esOk;
        private string hostmongo;

        private Label lblTrabajador = new Label();
        private Label lblMarcaciones = new Label();
        private Label lblMarca = new Label();
        private DateTimePicker timePickerMarca = new DateTimePicker();
        private Button btnAceptar = new Button();
        private Button btnCancelar = new Button();

        /// <summary>
        /// The host is only used when Accept opens the database connection, on the default MongoDB
        /// port.
        /// </summary>
        public FRM_MarcacionManual(string hostmongo)
        {
            this.hostmongo = hostmongo;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblTrabajador.Location = new Point(15, 15);
            lblTrabajador.Size = new Size(400, 20);
            lblMarcaciones.Location = new Point(15, 45);
            lblMarcaciones.Size = new Size(400, 80);
            lblMarca.Location = new Point(15, 138);
            lblMarca.Size = new Size(120, 20);
            timePickerMarca.Format = DateTimePickerFormat.Custom;
            timePickerMarca.CustomFormat = "dd-MM-yyyy HH:mm:ss";
            timePickerMarca.Location = new Point(140, 135);
            timePickerMarca.Size = new Size(200, 25);
            btnAceptar.Text = "Aceptar";
            btnAceptar.Location = new Point(140, 180);
            btnAceptar.Click += new EventHandler(btnAceptar_Click);
            btnCancelar.Text = "Cancelar";
            btnCancelar.Location = new Point(250, 180);
            btnCancelar.Click += new EventHandler(btnCancelar_Click);
            Controls.AddRange(new Control[] { lblTrabajador, lblMarcaciones, lblMarca, timePickerMarca, btnAceptar, btnCancelar });
            AcceptButton = btnAceptar;
            CancelButton = btnCancelar;
            ClientSize = new Size(430, 220);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Marcación manual";
            Load += new EventHandler(FRM_MarcacionManual_Load);
        }

        private void FRM_MarcacionManual_Load(object sender, EventArgs e)
        {
            // Slot 0 is blank so that tipoVerificacion 1 to 4 index the arrays directly.
            string[] tipos = { "", "Entrada", "Colación", "Regreso", "Salida" };
            string[] marcas = { "", entrada, colacion, regreso, salida };
            lblTrabajador.Text = codigoTrabajador + "  " + nombreTrabajador + "  " + rut;
            lblMarcaciones.Text = "Entrada: " + entrada + "\nColación: " + colacion + "\nRegreso: " + regreso + "\nSalida: " + salida;
            lblMarca.Text = tipos[tipoVerificacion];
            // A correction opens on the mark being corrected, a new mark on the entry.
            timePickerMarca.Value = Convert.ToDateTime(manuales != null ? marcas[tipoVerificacion] : entrada);
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // A new client is built on each accept, so a host that can't be reached fails here
                // and is reported by the catch below.
                string cnInternal = "mongodb://" + hostmongo + ":27017";
                MongoClient clientInternal = new MongoClient(cnInternal);
                MongoServer serverInternal = clientInternal.GetServer();
                MongoDatabase dbInternal = serverInternal.GetDatabase("finger");
                MongoCollection<ResumenVerificaciones> colV = dbInternal.GetCollection<ResumenVerificaciones>("verificaciones");

                DateTime marca = timePickerMarca.Value;
                // The timestamp is stored in UTC, while timestampString keeps the local time in
                // the current culture's format.
                Verificacion verificacion = new Verificacion
                {
                    tipoVerificacion = tipoVerificacion,
                    timestamp = marca.ToUniversalTime(),
                    timestampString = marca.ToString(),
                    numDedo = 11
                };

                ResumenVerificaciones resumen;
                if (string.IsNullOrEmpty(idVerificacion))
                {
                    // A day that doesn't exist yet starts from this mark, taken as its entry time
                    // and as last type 1.
                    resumen = new ResumenVerificaciones
                    {
                        _id = ObjectId.GenerateNewId(),
                        _idPersona = ObjectId.Parse(idPersona),
                        timestampEntrada = verificacion.timestamp,
                        ultimoTipoVerificacion = 1,
                        verificaciones = new List<Verificacion> { verificacion }
                    };
                }
                else
                {
                    resumen = colV.FindOneById(ObjectId.Parse(idVerificacion));
                    if (manuales != null)
                    {
                        // If the day has no mark of this type, FindIndex returns -1 and the
                        // indexer throws; the catch shows the message and the dialog stays open.
                        resumen.verificaciones[resumen.verificaciones.FindIndex(v => v.tipoVerificacion == tipoVerificacion)] = verificacion;
                        if (tipoVerificacion == 1)
                        {
                            resumen.timestampEntrada = verificacion.timestamp;
                        }
                    }
                    else
                    {
                        resumen.verificaciones.Add(verificacion);
                        // Appending moves the day's last type on, so the next expected mark
                        // follows from it.
                        resumen.ultimoTipoVerificacion = tipoVerificacion;
                    }
                }

                // The totals follow the marks: the break once its return is known, the worked
                // time (less the break) once the exit is known.
                Verificacion ent = resumen.verificaciones.Find(v => v.tipoVerificacion == 1);
                Verificacion col = resumen.verificaciones.Find(v => v.tipoVerificacion == 2);
                Verificacion reg = resumen.verificaciones.Find(v => v.tipoVerificacion == 3);
                Verificacion sal = resumen.verificaciones.Find(v => v.tipoVerificacion == 4);
                if (col != null && reg != null)
                {
                    resumen.totalColacion = reg.timestamp - col.timestamp;
                }
                if (ent != null && sal != null)
                {
                    // Entry 08:00, exit 17:00 and a break of 13:00 to 13:45 give 9:00 minus 0:45,
                    // which is 8:15. Without a break pair, the break total the document already
                    // holds is subtracted.
                    resumen.totalTrabajado = sal.timestamp - ent.timestamp - resumen.totalColacion;
                }
                // Save inserts the new document or replaces the stored one with the same _id.
                colV.Save(resumen);

                // esOk is set only after the save succeeds, so a failure leaves it unchanged and
                // the form open.
                esOk = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // The caller treats false as nothing saved.
            esOk = false;
            Close();
        }
    }
}
