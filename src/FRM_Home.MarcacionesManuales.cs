/*
 * Builds attendance PDF reports, filters the worker grid by active state, and lets the user add or
 * edit manual clock marks for the shown day. Every mark handler reads the selected row of
 * gridReportes or gridPendientes by fixed cell positions: 1 code, 2 RUT, 5 name, 6 to 9 entry,
 * lunch, return and exit, 16 and 17 identifiers, and 18 a four-character flag string. The handler
 * then opens FRM_MarcacionManual modally with a tipoVerificacion from 1 to 4. When the dialog sets
 * esOk, the handler reloads a list. Binding and row clicks decide which mark buttons are visible.
 */
using DPFP;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using System.Linq.Expressions; //lambda



using MongoDB.Bson;






namespace MELTETIX.ADM
{
    public partial class FRM_Home : Form
    {
        /// <summary>
        /// Turns each report line into one table row of nine strings and hands the rows to
        /// GenerarInforme. The date in the subtitle comes from timePickerFecha, not from the lines,
        /// so the picker has to show the day the lines belong to.
        /// </summary>
        private void GenerarInformeDiario(List<DataReporte> reporteDiario, string folderFilename)
        {
            //añadimos encabezados
            string[] headers = { "COD", "RUT", "NOMBRE", "ENTRADA", "COLACIÓN", "REGRESO", "SALIDA", "T° COL", "T° TRAB" };
            //Ancho de las columnas
            int[] anchoColumns = { 55, 130, 270, 125, 125, 125, 125, 125, 125 };
            // Widths are relative, not absolute. The total is 55+130+270+6*125 = 1205, so
            // NOMBRE gets 270/1205, about 22% of the page width, and each time column gets
            // about 10%.
            // The cells must be in the same order as the headers: code, RUT, name, the four
            // clock times, then lunch time and hours worked.
            var filas = reporteDiario.Select(linea => new[] { linea.codigo.ToString(), linea.Rut, linea.nombre,
                linea.Entrada, linea.Colacion, linea.Regreso, linea.Salida, linea.TiempoColacion, linea.HorasTrabajadas });
            // The subtitle is the picker date in day/month/year form after the label. The row
            // sequence is lazy: the Select above runs only while GenerarInforme walks filas inside
            // its try.
            GenerarInforme("INFORME DE ASISTENCIA DIARIO", "DÍA:  " + this.timePickerFecha.Value.ToString("dd/MM/yyyy") + " ", headers, anchoColumns, filas, folderFilename);
        }

