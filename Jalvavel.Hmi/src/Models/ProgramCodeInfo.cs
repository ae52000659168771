/*
 * Holds a program's name, length, width, thickness and profile type text, with internal setters so
 * only code in this assembly fills them.
 */
namespace Jalvavel.Hmi.Models
{
    public class ProgramCodeInfo
    {
        public string Name { get; internal set; }

        public double Length { get; internal set; }

        public double Width { get; internal set; }

        public double Thickness { get; internal set; }

        public string ProfileType { get; internal set; }

        public int Pct { get; internal set; } = 0;
    }
}
