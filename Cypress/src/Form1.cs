/*
 * A Windows Forms test panel for a USB interface, with one CypressFX2 object that every handler
 * shares. The constructor pushes the initial combo indices, starts the polling timer and sets up
 * the port B LED bit, but only when a device is reported. Form1_Shown then pushes the designer
 * defaults for pulse delay, width, source and test. Each timer tick reads five status bytes in one
 * call and recolours the five status panels. Most handlers get a byte pointer and a GCHandle from
 * HerramientasCSharpACpp, make one or more device calls, and then free the handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using LibreriaCypress;
using System.Runtime.InteropServices;

namespace Cypress
{
	/// <summary>
	/// Test panel for the USB interface. The pedal, ready and trigger panels are polled every 20
	/// ms, and every control change is sent to the device as soon as it happens. The controls hold
	/// no state of their own beyond what was last sent.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// The one device object used by every handler and by the timer. It is disposed in
		/// Form1_FormClosing, not in Dispose.
		/// </summary>
		private LibreriaCypress.CypressFX2 usb_device		= new CypressFX2();
		/// <summary>
		/// A Forms timer, so TimerEventPedalera runs on the UI thread. Its Tick handler is attached
		/// only when a device is present.
		/// </summary>
		private System.Windows.Forms.Timer timer_pedalera	= new System.Windows.Forms.Timer();
		
		/// <summary>
		/// Owns toolTip1, which is created with this container, so Dispose(bool) releases the
		/// tooltip through it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelEscopia;
		private System.Windows.Forms.Panel panelGrabMem;
		private System.Windows.Forms.Panel panelCine;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox checkBoxLedTestigo;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox textBoxDispositivos;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBoxExterno;
		private System.Windows.Forms.CheckBox checkBoxCampo;
		private System.Windows.Forms.CheckBox checkBoxVertical;
		private System.Windows.Forms.TrackBar trackBarDelta;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textBoxDesplazamiento;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox textBoxAncho;
		private System.Windows.Forms.TrackBar trackBarAncho;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Panel panelReady;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox checkBoxAuxIn;
		private System.Windows.Forms.CheckBox checkBoxAuxOut;
		private System.Windows.Forms.CheckBox checkBoxReleAux3;
		private System.Windows.Forms.CheckBox checkBoxReleHCine;
		private System.Windows.Forms.CheckBox checkBoxReleIris;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Button buttonEnviarEstadoB;
		private System.Windows.Forms.TextBox textBoxEstadoB;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxDirB;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button buttonEnviarDirB;
		private System.Windows.Forms.Button buttonLeerB;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Button buttonLeerEstadoA;
		private System.Windows.Forms.Button buttonEnviarEstadoA;
		private System.Windows.Forms.TextBox textBoxEstadoA;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox textBoxDirA;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button buttonEnviarDirA;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button buttonLeerAuxiliar;
		private System.Windows.Forms.CheckBox checkBoxDeshabilitado;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox checkBoxPulsosAutoGenerados;
		private System.Windows.Forms.ComboBox comboBoxFPS;
		private System.Windows.Forms.CheckBox checkBoxTestAutogenerados;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.CheckBox checkBoxBit1;
		private System.Windows.Forms.CheckBox checkBoxBit0;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.ComboBox comboBoxModoAutoGain;
		private System.Windows.Forms.CheckBox checkBoxAutogeneradoCine;
		private System.Windows.Forms.CheckBox checkBoxAutogeneradoEscopia;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox checkBoxExterno2;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Panel panelTriggerExt;
		/// <summary>
		/// Releases only the designer components. The USB device is released separately, when the
		/// form closes.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the layout. The trigger-source boxes, AuxIn and the kV bit boxes get their
		/// behaviour from here: the source boxes and AuxIn have AutoCheck off, Deshabilitado starts
		/// checked, Radioscopia and Cine start checked but disabled, and FPS, test and both track
		/// bars start disabled. The delay bar runs 0 to 19 and the width bar 1 to 19. FPS holds
		/// eight entries in list order, and the kV combo holds two.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.panelEscopia = new System.Windows.Forms.Panel();
			this.panelGrabMem = new System.Windows.Forms.Panel();
			this.panelCine = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.checkBoxLedTestigo = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxDispositivos = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.checkBoxExterno2 = new System.Windows.Forms.CheckBox();
			this.checkBoxAutogeneradoCine = new System.Windows.Forms.CheckBox();
			this.checkBoxAutogeneradoEscopia = new System.Windows.Forms.CheckBox();
			this.checkBoxTestAutogenerados = new System.Windows.Forms.CheckBox();
			this.comboBoxFPS = new System.Windows.Forms.ComboBox();
			this.checkBoxDeshabilitado = new System.Windows.Forms.CheckBox();
			this.label16 = new System.Windows.Forms.Label();
			this.checkBoxPulsosAutoGenerados = new System.Windows.Forms.CheckBox();
			this.checkBoxExterno = new System.Windows.Forms.CheckBox();
			this.checkBoxCampo = new System.Windows.Forms.CheckBox();
			this.checkBoxVertical = new System.Windows.Forms.CheckBox();
			this.trackBarDelta = new System.Windows.Forms.TrackBar();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxDesplazamiento = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.textBoxAncho = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.trackBarAncho = new System.Windows.Forms.TrackBar();
			this.label7 = new System.Windows.Forms.Label();
			this.panelReady = new System.Windows.Forms.Panel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.checkBoxReleHCine = new System.Windows.Forms.CheckBox();
			this.checkBoxReleIris = new System.Windows.Forms.CheckBox();
			this.checkBoxReleAux3 = new System.Windows.Forms.CheckBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.buttonLeerAuxiliar = new System.Windows.Forms.Button();
			this.checkBoxAuxIn = new System.Windows.Forms.CheckBox();
			this.checkBoxAuxOut = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.buttonLeerB = new System.Windows.Forms.Button();
			this.buttonEnviarEstadoB = new System.Windows.Forms.Button();
			this.textBoxEstadoB = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxDirB = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.buttonEnviarDirB = new System.Windows.Forms.Button();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.buttonLeerEstadoA = new System.Windows.Forms.Button();
			this.buttonEnviarEstadoA = new System.Windows.Forms.Button();
			this.textBoxEstadoA = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxDirA = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.buttonEnviarDirA = new System.Windows.Forms.Button();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.checkBoxBit1 = new System.Windows.Forms.CheckBox();
			this.checkBoxBit0 = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.comboBoxModoAutoGain = new System.Windows.Forms.ComboBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelTriggerExt = new System.Windows.Forms.Panel();
			this.label18 = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarDelta)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAncho)).BeginInit();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEscopia
			// 
			this.panelEscopia.BackColor = System.Drawing.Color.Red;
			this.panelEscopia.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelEscopia.Location = new System.Drawing.Point(126, 62);
			this.panelEscopia.Name = "panelEscopia";
			this.panelEscopia.Size = new System.Drawing.Size(33, 32);
			this.panelEscopia.TabIndex = 4;
			this.toolTip1.SetToolTip(this.panelEscopia, "Estado del pedal de radioscopia [Verde: Presionado].");
			// 
			// panelGrabMem
			// 
			this.panelGrabMem.BackColor = System.Drawing.Color.Red;
			this.panelGrabMem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelGrabMem.Location = new System.Drawing.Point(299, 62);
			this.panelGrabMem.Name = "panelGrabMem";
			this.panelGrabMem.Size = new System.Drawing.Size(33, 32);
			this.panelGrabMem.TabIndex = 5;
			this.toolTip1.SetToolTip(this.panelGrabMem, "Estado del pedal de grabación de memoria [Verde: Presionado].");
			// 
			// panelCine
			// 
			this.panelCine.BackColor = System.Drawing.Color.Red;
			this.panelCine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelCine.Location = new System.Drawing.Point(442, 62);
			this.panelCine.Name = "panelCine";
			this.panelCine.Size = new System.Drawing.Size(33, 32);
			this.panelCine.TabIndex = 6;
			this.toolTip1.SetToolTip(this.panelCine, "Estado del pedal de cine [Verde: Presionado].");
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(6, 74);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(114, 20);
			this.label1.TabIndex = 7;
			this.label1.Text = "Pedal Escopia:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(165, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 20);
			this.label3.TabIndex = 9;
			this.label3.Text = "Pedal GrabMem:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(347, 74);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(89, 20);
			this.label2.TabIndex = 10;
			this.label2.Text = "Pedal Cine:";
			// 
			// checkBoxLedTestigo
			// 
			this.checkBoxLedTestigo.AutoSize = true;
			this.checkBoxLedTestigo.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.checkBoxLedTestigo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBoxLedTestigo.Location = new System.Drawing.Point(438, 16);
			this.checkBoxLedTestigo.Name = "checkBoxLedTestigo";
			this.checkBoxLedTestigo.Size = new System.Drawing.Size(155, 24);
			this.checkBoxLedTestigo.TabIndex = 11;
			this.checkBoxLedTestigo.Text = "Led Testigo (PB7)";
			this.toolTip1.SetToolTip(this.checkBoxLedTestigo, "Puerto interno auxiliar.");
			this.checkBoxLedTestigo.UseVisualStyleBackColor = true;
			this.checkBoxLedTestigo.CheckedChanged += new System.EventHandler(this.checkBoxLedTestigo_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(6, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(190, 20);
			this.label4.TabIndex = 12;
			this.label4.Text = "Dispositivos encontrados:";
			// 
			// textBoxDispositivos
			// 
			this.textBoxDispositivos.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxDispositivos.Location = new System.Drawing.Point(202, 17);
			this.textBoxDispositivos.Name = "textBoxDispositivos";
			this.textBoxDispositivos.ReadOnly = true;
			this.textBoxDispositivos.Size = new System.Drawing.Size(63, 26);
			this.textBoxDispositivos.TabIndex = 13;
			this.textBoxDispositivos.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip1.SetToolTip(this.textBoxDispositivos, "Cantidad de interfaces encontrados.");
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(529, 498);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(71, 35);
			this.button1.TabIndex = 14;
			this.button1.Text = "&Salir";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.panelTriggerExt);
			this.groupBox1.Controls.Add(this.checkBoxExterno2);
			this.groupBox1.Controls.Add(this.checkBoxAutogeneradoCine);
			this.groupBox1.Controls.Add(this.checkBoxAutogeneradoEscopia);
			this.groupBox1.Controls.Add(this.checkBoxTestAutogenerados);
			this.groupBox1.Controls.Add(this.comboBoxFPS);
			this.groupBox1.Controls.Add(this.checkBoxDeshabilitado);
			this.groupBox1.Controls.Add(this.label16);
			this.groupBox1.Controls.Add(this.checkBoxPulsosAutoGenerados);
			this.groupBox1.Controls.Add(this.checkBoxExterno);
			this.groupBox1.Controls.Add(this.checkBoxCampo);
			this.groupBox1.Controls.Add(this.checkBoxVertical);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Location = new System.Drawing.Point(10, 397);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(242, 137);
			this.groupBox1.TabIndex = 15;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Fuente de Pulsado";
			this.toolTip1.SetToolTip(this.groupBox1, "Permite fijar las distintas fuente de disparo.");
			// 
			// checkBoxExterno2
			// 
			this.checkBoxExterno2.AutoCheck = false;
			this.checkBoxExterno2.AutoSize = true;
			this.checkBoxExterno2.Location = new System.Drawing.Point(16, 88);
			this.checkBoxExterno2.Name = "checkBoxExterno2";
			this.checkBoxExterno2.Size = new System.Drawing.Size(71, 17);
			this.checkBoxExterno2.TabIndex = 29;
			this.checkBoxExterno2.Text = "Externo &2";
			this.toolTip1.SetToolTip(this.checkBoxExterno2, "Disparo recibido del equipo de rayos.");
			this.checkBoxExterno2.UseVisualStyleBackColor = true;
			this.checkBoxExterno2.Click += new System.EventHandler(this.checkBoxExterno2_Click);
			// 
			// checkBoxAutogeneradoCine
			// 
			this.checkBoxAutogeneradoCine.AutoSize = true;
			this.checkBoxAutogeneradoCine.Checked = true;
			this.checkBoxAutogeneradoCine.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutogeneradoCine.Enabled = false;
			this.checkBoxAutogeneradoCine.Location = new System.Drawing.Point(189, 67);
			this.checkBoxAutogeneradoCine.Name = "checkBoxAutogeneradoCine";
			this.checkBoxAutogeneradoCine.Size = new System.Drawing.Size(47, 17);
			this.checkBoxAutogeneradoCine.TabIndex = 28;
			this.checkBoxAutogeneradoCine.Text = "C&ine";
			this.toolTip1.SetToolTip(this.checkBoxAutogeneradoCine, "Habilita la señal de disparo si se presiona el pedal de cine [Solo Autogenerados]" +
					".");
			this.checkBoxAutogeneradoCine.UseVisualStyleBackColor = true;
			this.checkBoxAutogeneradoCine.CheckedChanged += new System.EventHandler(this.checkBoxAutogeneradoCine_CheckedChanged);
			// 
			// checkBoxAutogeneradoEscopia
			// 
			this.checkBoxAutogeneradoEscopia.AutoSize = true;
			this.checkBoxAutogeneradoEscopia.Checked = true;
			this.checkBoxAutogeneradoEscopia.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxAutogeneradoEscopia.Enabled = false;
			this.checkBoxAutogeneradoEscopia.Location = new System.Drawing.Point(102, 67);
			this.checkBoxAutogeneradoEscopia.Name = "checkBoxAutogeneradoEscopia";
			this.checkBoxAutogeneradoEscopia.Size = new System.Drawing.Size(85, 17);
			this.checkBoxAutogeneradoEscopia.TabIndex = 27;
			this.checkBoxAutogeneradoEscopia.Text = "&Radioscopia";
			this.toolTip1.SetToolTip(this.checkBoxAutogeneradoEscopia, "Habilita la señal de disparo si se presiona el pedal de radioscopia [Solo Autogen" +
					"erados].");
			this.checkBoxAutogeneradoEscopia.UseVisualStyleBackColor = true;
			this.checkBoxAutogeneradoEscopia.CheckedChanged += new System.EventHandler(this.checkBoxAutogeneradoEscopia_CheckedChanged);
			// 
			// checkBoxTestAutogenerados
			// 
			this.checkBoxTestAutogenerados.AutoSize = true;
			this.checkBoxTestAutogenerados.Enabled = false;
			this.checkBoxTestAutogenerados.Location = new System.Drawing.Point(102, 88);
			this.checkBoxTestAutogenerados.Name = "checkBoxTestAutogenerados";
			this.checkBoxTestAutogenerados.Size = new System.Drawing.Size(124, 17);
			this.checkBoxTestAutogenerados.TabIndex = 26;
			this.checkBoxTestAutogenerados.Text = "&Test AutoGenerados";
			this.toolTip1.SetToolTip(this.checkBoxTestAutogenerados, "Prueba de la señal de disparo autogenerada.");
			this.checkBoxTestAutogenerados.UseVisualStyleBackColor = true;
			this.checkBoxTestAutogenerados.CheckStateChanged += new System.EventHandler(this.checkBoxTestAutogenerados_CheckStateChanged);
			// 
			// comboBoxFPS
			// 
			this.comboBoxFPS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFPS.Enabled = false;
			this.comboBoxFPS.FormattingEnabled = true;
			this.comboBoxFPS.Items.AddRange(new object[] {
            "25",
            "12.5",
            "6.25",
            "3.125",
            "30",
            "15",
            "7.5",
            "3.75"});
			this.comboBoxFPS.Location = new System.Drawing.Point(138, 40);
			this.comboBoxFPS.Name = "comboBoxFPS";
			this.comboBoxFPS.Size = new System.Drawing.Size(70, 21);
			this.comboBoxFPS.TabIndex = 25;
			this.toolTip1.SetToolTip(this.comboBoxFPS, "Frecuencia de disparo según los cuadros por segundos [Solo Autogenerados].");
			this.comboBoxFPS.SelectedIndexChanged += new System.EventHandler(this.comboBoxFPS_SelectedIndexChanged);
			// 
			// checkBoxDeshabilitado
			// 
			this.checkBoxDeshabilitado.AutoCheck = false;
			this.checkBoxDeshabilitado.AutoSize = true;
			this.checkBoxDeshabilitado.Checked = true;
			this.checkBoxDeshabilitado.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDeshabilitado.Location = new System.Drawing.Point(16, 111);
			this.checkBoxDeshabilitado.Name = "checkBoxDeshabilitado";
			this.checkBoxDeshabilitado.Size = new System.Drawing.Size(90, 17);
			this.checkBoxDeshabilitado.TabIndex = 3;
			this.checkBoxDeshabilitado.Text = "&Deshabilitado";
			this.checkBoxDeshabilitado.UseVisualStyleBackColor = true;
			this.checkBoxDeshabilitado.Click += new System.EventHandler(this.checkBoxDeshabilitado_Click);
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(99, 43);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(33, 13);
			this.label16.TabIndex = 25;
			this.label16.Text = "FPS: ";
			// 
			// checkBoxPulsosAutoGenerados
			// 
			this.checkBoxPulsosAutoGenerados.AutoCheck = false;
			this.checkBoxPulsosAutoGenerados.AutoSize = true;
			this.checkBoxPulsosAutoGenerados.Location = new System.Drawing.Point(102, 19);
			this.checkBoxPulsosAutoGenerados.Name = "checkBoxPulsosAutoGenerados";
			this.checkBoxPulsosAutoGenerados.Size = new System.Drawing.Size(100, 17);
			this.checkBoxPulsosAutoGenerados.TabIndex = 4;
			this.checkBoxPulsosAutoGenerados.Text = "Auto&Generados";
			this.toolTip1.SetToolTip(this.checkBoxPulsosAutoGenerados, "Disparo generado por la interfaz.");
			this.checkBoxPulsosAutoGenerados.UseVisualStyleBackColor = true;
			this.checkBoxPulsosAutoGenerados.Click += new System.EventHandler(this.checkBoxPulsosAutoGenerados_Click);
			// 
			// checkBoxExterno
			// 
			this.checkBoxExterno.AutoCheck = false;
			this.checkBoxExterno.AutoSize = true;
			this.checkBoxExterno.Location = new System.Drawing.Point(16, 19);
			this.checkBoxExterno.Name = "checkBoxExterno";
			this.checkBoxExterno.Size = new System.Drawing.Size(62, 17);
			this.checkBoxExterno.TabIndex = 2;
			this.checkBoxExterno.Text = "&Externo";
			this.toolTip1.SetToolTip(this.checkBoxExterno, "Disparo recibido del equipo de rayos.");
			this.checkBoxExterno.UseVisualStyleBackColor = true;
			this.checkBoxExterno.Click += new System.EventHandler(this.checkBoxExterno_Click);
			// 
			// checkBoxCampo
			// 
			this.checkBoxCampo.AutoCheck = false;
			this.checkBoxCampo.AutoSize = true;
			this.checkBoxCampo.Location = new System.Drawing.Point(16, 42);
			this.checkBoxCampo.Name = "checkBoxCampo";
			this.checkBoxCampo.Size = new System.Drawing.Size(59, 17);
			this.checkBoxCampo.TabIndex = 1;
			this.checkBoxCampo.Text = "&Campo";
			this.toolTip1.SetToolTip(this.checkBoxCampo, "Disparo sincronizado con el campo de la señal de video.");
			this.checkBoxCampo.UseVisualStyleBackColor = true;
			this.checkBoxCampo.Click += new System.EventHandler(this.checkBoxCampo_Click);
			// 
			// checkBoxVertical
			// 
			this.checkBoxVertical.AutoCheck = false;
			this.checkBoxVertical.AutoSize = true;
			this.checkBoxVertical.Location = new System.Drawing.Point(16, 65);
			this.checkBoxVertical.Name = "checkBoxVertical";
			this.checkBoxVertical.Size = new System.Drawing.Size(61, 17);
			this.checkBoxVertical.TabIndex = 0;
			this.checkBoxVertical.Text = "&Vertical";
			this.toolTip1.SetToolTip(this.checkBoxVertical, "Disparo sincornizado con el vertical de la señal de video.");
			this.checkBoxVertical.UseVisualStyleBackColor = true;
			this.checkBoxVertical.Click += new System.EventHandler(this.checkBoxVertical_Click);
			// 
			// trackBarDelta
			// 
			this.trackBarDelta.Enabled = false;
			this.trackBarDelta.Location = new System.Drawing.Point(6, 27);
			this.trackBarDelta.Maximum = 19;
			this.trackBarDelta.Name = "trackBarDelta";
			this.trackBarDelta.Size = new System.Drawing.Size(498, 45);
			this.trackBarDelta.TabIndex = 16;
			this.trackBarDelta.ValueChanged += new System.EventHandler(this.trackBarDelta_ValueChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.textBoxDesplazamiento);
			this.groupBox2.Controls.Add(this.trackBarDelta);
			this.groupBox2.Location = new System.Drawing.Point(12, 112);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(581, 89);
			this.groupBox2.TabIndex = 17;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = " Desplazar Pulso";
			this.toolTip1.SetToolTip(this.groupBox2, "Desplazamiento de la señal de disparo del equipo de rayo respecto a la señal de d" +
					"isparo de la cámara.");
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(550, 35);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(22, 13);
			this.label6.TabIndex = 20;
			this.label6.Text = "mS";
			// 
			// textBoxDesplazamiento
			// 
			this.textBoxDesplazamiento.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxDesplazamiento.Location = new System.Drawing.Point(510, 27);
			this.textBoxDesplazamiento.Name = "textBoxDesplazamiento";
			this.textBoxDesplazamiento.ReadOnly = true;
			this.textBoxDesplazamiento.Size = new System.Drawing.Size(34, 26);
			this.textBoxDesplazamiento.TabIndex = 18;
			this.textBoxDesplazamiento.Text = "0";
			this.textBoxDesplazamiento.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.textBoxAncho);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.trackBarAncho);
			this.groupBox3.Location = new System.Drawing.Point(10, 207);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(583, 89);
			this.groupBox3.TabIndex = 18;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Ancho Pulso";
			this.toolTip1.SetToolTip(this.groupBox3, "El ancho de los pulsos de disparo.");
			// 
			// textBoxAncho
			// 
			this.textBoxAncho.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxAncho.Location = new System.Drawing.Point(512, 27);
			this.textBoxAncho.Name = "textBoxAncho";
			this.textBoxAncho.ReadOnly = true;
			this.textBoxAncho.Size = new System.Drawing.Size(34, 26);
			this.textBoxAncho.TabIndex = 18;
			this.textBoxAncho.Text = "1";
			this.textBoxAncho.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(552, 35);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(22, 13);
			this.label5.TabIndex = 19;
			this.label5.Text = "mS";
			// 
			// trackBarAncho
			// 
			this.trackBarAncho.Enabled = false;
			this.trackBarAncho.Location = new System.Drawing.Point(8, 27);
			this.trackBarAncho.Maximum = 19;
			this.trackBarAncho.Minimum = 1;
			this.trackBarAncho.Name = "trackBarAncho";
			this.trackBarAncho.Size = new System.Drawing.Size(498, 45);
			this.trackBarAncho.TabIndex = 16;
			this.trackBarAncho.Value = 1;
			this.trackBarAncho.ValueChanged += new System.EventHandler(this.trackBarAncho_ValueChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.Location = new System.Drawing.Point(490, 74);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(59, 20);
			this.label7.TabIndex = 20;
			this.label7.Text = "Ready:";
			// 
			// panelReady
			// 
			this.panelReady.BackColor = System.Drawing.Color.Red;
			this.panelReady.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelReady.Location = new System.Drawing.Point(555, 62);
			this.panelReady.Name = "panelReady";
			this.panelReady.Size = new System.Drawing.Size(33, 32);
			this.panelReady.TabIndex = 19;
			this.toolTip1.SetToolTip(this.panelReady, "Estado de la señal de ready [Verde: activo].");
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.checkBoxReleHCine);
			this.groupBox4.Controls.Add(this.checkBoxReleIris);
			this.groupBox4.Controls.Add(this.checkBoxReleAux3);
			this.groupBox4.Location = new System.Drawing.Point(350, 397);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(86, 137);
			this.groupBox4.TabIndex = 21;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Reles";
			this.toolTip1.SetToolTip(this.groupBox4, "Estado de los relays de la interfaz.");
			// 
			// checkBoxReleHCine
			// 
			this.checkBoxReleHCine.AutoSize = true;
			this.checkBoxReleHCine.Location = new System.Drawing.Point(15, 42);
			this.checkBoxReleHCine.Name = "checkBoxReleHCine";
			this.checkBoxReleHCine.Size = new System.Drawing.Size(55, 17);
			this.checkBoxReleHCine.TabIndex = 5;
			this.checkBoxReleHCine.Text = "&HCine";
			this.checkBoxReleHCine.UseVisualStyleBackColor = true;
			this.checkBoxReleHCine.CheckedChanged += new System.EventHandler(this.checkBoxReleHCine_CheckedChanged);
			// 
			// checkBoxReleIris
			// 
			this.checkBoxReleIris.AutoSize = true;
			this.checkBoxReleIris.Location = new System.Drawing.Point(15, 19);
			this.checkBoxReleIris.Name = "checkBoxReleIris";
			this.checkBoxReleIris.Size = new System.Drawing.Size(39, 17);
			this.checkBoxReleIris.TabIndex = 4;
			this.checkBoxReleIris.Text = "&Iris";
			this.checkBoxReleIris.UseVisualStyleBackColor = true;
			this.checkBoxReleIris.CheckedChanged += new System.EventHandler(this.checkBoxReleIris_CheckedChanged);
			// 
			// checkBoxReleAux3
			// 
			this.checkBoxReleAux3.AutoSize = true;
			this.checkBoxReleAux3.Location = new System.Drawing.Point(15, 65);
			this.checkBoxReleAux3.Name = "checkBoxReleAux3";
			this.checkBoxReleAux3.Size = new System.Drawing.Size(50, 17);
			this.checkBoxReleAux3.TabIndex = 3;
			this.checkBoxReleAux3.Text = "&Aux3";
			this.checkBoxReleAux3.UseVisualStyleBackColor = true;
			this.checkBoxReleAux3.CheckedChanged += new System.EventHandler(this.checkBoxReleAux3_CheckedChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.buttonLeerAuxiliar);
			this.groupBox5.Controls.Add(this.checkBoxAuxIn);
			this.groupBox5.Controls.Add(this.checkBoxAuxOut);
			this.groupBox5.Location = new System.Drawing.Point(442, 397);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(81, 137);
			this.groupBox5.TabIndex = 22;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Auxiliares";
			this.toolTip1.SetToolTip(this.groupBox5, "Salidas y entradas auxiliares.");
			// 
			// buttonLeerAuxiliar
			// 
			this.buttonLeerAuxiliar.Location = new System.Drawing.Point(5, 102);
			this.buttonLeerAuxiliar.Name = "buttonLeerAuxiliar";
			this.buttonLeerAuxiliar.Size = new System.Drawing.Size(69, 25);
			this.buttonLeerAuxiliar.TabIndex = 29;
			this.buttonLeerAuxiliar.Text = "Leer";
			this.buttonLeerAuxiliar.UseVisualStyleBackColor = true;
			this.buttonLeerAuxiliar.Click += new System.EventHandler(this.buttonLeerAuxiliar_Click);
			// 
			// checkBoxAuxIn
			// 
			this.checkBoxAuxIn.AutoCheck = false;
			this.checkBoxAuxIn.AutoSize = true;
			this.checkBoxAuxIn.Enabled = false;
			this.checkBoxAuxIn.Location = new System.Drawing.Point(13, 42);
			this.checkBoxAuxIn.Name = "checkBoxAuxIn";
			this.checkBoxAuxIn.Size = new System.Drawing.Size(53, 17);
			this.checkBoxAuxIn.TabIndex = 6;
			this.checkBoxAuxIn.Text = "A&uxIn";
			this.checkBoxAuxIn.UseVisualStyleBackColor = true;
			// 
			// checkBoxAuxOut
			// 
			this.checkBoxAuxOut.AutoSize = true;
			this.checkBoxAuxOut.Location = new System.Drawing.Point(13, 19);
			this.checkBoxAuxOut.Name = "checkBoxAuxOut";
			this.checkBoxAuxOut.Size = new System.Drawing.Size(61, 17);
			this.checkBoxAuxOut.TabIndex = 5;
			this.checkBoxAuxOut.Text = "Aux&Out";
			this.checkBoxAuxOut.UseVisualStyleBackColor = true;
			this.checkBoxAuxOut.CheckedChanged += new System.EventHandler(this.checkBoxAuxOut_CheckedChanged);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.label15);
			this.groupBox6.Controls.Add(this.label14);
			this.groupBox6.Controls.Add(this.buttonLeerB);
			this.groupBox6.Controls.Add(this.buttonEnviarEstadoB);
			this.groupBox6.Controls.Add(this.textBoxEstadoB);
			this.groupBox6.Controls.Add(this.label9);
			this.groupBox6.Controls.Add(this.textBoxDirB);
			this.groupBox6.Controls.Add(this.label8);
			this.groupBox6.Controls.Add(this.buttonEnviarDirB);
			this.groupBox6.Location = new System.Drawing.Point(304, 302);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(289, 89);
			this.groupBox6.TabIndex = 23;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Puertos B (libres)";
			this.toolTip1.SetToolTip(this.groupBox6, "Estado del puerto B.");
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(113, 20);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(19, 13);
			this.label15.TabIndex = 31;
			this.label15.Text = "0h";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(113, 56);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(19, 13);
			this.label14.TabIndex = 30;
			this.label14.Text = "0h";
			// 
			// buttonLeerB
			// 
			this.buttonLeerB.Location = new System.Drawing.Point(222, 47);
			this.buttonLeerB.Name = "buttonLeerB";
			this.buttonLeerB.Size = new System.Drawing.Size(60, 30);
			this.buttonLeerB.TabIndex = 28;
			this.buttonLeerB.Text = "Lee&r";
			this.buttonLeerB.UseVisualStyleBackColor = true;
			this.buttonLeerB.Click += new System.EventHandler(this.buttonLeerB_Click);
			// 
			// buttonEnviarEstadoB
			// 
			this.buttonEnviarEstadoB.Location = new System.Drawing.Point(143, 47);
			this.buttonEnviarEstadoB.Name = "buttonEnviarEstadoB";
			this.buttonEnviarEstadoB.Size = new System.Drawing.Size(73, 30);
			this.buttonEnviarEstadoB.TabIndex = 27;
			this.buttonEnviarEstadoB.Text = "E&nviar";
			this.buttonEnviarEstadoB.UseVisualStyleBackColor = true;
			this.buttonEnviarEstadoB.Click += new System.EventHandler(this.buttonEnviarEstadoB_Click);
			// 
			// textBoxEstadoB
			// 
			this.textBoxEstadoB.Location = new System.Drawing.Point(67, 53);
			this.textBoxEstadoB.Name = "textBoxEstadoB";
			this.textBoxEstadoB.Size = new System.Drawing.Size(39, 20);
			this.textBoxEstadoB.TabIndex = 26;
			this.textBoxEstadoB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(18, 55);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(43, 13);
			this.label9.TabIndex = 25;
			this.label9.Text = "Estado:";
			// 
			// textBoxDirB
			// 
			this.textBoxDirB.Location = new System.Drawing.Point(67, 17);
			this.textBoxDirB.Name = "textBoxDirB";
			this.textBoxDirB.Size = new System.Drawing.Size(39, 20);
			this.textBoxDirB.TabIndex = 24;
			this.textBoxDirB.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(6, 20);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(55, 13);
			this.label8.TabIndex = 24;
			this.label8.Text = "Dirección:";
			// 
			// buttonEnviarDirB
			// 
			this.buttonEnviarDirB.Location = new System.Drawing.Point(143, 11);
			this.buttonEnviarDirB.Name = "buttonEnviarDirB";
			this.buttonEnviarDirB.Size = new System.Drawing.Size(73, 30);
			this.buttonEnviarDirB.TabIndex = 24;
			this.buttonEnviarDirB.Text = "Envia&r";
			this.buttonEnviarDirB.UseVisualStyleBackColor = true;
			this.buttonEnviarDirB.Click += new System.EventHandler(this.buttonEnviarDirB_Click);
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.label13);
			this.groupBox7.Controls.Add(this.label12);
			this.groupBox7.Controls.Add(this.buttonLeerEstadoA);
			this.groupBox7.Controls.Add(this.buttonEnviarEstadoA);
			this.groupBox7.Controls.Add(this.textBoxEstadoA);
			this.groupBox7.Controls.Add(this.label10);
			this.groupBox7.Controls.Add(this.textBoxDirA);
			this.groupBox7.Controls.Add(this.label11);
			this.groupBox7.Controls.Add(this.buttonEnviarDirA);
			this.groupBox7.Location = new System.Drawing.Point(10, 302);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(289, 89);
			this.groupBox7.TabIndex = 24;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Puertos A";
			this.toolTip1.SetToolTip(this.groupBox7, "Estado del puerto A.");
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(113, 22);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(19, 13);
			this.label13.TabIndex = 30;
			this.label13.Text = "0h";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(113, 55);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(19, 13);
			this.label12.TabIndex = 29;
			this.label12.Text = "0h";
			// 
			// buttonLeerEstadoA
			// 
			this.buttonLeerEstadoA.Location = new System.Drawing.Point(223, 46);
			this.buttonLeerEstadoA.Name = "buttonLeerEstadoA";
			this.buttonLeerEstadoA.Size = new System.Drawing.Size(59, 30);
			this.buttonLeerEstadoA.TabIndex = 28;
			this.buttonLeerEstadoA.Text = "Leer";
			this.buttonLeerEstadoA.UseVisualStyleBackColor = true;
			this.buttonLeerEstadoA.Click += new System.EventHandler(this.buttonLeerEstadoA_Click);
			// 
			// buttonEnviarEstadoA
			// 
			this.buttonEnviarEstadoA.Location = new System.Drawing.Point(143, 46);
			this.buttonEnviarEstadoA.Name = "buttonEnviarEstadoA";
			this.buttonEnviarEstadoA.Size = new System.Drawing.Size(73, 30);
			this.buttonEnviarEstadoA.TabIndex = 27;
			this.buttonEnviarEstadoA.Text = "Enviar";
			this.buttonEnviarEstadoA.UseVisualStyleBackColor = true;
			this.buttonEnviarEstadoA.Click += new System.EventHandler(this.buttonEnviarEstadoA_Click);
			// 
			// textBoxEstadoA
			// 
			this.textBoxEstadoA.Location = new System.Drawing.Point(67, 53);
			this.textBoxEstadoA.Name = "textBoxEstadoA";
			this.textBoxEstadoA.Size = new System.Drawing.Size(39, 20);
			this.textBoxEstadoA.TabIndex = 26;
			this.textBoxEstadoA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(18, 55);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(43, 13);
			this.label10.TabIndex = 25;
			this.label10.Text = "Estado:";
			// 
			// textBoxDirA
			// 
			this.textBoxDirA.Location = new System.Drawing.Point(67, 19);
			this.textBoxDirA.Name = "textBoxDirA";
			this.textBoxDirA.Size = new System.Drawing.Size(39, 20);
			this.textBoxDirA.TabIndex = 24;
			this.textBoxDirA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(6, 20);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(55, 13);
			this.label11.TabIndex = 24;
			this.label11.Text = "Dirección:";
			// 
			// buttonEnviarDirA
			// 
			this.buttonEnviarDirA.Location = new System.Drawing.Point(143, 11);
			this.buttonEnviarDirA.Name = "buttonEnviarDirA";
			this.buttonEnviarDirA.Size = new System.Drawing.Size(73, 30);
			this.buttonEnviarDirA.TabIndex = 24;
			this.buttonEnviarDirA.Text = "Enviar";
			this.buttonEnviarDirA.UseVisualStyleBackColor = true;
			this.buttonEnviarDirA.Click += new System.EventHandler(this.buttonEnviarDirA_Click);
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.checkBoxBit1);
			this.groupBox8.Controls.Add(this.checkBoxBit0);
			this.groupBox8.Controls.Add(this.label17);
			this.groupBox8.Controls.Add(this.comboBoxModoAutoGain);
			this.groupBox8.Location = new System.Drawing.Point(258, 397);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(86, 137);
			this.groupBox8.TabIndex = 25;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = " Control kV ";
			this.toolTip1.SetToolTip(this.groupBox8, "Selección de los puertos para el control de kV");
			// 
			// checkBoxBit1
			// 
			this.checkBoxBit1.AutoSize = true;
			this.checkBoxBit1.Location = new System.Drawing.Point(10, 88);
			this.checkBoxBit1.Name = "checkBoxBit1";
			this.checkBoxBit1.Size = new System.Drawing.Size(44, 17);
			this.checkBoxBit1.TabIndex = 29;
			this.checkBoxBit1.Text = "Bit&1";
			this.toolTip1.SetToolTip(this.checkBoxBit1, "Test bit1 del control de kV.");
			this.checkBoxBit1.UseVisualStyleBackColor = true;
			this.checkBoxBit1.Click += new System.EventHandler(this.checkBoxBit1_Click);
			// 
			// checkBoxBit0
			// 
			this.checkBoxBit0.AutoSize = true;
			this.checkBoxBit0.Location = new System.Drawing.Point(10, 65);
			this.checkBoxBit0.Name = "checkBoxBit0";
			this.checkBoxBit0.Size = new System.Drawing.Size(44, 17);
			this.checkBoxBit0.TabIndex = 28;
			this.checkBoxBit0.Text = "Bit&0";
			this.toolTip1.SetToolTip(this.checkBoxBit0, "Test bit0 del control de kV.");
			this.checkBoxBit0.UseVisualStyleBackColor = true;
			this.checkBoxBit0.Click += new System.EventHandler(this.checkBoxBit0_Click);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(7, 19);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(76, 13);
			this.label17.TabIndex = 27;
			this.label17.Text = "Puertos salida ";
			// 
			// comboBoxModoAutoGain
			// 
			this.comboBoxModoAutoGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxModoAutoGain.FormattingEnabled = true;
			this.comboBoxModoAutoGain.Items.AddRange(new object[] {
            "Trigg-Aux",
            "PB6-PB5"});
			this.comboBoxModoAutoGain.Location = new System.Drawing.Point(10, 37);
			this.comboBoxModoAutoGain.Name = "comboBoxModoAutoGain";
			this.comboBoxModoAutoGain.Size = new System.Drawing.Size(70, 21);
			this.comboBoxModoAutoGain.TabIndex = 26;
			this.comboBoxModoAutoGain.SelectedIndexChanged += new System.EventHandler(this.comboBoxModoAutoGain_SelectedIndexChanged);
			// 
			// panelTriggerExt
			// 
			this.panelTriggerExt.BackColor = System.Drawing.Color.Red;
			this.panelTriggerExt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelTriggerExt.Location = new System.Drawing.Point(219, 110);
			this.panelTriggerExt.Name = "panelTriggerExt";
			this.panelTriggerExt.Size = new System.Drawing.Size(17, 17);
			this.panelTriggerExt.TabIndex = 26;
			this.toolTip1.SetToolTip(this.panelTriggerExt, "Estado del pedal de radioscopia [Verde: Presionado].");
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label18.Location = new System.Drawing.Point(152, 112);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(61, 13);
			this.label18.TabIndex = 26;
			this.label18.Text = "Trigger Ext.";
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.ClientSize = new System.Drawing.Size(605, 546);
			this.Controls.Add(this.groupBox8);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.panelReady);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBoxDispositivos);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.checkBoxLedTestigo);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panelCine);
			this.Controls.Add(this.panelGrabMem);
			this.Controls.Add(this.panelEscopia);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = " Prueba Interfaz";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Shown += new System.EventHandler(this.Form1_Shown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarDelta)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAncho)).EndInit();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		
		

		/// <summary>
		/// The callback type lets the setter re-enter itself through Invoke when it is called off
		/// the UI thread.
		/// </summary>
		delegate void CambiarColorEscopiaCallBack(Color color);
		/// <summary>
		/// The Invoke call is synchronous, so an off-UI-thread caller waits until the panel is
		/// repainted. Calls from the Forms timer already run on the UI thread and set the colour
		/// directly.
		/// </summary>
		private void CambiarColorEscopiaDesdePedalera(Color color)
		{
			if (this.InvokeRequired)
			{
				CambiarColorEscopiaCallBack d = new CambiarColorEscopiaCallBack(CambiarColorEscopiaDesdePedalera);
				this.Invoke(d, new object[] { color });
			}
			else
			{
				panelEscopia.BackColor = color;
			}
		}

		/// <summary>
		/// Follows the same Invoke pattern as the Escopia setter, for panelGrabMem.
		/// </summary>
		delegate void CambiarColorGrabaMemCallBack(Color color);
		private void CambiarColorGrabaMemDesdePedalera(Color color)
		{
			if (this.InvokeRequired)
			{
				CambiarColorGrabaMemCallBack d = new CambiarColorGrabaMemCallBack(CambiarColorGrabaMemDesdePedalera);
				this.Invoke(d, new object[] { color });
			}
			else
			{
				panelGrabMem.BackColor = color;
			}
		}
		
		/// <summary>
		/// Follows the same Invoke pattern, for panelCine.
		/// </summary>
		delegate void CambiarColorCineCallBack(Color color);
		private void CambiarColorCineDesdePedalera(Color color)
		{
			if (this.InvokeRequired)
			{
				CambiarColorCineCallBack d = new CambiarColorCineCallBack(CambiarColorCineDesdePedalera);
				this.Invoke(d, new object[] { color });
			}
			else
			{
				panelCine.BackColor = color;
			}
		}
		
		/// <summary>
		/// Follows the same Invoke pattern, for panelReady.
		/// </summary>
		delegate void CambiarColorReadyCallBack(Color color);
		private void CambiarColorReadyDesdePedalera(Color color)
		{
			if (this.InvokeRequired)
			{
				CambiarColorReadyCallBack d = new CambiarColorReadyCallBack(CambiarColorReadyDesdePedalera);
				this.Invoke(d, new object[] { color });
			}
			else
			{
				panelReady.BackColor = color;
			}
		}

		/// <summary>
		/// This callback type serves CambiarColorTriggerDesdePedalera, which paints
		/// panelTriggerExt.
		/// </summary>
		delegate void CambiarColorExternaCallBack(Color color);
		private void CambiarColorTriggerDesdePedalera(Color color)
		{
			if (this.InvokeRequired)
			{
				CambiarColorExternaCallBack d = new CambiarColorExternaCallBack(CambiarColorTriggerDesdePedalera);
				this.Invoke(d, new object[] { color });
			}
			else
			{
				panelTriggerExt.BackColor = color;
			}
		}
		
		public Form1()
		{
			InitializeComponent();

			// Setting these indexes raises SelectedIndexChanged. FPS index 0 and kV mode 1 are
			// therefore sent to usb_device here, before the device count is checked.
			comboBoxFPS.SelectedIndex = 0;
			comboBoxModoAutoGain.SelectedIndex = 0;			

			// The timer only starts when a device is present. With none, the status panels stay
			// red.
			if (usb_device.GetDispositivosDisponibles() > 0)
			{
				timer_pedalera.Tick += new EventHandler(TimerEventPedalera);
				// 20 ms gives about 50 polls per second.
				timer_pedalera.Interval = 20;
				timer_pedalera.Start();
			}

			// Shows the count as returned, so 0 means no interface was found.
			textBoxDispositivos.Text = usb_device.GetDispositivosDisponibles().ToString();

			// With no device, the LED port is left untouched. Form1_Shown then reports the missing
			// interface and disposes the form.
			if (usb_device.GetDispositivosDisponibles() > 0)
				InicializarLedTestigo();
		}

		/// <summary>
		/// Called once from the constructor, and only when a device is present. Direction and state
		/// each use their own one-byte buffer and handle, and each handle is freed right after its
		/// call.
		/// </summary>
		unsafe private void InicializarLedTestigo()
		{
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			// 0x80 selects only bit 7, the PB7 driven by the LED checkbox. The state write that
			// follows starts the LED off, which matches the unchecked box.
			usb_device.SetDireccionPuertoBLibre(0x80, pdatos, datos.Length);
			hdatos.Free();

			byte[] datos2 = new byte[1]; 
			byte* pdatos2 = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos2, out GCHandle hdatos2);

			usb_device.SetEstadoPuertoBLibre(0x00, pdatos2, datos2.Length);
			hdatos2.Free();

		}

		/// <summary>
		/// A count below 1 shows the no-devices error. A positive count is shown in an information
		/// box.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			int iRetorno;

			iRetorno = usb_device.GetDispositivosDisponibles();
			if (iRetorno < 1)
			{
				MessageBox.Show("No se han encontrado dispositivos.", "Sin dispositivos.", 
					MessageBoxButtons.OK, MessageBoxIcon.Error, 
					MessageBoxDefaultButton.Button1);
			}
			else if (iRetorno < 0)
			{
				MessageBox.Show("Error al intentar abrir dispositivos USB.", "Error USB.", 
					MessageBoxButtons.OK, MessageBoxIcon.Error, 
					MessageBoxDefaultButton.Button1);
			}
			else
			{
				MessageBox.Show("Se han encontrado: " + iRetorno.ToString() + " dispositivos.", "Dispositivos encontrados.", 
					MessageBoxButtons.OK, MessageBoxIcon.Information, 
					MessageBoxDefaultButton.Button1);
			}
		}
		
		private void button2_Click(object sender, System.EventArgs e)
		{
			usb_device.Dispose();
		}

		/// <summary>
		/// The device is released when the window closes, both from Salir and from the title bar.
		/// </summary>
		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			usb_device.Dispose();
		}
		
		unsafe private void TimerEventPedalera(Object myObject, System.EventArgs myEventArgs)
		{
			// Red is only the designer colour. A successful poll always paints green or gray, so a
			// panel that stays red has never been read, as when no device was found at start-up.
			Color colorPanelEscopia		= Color.Red;
			Color colorPanelGrabMem		= Color.Red;
			Color colorPanelCine		= Color.Red;
			Color colorPanelReady		= Color.Red;
			Color colorPanelTriggerExt	= Color.Red;
			// The read fills one byte per panel, in order: Escopia, GrabMem, Cine, Ready, Trigger
			// Ext.
			byte [] datos				= new byte[5];
			byte* pdatos				= HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			// A failing read leaves the panels as they are, rather than working them out from the
			// zeros still in datos.
			try 
			{
			    usb_device.GetEstadoPedales(pdatos, datos.Length);
			}
			catch (Exception)
			{
				return;
			}
			finally
			{
				// The finally frees the handle both after a good read and on the early return from
				// the catch.
				hdatos.Free();
			}
			// Escopia counts as pressed for a code of 3 or 4, GrabMem and Cine only for 3. Ready
			// and Trigger Ext are the other way round: only 0 lights them green, and any nonzero
			// byte shows gray.
			if (datos[0] == 3 || datos[0] == 4)
			{
				colorPanelEscopia = Color.LawnGreen;
			}
			else
			{
				colorPanelEscopia = Color.Gray;
			}

			if (datos[1] == 3)
			{
				colorPanelGrabMem = Color.LawnGreen;
			}
			else
			{
				colorPanelGrabMem = Color.Gray;
			}
			
			if (datos[2] == 3)
			{
				colorPanelCine = Color.LawnGreen;
			}
			else
			{
				colorPanelCine = Color.Gray;
			}
			
			// The bytes are unsigned, so < 1 means exactly 0. Example: datos {4,3,0,0,1} gives
			// Escopia green, GrabMem green, Cine gray, Ready green and Trigger Ext gray.
			if (datos[3] < 1)
			{
				colorPanelReady = Color.LawnGreen;
			}
			else
			{
				colorPanelReady = Color.Gray;
			}

			if (datos[4] < 1)
			{
				colorPanelTriggerExt = Color.LawnGreen;
			}
			else
			{
				colorPanelTriggerExt = Color.Gray;
			}
			
			
			// Each colour is set only when it differs, so a steady state does not repaint the
			// panels 50 times a second.
			if (panelEscopia.BackColor != colorPanelEscopia)
				CambiarColorEscopiaDesdePedalera(colorPanelEscopia);

			// The comparisons read BackColor directly, which works because the Forms timer raises
			// this handler on the UI thread.
			if (panelGrabMem.BackColor != colorPanelGrabMem)
				CambiarColorGrabaMemDesdePedalera(colorPanelGrabMem);

			if (panelCine.BackColor != colorPanelCine)
				CambiarColorCineDesdePedalera(colorPanelCine);

			if (panelReady.BackColor != colorPanelReady)
				CambiarColorReadyDesdePedalera(colorPanelReady);

			if (panelTriggerExt.BackColor != colorPanelTriggerExt)
				CambiarColorTriggerDesdePedalera(colorPanelTriggerExt);
			

		}

		/// <summary>
		/// The byte sent is the combo index plus one: "Trigg-Aux" sends 1 and "PB6-PB5" sends 2.
		/// </summary>
		unsafe private void SetModoControlkV(byte flag)
		{
			byte[] Data			= new byte[1]; 
			byte* ptrData		= HerramientasCSharpACpp.CopiarByteArrayBytePtr(Data, out GCHandle hData);
			// The mode byte is passed by value, and the one-byte buffer goes with its length.
			usb_device.SetModoGananciaAutomatica(flag, ptrData, Data.Length);
			hData.Free();
		}


		/// <summary>
		/// Close raises FormClosing, which disposes usb_device, so Salir and the title-bar close
		/// release the device the same way.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
			this.Close();
		}

		unsafe private void checkBoxLedTestigo_CheckedChanged(object sender, System.EventArgs e)
		{
			byte ledTestigo;
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			if (checkBoxLedTestigo.Checked == true)
				ledTestigo = 1;
			else
				ledTestigo = 0;

			// The whole port B byte is written, with bit 7 alone carrying the LED: checked sends
			// 0x80, unchecked sends 0x00. Any other port B bit set from the raw B panel is sent as
			// zero here.
			usb_device.SetEstadoPuertoBLibre((byte)(ledTestigo<<7), pdatos, datos.Length);
			hdatos.Free();
			// This prints the buffer after the call, not ledTestigo. If the call writes nothing
			// back, it prints the initial 0.
			Console.WriteLine("Estado de PB7 (Led Testigo): " + datos[0]);
		}

		unsafe private void trackBarDelta_ValueChanged(object sender, System.EventArgs e)
		{
			// The text box is updated before the device call, so it shows the slider position
			// whatever the call does.
			textBoxDesplazamiento.Text = trackBarDelta.Value.ToString();

			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			// Delta runs 0 to 19 and width 1 to 19, so the byte cast never truncates. The number
			// shown in the box is the value sent.
			usb_device.SetDeltaPulsado((byte)trackBarDelta.Value, pdatos, 1);	
			hdatos.Free();
		}

		/// <summary>
		/// Sends the slider value as the pulse width. Because the minimum is 1, a width of 0 cannot
		/// be sent from here.
		/// </summary>
		unsafe private void trackBarAncho_ValueChanged(object sender, System.EventArgs e)
		{
			textBoxAncho.Text = trackBarAncho.Value.ToString();

			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			usb_device.SetAnchoPulso((byte)trackBarAncho.Value, pdatos, 1);
			hdatos.Free();
		}

		/// <summary>
		/// The source boxes have AutoCheck off, so each Click handler sets all of them by hand to
		/// keep exactly one checked, as in a radio group.
		/// </summary>
		unsafe private void checkBoxExterno_Click(object sender, System.EventArgs e)
		{
			checkBoxExterno.Checked = true;
			checkBoxExterno2.Checked = false;
			checkBoxCampo.Checked = false;
			checkBoxVertical.Checked = false;
			checkBoxDeshabilitado.Checked = false;
			checkBoxPulsosAutoGenerados.Checked = false;
			// The FPS rate and the test box belong to AutoGenerados, so every other source
			// disables them.
			comboBoxFPS.Enabled = false;
			checkBoxTestAutogenerados.Enabled = false;
			// Width and delay are enabled for every active source. Only Deshabilitado disables
			// them.
			trackBarAncho.Enabled = true;
			trackBarDelta.Enabled = true;
			comboBoxModoAutoGain.SelectedIndex = 1;
			// Any active source forces kV mode index 1 (PB6-PB5) and locks the combo. Setting the
			// index only raises SelectedIndexChanged when it changes, so the explicit call makes
			// sure mode 2 is sent every time.
			SetModoControlkV((byte)(comboBoxModoAutoGain.SelectedIndex+1));
			comboBoxModoAutoGain.Enabled = false;

			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			// Source codes used by this form: 0 Externo, 1 Campo, 2 Vertical, 3 AutoGenerados, 4
			// Deshabilitado, 5 Externo 2.
			usb_device.SetSyncSource(0, pdatos, 1);
			hdatos.Free();
		}

		/// <summary>
		/// Same steps as Externo, but checks Campo and sends source 1.
		/// </summary>
		unsafe private void checkBoxCampo_Click(object sender, System.EventArgs e)
		{
			checkBoxCampo.Checked = true;
			checkBoxExterno.Checked = false;
			checkBoxExterno2.Checked = false;
			checkBoxVertical.Checked = false;
			checkBoxDeshabilitado.Checked = false;
			checkBoxPulsosAutoGenerados.Checked = false;
			comboBoxFPS.Enabled = false;
			checkBoxTestAutogenerados.Enabled = false;
			trackBarAncho.Enabled = true;
			trackBarDelta.Enabled = true;
			comboBoxModoAutoGain.SelectedIndex = 1;
			SetModoControlkV((byte)(comboBoxModoAutoGain.SelectedIndex+1));
			comboBoxModoAutoGain.Enabled = false;

			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			// Source 1 is Campo in the code list given at the Externo handler.
			usb_device.SetSyncSource(1, pdatos, 1);
			hdatos.Free();
		}

		/// <summary>
		/// Same steps as Externo, but checks Vertical and sends source 2.
		/// </summary>
		unsafe private void checkBoxVertical_Click(object sender, System.EventArgs e)
		{
			checkBoxCampo.Checked = false;
			checkBoxExterno.Checked = false;
			checkBoxVertical.Checked = true;
			checkBoxPulsosAutoGenerados.Checked = false;
			checkBoxExterno2.Checked = false;
			comboBoxFPS.Enabled = false;
			checkBoxDeshabilitado.Checked = false;
			checkBoxTestAutogenerados.Enabled = false;
			trackBarAncho.Enabled = true;
			trackBarDelta.Enabled = true;
			comboBoxModoAutoGain.SelectedIndex = 1;
			SetModoControlkV((byte)(comboBoxModoAutoGain.SelectedIndex+1));
			comboBoxModoAutoGain.Enabled = false;

			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			usb_device.SetSyncSource(2, pdatos, 1);
			hdatos.Free();
		}

		unsafe private void checkBoxReleIris_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked maps to 1 and unchecked to 0. The same pattern drives the HCine, Aux3 and
			// AuxOut handlers below.
			byte estadoRele;
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			estadoRele = 0;
			if (checkBoxReleIris.Checked == true)
				estadoRele = 1;

			usb_device.SetEstadoReleIris(estadoRele, pdatos, 1);
			hdatos.Free();
		}

		/// <summary>
		/// Sends the HCine relay state, 1 when checked.
		/// </summary>
		unsafe private void checkBoxReleHCine_CheckedChanged(object sender, System.EventArgs e)
		{
			byte estadoRele;
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			estadoRele = 0;
			if (checkBoxReleHCine.Checked == true)
				estadoRele = 1;

			usb_device.SetEstadoReleHCine(estadoRele, pdatos, 1);
			hdatos.Free();
		}

		/// <summary>
		/// Sends the Aux3 relay state, 1 when checked.
		/// </summary>
		unsafe private void checkBoxReleAux3_CheckedChanged(object sender, System.EventArgs e)
		{
			byte estadoRele;
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			estadoRele = 0;
			if (checkBoxReleAux3.Checked == true)
				estadoRele = 1;

			usb_device.SetEstadoReleAux3(estadoRele, pdatos, 1);
			hdatos.Free();
		}

		/// <summary>
		/// Sends the AuxOut output state, 1 when checked. AuxIn is read back separately through
		/// Leer.
		/// </summary>
		unsafe private void checkBoxAuxOut_CheckedChanged(object sender, System.EventArgs e)
		{
			byte estadoSalida;
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			estadoSalida = 0;
			if (checkBoxAuxOut.Checked == true)
				estadoSalida = 1;

			usb_device.SetEstadoAuxOut(estadoSalida, pdatos, 1);
			hdatos.Free();
		}

		unsafe private void buttonEnviarDirA_Click(object sender, System.EventArgs e)
		{
			try {
				// This accepts bare hex digits such as 1F. A 0x prefix, blank text or non-hex text
				// throws, and the catch clears the box.
				int iResultado = int.Parse(textBoxDirA.Text, System.Globalization.NumberStyles.HexNumber); 
				// Values above FF are rejected before the byte cast, so an out-of-range entry is
				// not truncated and sent.
				if (iResultado > 0xFF)
				{
					MessageBox.Show("El valor no puede ser mayor a FF 0h.", "Error de ingreso.", 
						MessageBoxButtons.OK, MessageBoxIcon.Error, 
						MessageBoxDefaultButton.Button1);
					// The rejected entry is cleared and nothing is sent, because the send sits
					// only in the else branch.
					textBoxDirA.Text = "";
				}
				else
				{
					byte[] datos = new byte[1]; 
					byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);
					// Example: the text 1F parses to 31, and the byte 0x1F is sent as the port A
					// direction.
					usb_device.SetDireccionPuertoA((byte)iResultado, pdatos, 1);
					hdatos.Free();
				}
			}
			catch (Exception)
			{
				MessageBox.Show("El dato ingresado no es válido.", "Error de ingreso.", 
					MessageBoxButtons.OK, MessageBoxIcon.Error, 
					MessageBoxDefaultButton.Button1);
				textBoxDirA.Text = "";
				return;
			}



		}

		/// <summary>
		/// Uses the same hex parsing and FF limit as the direction button, but writes the port A
		/// state.
		/// </summary>
		unsafe private void buttonEnviarEstadoA_Click(object sender, System.EventArgs e)
		{
			try {
				int iResultado = int.Parse(textBoxEstadoA.Text, System.Globalization.NumberStyles.HexNumber); 
				if (iResultado > 0xFF)
				{
					MessageBox.Show("El valor no puede ser mayor a FF 0h.", "Error de ingreso.", 
						MessageBoxButtons.OK, MessageBoxIcon.Error, 
						MessageBoxDefaultButton.Button1);
					textBoxEstadoA.Text = "";
				}
				else
				{
					byte[] datos = new byte[1]; 
					byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);
					usb_device.SetEstadoPuertoA((byte)iResultado, pdatos, 1);
					hdatos.Free();
				}
			}
			catch (Exception)
			{
				MessageBox.Show("El dato ingresado no es válido.", "Error de ingreso.", 
					MessageBoxButtons.OK, MessageBoxIcon.Error, 
					MessageBoxDefaultButton.Button1);
				textBoxEstadoA.Text = "";
				return;
			}
		}

		/// <summary>
		/// The value read goes into the state box only. Direction is never read back.
		/// </summary>
		unsafe private void buttonLeerEstadoA_Click(object sender, System.EventArgs e)
		{
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			usb_device.GetEstadoPuertoA(pdatos, 1);
			hdatos.Free();
			// Two-digit hex is the same format Enviar parses, so a value read here can be sent
			// back unchanged.
			textBoxEstadoA.Text = datos[0].ToString("X2");
		}

		/// <summary>
		/// The whole byte is sent, so bit 7 is included in it. InicializarLedTestigo set that bit
		/// to 1 for the LED.
		/// </summary>
		unsafe private void buttonEnviarDirB_Click(object sender, System.EventArgs e)
		{
			try {
				int iResultado = int.Parse(textBoxDirB.Text, System.Globalization.NumberStyles.HexNumber); 
				if (iResultado > 0xFF)
				{
					MessageBox.Show("El valor no puede ser mayor a FF 0h.", "Error de ingreso.", 
						MessageBoxButtons.OK, MessageBoxIcon.Error, 
						MessageBoxDefaultButton.Button1);
					textBoxDirB.Text = "";
				}
				else
				{
					byte[] datos = new byte[1]; 
					byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);
					usb_device.SetDireccionPuertoBLibre((byte)iResultado, pdatos, 1);
					hdatos.Free();
				}
			}
			catch (Exception)
			{
				MessageBox.Show("El dato ingresado no es válido.", "Error de ingreso.", 
					MessageBoxButtons.OK, MessageBoxIcon.Error, 
					MessageBoxDefaultButton.Button1);
				textBoxDirB.Text = "";
				return;
			}
		}

		/// <summary>
		/// checkBoxLedTestigo is not updated from the byte sent here, so after a send its tick may
		/// not match bit 7.
		/// </summary>
		unsafe private void buttonEnviarEstadoB_Click(object sender, System.EventArgs e)
		{
			try {
				int iResultado = int.Parse(textBoxEstadoB.Text, System.Globalization.NumberStyles.HexNumber); 
				if (iResultado > 0xFF)
				{
					MessageBox.Show("El valor no puede ser mayor a FF 0h.", "Error de ingreso.", 
						MessageBoxButtons.OK, MessageBoxIcon.Error, 
						MessageBoxDefaultButton.Button1);
					textBoxEstadoB.Text = "";
				}
				else
				{
					byte[] datos = new byte[1]; 
					byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);
					usb_device.SetEstadoPuertoBLibre((byte)iResultado, pdatos, 1);
					hdatos.Free();
				}
			}
			catch (Exception)
			{
				MessageBox.Show("El dato ingresado no es válido.", "Error de ingreso.", 
					MessageBoxButtons.OK, MessageBoxIcon.Error, 
					MessageBoxDefaultButton.Button1);
				textBoxEstadoB.Text = "";
				return;
			}
		}

		/// <summary>
		/// Example: a read of 0x80 shows as 80, which Enviar accepts back unchanged.
		/// </summary>
		unsafe private void buttonLeerB_Click(object sender, System.EventArgs e)
		{
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			usb_device.GetEstadoPuertoB(pdatos, 1);
			hdatos.Free();
			textBoxEstadoB.Text = datos[0].ToString("X2");
		}

		unsafe private void buttonLeerAuxiliar_Click(object sender, System.EventArgs e)
		{
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			usb_device.GetEstadoAUXIN(pdatos, 1);
			hdatos.Free();
			// Any nonzero byte counts as active. AuxIn is disabled and has AutoCheck off, so only
			// this read changes it.
			if (datos[0] > 0)
				checkBoxAuxIn.Checked = true;
			else
				checkBoxAuxIn.Checked = false;
		}

		/// <summary>
		/// ValueChanged and CheckStateChanged do not fire for designer values, so the start-up
		/// state is pushed here. The delay is 0, the width is 1, source 4 matches the pre-checked
		/// Deshabilitado box, and test off matches the unchecked test box.
		/// </summary>
		unsafe private void Form1_Shown(object sender, System.EventArgs e)
		{

			if (usb_device.GetDispositivosDisponibles() < 1)
			{
				MessageBox.Show("No se encontró la interfaz conectada.", "Interfaz desconectada.", 
					MessageBoxButtons.OK, MessageBoxIcon.Error, 
					MessageBoxDefaultButton.Button1);
				// Dispose here is the form's own, so the window is torn down, and the return skips
				// the four device writes below.
				Dispose();
				return;
			}

			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			// One buffer and handle serve all four start-up calls, and the handle is freed after
			// the last of them.
			usb_device.SetDeltaPulsado((byte)trackBarDelta.Value, pdatos, datos.Length);
			usb_device.SetAnchoPulso((byte)trackBarAncho.Value, pdatos, datos.Length);
			usb_device.SetSyncSource(4, pdatos, datos.Length);
			usb_device.SetTestAutoPulsado(0, pdatos, datos.Length);
			hdatos.Free();
		}

		/// <summary>
		/// Unlike the other sources, this sends no kV mode. The kV combo is unlocked and keeps
		/// whatever index an earlier source left, 1 after any of them.
		/// </summary>
		unsafe private void checkBoxDeshabilitado_Click(object sender, System.EventArgs e)
		{
			checkBoxExterno.Checked = false;
			checkBoxCampo.Checked = false;
			checkBoxVertical.Checked = false;
			checkBoxExterno2.Checked = false;
			checkBoxDeshabilitado.Checked = true;
			checkBoxPulsosAutoGenerados.Checked = false;
			comboBoxFPS.Enabled = false;
			checkBoxTestAutogenerados.Enabled = false;
			trackBarAncho.Enabled = false;
			trackBarDelta.Enabled = false;
			// This is the only place that re-enables the kV combo, so manual kV mode changes are
			// possible only while triggering is disabled.
			comboBoxModoAutoGain.Enabled = true;

			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			usb_device.SetSyncSource(4, pdatos, 1);
			hdatos.Free();
		}

		unsafe private void checkBoxPulsosAutoGenerados_Click(object sender, System.EventArgs e)
		{
			checkBoxExterno2.Checked = false;
			checkBoxPulsosAutoGenerados.Checked = true;
			comboBoxFPS.Enabled = true;				
			checkBoxAutogeneradoCine.Enabled = true;
			checkBoxAutogeneradoEscopia.Enabled = true;
			checkBoxCampo.Checked = false;
			checkBoxExterno.Checked = false;
			checkBoxVertical.Checked = false;
			checkBoxDeshabilitado.Checked = false;
			checkBoxTestAutogenerados.Enabled = true;
			trackBarAncho.Enabled = true;
			trackBarDelta.Enabled = true;
			comboBoxModoAutoGain.SelectedIndex = 1;
			SetModoControlkV((byte)(comboBoxModoAutoGain.SelectedIndex+1));
			comboBoxModoAutoGain.Enabled = false;			
			// This raises SelectedIndexChanged only if the index was not already 0, so the rate is
			// also sent explicitly just below.
			comboBoxFPS.SelectedIndex = 0;

			// This buffer is two bytes long, and its length of 2 is passed, as in the FPS combo
			// handler.
			byte[] datos = new byte[2]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);
			// The byte is the list position, not the rate: "25" sends 0, and "30" sends 4.
			usb_device.SetFPSAutoPulsado((byte)comboBoxFPS.SelectedIndex, pdatos, datos.Length);
			hdatos.Free();

			// One buffer serves the source switch and both enable commands. The enables are sent
			// from the current check states, because those boxes start checked by the designer and
			// their CheckedChanged never fired for that value.
			byte[] datos2 = new byte[1]; 
			byte* pdatos2 = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos2, out GCHandle hdatos2);
			// The source switch comes after the rate, so the first self-generated pulses use the
			// 25 FPS entry.
			usb_device.SetSyncSource(3, pdatos2, 1);
			
			//Salida hacia el equipo.
			if (checkBoxAutogeneradoEscopia.Checked == true)
				usb_device.SetAutoPulsadoEscopia(1, pdatos2, 1);								
			else
				usb_device.SetAutoPulsadoEscopia(0, pdatos2, 1);								
			
			//Salida hacia el equipo.
			if (checkBoxAutogeneradoCine.Checked == true)
				usb_device.SetAutoPulsadoCine(1, pdatos2, 1);								
			else
				usb_device.SetAutoPulsadoCine(0, pdatos2, 1);								
			hdatos2.Free();
		}

		/// <summary>
		/// Fires from the constructor, from AutoGenerados when the index changes, and from the
		/// user. Example: choosing "15" sends 5.
		/// </summary>
		unsafe private void comboBoxFPS_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			byte[] datos = new byte[2]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			usb_device.SetFPSAutoPulsado((byte)comboBoxFPS.SelectedIndex, pdatos, datos.Length);
			hdatos.Free();
		}

		/// <summary>
		/// This sends the test state only; it takes effect while AutoGenerados is selected, the
		/// only time this box is enabled.
		/// </summary>
		unsafe private void checkBoxTestAutogenerados_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Checked sends 1 and unchecked sends 0. Form1_Shown sends the initial 0 itself.
			byte test;
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);
		
			test = 0;
			if (checkBoxTestAutogenerados.Checked == true)
				test = 1;

			usb_device.SetTestAutoPulsado(test, pdatos, datos.Length);
			hdatos.Free();
		}

		/// <summary>
		/// Index 0 sends 1 and index 1 sends 2. This runs from the constructor and whenever a
		/// source handler changes the index.
		/// </summary>
		private void comboBoxModoAutoGain_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetModoControlkV((byte)(comboBoxModoAutoGain.SelectedIndex+1));	
		}

		unsafe private void checkBoxBit0_Click(object sender, System.EventArgs e)
		{
			// Bit0 and Bit1 exclude each other. Clearing the other box from code raises no Click,
			// so only one gain command goes out. AutoCheck is on, so Checked already holds the new
			// state here.
			checkBoxBit1.Checked = false;

			byte[] datos = new byte[2]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			// Checked Bit0 sends the high setting, and unchecking it returns to the OK setting.
			if (checkBoxBit0.Checked == true)
				usb_device.SetGananciaAutoAlto(pdatos, datos.Length);
			else
				usb_device.SetGananciaAutoOk(pdatos, datos.Length);
			hdatos.Free();
		}

		unsafe private void checkBoxBit1_Click(object sender, System.EventArgs e)
		{
			// Mirrors Bit0. Example: with Bit0 checked, clicking Bit1 clears Bit0 and sends the
			// low setting; clicking Bit1 again sends OK.
			checkBoxBit0.Checked = false;

			byte[] datos = new byte[2]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			// Checked Bit1 sends the low setting, and unchecking it returns to the OK setting.
			if (checkBoxBit1.Checked == true)
				usb_device.SetGananciaAutoBajo(pdatos, datos.Length);
			else
				usb_device.SetGananciaAutoOk(pdatos, datos.Length);
			hdatos.Free();
		}

		/// <summary>
		/// Reachable only after AutoGenerados has enabled this box. Checked sends 1 and unchecked
		/// sends 0.
		/// </summary>
		unsafe private void checkBoxAutogeneradoEscopia_CheckedChanged(object sender, System.EventArgs e)
		{
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			//Salida hacia el equipo.
			if (checkBoxAutogeneradoEscopia.Checked == true)
				usb_device.SetAutoPulsadoEscopia(1, pdatos, 1);								
			else
				usb_device.SetAutoPulsadoEscopia(0, pdatos, 1);	
			hdatos.Free();
		}

		/// <summary>
		/// Reachable only after AutoGenerados has enabled this box, like Radioscopia, and sends the
		/// Cine enable as 1 or 0.
		/// </summary>
		unsafe private void checkBoxAutogeneradoCine_CheckedChanged(object sender, System.EventArgs e)
		{
			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			//Salida hacia el equipo.
			if (checkBoxAutogeneradoCine.Checked == true)
				usb_device.SetAutoPulsadoCine(1, pdatos, 1);								
			else
				usb_device.SetAutoPulsadoCine(0, pdatos, 1);													
			hdatos.Free();
		}

   		/// <summary>
   		/// Same steps as Externo, but checks Externo 2 and sends source 5.
   		/// </summary>
   		unsafe private void checkBoxExterno2_Click(object sender, System.EventArgs e)
		{
			checkBoxExterno.Checked = false;
			checkBoxExterno2.Checked = true;
			checkBoxCampo.Checked = false;
			checkBoxVertical.Checked = false;
			checkBoxDeshabilitado.Checked = false;
			checkBoxPulsosAutoGenerados.Checked = false;
			comboBoxFPS.Enabled = false;
			checkBoxTestAutogenerados.Enabled = false;
			trackBarAncho.Enabled = true;
			trackBarDelta.Enabled = true;
			comboBoxModoAutoGain.SelectedIndex = 1;
			SetModoControlkV((byte)(comboBoxModoAutoGain.SelectedIndex+1));
			comboBoxModoAutoGain.Enabled = false;

			byte[] datos = new byte[1]; 
			byte* pdatos = HerramientasCSharpACpp.CopiarByteArrayBytePtr(datos, out GCHandle hdatos);

			usb_device.SetSyncSource(5, pdatos, 1);
			hdatos.Free();
		}


	}
}
