using evderix.Utils;
using System.Collections.Generic;

namespace evderix.Entities
{
    /// <summary>
    /// ئاست پۆل (تعریف مستویات)
    /// </summary>
    public class LevelClassInfo
    {
        /// <summary>
        /// سەماڕە
        /// </summary>
        int id;
        /// <summary>
        ///  پۆلی وانەکان
        /// </summary>
        string title;
        /// <summary>
        ///  ئاست
        /// </summary>
        int level;
        /// <summary>
        /// بەش
        /// </summary>
        int branchID;
        public int ID { get => id; set => id = value; }
        /// <summary>
        ///  پۆلی وانەکان
        /// </summary>
        public string Title { get => title; set => title = value; }
        /// <summary>
        ///  ئاست
        /// </summary>
        public int Level { get => level; set => level = value; }
        public int BranchID { get => branchID; set => branchID = value; }
        /// <summary>
        /// پۆلەکانی ئەم ئاستە
        /// </summary>
        public List<ClassInfo> Classes { get; set; } = new List<ClassInfo>();
        /// <summary>
        /// List controls show the title; a null Title shows as blank.
        /// </summary>
        public override string ToString()
        {
            return Title;
        }
    }
}