        /// <summary>
        /// Builds an attendance PDF at folderFilename: the title, one subtitle line and a table with
        /// the given headers and relative column widths, one table row per entry of filas. Any
        /// exception is shown to the user instead of being thrown.
        /// </summary>
        private void GenerarInforme(string titulo, string subtitulo, string[] headers, int[] anchoColumns, IEnumerable<string[]> filas, string folderFilename)
        {

            // Letter page with margins in points: left 80, right 50, top 30, bottom 9; a table with
            // more columns than the daily report's nine goes on a landscape page, so times fit.
            iTextSharp.text.Document doc = new iTextSharp.text.Document(headers.Length > 9 ? iTextSharp.text.PageSize.LETTER.Rotate() : iTextSharp.text.PageSize.LETTER, 80f, 50f, 30f, 9f);

            // The logo is converted before the try. An exception while loading it therefore
            // reaches the caller instead of the message box below.
            System.Drawing.Image imageLogo = System.Drawing.Image.FromHbitmap(Properties.Resources.meltetix_reporte.GetHbitmap());
            iTextSharp.text.Image pic = iTextSharp.text.Image.GetInstance(imageLogo, System.Drawing.Imaging.ImageFormat.Png);
            pic.Alignment = iTextSharp.text.Image.ALIGN_RIGHT;

            // FileMode.Create replaces an existing file of the same name. The using declaration
            // disposes the stream when the try block is left, also after an exception.
            try
            {
                using FileStream newFileStream = new FileStream(folderFilename, FileMode.Create);
                // The writer has to be attached to doc before doc.Open. The page size and margins
                // chosen when doc was constructed are fixed from then on.
                iTextSharp.text.pdf.PdfWriter writer = iTextSharp.text.pdf.PdfWriter.GetInstance(doc, newFileStream);
                writer.ViewerPreferences = iTextSharp.text.pdf.PdfWriter.PageModeUseThumbs;
                writer.ViewerPreferences = iTextSharp.text.pdf.PdfWriter.PageLayoutOneColumn;
                // Nothing can be added before Open. Each Add after this lays its content onto the
                // pages in the order of the calls.
                doc.Open();
                pic.ScaleToFit(120f, 120f); //CAMBIAR TAMAÑO A UNA IMAGEN

                // The title is a bare Phrase, not a paragraph of its own. The two NEWLINE chunks
                // that follow end its line and leave one blank line before the subtitle.
                doc.Add(new iTextSharp.text.Phrase(new iTextSharp.text.Chunk(titulo, iTextSharp.text.FontFactory.GetFont("Arial", 10))));
                doc.Add(iTextSharp.text.Chunk.NEWLINE);

                doc.Add(iTextSharp.text.Chunk.NEWLINE);
                doc.Add(new iTextSharp.text.Paragraph(new iTextSharp.text.Chunk(subtitulo, iTextSharp.text.FontFactory.GetFont("Arial", 9))));
                doc.Add(iTextSharp.text.Chunk.NEWLINE);


                //CONFECIONAMOS LA TABLA .......
                //PdfPTable clase
                iTextSharp.text.pdf.PdfPTable tabla = new iTextSharp.text.pdf.PdfPTable(headers.Length);
                // The column count comes from the headers array; every row of filas must have as
                // many cells, or cells wrap into the wrong columns.
                tabla.DefaultCell.Padding = 1;
                //Número de columnas
                tabla.SetWidths(anchoColumns);
                //100% usado
                tabla.WidthPercentage = 100;
                // DefaultCell is the template copied into every cell that AddCell builds from a
                // Phrase. These settings therefore shape the header and data cells added below,
                // but not any cell added before them.
                tabla.DefaultCell.BorderWidth = 1;
                tabla.DefaultCell.BackgroundColor = iTextSharp.text.BaseColor.WHITE;
                tabla.DefaultCell.BorderColor = iTextSharp.text.BaseColor.LIGHT_GRAY;
                // Headers use the bold 9-point font and data cells the regular one. Both fonts are
                // built once and reused for every cell.
                iTextSharp.text.Font fuente = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9);
                iTextSharp.text.Font fuenteBold = new iTextSharp.text.Font(iTextSharp.text.Font.FontFamily.HELVETICA, 9, iTextSharp.text.Font.BOLD);

                iTextSharp.text.Phrase frase;
                // Centre alignment is set once on the template and never changed afterwards, so
                // data cells are centred just like the headers.
                tabla.DefaultCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;

                // headers.Count() is the LINQ count of the array and equals headers.Length. Each
                // header becomes one bold cell, and together they fill exactly the first row.
                for (int i = 0; i < headers.Count(); i++)
                {
                    frase = new iTextSharp.text.Phrase(headers[i], fuenteBold);

                    // This centres the table itself on the page, not the text inside a cell.
                    // Setting it inside the loop only repeats the same value.
                    tabla.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    tabla.AddCell(frase);
                }
                // With one header row, iText repeats the header cells at the top of each page when
                // the table runs over several pages.
                tabla.HeaderRows = 1;   // this is the end of the table header
                tabla.DefaultCell.BorderWidth = 1;
                // Each string becomes one cell in the regular font. An empty string still yields
                // an empty cell, which keeps the following cells in their columns.
                foreach (var linea in filas)
                {
                    foreach (var celda in linea)
                    {
                        frase = new iTextSharp.text.Phrase(celda, fuente);
                        tabla.AddCell(frase);
                    }

                    // CompleteRow pads a short row with empty default cells. With nine columns, a
                    // line of seven strings gets two blank cells, and the next line still starts
                    // in the first column. When the row is already full, the call adds nothing.
                    tabla.CompleteRow();
                }

                // The page event is registered before the table is added. It is then in place for
                // every page break the table causes and for the last page that Close finishes.
                writer.PageEvent = new Footer();
                doc.Add(tabla);

                // Close finishes the last page and writes the rest of the PDF, so the file is only
                // complete after this call.
                doc.Close();
            }
            catch (Exception ex)
            {
                // Only the message is shown and the method returns normally. The caller cannot
                // tell from the return whether the file was written.
                MessageBox.Show(ex.Message);
            }

        }

      

        private void btnVerificar_Click(object sender, EventArgs e)
        {
            int index = this.gridTrabajadores.CurrentRow.Index;
        }

        private void cbxTrabInactivos_CheckedChanged(object sender, EventArgs e)
        {
           
            // Both checkboxes share one filter, so a change to either re-runs it with the current
            // state of both.
            FiltrarEstadoCbxTrabajadores();
        }

        /// <summary>
        /// MOSTRAR EN CBX_TRABAJADORES SI LOS TRABAJADORES ESTAN ACTIVOS O NO
        /// </summary>
        private void FiltrarEstadoCbxTrabajadores()
        {
            // The checkboxes combine. Both checked lists every worker, only one checked keeps
            // estado 1 or estado 0, and none checked clears the grid's columns. Each list is
            // ordered by codigoPersona.
            if (cbxTrabActivos.Checked && cbxTrabInactivos.Checked)
            {
                this.gridTrabajadores.DataSource = this.personas.AsQueryable().OrderBy(p => p.codigoPersona).ToList();
               
            }
            else if (cbxTrabActivos.Checked)
            {
                this.gridTrabajadores.DataSource = this.personas.AsQueryable().Where(p => p.estado == 1).OrderBy(p => p.codigoPersona).ToList();
                    // Formatting has to run after binding, because the columns it hides and
                    // renames exist only once DataSource has generated them.
                    FormatoGridTrabajadores();
            }
            else if (cbxTrabInactivos.Checked)
            {
                this.gridTrabajadores.DataSource = this.personas.AsQueryable().Where(p => p.estado == 0).OrderBy(p => p.codigoPersona).ToList();
                    FormatoGridTrabajadores();
            }
            else
            {
                this.gridTrabajadores.Columns.Clear();
            }
            // The count label follows whatever the grid holds after the branch above ran.
            this.lblCountGridTrabajadores.Text = this.gridTrabajadores.Rows.Count.ToString();
        }

