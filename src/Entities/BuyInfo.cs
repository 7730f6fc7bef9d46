/*
 * Holds level, branch and class IDs as plain settable properties.
 */
using evderix.Utils;

namespace evderix.Entities
{
   public class BuyInfo
        {
            



            public int Level { get; set; }
            public int BranchID { get; set; }
            public int ClassID { get; set; }
        }
}
