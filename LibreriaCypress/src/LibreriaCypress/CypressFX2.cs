using System;

namespace LibreriaCypress
{
    /// <summary>
    /// Encapsula el comportamiento de acceso a los dispositivos USB Cypress FX2
    /// </summary>
    public partial class CypressFX2 : IDisposable
    {
        private unsafe CCyUSBDevice* USBDevice = null;

        private int DeviceIndex;

        // Códigos de las solicitudes de fabricante que atiende el firmware de la placa. Las que
        // leen llevan el bit 0x80 sobre el registro que leen.
        internal const byte VR_SYNC_SOURCE = 0x01;
        internal const byte VR_DELTA_PULSADO = 0x02;
        internal const byte VR_ANCHO_PULSO = 0x03;
        internal const byte VR_FPS_AUTOPULSADO = 0x04;
        internal const byte VR_TEST_AUTOPULSADO = 0x05;
        internal const byte VR_AUTOPULSADO_ESCOPIA = 0x06;
        internal const byte VR_AUTOPULSADO_CINE = 0x07;
        internal const byte VR_MODO_GANANCIA_AUTOMATICA = 0x08;
        internal const byte VR_GANANCIA_AUTO_ALTO = 0x09;
        internal const byte VR_GANANCIA_AUTO_BAJO = 0x0A;
        internal const byte VR_GANANCIA_AUTO_OK = 0x0B;
        internal const byte VR_RELE_IRIS = 0x0C;
        internal const byte VR_RELE_HCINE = 0x0D;
        internal const byte VR_RELE_AUX3 = 0x0E;
        internal const byte VR_AUX_OUT = 0x0F;
        internal const byte VR_DIRECCION_PUERTO_A = 0x10;
        internal const byte VR_ESTADO_PUERTO_A = 0x11;
        internal const byte VR_DIRECCION_PUERTO_B = 0x12;
        internal const byte VR_ESTADO_PUERTO_B = 0x13;
        internal const byte VR_LEER_PUERTO_A = 0x80 | VR_ESTADO_PUERTO_A;
        internal const byte VR_LEER_PUERTO_B = 0x80 | VR_ESTADO_PUERTO_B;
        internal const byte VR_LEER_AUXIN = 0xA0;
        internal const byte VR_LEER_PEDALES = 0xA1;

        public CypressFX2()
        {
            unsafe
            {
                // The native object is allocated first and constructed in place; if construction
                // throws, completed stays false and the finally block frees the raw allocation.
                CCyUSBDevice* pUSBDevice = (CCyUSBDevice*)NativeModule.@new(2460u);
                CCyUSBDevice* device;
                bool completed = false;
                try
                {
                    if (pUSBDevice != null)
                    {
                        device = NativeModule.ConstructUSBDevice(pUSBDevice, GetConsoleHwnd().ToPointer(), NativeModule.DefaultDriverGuid, 1);
                    }
                    else
                    {
                        device = null;
                    }
                    completed = true;
                }
                finally
                {
                    if (!completed)
                    {
                        NativeModule.delete(pUSBDevice);
                    }
                }
                // Holds null when the allocation returned null, so later calls report -1 instead
                // of touching the device.
                USBDevice = device;
            }
        }

        private void ReleaseDevice()
        {
            unsafe
            {
                if (USBDevice != null)
                {
                    // The field is cleared, so a second destroy or a later call finds no device.
                    NativeModule.DestroyUSBDevice(USBDevice);
                    USBDevice = null;
                }
            }
        }

        /// <summary>
        /// Devuelve la versión instalada.
        /// </summary>
        public double GetVersion()
        {
            return 1.2;
        }

        /// <summary>
        /// Devuelve el número de dispositivos USB conectados.
        /// </summary>
        public int GetDispositivosDisponibles()
        {
            unsafe
            {
                // -1 means no native device was created or it was released, distinct from a count
                // of zero boards.
                if (USBDevice != null)
                    return NativeModule.GetDeviceCount(USBDevice);
                else
                    return -1;
            }
        }

        /// <summary>
        /// Devuelve el número de Enpoints disponibles en el dispositivo USB seleccionado.
        /// </summary>
        public int GetEndPoints()
        {
            unsafe
            {
                if (USBDevice != null)
                    return NativeModule.GetEndPointCount(this.USBDevice);
                else
                    return -1;
            }
        }

        /// <summary>
        /// Fija la fuente de los pulsos de disparo. La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetSyncSource(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_SYNC_SOURCE, valor, datos, longitud);
        }

