using System;

namespace evderix.Entities
{
    /// <summary>
    /// پلانی ساڵانەی وانە گشتییەکان
    /// </summary>
    public class PlanInfo : IComparable<PlanInfo>
    {
        /// <summary>
        /// سەماڕەی پلانەکە
        /// </summary>
        int id;

        /// <summary>
        ///  زنجێرە
        /// </summary>
        int sortIndex;
        /// <summary>
        /// ئامانجی وانەکە
        /// </summary>
        string workGoal;
        /// <summary>
        /// ئامانجی خوێندنی وانەیی
        /// </summary>
        string schoolGoal;
        /// <summary>
        /// ڕۆژی دەستپێکردنی وانەکە
        /// </summary>
        string startDate;
        /// <summary>
        /// ڕۆژی کۆتایی وانەکە
        /// </summary>
        string endDate;
        /// <summary>
        /// ژمارەی وانەکان
        /// </summary>
        string numLessons;

        /// <summary>
        /// توانا و پێداویستییەکان
        /// </summary>
        string equipments;
        /// <summary>
        /// شێوازی وانەکە
        /// </summary>
        string method;
        /// <summary>
        /// ڕێگای هەڵسەنگاندن
        /// </summary>
        string test;
        /// <summary>
        /// سەماڕەی پلانەکە
        /// </summary>
        public int ID { get => id; set => id = value; }

        /// <summary>
        ///  زنجێرە
        /// </summary>
        public int SortIndex { get => sortIndex; set => sortIndex = value; }
        /// <summary>
        /// ئامانجی وانەکە
        /// </summary>
        public string WorkGoal { get => workGoal; set => workGoal = value; }
        /// <summary>
        /// ئامانجی خوێندنی وانەیی
        /// </summary>
        public string SchoolGoal { get => schoolGoal; set => schoolGoal = value; }
        /// <summary>
        /// ڕۆژی دەستپێکردنی وانەکە
        /// </summary>
        public string StartDate { get => startDate; set => startDate = value; }
        /// <summary>
        /// ڕۆژی کۆتایی وانەکە
        /// </summary>
        public string EndDate { get => endDate; set => endDate = value; }
        /// <summary>
        /// ژمارەی وانەکان
        /// </summary>
        public string NumLessons { get => numLessons; set => numLessons = value; }

        /// <summary>
        /// توانا و پێداویستییەکان
        /// </summary>
        public string Equipments { get => equipments; set => equipments = value; }
        /// <summary>
        /// شێوازی وانەکە
        /// </summary>
        public string Method { get => method; set => method = value; }
        /// <summary>
        /// ڕێگای هەڵسەنگاندن
        /// </summary>
        public string Test { get => test; set => test = value; }

        /// <summary>
        /// Plans are ordered by SortIndex alone, so List.Sort puts them in ascending SortIndex
        /// order; SortIndex 1 against 3 gives a negative result. Plans with equal indexes compare
        /// as equal, and List.Sort may reorder them. A null other throws NullReferenceException.
        /// </summary>
        public int CompareTo(PlanInfo other)
        {
            return this.SortIndex.CompareTo(other.SortIndex);
        }
    }
}
