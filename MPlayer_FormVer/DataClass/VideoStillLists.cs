/*
 * Holds the media lists built by a scan: front, rear and interior videos and pictures keyed by
 * string, plus event and start-file lists. Front entries map to DCFInfo objects, while rear and
 * interior entries map to plain strings. The constructor creates all eight collections empty, so
 * none starts out null. Clear empties them in place rather than replacing them.
 */
using System.Collections.Generic;

namespace MPlayer_FormVer.DataClass
{
    public class VideoStillLists
    {
        public VideoStillLists()
        {
            FrontVideos = new Dictionary<string, DCFInfo>();
            RearVideos = new Dictionary<string, string>();
            InVideos = new Dictionary<string, string>();
            Events = new List<EventData>();

            StartFiles = new List<EventData>();

            FrontPictures = new Dictionary<string, DCFInfo>();
            RearPictures = new Dictionary<string, string>();
            InPictures = new Dictionary<string, string>();
        }
        public Dictionary<string, DCFInfo> FrontVideos
        {
            get; set;
        }

        public Dictionary<string, string> RearVideos
        {
            get; set;
        }
        public Dictionary<string, string> InVideos
        {
            get; set;
        }

        public List<EventData> Events
        {
            get; set;
        }

        public Dictionary<string, DCFInfo> FrontPictures
        {
            get; set;
        }
        public Dictionary<string, string> RearPictures
        {
            get; set;
        }
        public Dictionary<string, string> InPictures
        {
            get; set;
        }
        public List<EventData> StartFiles
        {
            get; set;
        }

        /// <summary>
        /// Because each collection is emptied rather than swapped for a new one, code already
        /// holding a reference to one sees it empty too. A property that was set to null through
        /// its setter would make this throw.
        /// </summary>
        public void Clear()
        {
            FrontVideos.Clear();
            RearVideos.Clear();
            InVideos.Clear();
            Events.Clear();
            StartFiles.Clear();
            FrontPictures.Clear();
            RearPictures.Clear();
            InPictures.Clear();
        }
    }
}