        /// <summary>
        /// Works purely by position: columns 0 to 4 are hidden and 5 to 11 get display names. It
        /// assumes the bound type yields at least twelve columns in this order. With fewer columns,
        /// the indexer throws ArgumentOutOfRangeException.
        /// </summary>
        private void FormatoGridTrabajadores()
        {
            this.gridTrabajadores.Columns[0].Visible = false;
            this.gridTrabajadores.Columns[1].Visible = false;
            this.gridTrabajadores.Columns[2].Visible = false;
            this.gridTrabajadores.Columns[3].Visible = false;
            this.gridTrabajadores.Columns[4].Visible = false;
            this.gridTrabajadores.Columns[5].HeaderText = "Código";
            this.gridTrabajadores.Columns[6].HeaderText = "RUN";
            this.gridTrabajadores.Columns[7].HeaderText = "Nombres";
            this.gridTrabajadores.Columns[8].HeaderText = "Apellido paterno";
            this.gridTrabajadores.Columns[9].HeaderText = "Apellido materno";
            this.gridTrabajadores.Columns[10].HeaderText = "Registrado";
            this.gridTrabajadores.Columns[11].HeaderText = "Estado";
        }

        private void cbxTrabActivos_CheckedChanged(object sender, EventArgs e)
        {
           
            FiltrarEstadoCbxTrabajadores();
        }

        private void btnColacionManual_Click(object sender, EventArgs e)
        {
            //INSERTAR MARCACIÓN MANUAL EN COLACIÓN PARA UN TRABAJADOR
            if (radManualesRepoDiario.Checked)
            {
                // In the manual-marks view the dialog edits an existing mark. It receives all four
                // times and the flag string from cell 18, and the refresh keeps the grid on the
                // manual-marks list.
                FRM_MarcacionManual marcacionManual = new FRM_MarcacionManual(hostmongo);
                // SelectedRows[0] throws when no row is selected, and ToString throws when a cell
                // value is null. This handler therefore relies on a selected row whose read cells
                // are filled.
                marcacionManual.nombreTrabajador = gridReportes.SelectedRows[0].Cells[5].Value.ToString();
                marcacionManual.codigoTrabajador = gridReportes.SelectedRows[0].Cells[1].Value.ToString();
                marcacionManual.rut = gridReportes.SelectedRows[0].Cells[2].Value.ToString();
                marcacionManual.entrada = gridReportes.SelectedRows[0].Cells[6].Value.ToString();
                marcacionManual.colacion = gridReportes.SelectedRows[0].Cells[7].Value.ToString();
                marcacionManual.regreso = gridReportes.SelectedRows[0].Cells[8].Value.ToString();
                marcacionManual.salida = gridReportes.SelectedRows[0].Cells[9].Value.ToString();
                // tipoVerificacion tells the dialog which mark it handles. The four buttons in
                // this file use 1 for entry, 2 for lunch, 3 for return and 4 for exit.
                marcacionManual.tipoVerificacion = 2;
                marcacionManual.manuales = gridReportes.SelectedRows[0].Cells[18].Value.ToString();
                marcacionManual.idVerificacion = gridReportes.SelectedRows[0].Cells[16].Value.ToString();
                
                // ShowDialog blocks until the dialog closes, so esOk is read only after the user
                // has finished with it.
                marcacionManual.ShowDialog();
                //AQUI SE CAMBIA LA MARCACIÓN EN EL DATAGRIDVIEWROW SELECCIONADO
                if (marcacionManual.esOk)
                {
                    ObtenerMarcacionesManuales();
                    
                }
            }
            else
            {
                // For a pending day only the entry is known to the dialog here. The later marks
                // are passed as empty strings, no flag string is set, and on success the pending
                // list is reloaded.
                FRM_MarcacionManual marcacionManual = new FRM_MarcacionManual(hostmongo);
                marcacionManual.nombreTrabajador = gridReportes.SelectedRows[0].Cells[5].Value.ToString();
                marcacionManual.codigoTrabajador = gridReportes.SelectedRows[0].Cells[1].Value.ToString();
                marcacionManual.rut = gridReportes.SelectedRows[0].Cells[2].Value.ToString();
                marcacionManual.entrada = gridReportes.SelectedRows[0].Cells[6].Value.ToString();
                marcacionManual.colacion = "";
                marcacionManual.regreso = "";
                marcacionManual.salida = "";
                marcacionManual.tipoVerificacion = 2;
                marcacionManual.idVerificacion = gridReportes.SelectedRows[0].Cells[16].Value.ToString();
                
                marcacionManual.ShowDialog();
                //AQUI SE CAMBIA LA MARCACIÓN EN EL DATAGRIDVIEWROW SELECCIONADO
                if (marcacionManual.esOk)
                {
                    ObtenerMarcacionesPendientes();
                }
            }
        }

