using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cypress
{
    class HerramientasCSharpACpp
    {

        /// <summary>
        /// Maps a GDI+ pixel format to the integer image type passed to the native library; any
        /// format not listed falls through to the same code as 32bpp RGB (CV_8UC4).
        /// </summary>
        public static int TipoDeImagenOpenCV(PixelFormat dato)
        {
            int tipo = 0;
            if (dato == PixelFormat.Format8bppIndexed) { tipo = 0; }//returns CV_8UC1;
            else if (dato == PixelFormat.Format16bppGrayScale) { tipo = 2; }
            else if (dato == PixelFormat.Format24bppRgb) { tipo = 16; }//returns CV_8UC3;
            else if (dato == PixelFormat.Format32bppRgb) { tipo = 24; }//returns CV_8UC4;
            else tipo = 24;
            return tipo;
        }
        public static unsafe sbyte* ConvertirStringASbytePtr(string dato)
        {
            if (dato == null)
                return null;
            sbyte* cadena;
            int tamanio = dato.Length;
            // One extra byte holds the terminating zero; the caller owns this unmanaged block and
            // must free it with Marshal.FreeHGlobal.
            cadena = (sbyte*)Marshal.AllocHGlobal(tamanio + 1);
            //Convertir el string en un array de caracteres.
            char[] arrayCadena = dato.ToCharArray();
            // Each char is narrowed to one byte, so only the low byte of each UTF-16 code unit
            // survives.
            for (int i = 0; i < tamanio; i++)
            {
                //Debemos Castear ya que sbyte y char sin signos distintos
                cadena[i] = (sbyte)arrayCadena[i];
            }
            //Debe terminar en 0
            cadena[tamanio] = 0;

            return cadena;
        }
        public static unsafe int CopiarBufferABitmap(Bitmap bitmap, byte* buffer, int tamanio) {

            // The copy is a flat byte loop that ignores Stride, so tamanio must not exceed Stride
            // times Height of the locked bitmap.
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);

            try
            {
                byte* puntero = (byte*)bitmapData.Scan0;

                for (int i = 0; i < tamanio; i++)
                {
                    puntero[i] = buffer[i];
                }

                bitmap.UnlockBits(bitmapData);

                return 1;
            }
            catch (Exception)
            {
                bitmap.UnlockBits(bitmapData);
                return -1;
            }
        }
        public static unsafe byte* CopiarBitmapABuffer(Bitmap bitmap, int tamanio) {

            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, bitmap.PixelFormat);
            try
            {
                byte* bufferOriginal = (byte*)bitmapData.Scan0;
                byte* bufferCopia;
                // The caller owns the returned block and must release it with Marshal.FreeHGlobal;
                // on failure null is returned.
                bufferCopia = (byte*)Marshal.AllocHGlobal(tamanio);

                for (int i = 0; i < tamanio; i++)
                {
                    bufferCopia[i] = bufferOriginal[i];
                }

                bitmap.UnlockBits(bitmapData);

                return bufferCopia;
            }
            catch (Exception)
            {
                bitmap.UnlockBits(bitmapData);
                return null;
            }
        }
        public static unsafe byte* CopiarByteArrayBytePtr(byte[] array, out GCHandle handle) {
            // The array stays pinned and the pointer valid until the caller frees the handle,
            // once it no longer uses the pointer.
            handle = GCHandle.Alloc(array, GCHandleType.Pinned);
            byte* valores = (byte*)handle.AddrOfPinnedObject();
            return valores;
        }
        public static unsafe double* CopiarByteArrayBytePtr(double[] array, out GCHandle handle) {
            handle = GCHandle.Alloc(array, GCHandleType.Pinned);
            double* valores = (double*)handle.AddrOfPinnedObject();
            return valores;
        }
    }
}
