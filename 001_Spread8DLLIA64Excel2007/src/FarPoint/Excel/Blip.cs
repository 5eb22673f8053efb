using System.IO;

namespace FarPoint.Excel
{
    /// <summary>A picture of a drawing part: its relationship id, its part's file name and its data.</summary>
    public class Blip
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public Stream Stream { get; set; }
    }
}
