using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace Assets.scripts.GameStatsScripts
{
    /// <summary>
    /// Reads and writes the save, an XML file under Application.persistentDataPath. The stats read
    /// or written last are kept, so every caller works on the same object until the next write.
    /// </summary>
    public class FileManager
    {
        private static FileManager instance = null;
        private const string fileName = "gameStats.xml";
        private GameStatsDto stats;

        public static FileManager getInstance()
        {
            if (instance == null)
            {
                instance = new FileManager();
            }
            return instance;
        }

        /// <summary>
        /// Null while there is no save. An IOException reaches the caller.
        /// </summary>
        public GameStatsDto fetchStats()
        {
            string path = Path.Combine(Application.persistentDataPath, fileName);
            if (stats == null && File.Exists(path))
            {
                using (FileStream stream = File.OpenRead(path))
                {
                    stats = (GameStatsDto)new XmlSerializer(typeof(GameStatsDto)).Deserialize(stream);
                }
            }
            return stats;
        }

        public void InserToFile(GameStatsDto newStats)
        {
            stats = newStats;
            Directory.CreateDirectory(Application.persistentDataPath);
            using (FileStream stream = File.Create(Path.Combine(Application.persistentDataPath, fileName)))
            {
                new XmlSerializer(typeof(GameStatsDto)).Serialize(stream, newStats);
            }
        }
    }
}
