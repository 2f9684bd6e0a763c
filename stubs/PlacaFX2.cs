// Stand-in for the interface board itself, a Cypress FX2 chip with its firmware: a device, not
// rebuilt, only what lets the program run. It keeps in memory what each request writes, answers
// from that memory, and prints one line for each request that writes. Its settings come from
// the environment when the device is built: FX2_DISPOSITIVOS (boards connected, 1 when unset),
// FX2_PEDALES (the five pedal inputs, such as "3,0,3,0,1") and FX2_AUXIN (the AUX input).
using System;
using LibreriaCypress;

/// <summary>
/// La placa de interfaz con su firmware.
/// </summary>
internal unsafe class PlacaFX2
{
    /// <summary>
    /// El bit de la solicitud que la marca como lectura; el resto es el registro.
    /// </summary>
    private const int Lectura = 0x80;

    /// <summary>
    /// Los endpoints que describe la placa: el de control y dos de datos.
    /// </summary>
    public readonly byte[] EndPoints = { 0x00, 0x02, 0x86 };

    private readonly byte[] registros = new byte[Lectura];

    public static int Conectadas()
    {
        return int.Parse(Environment.GetEnvironmentVariable("FX2_DISPOSITIVOS") ?? "1");
    }

    public PlacaFX2()
    {
        string pedales = Environment.GetEnvironmentVariable("FX2_PEDALES");
        if (pedales != null)
            Array.ConvertAll(pedales.Split(','), byte.Parse).CopyTo(registros, CypressFX2.VR_LEER_PEDALES & ~Lectura);
        registros[CypressFX2.VR_LEER_AUXIN & ~Lectura] = byte.Parse(Environment.GetEnvironmentVariable("FX2_AUXIN") ?? "0");
    }

    /// <summary>
    /// Atiende una solicitud: si escribe, guarda el valor en su registro; en ambos casos responde
    /// con los registros desde el pedido.
    /// </summary>
    public int Solicitud(byte solicitud, ushort valor, byte* datos, int longitud)
    {
        int registro = solicitud & ~Lectura;
        if ((solicitud & Lectura) == 0)
        {
            registros[registro] = (byte)valor;
            Console.WriteLine("FX2 solicitud 0x{0:X2} valor {1}", solicitud, valor);
        }
        int respuesta = Math.Min(longitud, registros.Length - registro);
        for (int i = 0; i < respuesta; i++)
            datos[i] = registros[registro + i];
        return respuesta;
    }
}