        private void btnRegresoManual_Click(object sender, EventArgs e)
        {
            //INSERTAR MARCACIÓN MANUAL EN REGRESO PARA UN TRABAJADOR
            if (radManualesRepoDiario.Checked)
            {
                FRM_MarcacionManual marcacionManual = new FRM_MarcacionManual(hostmongo);
                marcacionManual.nombreTrabajador = gridReportes.SelectedRows[0].Cells[5].Value.ToString();
                marcacionManual.codigoTrabajador = gridReportes.SelectedRows[0].Cells[1].Value.ToString();
                marcacionManual.rut = gridReportes.SelectedRows[0].Cells[2].Value.ToString();
                marcacionManual.entrada = gridReportes.SelectedRows[0].Cells[6].Value.ToString();
                marcacionManual.colacion = gridReportes.SelectedRows[0].Cells[7].Value.ToString();
                marcacionManual.regreso = gridReportes.SelectedRows[0].Cells[8].Value.ToString();
                marcacionManual.salida = gridReportes.SelectedRows[0].Cells[9].Value.ToString();

                marcacionManual.tipoVerificacion = 3;
                marcacionManual.manuales = gridReportes.SelectedRows[0].Cells[18].Value.ToString();
                marcacionManual.idVerificacion = gridReportes.SelectedRows[0].Cells[16].Value.ToString();

                marcacionManual.ShowDialog();
                //AQUI SE CAMBIA LA MARCACIÓN EN EL DATAGRIDVIEWROW SELECCIONADO
                if (marcacionManual.esOk)
                {
                    ObtenerMarcacionesManuales();
                }
            }
            else
            {
                // A pending return comes after a lunch mark. Entry and lunch are therefore read
                // from the row, while return and exit are passed as empty.
                FRM_MarcacionManual marcacionManual = new FRM_MarcacionManual(hostmongo);
                marcacionManual.nombreTrabajador = gridReportes.SelectedRows[0].Cells[5].Value.ToString();
                marcacionManual.codigoTrabajador = gridReportes.SelectedRows[0].Cells[1].Value.ToString();
                marcacionManual.rut = gridReportes.SelectedRows[0].Cells[2].Value.ToString();
                marcacionManual.entrada = gridReportes.SelectedRows[0].Cells[6].Value.ToString();
                marcacionManual.colacion = gridReportes.SelectedRows[0].Cells[7].Value.ToString();
                marcacionManual.regreso = "";
                marcacionManual.salida = "";

                marcacionManual.tipoVerificacion = 3;
                marcacionManual.idVerificacion = gridReportes.SelectedRows[0].Cells[16].Value.ToString();

                marcacionManual.ShowDialog();
                //AQUI SE CAMBIA LA MARCACIÓN EN EL DATAGRIDVIEWROW SELECCIONADO
                if (marcacionManual.esOk)
                {
                    ObtenerMarcacionesPendientes();
                }
            }
        }

        private void btnSalidaManual_Click(object sender, EventArgs e)
        {
            //INSERTAR MARCACIÓN MANUAL EN SALIDA PARA UN TRABAJADOR
            if (radManualesRepoDiario.Checked)
            {
                FRM_MarcacionManual marcacionManual = new FRM_MarcacionManual(hostmongo);
                marcacionManual.nombreTrabajador = gridReportes.SelectedRows[0].Cells[5].Value.ToString();
                marcacionManual.codigoTrabajador = gridReportes.SelectedRows[0].Cells[1].Value.ToString();
                marcacionManual.rut = gridReportes.SelectedRows[0].Cells[2].Value.ToString();
                marcacionManual.entrada = gridReportes.SelectedRows[0].Cells[6].Value.ToString();
                marcacionManual.colacion = gridReportes.SelectedRows[0].Cells[7].Value.ToString();
                marcacionManual.regreso = gridReportes.SelectedRows[0].Cells[8].Value.ToString();
                marcacionManual.salida = gridReportes.SelectedRows[0].Cells[9].Value.ToString();

                marcacionManual.tipoVerificacion = 4;
                marcacionManual.manuales = gridReportes.SelectedRows[0].Cells[18].Value.ToString();
                marcacionManual.idVerificacion = gridReportes.SelectedRows[0].Cells[16].Value.ToString();

                marcacionManual.ShowDialog();
                //AQUI SE CAMBIA LA MARCACIÓN EN EL DATAGRIDVIEWROW SELECCIONADO
                if (marcacionManual.esOk)
                {
                    ObtenerMarcacionesManuales();
                }

            }
            else
            {
                // Entry, lunch and return are passed as they stand. Lunch and return can both be
                // empty here, because MostrarBtnMarcacionManual also offers the exit button to a
                // worker with only an entry.
                FRM_MarcacionManual marcacionManual = new FRM_MarcacionManual(hostmongo);
                marcacionManual.nombreTrabajador = gridReportes.SelectedRows[0].Cells[5].Value.ToString();
                marcacionManual.codigoTrabajador = gridReportes.SelectedRows[0].Cells[1].Value.ToString();
                marcacionManual.rut = gridReportes.SelectedRows[0].Cells[2].Value.ToString();
                marcacionManual.entrada = gridReportes.SelectedRows[0].Cells[6].Value.ToString();
                marcacionManual.colacion = gridReportes.SelectedRows[0].Cells[7].Value.ToString();
                marcacionManual.regreso = gridReportes.SelectedRows[0].Cells[8].Value.ToString();
                marcacionManual.salida = "";

                marcacionManual.tipoVerificacion = 4;
                marcacionManual.idVerificacion = gridReportes.SelectedRows[0].Cells[16].Value.ToString();

                marcacionManual.ShowDialog();
                //AQUI SE CAMBIA LA MARCACIÓN EN EL DATAGRIDVIEWROW SELECCIONADO
                if (marcacionManual.esOk)
                {
                    ObtenerMarcacionesPendientes();
                }
            }
            
        }

