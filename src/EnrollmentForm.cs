/*
 * Builds a fingerprint template for one finger of a worker from reader samples and stores it in
 * that worker's document in the personas collection of the finger database. OnShown resets the
 * state, picks the first finger whose bit in Efm is clear and starts capture. Each sample passes
 * from OnComplete to Procesar on the form's thread. When the Enroller reports Ready, GuardarHuella
 * saves the template, sets the finger's bit and closes the dialog, and closing by any path stops
 * the capture.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DPFP;
using DPFP.Processing;
using MELTETIX.ADM;
using MongoDB.Bson;
using MongoDB.Driver;

namespace UI_Support
{
    /// <summary>
    /// Enrolls one finger of a worker from the reader's samples. Set _idPersona, Efm,
    /// NombreCompleto and hostmongo before each ShowDialog; enrolamiento is true once the template
    /// was stored.
    /// </summary>
    public class EnrollmentForm : Form, DPFP.Capture.EventHandler
    {
        /// <summary>
        /// Set by the caller: the worker's ObjectId as a string, the mask of enrolled fingers (bit
        /// n-1 for finger n) and the MongoDB host; enrolamiento is read after the dialog closes.
        /// </summary>
        public string _idPersona;
        public int Efm;
        public string NombreCompleto;
        public string hostmongo;
        public bool enrolamiento;

        /// <summary>
        /// These objects live as long as the form, so a reused dialog keeps them, which is why
        /// OnShown clears the Enroller.
        /// </summary>
        private DPFP.Capture.Capture Capturer = new DPFP.Capture.Capture();
        private Enrollment Enroller = new Enrollment();
        private FeatureExtraction Extractor = new FeatureExtraction();

        private Label lblNombre = new Label();
        private Label lblDedo = new Label();
        private ComboBox cbxDedo = new ComboBox();
        private Label lblMuestras = new Label();
        private Button btnCancelar = new Button();

        public EnrollmentForm()
        {
            lblNombre.Location = new Point(15, 15);
            lblNombre.Size = new Size(350, 20);
            lblDedo.Text = "Dedo";
            lblDedo.Location = new Point(15, 48);
            lblDedo.Size = new Size(50, 20);
            cbxDedo.DropDownStyle = ComboBoxStyle.DropDownList;
            cbxDedo.Location = new Point(70, 45);
            // Items are fingers 1 to 10 in order, so SelectedIndex is the finger number minus one.
            for (int dedo = 1; dedo <= 10; dedo++)
            {
                cbxDedo.Items.Add(dedo);
            }
            lblMuestras.Location = new Point(15, 85);
            lblMuestras.Size = new Size(350, 20);
            btnCancelar.Text = "Cancelar";
            btnCancelar.Location = new Point(15, 120);
            btnCancelar.Click += new EventHandler(btnCancelar_Click);
            Controls.AddRange(new Control[] { lblNombre, lblDedo, cbxDedo, lblMuestras, btnCancelar });
            CancelButton = btnCancelar;
            ClientSize = new Size(380, 160);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Enrolar";
            Capturer.EventHandler = this;
        }

        /// <summary>Each showing starts a new enrollment and the capture.</summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Reset on every showing so an earlier success or a half-built template does not carry
            // over.
            enrolamiento = false;
            Enroller.Clear();
            lblNombre.Text = NombreCompleto;
            // Opens on the first finger not yet enrolled.
            int dedo = 1;
            // Skips fingers whose bit is set: with Efm = 3 (fingers 1 and 2) it stops at 3 and
            // selects index 2, and with all ten bits set it stops at 10 instead of running past
            // the list.
            while (dedo < 10 && (Efm & (1 << (dedo - 1))) != 0)
            {
                dedo++;
            }
            cbxDedo.SelectedIndex = dedo - 1;
            MostrarMuestras();
            Capturer.StartCapture();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Capturer.StopCapture();
            base.OnFormClosing(e);
        }

        public void OnComplete(object Capture, string ReaderSerialNumber, Sample Sample)
        {
            // BeginInvoke queues the work on the thread that owns the form, so the labels and the
            // Enroller are only touched there.
            BeginInvoke(new Action(() => Procesar(Sample)));
        }

        private void MostrarMuestras()
        {
            lblMuestras.Text = "Muestras necesarias: " + Enroller.FeaturesNeeded;
        }

        private void Procesar(Sample sample)
        {
            // A sample that arrives once the template is ready or the dialog closed is dropped.
            if (!Visible || Enroller.TemplateStatus == Enrollment.Status.Ready)
            {
                return;
            }
            DPFP.Capture.CaptureFeedback feedback = DPFP.Capture.CaptureFeedback.None;
            FeatureSet features = null;
            Extractor.CreateFeatureSet(sample, DataPurpose.Enrollment, ref feedback, ref features);
            // A sample not rated Good is ignored and the needed count stays the same, so the
            // finger is simply presented again.
            if (feedback != DPFP.Capture.CaptureFeedback.Good)
            {
                return;
            }
            Enroller.AddFeatures(features);
            MostrarMuestras();
            if (Enroller.TemplateStatus == Enrollment.Status.Ready)
            {
                GuardarHuella();
            }
        }

        /// <summary>Stores the template as the chosen finger of the worker and closes.</summary>
        private void GuardarHuella()
        {
            byte[] template = null;
            Enroller.Template.Serialize(ref template);
            // The finger is read at save time, so changing the selection during capture changes
            // where the template goes.
            int dedo = cbxDedo.SelectedIndex + 1;
            try
            {
                string cnInternal = "mongodb://" + hostmongo + ":27017";
                MongoClient clientInternal = new MongoClient(cnInternal);
                MongoServer serverInternal = clientInternal.GetServer();
                MongoDatabase dbInternal = serverInternal.GetDatabase("finger");
                MongoCollection<Personas> colP = dbInternal.GetCollection<Personas>("personas");

                Personas persona = colP.FindOneById(ObjectId.Parse(_idPersona));
                if (persona.huellas == null)
                {
                    persona.huellas = new List<Huella>();
                }
                // Removing every entry for this finger first leaves exactly one template for it,
                // so re-enrolling replaces the old one.
                persona.huellas.RemoveAll(h => h.numDedo == dedo);
                persona.huellas.Add(new Huella { numDedo = dedo, template = template });
                // Sets the bit OnShown reads; finger 3 adds 4.
                persona.efm |= 1 << (dedo - 1);
                persona.registrado = true;
                colP.Save(persona);
                enrolamiento = true;
            }
            catch (Exception ex)
            {
                // On failure the error is shown and enrolamiento stays false, but the dialog still
                // closes.
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Close();
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
