/*
 * Checks CypressFX2 against FX2_DISPOSITIVOS: unset opens one board with three endpoints, "0"
 * opens none.
 */
using System;
using LibreriaCypress;
using Xunit;

public class CypressFX2Tests
{
    [Theory]
    [InlineData(null, 1, 3)]
    [InlineData("0", 0, 0)]
    public unsafe void Libreria_VersionDispositivosYEndPoints(string dispositivos, int esperados, int endPoints)
    {
        Environment.SetEnvironmentVariable("FX2_DISPOSITIVOS", dispositivos);
        using (CypressFX2 dispositivo = new CypressFX2())
        {
            byte dato = 0;

            Assert.Equal(1.2, dispositivo.GetVersion());
            Assert.Equal(esperados, dispositivo.GetDispositivosDisponibles());
            Assert.Equal(endPoints, dispositivo.GetEndPoints());
            // Expects one byte answered when a board is open, and -1 when none is.
            Assert.Equal(esperados > 0 ? 1 : -1, dispositivo.SetSyncSource(4, &dato, 1));
        }
        Environment.SetEnvironmentVariable("FX2_DISPOSITIVOS", null);
    }
}
