/*
 * Holds one entry of the update list that UpdateApp deserializes from the files endpoint; only
 * Version, Enabled, FileName and Url are read there.
 */
namespace WebApi_Cfg.Classes 
{
    public class FileData
    {
        public int Id { get; set; }

        public int System { get; set; }
        public string? FileName { get; set; }
        public string? Version { get; set; }
        public long Size { get; set; }
        public string? Description { get; set; }
        public DateTime LastUpdateOn { get; set; }
        public int Enabled { get; set; }
        public string? Url { get; set; }
    }
}
