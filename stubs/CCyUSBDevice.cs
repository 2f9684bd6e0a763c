// Stand-in for Cypress's native USB library (its C++ device class CCyUSBDevice), which
// CypressFX2 wraps. Only the members that CypressFX2 calls, written from those calls, in the
// form its wrapper calls them. It reaches no USB driver: the boards it finds and opens are the
// board stand-in PlacaFX2 of this folder.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// El dispositivo USB nativo: las placas conectadas y la placa abierta.
/// </summary>
internal struct CCyUSBDevice
{
    public int Dispositivos;

    // GCHandle de la PlacaFX2 abierta; cero cuando no hay ninguna abierta.
    public IntPtr Placa;
}

/// <summary>
/// Las funciones nativas que llama CypressFX2.
/// </summary>
internal static unsafe class NativeModule
{
    /// <summary>
    /// El GUID del driver USB de la placa.
    /// </summary>
    public static readonly Guid DefaultDriverGuid = new Guid("807b0d23-f0b1-49b4-9cd5-425c3e0e3e7a");

    public static void* @new(uint size)
    {
        return Marshal.AllocHGlobal((int)size).ToPointer();
    }

    public static void delete(void* pointer)
    {
        Marshal.FreeHGlobal(new IntPtr(pointer));
    }

    /// <summary>
    /// Construye el dispositivo en device: cuenta las placas conectadas y, si open no es cero y
    /// hay alguna, abre la primera.
    /// </summary>
    public static CCyUSBDevice* ConstructUSBDevice(CCyUSBDevice* device, void* hwnd, Guid driver, int open)
    {
        device->Dispositivos = PlacaFX2.Conectadas();
        device->Placa = IntPtr.Zero;
        if (open != 0 && device->Dispositivos > 0)
            device->Placa = GCHandle.ToIntPtr(GCHandle.Alloc(new PlacaFX2()));
        return device;
    }

    /// <summary>
    /// Cierra la placa abierta.
    /// </summary>
    public static void DestroyUSBDevice(CCyUSBDevice* device)
    {
        if (device->Placa != IntPtr.Zero)
            GCHandle.FromIntPtr(device->Placa).Free();
        device->Placa = IntPtr.Zero;
    }

    public static int GetDeviceCount(CCyUSBDevice* device)
    {
        return device->Dispositivos;
    }

    /// <summary>
    /// Los endpoints que describe la placa abierta; 0 sin placa abierta.
    /// </summary>
    public static int GetEndPointCount(CCyUSBDevice* device)
    {
        if (device->Placa == IntPtr.Zero)
            return 0;
        return Abierta(device).EndPoints.Length;
    }

    /// <summary>
    /// Transferencia de control de fabricante: envía la solicitud con su valor a la placa y deja
    /// su respuesta en datos. Devuelve los bytes recibidos, o -1 sin placa abierta.
    /// </summary>
    public static int VendorRequest(CCyUSBDevice* device, byte solicitud, ushort valor, byte* datos, int longitud)
    {
        if (device->Placa == IntPtr.Zero)
            return -1;
        return Abierta(device).Solicitud(solicitud, valor, datos, longitud);
    }

    private static PlacaFX2 Abierta(CCyUSBDevice* device)
    {
        return (PlacaFX2)GCHandle.FromIntPtr(device->Placa).Target;
    }
}
