/*
 * Pairs a numeric ID with a title, both plain settable properties.
 */
using evderix.Utils;

namespace evderix.Entities
{
    public class CityInfo
    {
        public int ID { get; set; }
        public string Title { get; set; }
    }
}
