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
                CCyUSBDevice* pUSBDevice = USBDevice;
                if (pUSBDevice != null)
                {
                    // The field keeps its pointer after this call, so it does not guard against a
                    // second destroy.
                    NativeModule.DestroyUSBDevice(pUSBDevice);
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
                // -1 means no native device was created, distinct from a count of zero boards.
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

        protected virtual void Dispose(bool disposing)
        {
            unsafe
            {
                // The native device is released only on an explicit Dispose; with disposing false
                // nothing is freed.
                if (disposing)
                {
                    CCyUSBDevice* pUSBDevice = USBDevice;
                    if (pUSBDevice != null)
                        NativeModule.DestroyUSBDevice(pUSBDevice);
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
