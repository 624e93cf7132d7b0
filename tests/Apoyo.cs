/*
 * Helpers shared by the UI tests. Ui queues each test action onto one STA background thread, waits
 * for it and rethrows its exception on the test thread. It also reaches private fields and
 * handlers by reflection, and answers dialogs by polling the open forms with a WinForms timer. Db
 * talks straight to the finger database on the hostmongo host through the current driver: it
 * empties the three collections and inserts workers and days of marks. Jornada uses both to seed
 * one fixed day and open the daily report on it. Test parallelization is turned off for the
 * assembly because every test shares the one UI thread and the database.
 */
extern alias lgpl;

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using MELTETIX.ADM;
using Telerik.WinControls.UI;
using MongoDB.Bson;
using MongoDB.Driver;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MELTETIX.ADM.Tests
{
    /// <summary>Runs the forms on one UI thread and drives their private members and dialogs.</summary>
    static class Ui
    {
        /// <summary>
        /// A single consumer runs these actions in the order they were queued. Every form is
        /// therefore created and touched on the same thread, which WinForms controls require.
        /// </summary>
        private static readonly BlockingCollection<Action> cola = new BlockingCollection<Action>();

        static Ui()
        {
            // The loop never ends because nothing completes the queue. The thread is STA because
            // WinForms dialogs such as the file dialogs need it. It is a background thread so it
            // doesn't keep the test process alive.
            Thread hilo = new Thread(() => { foreach (Action accion in cola.GetConsumingEnumerable()) accion(); });
            hilo.SetApartmentState(ApartmentState.STA);
            hilo.IsBackground = true;
            hilo.Start();
        }

        /// <summary>
        /// The wrapper stores any exception and sets the event in finally, so the caller never
        /// waits forever on a failed action. It gives up with a TimeoutException after two minutes.
        /// ExceptionDispatchInfo rethrows the original exception with its stack trace, so an
        /// assertion that fails on the UI thread fails the test as usual.
        /// </summary>
        public static void Ejecutar(Action accion)
        {
            Exception error = null;
            ManualResetEventSlim listo = new ManualResetEventSlim();
            cola.Add(() =>
            {
                try { accion(); }
                catch (Exception ex) { error = ex; }
                finally { listo.Set(); }
            });
            if (!listo.Wait(TimeSpan.FromMinutes(2))) throw new TimeoutException("the UI did not finish");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Opens the main window as Program does, shows it and runs the test on it.</summary>
        public static void ConHome(Action<FRM_Home> prueba)
        {
            Ejecutar(() =>
            {
                // The window is built with the same configured host that Program passes.
                FRM_Home home = new FRM_Home(ConfigurationManager.AppSettings["hostmongo"]);
                try
                {
                    home.Show();
                    // The UI thread runs no message loop of its own. DoEvents lets queued
                    // messages, such as the Shown event, run before the test looks at the form.
                    Application.DoEvents();
                    prueba(home);
                }
                finally
                {
                    // The form is disposed even when an assertion throws, so the next test never
                    // finds an old window in Application.OpenForms.
                    home.Dispose();
                }
            });
        }

        /// <summary>
        /// The walk goes up the base types because GetField with NonPublic doesn't return private
        /// fields declared on a base class. If no level has the field, it throws
        /// MissingFieldException with the object's type name. A field of another type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public static T Campo<T>(object objeto, string nombre)
        {
            for (Type tipo = objeto.GetType(); tipo != null; tipo = tipo.BaseType)
            {
                FieldInfo campo = tipo.GetField(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (campo != null) return (T)campo.GetValue(objeto);
            }
            throw new MissingFieldException(objeto.GetType().Name, nombre);
        }

        /// <summary>Calls a handler of the form, as its control's event does.</summary>
        public static void Click(object form, string handler)
        {
            // Sender is null, so a handler that reads it will fail. A wrong name makes GetMethod
            // return null and the call throw NullReferenceException, and an exception inside the
            // handler arrives wrapped in TargetInvocationException. If the handler opens a modal
            // dialog, Invoke returns only after that dialog closes.
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>
        /// When a window of the given type name opens (a dialog, "MessageBoxForm" or the file
        /// dialog's "DialogForm"), runs paso on it once.
        /// </summary>
        public static void AlAbrir(string tipo, Action<Form> paso)
        {
            // A WinForms timer ticks only while the UI thread pumps messages, such as inside a
            // modal dialog's loop or DoEvents. It must therefore be started before the click that
            // opens the dialog. The match is on the short type name, and only visible forms count.
            System.Windows.Forms.Timer reloj = new System.Windows.Forms.Timer { Interval = 100 };
            reloj.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == tipo && f.Visible);
                if (form == null) return;
                // Disposing before paso runs stops a later tick from running paso a second time
                // while paso itself pumps messages, for example through PerformClick.
                reloj.Dispose();
                paso(form);
            };
            reloj.Start();
        }

        /// <summary>Answers the next save dialog with the given path.</summary>
        public static void GuardarComo(string ruta)
        {
            AlAbrir("DialogForm", form =>
            {
                // The FileDialog is read from the form's private owner field. The file name box is
                // found with Campo, which searches the base types as well.
                FileDialog dialogo = (FileDialog)form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Campo<ComboBox>(dialogo, "fileNameComboBox").Text = ruta;
                // The method is looked up on the base type because GetMethod with NonPublic
                // doesn't find private methods declared on a base class. Calling it stands in for
                // pressing the dialog's save button.
                dialogo.GetType().BaseType.GetMethod("OnClickOpenSaveButton", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialogo, new object[] { null, EventArgs.Empty });
            });
        }

        public static string TextoPdf(string ruta)
        {
            // This reads with the real LGPLv2 reader through the alias, not with the stub
            // wrappers.
            lgpl::iTextSharp.text.pdf.PdfReader lector = new lgpl::iTextSharp.text.pdf.PdfReader(ruta);
            // The content stream of each page is joined as text. ISO-8859-1 maps each byte to one
            // character, so no byte is dropped or merged, and tests can search for the strings the
            // pages draw.
            return string.Concat(Enumerable.Range(1, lector.NumberOfPages).Select(p => System.Text.Encoding.GetEncoding("ISO-8859-1").GetString(lector.GetPageContent(p))));
        }
    }

    /// <summary>The database finger on the configured host, emptied before each test.</summary>
    static class Db
    {
        /// <summary>
        /// These are static fields, so the connection on port 27017 is made once per test run.
        /// Tests check what the forms stored through this driver, not through the program's legacy
        /// wrappers.
        /// </summary>
        public static IMongoDatabase Finger = new MongoClient("mongodb://" + ConfigurationManager.AppSettings["hostmongo"] + ":27017").GetDatabase("finger");
        public static IMongoCollection<Personas> Personas = Finger.GetCollection<Personas>("personas");
        public static IMongoCollection<ResumenVerificaciones> Verificaciones = Finger.GetCollection<ResumenVerificaciones>("verificaciones");
        public static IMongoCollection<Feriados> Feriados = Finger.GetCollection<Feriados>("feriados");

        /// <summary>
        /// An empty filter matches every document. xUnit builds a new test class instance for each
        /// test, so the constructors that call this start every test with the three collections
        /// empty.
        /// </summary>
        public static void Limpiar()
        {
            Personas.DeleteMany(new BsonDocument());
            Verificaciones.DeleteMany(new BsonDocument());
            Feriados.DeleteMany(new BsonDocument());
        }

        /// <summary>
        /// The code fills both codigoPersona and rut: codigo 2 gives rut "2-2". Estado defaults to
        /// 1. Tests pass estado 0 for an inactive worker and a later activodesde, such as
        /// "01-01-2030", for one not yet active. The inserted object is returned so tests can match
        /// stored documents by its _id.
        /// </summary>
        public static Personas Trabajador(int codigo, string nombres, int estado = 1, string activodesde = "01-01-2020")
        {
            Personas persona = new Personas
            {
                _id = ObjectId.GenerateNewId(), idEmpresa = "1", idSucursal = "1", idDispositivo = "1", codigoPersona = codigo,
                rut = codigo + "-" + codigo, nombres = nombres, apellidoPaterno = "Paterno", apellidoMaterno = "Materno",
                estado = estado, activodesde = activodesde
            };
            Personas.InsertOne(persona);
            return persona;
        }

        /// <summary>Stores one worker's day: marks of (tipo, hour, minute, finger) on dia.</summary>
        public static ResumenVerificaciones Marcas(Personas persona, DateTime dia, params int[][] marcas)
        {
            // Each array is {tipo, hour, minute, finger}, with optional seconds as a fifth item.
            // For example, {1, 8, 2, 1, 30} is an entry at 08:02:30 with finger 1.
            List<Meltetix.Verificacion> lista = marcas.Select(m => new Meltetix.Verificacion
            {
                tipoVerificacion = m[0], timestamp = dia.AddHours(m[1]).AddMinutes(m[2]).AddSeconds(m.Length > 4 ? m[4] : 0),
                numDedo = m[3]
            }).ToList();
            // The string form uses the current culture's DateTime.ToString.
            lista.ForEach(v => v.timestampString = v.timestamp.ToString());
            // timestampEntrada is the first mark's time and ultimoTipoVerificacion is the last
            // mark's type. totalColacion and totalTrabajado stay at zero. Passing no marks makes
            // lista[0] throw ArgumentOutOfRangeException.
            ResumenVerificaciones resumen = new ResumenVerificaciones
            {
                _id = ObjectId.GenerateNewId(), _idPersona = persona._id, timestampEntrada = lista[0].timestamp,
                ultimoTipoVerificacion = lista.Last().tipoVerificacion, verificaciones = lista
            };
            Verificaciones.InsertOne(resumen);
            return resumen;
        }
    }

    /// <summary>
    /// A Tuesday with an on-time worker (four marks), a late one (entry and a manual exit), an
    /// absent one, one with only an entry and one not yet active.
    /// </summary>
    static class Jornada
    {
        /// <summary>
        /// These are static fields shared by all tests; Sembrar reassigns the workers before each
        /// test.
        /// </summary>
        public static readonly DateTime Dia = new DateTime(2025, 6, 10);
        public static Personas Puntual, Tarde, Ausente, Pendiente, Inactivo;

        /// <summary>
        /// Codes 1 to 5 are seeded. Puntual marks 07:10, 13:00, 14:00 and 17:30. Tarde enters at
        /// 08:02:30 and has an exit at 18:00 with finger 11. Pendiente has only a 07:00 entry.
        /// Ausente has no day document, and Inactivo is active only from 2030. A holiday falls on
        /// Dia itself.
        /// </summary>
        public static void Sembrar()
        {
            Db.Limpiar();
            Puntual = Db.Trabajador(1, "Puntual");
            Tarde = Db.Trabajador(2, "Tarde");
            Ausente = Db.Trabajador(3, "Ausente");
            Pendiente = Db.Trabajador(4, "Pendiente");
            Inactivo = Db.Trabajador(5, "Inactivo", activodesde: "01-01-2030");
            Db.Marcas(Puntual, Dia, new[] { 1, 7, 10, 1 }, new[] { 2, 13, 0, 1 }, new[] { 3, 14, 0, 1 }, new[] { 4, 17, 30, 1 });
            Db.Marcas(Tarde, Dia, new[] { 1, 8, 2, 1, 30 }, new[] { 4, 18, 0, 11 });
            Db.Marcas(Pendiente, Dia, new[] { 1, 7, 0, 2 });
            Db.Feriados.InsertOne(new Feriados { nombre = "Feriado", dia = Dia.Day, mes = Dia.Month, anio = Dia.Year });
        }

        /// <summary>Opens Reportes > Diario on the seeded day.</summary>
        public static void AbrirDia(FRM_Home home)
        {
            Ui.Campo<RadPageView>(home, "radPageView1").SelectedPage = Ui.Campo<RadPageViewPage>(home, "tabReportes");
            // DoEvents lets the page change's handlers and messages finish before the date is set.
            Application.DoEvents();
            Ui.Campo<RadDateTimePicker>(home, "timePickerFecha").Value = Jornada.Dia;
        }

        public static Dictionary<int, DataReporte> Filas(FRM_Home home)
        {
            // The cast throws InvalidCastException if the grid is bound to anything other than a
            // List<DataReporte>. ToDictionary throws ArgumentException if two rows share a code.
            // For example, Filas(home)[3] is the absent worker's row.
            return ((List<DataReporte>)Ui.Campo<DataGridView>(home, "gridReportes").DataSource).ToDictionary(r => r.codigo);
        }
    }
}
