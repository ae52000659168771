/*
 * Holds the request for CommandGetCamBar and its result type, which packs one file into a zip
 * archive and sends it as a Base64 string. The receiving side reverses this with
 * MessageCommandResult.ExtractResultToRootDirectory. That method writes the string to disk with
 * ZipFile.DefaultEncoding and then decodes the Base64 back into a zip.
 */
using System;
using System.IO;
using Ionic.Zip;
using Jalvavel.RabbitMQ.Helper;

namespace Jalvavel.RabbitMQ.Model
{
    public class MessageCommandGetCamBar : MessageCommandArgs
    {
        public string NestN { get; set; }
        public int NesBon { get; set; }
        public int BarIdt { get; set; }
        public int Piece { get; set; }
        public int TotalPiece { get; set; }
        public double Length { get; set; }
        public bool IsPlate { get; set; }
        public int CncTyp { get; set; }
        public int Cnw { get; set; }
        public MessageCommandGetCamBar()
        {
            MessageCommandType = MessageCommand.CommandGetCamBar;
        }
    }

    public class MessageCommandGetCamBarResult : MessageCommandResult
    {
        public MessageCommandGetCamBarResult()
        {
            MessageCommand = MessageCommand.CommandGetCamBar;
        }

        public static string ConvertToString(string file)
        {
            var result = "";

            using (var zip = new ZipFile())
            {
                zip.UseZip64WhenSaving = Zip64Option.Always;
                // The empty directory name puts the file at the archive root, so it extracts
                // directly under the target folder.
                zip.AddFile(file, "");

                using (var stream = new MemoryStream())
                {
                    zip.Save(stream);

                    byte[] content = null;
                    using (var reader = new StreamReader(stream, ZipFile.DefaultEncoding))
                    {
                        // Save leaves the position at the end of the stream, so it is rewound
                        // before reading.
                        stream.Position = 0;
                        // The archive bytes are decoded to text and encoded back with the same
                        // DefaultEncoding before the Base64 step.
                        content = ZipFile.DefaultEncoding.GetBytes(reader.ReadToEnd());
                    }

                    result = Convert.ToBase64String(content);
                }
            }

            return result;
        }
    }
}
