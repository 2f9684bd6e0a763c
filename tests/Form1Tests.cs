/*
 * Drives Form1 through its named controls and checks the requests it sends to the board, which
 * prints one line for each write request and nothing for reads. Salida captures that output, Linea
 * builds the expected line, Click raises a control's click, and CerrandoMensajes closes any other
 * form that opens. Each test builds its own form in the shared field, which Dispose releases
 * afterwards. Parallel runs are turned off because the tests change process-wide environment
 * variables and Console.Out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cypress;
using LibreriaCypress;
using Xunit;
using static LibreriaCypress.CypressFX2;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Form1Tests : IDisposable
{
    private Form1 form;

    /// <summary>
    /// xUnit builds a new instance for each test, so clearing the variables here undoes what an
    /// earlier test set: one board, all five pedals 0 and AUX input 0.
    /// </summary>
    public Form1Tests()
    {
        foreach (string nombre in new[] { "FX2_DISPOSITIVOS", "FX2_PEDALES", "FX2_AUXIN" })
            Environment.SetEnvironmentVariable(nombre, null);
    }

    public void Dispose()
    {
        form?.Dispose();
    }

    /// <summary>
    /// Searches nested containers too; Single throws when no control or more than one control has
    /// the name, so a renamed control fails the test right here.
    /// </summary>
    private T Control<T>(string nombre) where T : Control
    {
        return (T)form.Controls.Find(nombre, true).Single();
    }

    private static void Click(Control control)
    {
        // OnClick is protected, so it is reached by reflection; this goes through the click path
        // of a user click instead of setting Checked directly.
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    private static string Linea(byte solicitud, int valor)
    {
        // Must match the board's print format exactly, with the request in two hex digits:
        // Linea(0x05, 7) gives "FX2 solicitud 0x05 valor 7".
        return $"FX2 solicitud 0x{solicitud:X2} valor {valor}";
    }

    // What the board stand-in and the window print while the action runs.
    private static string Salida(Action accion)
    {
        TextWriter consola = Console.Out;
        StringWriter salida = new StringWriter();
        Console.SetOut(salida);
        // Restoring in finally keeps a failing action from leaving the console redirected for
        // later tests.
        try { accion(); }
        finally { Console.SetOut(consola); }
        return salida.ToString();
    }

    // Runs the action, closing each message box it opens; returns their captions.
    private static List<string> CerrandoMensajes(Action accion)
    {
        List<string> titulos = new List<string>();
        // A Windows Forms timer only ticks while a message loop runs, such as a modal loop opened
        // by the action, so it can close windows the action is waiting on.
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                // ToList copies the list first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form mensaje in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                {
                    titulos.Add(mensaje.Text);
                    mensaje.Close();
                }
            };
            timer.Start();
            accion();
        }
        return titulos;
    }

    [Fact]
    public void Inicio_MuestraDispositivosYEnviaEstadoInicial()
    {
        // Show and DoEvents let the load handlers and pending messages run before the startup
        // writes are checked.
        string salida = Salida(() => { form = new Form1(); form.Show(); Application.DoEvents(); });

        Assert.Equal("1", Control<TextBox>("textBoxDispositivos").Text);
        foreach (string linea in new[] { Linea(VR_DIRECCION_PUERTO_B, 0x80), Linea(VR_ESTADO_PUERTO_B, 0),
            Linea(VR_DELTA_PULSADO, 0), Linea(VR_ANCHO_PULSO, 1), Linea(VR_SYNC_SOURCE, 4), Linea(VR_TEST_AUTOPULSADO, 0) })
            Assert.Contains(linea, salida);
    }

    [Fact]
    public void SinInterfaz_AvisaYCierraSinEnviar()
    {
        // With "0" no board is found: the test expects one warning, a closed window and no write
        // at all.
        Environment.SetEnvironmentVariable("FX2_DISPOSITIVOS", "0");
        string salida = null;
        // Salida sits inside CerrandoMensajes so output printed while the warning is open is still
        // captured.
        List<string> titulos = CerrandoMensajes(() => salida = Salida(() => { form = new Form1(); form.Show(); Application.DoEvents(); }));

        Assert.Equal(new[] { "Interfaz desconectada." }, titulos);
        Assert.True(form.IsDisposed);
        Assert.Equal("", salida);
    }

    // Escopia is lit for 3 or 4, GrabMem and Cine only for 3, Ready and Trigger Ext only for 0.
    [Theory]
    [InlineData("3,0,3,0,1", "LawnGreen,Gray,LawnGreen,LawnGreen,Gray")]
    [InlineData("4,4,4,1,0", "LawnGreen,Gray,Gray,Gray,LawnGreen")]
    public void Pedales_SiguenLasEntradasDeLaPlaca(string pedales, string colores)
    {
        Environment.SetEnvironmentVariable("FX2_PEDALES", pedales);
        form = new Form1();
        string[] paneles = { "panelEscopia", "panelGrabMem", "panelCine", "panelReady", "panelTriggerExt" };
        // panelEscopia stays Red until the form first reads the pedals; this pumps messages up to
        // 200 times, 10 ms apart, until it changes. With "3,0,3,0,1" the inputs read in panel
        // order give Escopia green (3), GrabMem gray (0), Cine green (3), Ready green (0) and
        // Trigger Ext gray (1).
        for (int i = 0; i < 200 && Control<Panel>("panelEscopia").BackColor == Color.Red; i++)
        {
            Application.DoEvents();
            System.Threading.Thread.Sleep(10);
        }

        Assert.Equal(colores.Split(','), paneles.Select(panel => Control<Panel>(panel).BackColor.Name));
    }

    [Fact]
    public void LedTestigo_EnciendeYApagaPB7()
    {
        form = new Form1();
        CheckBox led = Control<CheckBox>("checkBoxLedTestigo");

        // Setting Checked runs the change handler: bit 7 set sends 128 and the window prints the
        // PB7 status line.
        string encendido = Salida(() => led.Checked = true);
        string apagado = Salida(() => led.Checked = false);

        Assert.Contains(Linea(VR_ESTADO_PUERTO_B, 128), encendido);
        Assert.Contains("Estado de PB7 (Led Testigo): 128", encendido);
        Assert.Contains(Linea(VR_ESTADO_PUERTO_B, 0), apagado);
        Assert.Contains("Estado de PB7 (Led Testigo): 0", apagado);
    }

    [Fact]
    public void DesplazarYAnchoPulso_MuestranYEnvianElValor()
    {
        form = new Form1();

        // Setting Value raises the value-changed handlers, which both fill the text boxes and send
        // the values.
        string salida = Salida(() => { Control<TrackBar>("trackBarDelta").Value = 7; Control<TrackBar>("trackBarAncho").Value = 12; });

        Assert.Equal("7", Control<TextBox>("textBoxDesplazamiento").Text);
        Assert.Equal("12", Control<TextBox>("textBoxAncho").Text);
        Assert.Contains(Linea(VR_DELTA_PULSADO, 7), salida);
        Assert.Contains(Linea(VR_ANCHO_PULSO, 12), salida);
    }

    /// <summary>
    /// The index of each box is the sync source code it sends, from checkBoxExterno at 0 to
    /// checkBoxExterno2 at 5.
    /// </summary>
    private static readonly string[] Fuentes = { "checkBoxExterno", "checkBoxCampo", "checkBoxVertical",
        "checkBoxPulsosAutoGenerados", "checkBoxDeshabilitado", "checkBoxExterno2" };

    [Fact]
    public void FuenteDePulsado_CadaFuenteEnviaSuCodigo()
    {
        form = new Form1();

        for (int codigo = 0; codigo < Fuentes.Length; codigo++)
            Assert.Contains(Linea(VR_SYNC_SOURCE, codigo), Salida(() => Click(Control<CheckBox>(Fuentes[codigo]))));
    }

    [Fact]
    public void FuenteDePulsado_UnaSolaMarcada_LasActivasFijanYBloqueanKv()
    {
        form = new Form1();
        ComboBox modo = Control<ComboBox>("comboBoxModoAutoGain");

        foreach (string fuente in Fuentes)
        {
            string salida = Salida(() => Click(Control<CheckBox>(fuente)));
            // Only the box just clicked stays checked, so the six act as one choice.
            Assert.Equal(new[] { fuente }, Fuentes.Where(f => Control<CheckBox>(f).Checked));
            bool deshabilitado = fuente == "checkBoxDeshabilitado";
            // Every source except checkBoxDeshabilitado locks the mode combo at index 1 and sends
            // mode value 2.
            Assert.Equal(deshabilitado, modo.Enabled);
            if (!deshabilitado)
            {
                Assert.Equal(1, modo.SelectedIndex);
                Assert.Contains(Linea(VR_MODO_GANANCIA_AUTOMATICA, 2), salida);
            }
        }
    }

    [Fact]
    public void AutoGenerados_FpsTestRadioscopiaYCine()
    {
        form = new Form1();

        string inicio = Salida(() => Click(Control<CheckBox>("checkBoxPulsosAutoGenerados")));
        string cambios = Salida(() =>
        {
            Control<ComboBox>("comboBoxFPS").SelectedIndex = 4;
            Click(Control<CheckBox>("checkBoxTestAutogenerados"));
            Click(Control<CheckBox>("checkBoxAutogeneradoEscopia"));
            Click(Control<CheckBox>("checkBoxAutogeneradoCine"));
        });

        foreach (string linea in new[] { Linea(VR_FPS_AUTOPULSADO, 0), Linea(VR_SYNC_SOURCE, 3),
            Linea(VR_AUTOPULSADO_ESCOPIA, 1), Linea(VR_AUTOPULSADO_CINE, 1) })
            Assert.Contains(linea, inicio);
        foreach (string linea in new[] { Linea(VR_FPS_AUTOPULSADO, 4), Linea(VR_TEST_AUTOPULSADO, 1),
            Linea(VR_AUTOPULSADO_ESCOPIA, 0), Linea(VR_AUTOPULSADO_CINE, 0) })
            Assert.Contains(linea, cambios);
    }

    [Fact]
    public void ControlKv_ModoYBits()
    {
        form = new Form1();
        CheckBox bit0 = Control<CheckBox>("checkBoxBit0"), bit1 = Control<CheckBox>("checkBoxBit1");

        // Index 1 sends value 2; clicking bit 1 a second time sends the OK request instead of the
        // low request.
        Assert.Contains(Linea(VR_MODO_GANANCIA_AUTOMATICA, 2), Salida(() => Control<ComboBox>("comboBoxModoAutoGain").SelectedIndex = 1));
        Assert.Contains(Linea(VR_GANANCIA_AUTO_ALTO, 0), Salida(() => Click(bit0)));
        Assert.Contains(Linea(VR_GANANCIA_AUTO_BAJO, 0), Salida(() => Click(bit1)));
        Assert.Contains(Linea(VR_GANANCIA_AUTO_OK, 0), Salida(() => Click(bit1)));
    }

    [Fact]
    public void ControlKv_Bit0YBit1SeExcluyen()
    {
        form = new Form1();
        CheckBox bit0 = Control<CheckBox>("checkBoxBit0"), bit1 = Control<CheckBox>("checkBoxBit1");

        // The two bits exclude each other: checking one clears the other.
        Click(bit0);
        Click(bit1);
        Assert.False(bit0.Checked);
        Assert.True(bit1.Checked);
        Click(bit0);
        Assert.True(bit0.Checked);
        Assert.False(bit1.Checked);
    }

    [Fact]
    public void RelesYAuxiliares()
    {
        // The board reads FX2_AUXIN only when it is built, so the value must be set before the
        // form opens its device.
        Environment.SetEnvironmentVariable("FX2_AUXIN", "1");
        form = new Form1();

        string salida = Salida(() =>
        {
            foreach (string rele in new[] { "checkBoxReleIris", "checkBoxReleHCine", "checkBoxReleAux3", "checkBoxAuxOut" })
                Control<CheckBox>(rele).Checked = true;
        });
        Click(Control<Button>("buttonLeerAuxiliar"));

        foreach (byte solicitud in new[] { VR_RELE_IRIS, VR_RELE_HCINE, VR_RELE_AUX3, VR_AUX_OUT })
            Assert.Contains(Linea(solicitud, 1), salida);
        Assert.True(Control<CheckBox>("checkBoxAuxIn").Checked);
    }

    [Theory]
    [InlineData("textBoxDirA", "buttonEnviarDirA", "textBoxEstadoA", "buttonEnviarEstadoA", "buttonLeerEstadoA", VR_DIRECCION_PUERTO_A, VR_ESTADO_PUERTO_A)]
    [InlineData("textBoxDirB", "buttonEnviarDirB", "textBoxEstadoB", "buttonEnviarEstadoB", "buttonLeerB", VR_DIRECCION_PUERTO_B, VR_ESTADO_PUERTO_B)]
    public void Puertos_EnviarDireccionEstadoYLeer(string dir, string enviarDir, string estado, string enviarEstado, string leer, byte solicitudDir, byte solicitudEstado)
    {
        form = new Form1();
        // "0F" is sent as 15 and "5A" as 90; after clearing the state box, reading fills it again
        // with "5A" from what the board kept.
        Control<TextBox>(dir).Text = "0F";
        Control<TextBox>(estado).Text = "5A";

        string salida = Salida(() => { Click(Control<Button>(enviarDir)); Click(Control<Button>(enviarEstado)); });
        Control<TextBox>(estado).Text = "";
        Click(Control<Button>(leer));

        Assert.Contains(Linea(solicitudDir, 0x0F), salida);
        Assert.Contains(Linea(solicitudEstado, 0x5A), salida);
        Assert.Equal("5A", Control<TextBox>(estado).Text);
    }

    [Theory]
    [InlineData("textBoxDirA", "buttonEnviarDirA")]
    [InlineData("textBoxEstadoA", "buttonEnviarEstadoA")]
    [InlineData("textBoxDirB", "buttonEnviarDirB")]
    [InlineData("textBoxEstadoB", "buttonEnviarEstadoB")]
    public void Puertos_ValorMayorAFFOTextoNoHex_LimpianYNoEnvian(string caja, string boton)
    {
        form = new Form1();
        form.Show();

        // "100" is 256, above 0xFF, and "XY" is not hex: each is expected to show one error, clear
        // the box and send nothing.
        foreach (string valor in new[] { "100", "XY" })
        {
            Control<TextBox>(caja).Text = valor;
            string salida = null;
            List<string> titulos = CerrandoMensajes(() => salida = Salida(() => Click(Control<Button>(boton))));

            Assert.Equal(new[] { "Error de ingreso." }, titulos);
            Assert.Equal("", Control<TextBox>(caja).Text);
            Assert.Equal("", salida);
        }
    }

    [Fact]
    public void Salir_CierraLaVentanaYLiberaElDispositivo()
    {
        form = new Form1();
        form.Show();
        // The private device field is kept before closing so it can still be queried after the
        // window is disposed.
        CypressFX2 dispositivo = (CypressFX2)typeof(Form1).GetField("usb_device", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        Click(Control<Button>("button1"));

        Assert.True(form.IsDisposed);
        Assert.Equal(-1, dispositivo.GetDispositivosDisponibles());
    }
}
