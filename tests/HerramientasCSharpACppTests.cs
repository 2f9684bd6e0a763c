using System.Drawing.Imaging;
using Cypress;
using Xunit;

public class HerramientasCSharpACppTests
{
    // 32bpp RGB, and any format not listed, is four 8-bit channels: CV_8UC4.
    [Theory]
    [InlineData(PixelFormat.Format32bppRgb)]
    [InlineData(PixelFormat.Format32bppArgb)]
    public void TipoDeImagenOpenCV_32BitsYSinListarSonCuatroCanalesDe8Bits(PixelFormat formato)
    {
        Assert.Equal(24, HerramientasCSharpACpp.TipoDeImagenOpenCV(formato));
    }
}
