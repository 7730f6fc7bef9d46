using evderix.Utils;

namespace evderix.Entities
{
    /// <summary>
    /// ئاستی پۆل (المستوی)
    /// </summary>
    public class LevelInfo
    {
        /// <summary>
        /// ئاستی پۆل (المستوی)
        /// </summary>
        int level;
        /// <summary>
        ///  سەماڕەی بەش
        /// </summary>
        int branchID;
        /// <summary>
        ///  بنەڕەتی
        /// </summary>
        int isDefault = 0;
        /// <summary>
        /// ناونیشانی بەش
        /// </summary>
        string branchTitle;

        /// <summary>
        /// ئاستی پۆل (المستوی)
        /// </summary>
        public int Level { get => level; set => level = value; }
        /// <summary>
        ///  سەماڕەی بەش
        /// </summary>
        public int BranchID { get => branchID; set => branchID = value; }
        /// <summary>
        ///  بنەڕەتی
        /// </summary>
        public int IsDefault { get => isDefault; set => isDefault = value; }
        /// <summary>
        /// ناونیشانی بەش
        /// </summary>
        public string BranchTitle { get => branchTitle; set => branchTitle = value; }

        public string DisplayName
        {
            get
            {
                // IsDefault == 1 shows the level number alone. Otherwise the branch title is
                // appended, e.g. level 3 in branch "B" gives "ئاستی 3 B".
                return "ئاستی " + (IsDefault == 1 ? Level.ToString() : Level + " " + BranchTitle);
            }
        }

        public override string ToString()
        {
            // A negative level gives empty text, so such an entry lists as blank.
            if (Level < 0)
                return "";
            return DisplayName;
        }

        public string FullLevel
        {
            get
            {
                // Level 3 in branch 2 gives "3-2".
                return Level + "-" + BranchID;
            }
        }
    }
}
