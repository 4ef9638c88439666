/*
 * Command-line tool that writes a QR code image of a given text into a folder. Main checks five
 * arguments in order (the flag "-qr", an existing folder, a file name, a jpg, bmp or png
 * extension, and non-empty text), prints a dark red Spanish message for the first check that
 * fails, and otherwise calls generarCodigoQR. That method sets up a QRCodeEncoder, encodes the
 * text and saves the image in the chosen format.
 */
using System;
using ThoughtWorks.QRCode;
using ThoughtWorks.QRCode.Codec;
using System.Drawing;
using System.IO;

namespace QRCode
{
    class Program
    {
        static void Main(string[] args)
        {
            // Only a wrong argument count, a wrong flag or empty text set this, so a bad folder or
            // extension prints its own message but not the usage help.
            bool error = false;
            if (args.Length != 5)
                error = true;
            else
            {
                string action = args[0];
                string directory = args[1];
                string filename = args[2];
                string ext = args[3];
                string texto = args[4];

                if (!action.Equals("-qr"))
                    error = true;
                else
                    if (!Directory.Exists(directory))
                    {
                        Console.ForegroundColor = ConsoleColor.DarkRed;
                        Console.WriteLine("La ruta especificada no existe, favor de verificar.");
                    }
                else
                    if (!ext.Equals("jpg") && !ext.Equals("bmp") && !ext.Equals("png"))
                    {
                        Console.ForegroundColor = ConsoleColor.DarkRed;
                        Console.WriteLine("El formato de imagen es incorrecto, verificar que se sea cualquiera de estos (jpg|bmp|png).");
                    }
                    else if (texto.Equals(""))
                    {
                        Console.ForegroundColor = ConsoleColor.DarkRed;
                        Console.WriteLine("Favor de incluir texto para convertir en código QR.");
                        error = true;
                    }
                    else
                        generarCodigoQR(directory, filename, ext, texto);
            }

            if (error)
            {
                Console.ForegroundColor = ConsoleColor.DarkRed;
                Console.WriteLine("Favor de ingresar los parametros correctos.");
                Console.WriteLine("Uso: QRCode.exe -qr ruta nombreArchivo extensión(jpg|bmp|png) texto");
            }

            // Resets the color so later console output is not left dark red.
            Console.ForegroundColor = ConsoleColor.White;
        }


        private static void generarCodigoQR(string directory, string filename, string ext, string texto)
        {

            // Whitespace-only text passes Main's exact "" check but stops here without writing a
            // file or printing anything.
            if (texto.Trim() == string.Empty)
                return;
            QRCodeEncoder encoder = new QRCodeEncoder();
            // Byte mode stores the text as bytes, so it is not limited to digits or the
            // alphanumeric set.
            encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            Image img;

            try
            {
                // Each module is drawn 4 pixels wide.
                encoder.QRCodeScale = 4;
            }
            catch (Exception ex)
            {
                Console.ForegroundColor = ConsoleColor.DarkRed;
                Console.WriteLine(ex);
                return;
            }
            try
            {
                // Version 7 is a 45 by 45 module grid, so about 180 pixels across at scale 4.
                encoder.QRCodeVersion = 7;
            }
            catch (Exception ex)
            {
                Console.ForegroundColor = ConsoleColor.DarkRed;
                Console.WriteLine(ex);
                return;
            }
            // Level M can recover roughly 15% of damaged codewords.
            encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;

            try 
            {
                // For "C:\out", "code" and "png" the file is C:\out\code.png, and the ImageFormat
                // matches ext. Errors from encoding or saving are printed below.
                img = encoder.Encode(texto);
                if (ext.Equals("bmp"))
                    img.Save(Path.Combine(directory, filename + "." + ext), System.Drawing.Imaging.ImageFormat.Bmp);
                if (ext.Equals("jpg"))
                    img.Save(Path.Combine(directory, filename + "." + ext), System.Drawing.Imaging.ImageFormat.Jpeg);
                if (ext.Equals("png"))
                    img.Save(Path.Combine(directory, filename + "." + ext), System.Drawing.Imaging.ImageFormat.Png);
            }
            catch (Exception ex)
            {
                Console.ForegroundColor = ConsoleColor.DarkRed;
                Console.WriteLine(ex);
                return;
            }



        }
    }
}