        private void btnEntradaManual_Click(object sender, EventArgs e)
        {
            if (radManualesRepoDiario.Checked)
            {
                FRM_MarcacionManual marcacionManual = new FRM_MarcacionManual(hostmongo);
                marcacionManual.nombreTrabajador = this.gridReportes.SelectedRows[0].Cells[5].Value.ToString();
                marcacionManual.codigoTrabajador = this.gridReportes.SelectedRows[0].Cells[1].Value.ToString();
                marcacionManual.rut = this.gridReportes.SelectedRows[0].Cells[2].Value.ToString();
                marcacionManual.entrada = this.gridReportes.SelectedRows[0].Cells[6].Value.ToString();
                marcacionManual.colacion = this.gridReportes.SelectedRows[0].Cells[7].Value.ToString();
                marcacionManual.regreso = this.gridReportes.SelectedRows[0].Cells[8].Value.ToString();
                marcacionManual.salida = this.gridReportes.SelectedRows[0].Cells[9].Value.ToString();

                marcacionManual.tipoVerificacion = 1;
                marcacionManual.manuales = gridReportes.SelectedRows[0].Cells[18].Value.ToString();
                marcacionManual.idVerificacion = gridReportes.SelectedRows[0].Cells[16].Value.ToString();

                marcacionManual.ShowDialog();
                //AQUI SE CAMBIA LA MARCACIÓN EN EL DATAGRIDVIEWROW SELECCIONADO
                if (marcacionManual.esOk)
                {
                    ObtenerMarcacionesManuales();
                }
                
            }
            else
            {
                // Here the row is an absent worker with no marks. The entry is seeded with the
                // report date from timePickerFecha through its default ToString. idPersona from
                // cell 17 is also passed, which none of the other mark handlers set.
                FRM_MarcacionManual marcacionManual = new FRM_MarcacionManual(hostmongo);
                marcacionManual.nombreTrabajador = this.gridReportes.SelectedRows[0].Cells[5].Value.ToString();
                marcacionManual.codigoTrabajador = this.gridReportes.SelectedRows[0].Cells[1].Value.ToString();
                marcacionManual.rut = this.gridReportes.SelectedRows[0].Cells[2].Value.ToString();
                marcacionManual.entrada = this.timePickerFecha.Value.ToString();
                marcacionManual.colacion = "";
                marcacionManual.regreso = "";
                marcacionManual.salida = "";

                marcacionManual.tipoVerificacion = 1;
                marcacionManual.idVerificacion = gridReportes.SelectedRows[0].Cells[16].Value.ToString();
                marcacionManual.idPersona = gridReportes.SelectedRows[0].Cells[17].Value.ToString();
                marcacionManual.ShowDialog();
                //AQUI SE CAMBIA LA MARCACIÓN EN EL DATAGRIDVIEWROW SELECCIONADO
                if (marcacionManual.esOk)
                {
                    // Unlike the other buttons, success here re-runs FiltrarMarcacionesDiarias
                    // instead of reloading the pending or manual list.
                    FiltrarMarcacionesDiarias();
                }
                
            }

            
        }

        private void gridReportes_DataSourceChanged(object sender, EventArgs e)
        {
          
            // Runs after each rebinding of gridReportes. With rows, it sets the buttons for the
            // selected row; with none, it hides the panel. In views other than pending, absent and
            // manual, the panel keeps the visibility it already had.
            if (gridReportes.RowCount > 0)
            {
                // The pending and absent views share the insertion rules. Only the manual view
                // switches to edit buttons chosen by the flags.
                if (radPendientesRepoDiario.Checked || radAusentesRepoDiario.Checked)
                {
                    pnlManual.Visible = true;
                    // This reads SelectedRows[0], so it depends on the grid having a selected row
                    // as soon as it is bound with data.
                    string entrada = gridReportes.SelectedRows[0].Cells[6].Value.ToString();
                    string colacion = gridReportes.SelectedRows[0].Cells[7].Value.ToString();
                    string regreso = gridReportes.SelectedRows[0].Cells[8].Value.ToString();
                    string salida = gridReportes.SelectedRows[0].Cells[9].Value.ToString();

                    MostrarBtnMarcacionManual(entrada, colacion, regreso, salida);

                }
                else if (radManualesRepoDiario.Checked)
                {
                    
                    pnlManual.Visible = true;
                    string entrada = gridReportes.SelectedRows[0].Cells[6].Value.ToString();
                    string colacion = gridReportes.SelectedRows[0].Cells[7].Value.ToString();
                    string regreso = gridReportes.SelectedRows[0].Cells[8].Value.ToString();
                    string salida = gridReportes.SelectedRows[0].Cells[9].Value.ToString();
                    // Cell 18 holds the four flag characters that MostrarBtnModificacionManual
                    // reads by position.
                    string manuales = gridReportes.SelectedRows[0].Cells[18].Value.ToString();

                    MostrarBtnModificacionManual(entrada, colacion, regreso, salida, manuales);
                }
            }
            else
            {
                pnlManual.Visible = false;
            }
        }