        /// <summary>
        /// Fija el desplazamiento del pulso de disparo, en mS.
        /// La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetDeltaPulsado(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_DELTA_PULSADO, valor, datos, longitud);
        }

        /// <summary>
        /// Fija el ancho de los pulsos de disparo, en mS. La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetAnchoPulso(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_ANCHO_PULSO, valor, datos, longitud);
        }

        /// <summary>
        /// Fija la frecuencia de los pulsos autogenerados (posición en la lista de FPS).
        /// La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetFPSAutoPulsado(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_FPS_AUTOPULSADO, valor, datos, longitud);
        }

        /// <summary>
        /// Activa (1) o desactiva (0) la prueba de los pulsos autogenerados.
        /// La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetTestAutoPulsado(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_TEST_AUTOPULSADO, valor, datos, longitud);
        }

        /// <summary>
        /// Habilita (1) o no (0) el pulso autogenerado con el pedal de radioscopia.
        /// La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetAutoPulsadoEscopia(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_AUTOPULSADO_ESCOPIA, valor, datos, longitud);
        }

        /// <summary>
        /// Habilita (1) o no (0) el pulso autogenerado con el pedal de cine.
        /// La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetAutoPulsadoCine(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_AUTOPULSADO_CINE, valor, datos, longitud);
        }

        /// <summary>
        /// Fija los puertos del control de kV: 1 Trigg-Aux, 2 PB6-PB5.
        /// La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetModoGananciaAutomatica(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_MODO_GANANCIA_AUTOMATICA, valor, datos, longitud);
        }

        /// <summary>
        /// Fija el estado del relé Iris. La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetEstadoReleIris(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_RELE_IRIS, valor, datos, longitud);
        }

        /// <summary>
        /// Fija el estado del relé HCine. La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetEstadoReleHCine(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_RELE_HCINE, valor, datos, longitud);
        }

        /// <summary>
        /// Fija el estado del relé Aux3. La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetEstadoReleAux3(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_RELE_AUX3, valor, datos, longitud);
        }

        /// <summary>
        /// Fija el estado de la salida auxiliar. La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetEstadoAuxOut(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_AUX_OUT, valor, datos, longitud);
        }

        /// <summary>
        /// Fija la dirección de los bits del puerto A (1: salida).
        /// La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetDireccionPuertoA(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_DIRECCION_PUERTO_A, valor, datos, longitud);
        }

        /// <summary>
        /// Fija el estado del puerto A. La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetEstadoPuertoA(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_ESTADO_PUERTO_A, valor, datos, longitud);
        }

        /// <summary>
        /// Fija la dirección de los bits libres del puerto B (1: salida).
        /// La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetDireccionPuertoBLibre(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_DIRECCION_PUERTO_B, valor, datos, longitud);
        }

        /// <summary>
        /// Fija el estado de los bits libres del puerto B. La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetEstadoPuertoBLibre(byte valor, byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_ESTADO_PUERTO_B, valor, datos, longitud);
        }

        /// <summary>
        /// Fija la ganancia del control de kV en alto. La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetGananciaAutoAlto(byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_GANANCIA_AUTO_ALTO, 0, datos, longitud);
        }

        /// <summary>
        /// Fija la ganancia del control de kV en bajo. La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetGananciaAutoBajo(byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_GANANCIA_AUTO_BAJO, 0, datos, longitud);
        }

        /// <summary>
        /// Fija la ganancia del control de kV en ok. La respuesta de la placa queda en datos.
        /// </summary>
        public unsafe int SetGananciaAutoOk(byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_GANANCIA_AUTO_OK, 0, datos, longitud);
        }

        /// <summary>
        /// Lee el estado del puerto A.
        /// </summary>
        public unsafe int GetEstadoPuertoA(byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_LEER_PUERTO_A, 0, datos, longitud);
        }

        /// <summary>
        /// Lee el estado de los bits libres del puerto B.
        /// </summary>
        public unsafe int GetEstadoPuertoB(byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_LEER_PUERTO_B, 0, datos, longitud);
        }

        /// <summary>
        /// Lee la entrada auxiliar.
        /// </summary>
        public unsafe int GetEstadoAUXIN(byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_LEER_AUXIN, 0, datos, longitud);
        }

        /// <summary>
        /// Lee las cinco entradas: Escopia, GrabMem, Cine, Ready y Trigger Ext.
        /// </summary>
        public unsafe int GetEstadoPedales(byte* datos, int longitud)
        {
            return EnviarSolicitud(VR_LEER_PEDALES, 0, datos, longitud);
        }

        /// <summary>
        /// Envía una solicitud de fabricante al dispositivo USB seleccionado.
        /// </summary>
        private unsafe int EnviarSolicitud(byte solicitud, byte valor, byte* datos, int longitud)
        {
            if (USBDevice != null)
                return NativeModule.VendorRequest(this.USBDevice, solicitud, valor, datos, longitud);
            else
                return -1;
        }

        /// <summary>
        /// Devuelve la ventana principal del proceso, que se entrega al dispositivo.
        /// </summary>
        private static IntPtr GetConsoleHwnd()
        {
            return System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
        }

        protected virtual void Dispose(bool disposing)
        {
            unsafe
            {
                // The native device is released only on an explicit Dispose; with disposing false
                // nothing is freed.
                if (disposing)
                {
                    if (USBDevice != null)
                        NativeModule.DestroyUSBDevice(USBDevice);
                    USBDevice = null;
                }
            }            
        }

        public void Dispose()
        {
            Dispose(true);
            // Dispose has already done the cleanup, so finalization is skipped.
            GC.SuppressFinalize(this);
        }
    }
}