        private void gridReportes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A cell click re-evaluates the buttons for the newly selected row. The absent view
            // has no branch here, so in that view the buttons stay as they were set when the grid
            // was bound.
            if (gridReportes.Rows.Count > 0)
            {
                //INSERTAR CONDICIONES MARCACIÓN MANUAL
                if (radPendientesRepoDiario.Checked)
                {

                    string entrada = gridReportes.SelectedRows[0].Cells[6].Value.ToString();
                    string colacion = gridReportes.SelectedRows[0].Cells[7].Value.ToString();
                    string regreso = gridReportes.SelectedRows[0].Cells[8].Value.ToString();
                    string salida = gridReportes.SelectedRows[0].Cells[9].Value.ToString();

                    MostrarBtnMarcacionManual(entrada, colacion, regreso, salida);

                }
                //INSERTAR CONDICIONES PARA MODIFICACIÓN DE MARCACIÓN MANUAL
                if (radManualesRepoDiario.Checked)
                {
                    string entrada = gridReportes.SelectedRows[0].Cells[6].Value.ToString();
                    string colacion = gridReportes.SelectedRows[0].Cells[7].Value.ToString();
                    string regreso = gridReportes.SelectedRows[0].Cells[8].Value.ToString();
                    string salida = gridReportes.SelectedRows[0].Cells[9].Value.ToString();
                    string manuales = gridReportes.SelectedRows[0].Cells[18].Value.ToString();


                    MostrarBtnModificacionManual(entrada, colacion, regreso, salida, manuales);
                }
            }
        }

        /// <summary>
        /// All four buttons are hidden first, so none stays visible from a previously selected row;
        /// then each flag equal to '1' shows the button for its mark. The positions map as 0 entry,
        /// 1 lunch, 2 return and 3 exit, so "1001" shows only the entry and exit buttons. The
        /// string needs at least four characters, or indexing throws IndexOutOfRangeException.
        /// </summary>
        private void MostrarBtnModificacionManual(string entrada, string colacion, string regreso, string salida, string manuales)
        {
            btnEntradaManual.Visible = false;
            btnColacionManual.Visible = false;
            btnRegresoManual.Visible = false;
            btnSalidaManual.Visible = false;
            pnlManual.Visible = true;

            if (manuales[0] == '1')
            {
               
                   btnEntradaManual.Visible = true;
            }
            if (manuales[1] == '1')
            {
                btnColacionManual.Visible = true;
            }
            if (manuales[2] == '1')
            {
                btnRegresoManual.Visible = true;
            }
            if (manuales[3] == '1')
            {
                btnSalidaManual.Visible = true;
            }
        }

        //METODO PARA MOSTRAR LOS BOTONES DE MARCACIÓN MANUAL SOLO SI CUMPLE CON LAS CONDICIONES
        private void MostrarBtnMarcacionManual(string entrada, string colacion, string regreso, string salida)
        {
            // An absent worker can only get an entry; buttons from a previous row do not linger.
            btnEntradaManual.Visible = entrada == "AUSENTE";
            btnColacionManual.Visible = btnRegresoManual.Visible = btnSalidaManual.Visible = false;
            // For a worker with an entry but no exit, the next mark is chosen from lunch and
            // return. A row that already has an exit gets no button, since the line above has
            // hidden all of them.
            if (salida =="" && entrada != "AUSENTE")
            {
                //MOSTRAR BOTÓN SALIDA 
                if (colacion == "" && regreso == "")
                {
                    // Example: with the entry filled and lunch, return and exit empty, the lunch
                    // and exit buttons both appear, so a worker can be closed out without a lunch
                    // break.
                    btnColacionManual.Visible = true;
                    btnSalidaManual.Visible = true;
                    btnRegresoManual.Visible = false;
                    return;
                }
                if (colacion != "" && regreso == "")
                {
                    btnRegresoManual.Visible = true;
                    btnColacionManual.Visible = false;
                    btnSalidaManual.Visible = false;
                    return;
                }
                else
                {
                    // Reached whenever regreso is filled, whether colacion is filled or empty, and
                    // then only the exit is offered.
                    btnSalidaManual.Visible = true;
                    btnRegresoManual.Visible = false;
                    btnColacionManual.Visible = false;
                    return;
                }

            }
        }

        private void radPageView3_SelectedPageChanged(object sender, EventArgs e)
        {
            string selecPage = this.radPageView3.SelectedPage.Name;
        }

        private void btnAgregarFeriado_Click(object sender, EventArgs e)
        {
            MessageBox.Show("mostrar formulario para agregar feriado");
        }

        private void gridPendientes_DataSourceChanged(object sender, EventArgs e)
        {
            // panel2 holds the pending-tab buttons. It is shown only when the pending grid has
            // rows, and the selected row then decides which buttons appear.
            if (gridPendientes.RowCount > 0)
            {
                panel2.Visible = true;
                string entrada = gridPendientes.SelectedRows[0].Cells[6].Value.ToString();
                string colacion = gridPendientes.SelectedRows[0].Cells[7].Value.ToString();
                string regreso = gridPendientes.SelectedRows[0].Cells[8].Value.ToString();
                string salida = gridPendientes.SelectedRows[0].Cells[9].Value.ToString();

                MostrarBtnMarcacionManual_tabPendientes(entrada, colacion, regreso, salida);
            }
            else
            {
                panel2.Visible = false;
            }
           
        }

        private void MostrarBtnMarcacionManual_tabPendientes(string entrada, string colacion, string regreso, string salida)
        {
            // Applies the same next-mark rules as MostrarBtnMarcacionManual to the pending-tab
            // buttons. This tab has no entry button, and an AUSENTE row or a row with an exit
            // leaves the button visibility unchanged.
            if (salida == "" && entrada != "AUSENTE")
            {
                //MOSTRAR BOTÓN SALIDA 
                if (colacion == "" && regreso == "")
                {
                    btnColacionManual_tabPendientes.Visible = true;
                    btnSalidaManual_tabPendientes.Visible = true;
                    btnRegresoManual_tabPendientes.Visible = false;
                    return;
                }
                if (colacion != "" && regreso == "")
                {
                    btnRegresoManual_tabPendientes.Visible = true;
                    btnColacionManual_tabPendientes.Visible = false;
                    btnSalidaManual_tabPendientes.Visible = false;
                    return;
                }
                else
                {
                    btnSalidaManual_tabPendientes.Visible = true;
                    btnRegresoManual_tabPendientes.Visible = false;
                    btnColacionManual_tabPendientes.Visible = false;
                    return;
                }

            }
        }

        private void gridPendientes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridPendientes.RowCount > 0)
            {
                string entrada = gridPendientes.SelectedRows[0].Cells[6].Value.ToString();
                string colacion = gridPendientes.SelectedRows[0].Cells[7].Value.ToString();
                string regreso = gridPendientes.SelectedRows[0].Cells[8].Value.ToString();
                string salida = gridPendientes.SelectedRows[0].Cells[9].Value.ToString();

                MostrarBtnMarcacionManual_tabPendientes(entrada, colacion, regreso, salida);
            }
            
        }

        private void btnColacionManual_tabPendientes_Click(object sender, EventArgs e)
        {
            // Takes the same values as the pending branch of btnColacionManual_Click, but reads
            // them from gridPendientes. It relies on that grid using the same column positions as
            // gridReportes.
            FRM_MarcacionManual marcacionManual = new FRM_MarcacionManual(hostmongo);
            marcacionManual.nombreTrabajador = gridPendientes.SelectedRows[0].Cells[5].Value.ToString();
            marcacionManual.codigoTrabajador = gridPendientes.SelectedRows[0].Cells[1].Value.ToString();
            marcacionManual.rut = gridPendientes.SelectedRows[0].Cells[2].Value.ToString();
            marcacionManual.entrada = gridPendientes.SelectedRows[0].Cells[6].Value.ToString();
            marcacionManual.colacion = "";
            marcacionManual.regreso = "";
            marcacionManual.salida = "";
            marcacionManual.tipoVerificacion = 2;
            marcacionManual.idVerificacion = gridPendientes.SelectedRows[0].Cells[16].Value.ToString();
            
            marcacionManual.ShowDialog();
            //AQUI SE CAMBIA LA MARCACIÓN EN EL DATAGRIDVIEWROW SELECCIONADO
            if (marcacionManual.esOk)
            {
                ObtenerMarcacionesPendientes();
            }
        }

        private void btnRegresoManual_tabPendientes_Click(object sender, EventArgs e)
        {
            // Entry and lunch are taken from the row. Return and exit are passed as empty because
            // they are the marks still missing.
            FRM_MarcacionManual marcacionManual = new FRM_MarcacionManual(hostmongo);
            marcacionManual.nombreTrabajador = gridPendientes.SelectedRows[0].Cells[5].Value.ToString();
            marcacionManual.codigoTrabajador = gridPendientes.SelectedRows[0].Cells[1].Value.ToString();
            marcacionManual.rut = gridPendientes.SelectedRows[0].Cells[2].Value.ToString();
            marcacionManual.entrada = gridPendientes.SelectedRows[0].Cells[6].Value.ToString();
            marcacionManual.colacion = gridPendientes.SelectedRows[0].Cells[7].Value.ToString();
            marcacionManual.regreso = "";
            marcacionManual.salida = "";

            marcacionManual.tipoVerificacion = 3;
            marcacionManual.idVerificacion = gridPendientes.SelectedRows[0].Cells[16].Value.ToString();
            
            marcacionManual.ShowDialog();
            //AQUI SE CAMBIA LA MARCACIÓN EN EL DATAGRIDVIEWROW SELECCIONADO
            if (marcacionManual.esOk)
            {
                ObtenerMarcacionesPendientes();
            }
        }

        private void btnSalidaManual_tabPendientes_Click(object sender, EventArgs e)
        {
            FRM_MarcacionManual marcacionManual = new FRM_MarcacionManual(hostmongo);
            marcacionManual.nombreTrabajador = gridPendientes.SelectedRows[0].Cells[5].Value.ToString();
            marcacionManual.codigoTrabajador = gridPendientes.SelectedRows[0].Cells[1].Value.ToString();
            marcacionManual.rut = gridPendientes.SelectedRows[0].Cells[2].Value.ToString();
            marcacionManual.entrada = gridPendientes.SelectedRows[0].Cells[6].Value.ToString();
            marcacionManual.colacion = gridPendientes.SelectedRows[0].Cells[7].Value.ToString();
            marcacionManual.regreso = gridPendientes.SelectedRows[0].Cells[8].Value.ToString();
            marcacionManual.salida = "";

            marcacionManual.tipoVerificacion = 4;
            marcacionManual.idVerificacion = gridPendientes.SelectedRows[0].Cells[16].Value.ToString();
            
            marcacionManual.ShowDialog();
            //AQUI SE CAMBIA LA MARCACIÓN EN EL DATAGRIDVIEWROW SELECCIONADO
            if (marcacionManual.esOk)
            {
                // After the reload, an empty pending grid leaves no row to act on, so the exit
                // button is hidden explicitly.
                ObtenerMarcacionesPendientes();

                //SI NO HAY MARCACIONES PENDIENTES, SE OCULTA EL BOTÓN
                if (gridPendientes.RowCount == 0)
                {
                    btnSalidaManual_tabPendientes.Visible = false;
                }
            }
            
        }

        private void radManualesRepoDiario_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when the radio button is checked and when it is unchecked.
            // Checking binds only rows whose flag string differs from "0000"; unchecking rebinds
            // the whole datareporte list.
            if (radManualesRepoDiario.Checked)
            {
                // Setting DataSource raises gridReportes_DataSourceChanged before the loop below
                // runs. Rebinding also rebuilds the rows, so the red styles have to be applied
                // again after every binding.
                this.gridReportes.DataSource = datareporte.AsQueryable().Where(v => v.manuales !="0000" ).ToList();

                foreach (DataGridViewRow item in this.gridReportes.Rows)
                {
                    string horasManuales = item.Cells[18].Value.ToString();
                    // Flag position i maps to cell 6 + i, so "0110" turns the lunch and return
                    // cells red. SelectionForeColor keeps the red visible while the row is
                    // selected.
                    if (horasManuales[0] == '1')
                    {
                        this.gridReportes.Rows[item.Index].Cells[6].Style.ForeColor = Color.Red;
                        this.gridReportes.Rows[item.Index].Cells[6].Style.SelectionForeColor = Color.Red;
                    }
                    if (horasManuales[1] == '1')
                    {
                        this.gridReportes.Rows[item.Index].Cells[7].Style.ForeColor = Color.Red;
                        this.gridReportes.Rows[item.Index].Cells[7].Style.SelectionForeColor = Color.Red;
                    }
                    if (horasManuales[2] == '1')
                    {
                        this.gridReportes.Rows[item.Index].Cells[8].Style.ForeColor = Color.Red;
                        this.gridReportes.Rows[item.Index].Cells[8].Style.SelectionForeColor = Color.Red;
                    }
                    if (horasManuales[3] == '1')
                    {
                        this.gridReportes.Rows[item.Index].Cells[9].Style.ForeColor = Color.Red;
                        this.gridReportes.Rows[item.Index].Cells[9].Style.SelectionForeColor = Color.Red;
                    }
                }
            }
            else
            {
                gridReportes.DataSource = datareporte;
            }

            // Export is disabled on every switch, whether the manual view was entered or left.
            this.btnExportPdfDiario.Enabled = false;
            
        }

        private void ObtenerMarcacionesManuales()
        {
            // Re-runs the daily filter first, then narrows whatever datareporte then holds to rows
            // with a flag string other than "0000". The red colouring repeats the one in
            // radManualesRepoDiario_CheckedChanged, so a change to the flag layout has to be made
            // in both places.
            FiltrarMarcacionesDiarias();

            this.gridReportes.DataSource = datareporte.AsQueryable().Where(v => v.manuales != "0000").ToList();

            foreach (DataGridViewRow item in this.gridReportes.Rows)
            {
                string horasManuales = item.Cells[18].Value.ToString();
                if (horasManuales[0] == '1')
                {
                    this.gridReportes.Rows[item.Index].Cells[6].Style.ForeColor = Color.Red;
                    this.gridReportes.Rows[item.Index].Cells[6].Style.SelectionForeColor = Color.Red;
                }
                if (horasManuales[1] == '1')
                {
                    this.gridReportes.Rows[item.Index].Cells[7].Style.ForeColor = Color.Red;
                    this.gridReportes.Rows[item.Index].Cells[7].Style.SelectionForeColor = Color.Red;
                }
                if (horasManuales[2] == '1')
                {
                    this.gridReportes.Rows[item.Index].Cells[8].Style.ForeColor = Color.Red;
                    this.gridReportes.Rows[item.Index].Cells[8].Style.SelectionForeColor = Color.Red;
                }
                if (horasManuales[3] == '1')
                {
                    this.gridReportes.Rows[item.Index].Cells[9].Style.ForeColor = Color.Red;
                    this.gridReportes.Rows[item.Index].Cells[9].Style.SelectionForeColor = Color.Red;
                }
            }
        }

        private void cbx_anoFeriados_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the holiday grid for the chosen year, passed as the item's text. An item has
            // to be selected, since calling ToString on a null SelectedItem throws.
            this.CargarGrillaFeriados(this.cbx_anoFeriados.SelectedItem.ToString());
        }

        private void btnModificarFeriado_Click(object sender, EventArgs e)
        {
            MessageBox.Show("mostrar formulario para modificar feriado");
        }
    }
}
